namespace NewLibrary.Panel.SubPanel
{
    partial class ConnectorSearch
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectorSearch));
            DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions windowsUIButtonImageOptions1 = new DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.addFilterGroup = new DevExpress.XtraEditors.GroupControl();
            this.btn_addFilter = new DevExpress.XtraBars.Docking2010.WindowsUIButtonPanel();
            this.btn_applyFilter = new DevExpress.XtraEditors.SimpleButton();
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl9 = new DevExpress.XtraEditors.GroupControl();
            this.btn_allClear = new DevExpress.XtraEditors.SimpleButton();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addFilterGroup)).BeginInit();
            this.addFilterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
            this.popupControlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).BeginInit();
            this.groupControl9.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraScrollableControl1
            // 
            resources.ApplyResources(this.xtraScrollableControl1, "xtraScrollableControl1");
            this.xtraScrollableControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControl1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("xtraScrollableControl1.Appearance.BackColor2")));
            this.xtraScrollableControl1.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControl1.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl1.Appearance.Options.UseBorderColor = true;
            this.xtraScrollableControl1.Controls.Add(this.addFilterGroup);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            // 
            // addFilterGroup
            // 
            resources.ApplyResources(this.addFilterGroup, "addFilterGroup");
            this.addFilterGroup.Controls.Add(this.btn_addFilter);
            this.addFilterGroup.Name = "addFilterGroup";
            this.addFilterGroup.ShowCaption = false;
            // 
            // btn_addFilter
            // 
            resources.ApplyResources(this.btn_addFilter, "btn_addFilter");
            resources.ApplyResources(windowsUIButtonImageOptions1, "windowsUIButtonImageOptions1");
            this.btn_addFilter.Buttons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraBars.Docking2010.WindowsUIButton(resources.GetString("btn_addFilter.Buttons"), ((bool)(resources.GetObject("btn_addFilter.Buttons1"))), windowsUIButtonImageOptions1, ((DevExpress.XtraBars.Docking2010.ButtonStyle)(resources.GetObject("btn_addFilter.Buttons2"))), resources.GetString("btn_addFilter.Buttons3"), ((int)(resources.GetObject("btn_addFilter.Buttons4"))), ((bool)(resources.GetObject("btn_addFilter.Buttons5"))), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("btn_addFilter.Buttons6"))), ((bool)(resources.GetObject("btn_addFilter.Buttons7"))), ((bool)(resources.GetObject("btn_addFilter.Buttons8"))), ((bool)(resources.GetObject("btn_addFilter.Buttons9"))), resources.GetObject("btn_addFilter.Buttons10"), ((int)(resources.GetObject("btn_addFilter.Buttons11"))), ((bool)(resources.GetObject("btn_addFilter.Buttons12"))))});
            this.btn_addFilter.Name = "btn_addFilter";
            // 
            // btn_applyFilter
            // 
            resources.ApplyResources(this.btn_applyFilter, "btn_applyFilter");
            this.btn_applyFilter.Name = "btn_applyFilter";
            // 
            // popupControlContainer1
            // 
            resources.ApplyResources(this.popupControlContainer1, "popupControlContainer1");
            this.popupControlContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupControlContainer1.Controls.Add(this.xtraScrollableControl1);
            this.popupControlContainer1.Controls.Add(this.labelControl6);
            this.popupControlContainer1.Controls.Add(this.groupControl9);
            this.popupControlContainer1.Name = "popupControlContainer1";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl6.Appearance.Font")));
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Appearance.Options.UseForeColor = true;
            this.labelControl6.Name = "labelControl6";
            // 
            // groupControl9
            // 
            resources.ApplyResources(this.groupControl9, "groupControl9");
            this.groupControl9.Controls.Add(this.btn_applyFilter);
            this.groupControl9.Controls.Add(this.btn_allClear);
            this.groupControl9.Name = "groupControl9";
            this.groupControl9.ShowCaption = false;
            // 
            // btn_allClear
            // 
            resources.ApplyResources(this.btn_allClear, "btn_allClear");
            this.btn_allClear.Name = "btn_allClear";
            // 
            // ConnectorSearch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupControlContainer1);
            this.Name = "ConnectorSearch";
            this.xtraScrollableControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.addFilterGroup)).EndInit();
            this.addFilterGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
            this.popupControlContainer1.ResumeLayout(false);
            this.popupControlContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).EndInit();
            this.groupControl9.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        private DevExpress.XtraEditors.SimpleButton btn_applyFilter;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.GroupControl groupControl9;
        private DevExpress.XtraEditors.SimpleButton btn_allClear;
        private DevExpress.XtraEditors.GroupControl addFilterGroup;
        private DevExpress.XtraBars.Docking2010.WindowsUIButtonPanel btn_addFilter;
    }
}

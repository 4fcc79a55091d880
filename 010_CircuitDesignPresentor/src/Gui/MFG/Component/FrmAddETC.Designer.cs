namespace CircuitDesignPresentor.Gui.MFG.Component
{
    partial class FrmAddETC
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

        private void InitializeComponent()
        {
            this.cb_type = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lb_type = new DevExpress.XtraEditors.LabelControl();
            this.lb_libraryid = new DevExpress.XtraEditors.LabelControl();
            this.btn_ok = new DevExpress.XtraEditors.SimpleButton();
            this.tx_InternalNumber = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popUpClip = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridETCControl = new DevExpress.XtraGrid.GridControl();
            this.gridETCView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.textEdit_description = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cb_type.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpClip)).BeginInit();
            this.popUpClip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_description.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cb_type
            // 
            this.cb_type.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cb_type.Location = new System.Drawing.Point(90, 27);
            this.cb_type.Name = "cb_type";
            this.cb_type.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_type.Properties.Items.AddRange(new object[] {
            "Duct",
            "Grommet",
            "Protector"});
            this.cb_type.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cb_type.Size = new System.Drawing.Size(318, 20);
            this.cb_type.TabIndex = 9;
            // 
            // lb_type
            // 
            this.lb_type.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F);
            this.lb_type.Location = new System.Drawing.Point(49, 30);
            this.lb_type.Name = "lb_type";
            this.lb_type.Size = new System.Drawing.Size(26, 15);
            this.lb_type.TabIndex = 11;
            this.lb_type.Text = "Type";
            // 
            // lb_libraryid
            // 
            this.lb_libraryid.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F);
            this.lb_libraryid.Enabled = false;
            this.lb_libraryid.Location = new System.Drawing.Point(12, 54);
            this.lb_libraryid.Name = "lb_libraryid";
            this.lb_libraryid.Size = new System.Drawing.Size(63, 15);
            this.lb_libraryid.TabIndex = 12;
            this.lb_libraryid.Text = "Partnumber";
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Location = new System.Drawing.Point(333, 115);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 23);
            this.btn_ok.TabIndex = 13;
            this.btn_ok.Text = "OK";
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // tx_InternalNumber
            // 
            this.tx_InternalNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tx_InternalNumber.Location = new System.Drawing.Point(90, 53);
            this.tx_InternalNumber.Name = "tx_InternalNumber";
            this.tx_InternalNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search)});
            this.tx_InternalNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tx_InternalNumber.Properties.PopupControl = this.popUpClip;
            this.tx_InternalNumber.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.tx_InternalNumber.Size = new System.Drawing.Size(318, 20);
            this.tx_InternalNumber.TabIndex = 14;
            this.tx_InternalNumber.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tx_InternalNumber_ButtonClick_1);
            this.tx_InternalNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tx_InternalNumber_KeyDown);
            // 
            // popUpClip
            // 
            this.popUpClip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.popUpClip.Controls.Add(this.labelControl3);
            this.popUpClip.Controls.Add(this.gridETCControl);
            this.popUpClip.Location = new System.Drawing.Point(15, 116);
            this.popUpClip.Name = "popUpClip";
            this.popUpClip.Size = new System.Drawing.Size(309, 22);
            this.popUpClip.TabIndex = 81;
            // 
            // gridETCControl
            // 
            this.gridETCControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridETCControl.Location = new System.Drawing.Point(0, 24);
            this.gridETCControl.MainView = this.gridETCView;
            this.gridETCControl.Name = "gridETCControl";
            this.gridETCControl.Size = new System.Drawing.Size(309, 0);
            this.gridETCControl.TabIndex = 7;
            this.gridETCControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridETCView});
            // 
            // gridETCView
            // 
            this.gridETCView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.White;
            this.gridETCView.AppearancePrint.FilterPanel.BackColor2 = System.Drawing.Color.White;
            this.gridETCView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            this.gridETCView.GridControl = this.gridETCControl;
            this.gridETCView.Name = "gridETCView";
            this.gridETCView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridETCView.OptionsFind.AlwaysVisible = true;
            this.gridETCView.OptionsFind.FindDelay = 100;
            this.gridETCView.OptionsFind.ShowClearButton = false;
            this.gridETCView.OptionsFind.ShowCloseButton = false;
            this.gridETCView.OptionsFind.ShowFindButton = false;
            this.gridETCView.OptionsSelection.MultiSelect = true;
            this.gridETCView.OptionsView.ShowGroupPanel = false;
            // 
            // textEdit_description
            // 
            this.textEdit_description.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEdit_description.Location = new System.Drawing.Point(90, 79);
            this.textEdit_description.Name = "textEdit_description";
            this.textEdit_description.Size = new System.Drawing.Size(318, 20);
            this.textEdit_description.TabIndex = 82;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F);
            this.labelControl1.Enabled = false;
            this.labelControl1.Location = new System.Drawing.Point(15, 82);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 15);
            this.labelControl1.TabIndex = 83;
            this.labelControl1.Text = "Description";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl2.Location = new System.Drawing.Point(37, 30);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(6, 15);
            this.labelControl2.TabIndex = 84;
            this.labelControl2.Text = "*";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F);
            this.labelControl3.Enabled = false;
            this.labelControl3.Location = new System.Drawing.Point(3, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(78, 15);
            this.labelControl3.TabIndex = 84;
            this.labelControl3.Text = "Exterior Library";
            // 
            // FrmAddETC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 159);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.textEdit_description);
            this.Controls.Add(this.popUpClip);
            this.Controls.Add(this.tx_InternalNumber);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.cb_type);
            this.Controls.Add(this.lb_type);
            this.Controls.Add(this.lb_libraryid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmAddETC";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "  Grommet / Protector / Duct";
            ((System.ComponentModel.ISupportInitialize)(this.cb_type.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tx_InternalNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpClip)).EndInit();
            this.popUpClip.ResumeLayout(false);
            this.popUpClip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridETCView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_description.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public DevExpress.XtraEditors.ComboBoxEdit cb_type;
        private DevExpress.XtraEditors.LabelControl lb_type;
        private DevExpress.XtraEditors.LabelControl lb_libraryid;
        private DevExpress.XtraEditors.SimpleButton btn_ok;
        public DevExpress.XtraEditors.PopupContainerEdit tx_InternalNumber;
        private DevExpress.XtraEditors.PopupContainerControl popUpClip;
        private DevExpress.XtraGrid.GridControl gridETCControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridETCView;
        private DevExpress.XtraEditors.TextEdit textEdit_description;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
    }
}

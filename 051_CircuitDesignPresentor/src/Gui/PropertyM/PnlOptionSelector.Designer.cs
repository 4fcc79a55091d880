namespace CircuitDesignPresentor.Gui.PropertyM
{
    partial class PnlOptionSelector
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlOptionSelector));
            this.SplitCtrl = new DevExpress.XtraEditors.SplitContainerControl();
            this.InputPanel = new DevExpress.XtraEditors.PanelControl();
            this.lb_error = new DevExpress.XtraEditors.LabelControl();
            this.txt_option = new DevExpress.XtraEditors.TextEdit();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.Gc_Option = new DevExpress.XtraGrid.GridControl();
            this.Gv_Option = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.OperatorPanel = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_ok = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_or = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_Clear = new DevExpress.XtraEditors.SimpleButton();
            this.btn_and = new DevExpress.XtraEditors.SimpleButton();
            this.btn_not = new DevExpress.XtraEditors.SimpleButton();
            this.btn_parenClose = new DevExpress.XtraEditors.SimpleButton();
            this.btn_parenOpen = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.SplitCtrl)).BeginInit();
            this.SplitCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InputPanel)).BeginInit();
            this.InputPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_option.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gc_Option)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv_Option)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OperatorPanel)).BeginInit();
            this.OperatorPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // SplitCtrl
            // 
            resources.ApplyResources(this.SplitCtrl, "SplitCtrl");
            this.SplitCtrl.Horizontal = false;
            this.SplitCtrl.Name = "SplitCtrl";
            resources.ApplyResources(this.SplitCtrl.Panel1, "SplitCtrl.Panel1");
            this.SplitCtrl.Panel1.Controls.Add(this.InputPanel);
            resources.ApplyResources(this.SplitCtrl.Panel2, "SplitCtrl.Panel2");
            this.SplitCtrl.Panel2.Controls.Add(this.splitContainer2);
            this.SplitCtrl.SplitterPosition = 30;
            // 
            // InputPanel
            // 
            resources.ApplyResources(this.InputPanel, "InputPanel");
            this.InputPanel.Appearance.BackColor = System.Drawing.Color.DimGray;
            this.InputPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("InputPanel.Appearance.BackColor2")));
            this.InputPanel.Appearance.BorderColor = System.Drawing.Color.Yellow;
            this.InputPanel.Appearance.Options.UseBackColor = true;
            this.InputPanel.Appearance.Options.UseBorderColor = true;
            this.InputPanel.Controls.Add(this.lb_error);
            this.InputPanel.Controls.Add(this.txt_option);
            this.InputPanel.Name = "InputPanel";
            // 
            // lb_error
            // 
            resources.ApplyResources(this.lb_error, "lb_error");
            this.lb_error.Name = "lb_error";
            // 
            // txt_option
            // 
            resources.ApplyResources(this.txt_option, "txt_option");
            this.txt_option.Name = "txt_option";
            this.txt_option.EditValueChanged += new System.EventHandler(this.Tx_Option_EditValueChanged);
            this.txt_option.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Tx_Option_KeyDown);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
            this.splitContainer2.Panel1.Controls.Add(this.Gc_Option);
            resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
            this.splitContainer2.Panel2.Controls.Add(this.OperatorPanel);
            // 
            // Gc_Option
            // 
            resources.ApplyResources(this.Gc_Option, "Gc_Option");
            this.Gc_Option.Cursor = System.Windows.Forms.Cursors.Default;
            this.Gc_Option.EmbeddedNavigator.AccessibleDescription = resources.GetString("Gc_Option.EmbeddedNavigator.AccessibleDescription");
            this.Gc_Option.EmbeddedNavigator.AccessibleName = resources.GetString("Gc_Option.EmbeddedNavigator.AccessibleName");
            this.Gc_Option.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("Gc_Option.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.Gc_Option.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Gc_Option.EmbeddedNavigator.Anchor")));
            this.Gc_Option.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Gc_Option.EmbeddedNavigator.BackgroundImage")));
            this.Gc_Option.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("Gc_Option.EmbeddedNavigator.BackgroundImageLayout")));
            this.Gc_Option.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Gc_Option.EmbeddedNavigator.ImeMode")));
            this.Gc_Option.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("Gc_Option.EmbeddedNavigator.MaximumSize")));
            this.Gc_Option.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("Gc_Option.EmbeddedNavigator.TextLocation")));
            this.Gc_Option.EmbeddedNavigator.ToolTip = resources.GetString("Gc_Option.EmbeddedNavigator.ToolTip");
            this.Gc_Option.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("Gc_Option.EmbeddedNavigator.ToolTipIconType")));
            this.Gc_Option.EmbeddedNavigator.ToolTipTitle = resources.GetString("Gc_Option.EmbeddedNavigator.ToolTipTitle");
            this.Gc_Option.MainView = this.Gv_Option;
            this.Gc_Option.Name = "Gc_Option";
            this.Gc_Option.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Gv_Option});
            // 
            // Gv_Option
            // 
            resources.ApplyResources(this.Gv_Option, "Gv_Option");
            this.Gv_Option.GridControl = this.Gc_Option;
            this.Gv_Option.Name = "Gv_Option";
            this.Gv_Option.OptionsFind.ShowClearButton = false;
            this.Gv_Option.OptionsFind.ShowCloseButton = false;
            this.Gv_Option.OptionsFind.ShowFindButton = false;
            this.Gv_Option.OptionsView.ShowGroupPanel = false;
            this.Gv_Option.OptionsView.ShowIndicator = false;
            this.Gv_Option.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.Gv_Option_CustomDrawCell);
            this.Gv_Option.ShownEditor += new System.EventHandler(this.Gv_Option_ShownEditor);
            // 
            // OperatorPanel
            // 
            resources.ApplyResources(this.OperatorPanel, "OperatorPanel");
            this.OperatorPanel.Controls.Add(this.tableLayoutPanel2);
            this.OperatorPanel.Controls.Add(this.tableLayoutPanel1);
            this.OperatorPanel.Name = "OperatorPanel";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btn_ok, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btn_ok
            // 
            resources.ApplyResources(this.btn_ok, "btn_ok");
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Click += new System.EventHandler(this.Btn_Ok_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btn_or, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.Btn_Clear, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.btn_and, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btn_not, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.btn_parenClose, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btn_parenOpen, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btn_or
            // 
            resources.ApplyResources(this.btn_or, "btn_or");
            this.btn_or.Name = "btn_or";
            // 
            // Btn_Clear
            // 
            resources.ApplyResources(this.Btn_Clear, "Btn_Clear");
            this.Btn_Clear.Name = "Btn_Clear";
            this.Btn_Clear.Click += new System.EventHandler(this.Btn_Clear_Click);
            // 
            // btn_and
            // 
            resources.ApplyResources(this.btn_and, "btn_and");
            this.btn_and.Name = "btn_and";
            // 
            // btn_not
            // 
            resources.ApplyResources(this.btn_not, "btn_not");
            this.btn_not.Name = "btn_not";
            // 
            // btn_parenClose
            // 
            resources.ApplyResources(this.btn_parenClose, "btn_parenClose");
            this.btn_parenClose.Name = "btn_parenClose";
            // 
            // btn_parenOpen
            // 
            resources.ApplyResources(this.btn_parenOpen, "btn_parenOpen");
            this.btn_parenOpen.Name = "btn_parenOpen";
            // 
            // PnlOptionSelector
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SplitCtrl);
            this.Name = "PnlOptionSelector";
            ((System.ComponentModel.ISupportInitialize)(this.SplitCtrl)).EndInit();
            this.SplitCtrl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.InputPanel)).EndInit();
            this.InputPanel.ResumeLayout(false);
            this.InputPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_option.Properties)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Gc_Option)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv_Option)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OperatorPanel)).EndInit();
            this.OperatorPanel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl SplitCtrl;
        private DevExpress.XtraEditors.PanelControl InputPanel;
        private DevExpress.XtraEditors.LabelControl lb_error;
        private DevExpress.XtraEditors.TextEdit txt_option;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraGrid.GridControl Gc_Option;
        private DevExpress.XtraGrid.Views.Grid.GridView Gv_Option;
        private DevExpress.XtraEditors.PanelControl OperatorPanel;
        private DevExpress.XtraEditors.SimpleButton btn_parenOpen;
        private DevExpress.XtraEditors.SimpleButton btn_parenClose;
        private DevExpress.XtraEditors.SimpleButton btn_and;
        private DevExpress.XtraEditors.SimpleButton btn_not;
        private DevExpress.XtraEditors.SimpleButton btn_or;
        private DevExpress.XtraEditors.SimpleButton Btn_Clear;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        public DevExpress.XtraEditors.SimpleButton btn_ok;
    }
}

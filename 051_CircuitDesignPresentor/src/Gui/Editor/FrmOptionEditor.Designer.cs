namespace CircuitDesignPresentor.Gui.Editor
{
	partial class FrmOptionEditor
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOptionEditor));
			this.InputPanel = new DevExpress.XtraEditors.PanelControl();
			this.lb_error = new DevExpress.XtraEditors.LabelControl();
			this.Tx_Option = new DevExpress.XtraEditors.TextEdit();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.OperatorPanel = new DevExpress.XtraEditors.PanelControl();
			this.Btn_Clear = new DevExpress.XtraEditors.SimpleButton();
			this.Btn_ParenOpen = new DevExpress.XtraEditors.SimpleButton();
			this.Btn_ParenClose = new DevExpress.XtraEditors.SimpleButton();
			this.Btn_And = new DevExpress.XtraEditors.SimpleButton();
			this.Btn_Not = new DevExpress.XtraEditors.SimpleButton();
			this.Btn_Or = new DevExpress.XtraEditors.SimpleButton();
			this.Btn_Ok = new DevExpress.XtraEditors.SimpleButton();
			this.Gc_Option = new DevExpress.XtraGrid.GridControl();
			this.Gv_Option = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)(this.InputPanel)).BeginInit();
			this.InputPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Tx_Option.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.OperatorPanel)).BeginInit();
			this.OperatorPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Gc_Option)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Gv_Option)).BeginInit();
			this.SuspendLayout();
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
			this.InputPanel.Controls.Add(this.Tx_Option);
			this.InputPanel.Name = "InputPanel";
			// 
			// lb_error
			// 
			resources.ApplyResources(this.lb_error, "lb_error");
			this.lb_error.Appearance.ForeColor = System.Drawing.Color.Red;
			this.lb_error.Appearance.Options.UseForeColor = true;
			this.lb_error.Name = "lb_error";
			// 
			// Tx_Option
			// 
			resources.ApplyResources(this.Tx_Option, "Tx_Option");
			this.Tx_Option.Name = "Tx_Option";
			this.Tx_Option.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.Tx_Option.EditValueChanged += new System.EventHandler(this.Tx_Option_EditValueChanged);
			this.Tx_Option.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Tx_Option_KeyDown);
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Controls.Add(this.OperatorPanel);
			this.panelControl1.Controls.Add(this.Btn_Ok);
			this.panelControl1.Controls.Add(this.Gc_Option);
			this.panelControl1.Name = "panelControl1";
			// 
			// OperatorPanel
			// 
			resources.ApplyResources(this.OperatorPanel, "OperatorPanel");
			this.OperatorPanel.Controls.Add(this.Btn_Clear);
			this.OperatorPanel.Controls.Add(this.Btn_ParenOpen);
			this.OperatorPanel.Controls.Add(this.Btn_ParenClose);
			this.OperatorPanel.Controls.Add(this.Btn_And);
			this.OperatorPanel.Controls.Add(this.Btn_Not);
			this.OperatorPanel.Controls.Add(this.Btn_Or);
			this.OperatorPanel.Name = "OperatorPanel";
			// 
			// Btn_Clear
			// 
			resources.ApplyResources(this.Btn_Clear, "Btn_Clear");
			this.Btn_Clear.Name = "Btn_Clear";
			this.Btn_Clear.TabStop = false;
			this.Btn_Clear.Click += new System.EventHandler(this.Btn_Clear_Click);
			// 
			// Btn_ParenOpen
			// 
			resources.ApplyResources(this.Btn_ParenOpen, "Btn_ParenOpen");
			this.Btn_ParenOpen.Name = "Btn_ParenOpen";
			this.Btn_ParenOpen.TabStop = false;
			// 
			// Btn_ParenClose
			// 
			resources.ApplyResources(this.Btn_ParenClose, "Btn_ParenClose");
			this.Btn_ParenClose.Name = "Btn_ParenClose";
			this.Btn_ParenClose.TabStop = false;
			// 
			// Btn_And
			// 
			resources.ApplyResources(this.Btn_And, "Btn_And");
			this.Btn_And.Name = "Btn_And";
			this.Btn_And.TabStop = false;
			// 
			// Btn_Not
			// 
			resources.ApplyResources(this.Btn_Not, "Btn_Not");
			this.Btn_Not.Name = "Btn_Not";
			this.Btn_Not.TabStop = false;
			// 
			// Btn_Or
			// 
			resources.ApplyResources(this.Btn_Or, "Btn_Or");
			this.Btn_Or.Name = "Btn_Or";
			this.Btn_Or.TabStop = false;
			// 
			// Btn_Ok
			// 
			resources.ApplyResources(this.Btn_Ok, "Btn_Ok");
			this.Btn_Ok.Name = "Btn_Ok";
			this.Btn_Ok.TabStop = false;
			this.Btn_Ok.Click += new System.EventHandler(this.Btn_Ok_Click);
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
			this.Gc_Option.TabStop = false;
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
			// FrmOptionEditor
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.InputPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmOptionEditor";
			((System.ComponentModel.ISupportInitialize)(this.InputPanel)).EndInit();
			this.InputPanel.ResumeLayout(false);
			this.InputPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.Tx_Option.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.OperatorPanel)).EndInit();
			this.OperatorPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Gc_Option)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Gv_Option)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraEditors.PanelControl InputPanel;
		private DevExpress.XtraEditors.LabelControl lb_error;
		private DevExpress.XtraEditors.SimpleButton Btn_Ok;
		private DevExpress.XtraEditors.TextEdit Tx_Option;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl OperatorPanel;
		private DevExpress.XtraEditors.SimpleButton Btn_ParenOpen;
		private DevExpress.XtraEditors.SimpleButton Btn_ParenClose;
		private DevExpress.XtraEditors.SimpleButton Btn_And;
		private DevExpress.XtraEditors.SimpleButton Btn_Not;
		private DevExpress.XtraEditors.SimpleButton Btn_Or;
		private DevExpress.XtraGrid.GridControl Gc_Option;
		private DevExpress.XtraGrid.Views.Grid.GridView Gv_Option;
		private DevExpress.XtraEditors.SimpleButton Btn_Clear;
	}
}

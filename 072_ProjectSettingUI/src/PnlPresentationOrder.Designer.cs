namespace ProjectSettingUI
{
    partial class PnlPresentationOrder
    {
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl10;
        private DevExpress.XtraEditors.DropDownButton ddbFrontChar;
        private DevExpress.XtraEditors.PanelControl panelControl11;
        private DevExpress.XtraEditors.DropDownButton ddbRearChar;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.ListBoxControl lbcWireNameOrder;
        private DevExpress.XtraEditors.SimpleButton btnWireNameDown;
        private DevExpress.XtraEditors.SimpleButton btnWireNameUp;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.ListBoxControl lbcOrder;
        private DevExpress.XtraEditors.SimpleButton btnDown;
        private DevExpress.XtraEditors.SimpleButton btnUp;
        private DevExpress.XtraEditors.TextEdit teObjSepChar;
        public DevExpress.XtraEditors.TextEdit tePageSepChar;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.PanelControl panelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.PanelControl panelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.PanelControl panelControl13;
        private DevExpress.XtraEditors.LabelControl lblWireNameResult;
        private DevExpress.XtraEditors.PanelControl panelControl14;
        private DevExpress.XtraEditors.LabelControl lblResult;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl14;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlPresentationOrder));
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl10 = new DevExpress.XtraEditors.PanelControl();
            this.ddbFrontChar = new DevExpress.XtraEditors.DropDownButton();
            this.panelControl11 = new DevExpress.XtraEditors.PanelControl();
            this.ddbRearChar = new DevExpress.XtraEditors.DropDownButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lbcWireNameOrder = new DevExpress.XtraEditors.ListBoxControl();
            this.btnWireNameDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnWireNameUp = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl13 = new DevExpress.XtraEditors.PanelControl();
            this.lblWireNameResult = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.lbcOrder = new DevExpress.XtraEditors.ListBoxControl();
            this.btnDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnUp = new DevExpress.XtraEditors.SimpleButton();
            this.teObjSepChar = new DevExpress.XtraEditors.TextEdit();
            this.tePageSepChar = new DevExpress.XtraEditors.TextEdit();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl12 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl14 = new DevExpress.XtraEditors.PanelControl();
            this.lblResult = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).BeginInit();
            this.panelControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl11)).BeginInit();
            this.panelControl11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbcWireNameOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl13)).BeginInit();
            this.panelControl13.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbcOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teObjSepChar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePageSepChar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).BeginInit();
            this.panelControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl12)).BeginInit();
            this.panelControl12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl14)).BeginInit();
            this.panelControl14.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Appearance.Header.Font = ((System.Drawing.Font)(resources.GetObject("xtraTabPage1.Appearance.Header.Font")));
            this.xtraTabPage1.Appearance.Header.FontSizeDelta = ((int)(resources.GetObject("xtraTabPage1.Appearance.Header.FontSizeDelta")));
            this.xtraTabPage1.Appearance.Header.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("xtraTabPage1.Appearance.Header.FontStyleDelta")));
            this.xtraTabPage1.Appearance.Header.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("xtraTabPage1.Appearance.Header.GradientMode")));
            this.xtraTabPage1.Appearance.Header.Image = ((System.Drawing.Image)(resources.GetObject("xtraTabPage1.Appearance.Header.Image")));
            this.xtraTabPage1.Appearance.Header.Options.UseFont = true;
            this.xtraTabPage1.Controls.Add(this.tableLayoutPanel5);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.panelControl7, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.panelControl10, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.panelControl11, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.panelControl1, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.panelControl2, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.panelControl3, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.panelControl4, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.panelControl13, 1, 3);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // panelControl7
            // 
            resources.ApplyResources(this.panelControl7, "panelControl7");
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.labelControl1);
            this.panelControl7.Name = "panelControl7";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.DisabledImage")));
            this.labelControl1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl1.Appearance.Font")));
            this.labelControl1.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl1.Appearance.FontSizeDelta")));
            this.labelControl1.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl1.Appearance.FontStyleDelta")));
            this.labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl1.Appearance.GradientMode")));
            this.labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.HoverImage")));
            this.labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
            this.labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.PressedImage")));
            this.labelControl1.Name = "labelControl1";
            // 
            // panelControl10
            // 
            resources.ApplyResources(this.panelControl10, "panelControl10");
            this.panelControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl10.Controls.Add(this.ddbFrontChar);
            this.panelControl10.Name = "panelControl10";
            // 
            // ddbFrontChar
            // 
            resources.ApplyResources(this.ddbFrontChar, "ddbFrontChar");
            this.ddbFrontChar.Name = "ddbFrontChar";
            // 
            // panelControl11
            // 
            resources.ApplyResources(this.panelControl11, "panelControl11");
            this.panelControl11.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl11.Controls.Add(this.ddbRearChar);
            this.panelControl11.Name = "panelControl11";
            // 
            // ddbRearChar
            // 
            resources.ApplyResources(this.ddbRearChar, "ddbRearChar");
            this.ddbRearChar.Name = "ddbRearChar";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lbcWireNameOrder);
            this.panelControl1.Controls.Add(this.btnWireNameDown);
            this.panelControl1.Controls.Add(this.btnWireNameUp);
            this.panelControl1.Name = "panelControl1";
            // 
            // lbcWireNameOrder
            // 
            resources.ApplyResources(this.lbcWireNameOrder, "lbcWireNameOrder");
            this.lbcWireNameOrder.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbcWireNameOrder.Appearance.Font")));
            this.lbcWireNameOrder.Appearance.FontSizeDelta = ((int)(resources.GetObject("lbcWireNameOrder.Appearance.FontSizeDelta")));
            this.lbcWireNameOrder.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lbcWireNameOrder.Appearance.FontStyleDelta")));
            this.lbcWireNameOrder.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lbcWireNameOrder.Appearance.GradientMode")));
            this.lbcWireNameOrder.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lbcWireNameOrder.Appearance.Image")));
            this.lbcWireNameOrder.Appearance.Options.UseFont = true;
            this.lbcWireNameOrder.Name = "lbcWireNameOrder";
            // 
            // btnWireNameDown
            // 
            resources.ApplyResources(this.btnWireNameDown, "btnWireNameDown");
            this.btnWireNameDown.Name = "btnWireNameDown";
            this.btnWireNameDown.Click += new System.EventHandler(this.btnWireNameDown_Click);
            // 
            // btnWireNameUp
            // 
            resources.ApplyResources(this.btnWireNameUp, "btnWireNameUp");
            this.btnWireNameUp.Name = "btnWireNameUp";
            this.btnWireNameUp.Click += new System.EventHandler(this.btnWireNameUp_Click);
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.labelControl2);
            this.panelControl2.Name = "panelControl2";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.DisabledImage")));
            this.labelControl2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl2.Appearance.Font")));
            this.labelControl2.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl2.Appearance.FontSizeDelta")));
            this.labelControl2.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl2.Appearance.FontStyleDelta")));
            this.labelControl2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl2.Appearance.GradientMode")));
            this.labelControl2.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.HoverImage")));
            this.labelControl2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.Image")));
            this.labelControl2.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl2.Appearance.PressedImage")));
            this.labelControl2.Name = "labelControl2";
            // 
            // panelControl3
            // 
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.labelControl3);
            this.panelControl3.Name = "panelControl3";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.DisabledImage")));
            this.labelControl3.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl3.Appearance.Font")));
            this.labelControl3.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl3.Appearance.FontSizeDelta")));
            this.labelControl3.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl3.Appearance.FontStyleDelta")));
            this.labelControl3.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl3.Appearance.GradientMode")));
            this.labelControl3.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.HoverImage")));
            this.labelControl3.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.Image")));
            this.labelControl3.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl3.Appearance.PressedImage")));
            this.labelControl3.Name = "labelControl3";
            // 
            // panelControl4
            // 
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.labelControl4);
            this.panelControl4.Name = "panelControl4";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.DisabledImage")));
            this.labelControl4.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl4.Appearance.Font")));
            this.labelControl4.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl4.Appearance.FontSizeDelta")));
            this.labelControl4.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl4.Appearance.FontStyleDelta")));
            this.labelControl4.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl4.Appearance.GradientMode")));
            this.labelControl4.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.HoverImage")));
            this.labelControl4.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.Image")));
            this.labelControl4.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl4.Appearance.PressedImage")));
            this.labelControl4.Name = "labelControl4";
            // 
            // panelControl13
            // 
            resources.ApplyResources(this.panelControl13, "panelControl13");
            this.panelControl13.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl13.Controls.Add(this.lblWireNameResult);
            this.panelControl13.Name = "panelControl13";
            // 
            // lblWireNameResult
            // 
            resources.ApplyResources(this.lblWireNameResult, "lblWireNameResult");
            this.lblWireNameResult.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lblWireNameResult.Appearance.DisabledImage")));
            this.lblWireNameResult.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblWireNameResult.Appearance.Font")));
            this.lblWireNameResult.Appearance.FontSizeDelta = ((int)(resources.GetObject("lblWireNameResult.Appearance.FontSizeDelta")));
            this.lblWireNameResult.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblWireNameResult.Appearance.FontStyleDelta")));
            this.lblWireNameResult.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblWireNameResult.Appearance.GradientMode")));
            this.lblWireNameResult.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lblWireNameResult.Appearance.HoverImage")));
            this.lblWireNameResult.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblWireNameResult.Appearance.Image")));
            this.lblWireNameResult.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lblWireNameResult.Appearance.PressedImage")));
            this.lblWireNameResult.Name = "lblWireNameResult";
            // 
            // xtraTabPage2
            // 
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            this.xtraTabPage2.Appearance.Header.Font = ((System.Drawing.Font)(resources.GetObject("xtraTabPage2.Appearance.Header.Font")));
            this.xtraTabPage2.Appearance.Header.FontSizeDelta = ((int)(resources.GetObject("xtraTabPage2.Appearance.Header.FontSizeDelta")));
            this.xtraTabPage2.Appearance.Header.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("xtraTabPage2.Appearance.Header.FontStyleDelta")));
            this.xtraTabPage2.Appearance.Header.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("xtraTabPage2.Appearance.Header.GradientMode")));
            this.xtraTabPage2.Appearance.Header.Image = ((System.Drawing.Image)(resources.GetObject("xtraTabPage2.Appearance.Header.Image")));
            this.xtraTabPage2.Appearance.Header.Options.UseFont = true;
            this.xtraTabPage2.Controls.Add(this.tableLayoutPanel3);
            this.xtraTabPage2.Name = "xtraTabPage2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.panelControl5, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panelControl6, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.teObjSepChar, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.tePageSepChar, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.panelControl8, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.panelControl9, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.panelControl12, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.panelControl14, 1, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panelControl5
            // 
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.labelControl14);
            this.panelControl5.Name = "panelControl5";
            // 
            // labelControl14
            // 
            resources.ApplyResources(this.labelControl14, "labelControl14");
            this.labelControl14.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl14.Appearance.DisabledImage")));
            this.labelControl14.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl14.Appearance.Font")));
            this.labelControl14.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl14.Appearance.FontSizeDelta")));
            this.labelControl14.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl14.Appearance.FontStyleDelta")));
            this.labelControl14.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl14.Appearance.GradientMode")));
            this.labelControl14.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl14.Appearance.HoverImage")));
            this.labelControl14.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl14.Appearance.Image")));
            this.labelControl14.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl14.Appearance.PressedImage")));
            this.labelControl14.Name = "labelControl14";
            // 
            // panelControl6
            // 
            resources.ApplyResources(this.panelControl6, "panelControl6");
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.lbcOrder);
            this.panelControl6.Controls.Add(this.btnDown);
            this.panelControl6.Controls.Add(this.btnUp);
            this.panelControl6.Name = "panelControl6";
            // 
            // lbcOrder
            // 
            resources.ApplyResources(this.lbcOrder, "lbcOrder");
            this.lbcOrder.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lbcOrder.Appearance.Font")));
            this.lbcOrder.Appearance.FontSizeDelta = ((int)(resources.GetObject("lbcOrder.Appearance.FontSizeDelta")));
            this.lbcOrder.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lbcOrder.Appearance.FontStyleDelta")));
            this.lbcOrder.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lbcOrder.Appearance.GradientMode")));
            this.lbcOrder.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lbcOrder.Appearance.Image")));
            this.lbcOrder.Appearance.Options.UseFont = true;
            this.lbcOrder.Name = "lbcOrder";
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // teObjSepChar
            // 
            resources.ApplyResources(this.teObjSepChar, "teObjSepChar");
            this.teObjSepChar.Name = "teObjSepChar";
            this.teObjSepChar.Properties.AccessibleDescription = resources.GetString("teObjSepChar.Properties.AccessibleDescription");
            this.teObjSepChar.Properties.AccessibleName = resources.GetString("teObjSepChar.Properties.AccessibleName");
            this.teObjSepChar.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("teObjSepChar.Properties.Appearance.Font")));
            this.teObjSepChar.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("teObjSepChar.Properties.Appearance.FontSizeDelta")));
            this.teObjSepChar.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("teObjSepChar.Properties.Appearance.FontStyleDelta")));
            this.teObjSepChar.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("teObjSepChar.Properties.Appearance.GradientMode")));
            this.teObjSepChar.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("teObjSepChar.Properties.Appearance.Image")));
            this.teObjSepChar.Properties.Appearance.Options.UseFont = true;
            this.teObjSepChar.Properties.AutoHeight = ((bool)(resources.GetObject("teObjSepChar.Properties.AutoHeight")));
            this.teObjSepChar.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("teObjSepChar.Properties.Mask.AutoComplete")));
            this.teObjSepChar.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("teObjSepChar.Properties.Mask.BeepOnError")));
            this.teObjSepChar.Properties.Mask.EditMask = resources.GetString("teObjSepChar.Properties.Mask.EditMask");
            this.teObjSepChar.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("teObjSepChar.Properties.Mask.IgnoreMaskBlank")));
            this.teObjSepChar.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("teObjSepChar.Properties.Mask.MaskType")));
            this.teObjSepChar.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("teObjSepChar.Properties.Mask.PlaceHolder")));
            this.teObjSepChar.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("teObjSepChar.Properties.Mask.SaveLiteral")));
            this.teObjSepChar.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("teObjSepChar.Properties.Mask.ShowPlaceHolders")));
            this.teObjSepChar.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("teObjSepChar.Properties.Mask.UseMaskAsDisplayFormat")));
            this.teObjSepChar.Properties.MaxLength = 1;
            this.teObjSepChar.Properties.NullValuePrompt = resources.GetString("teObjSepChar.Properties.NullValuePrompt");
            this.teObjSepChar.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("teObjSepChar.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // tePageSepChar
            // 
            resources.ApplyResources(this.tePageSepChar, "tePageSepChar");
            this.tePageSepChar.Name = "tePageSepChar";
            this.tePageSepChar.Properties.AccessibleDescription = resources.GetString("tePageSepChar.Properties.AccessibleDescription");
            this.tePageSepChar.Properties.AccessibleName = resources.GetString("tePageSepChar.Properties.AccessibleName");
            this.tePageSepChar.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("tePageSepChar.Properties.Appearance.Font")));
            this.tePageSepChar.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("tePageSepChar.Properties.Appearance.FontSizeDelta")));
            this.tePageSepChar.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("tePageSepChar.Properties.Appearance.FontStyleDelta")));
            this.tePageSepChar.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("tePageSepChar.Properties.Appearance.GradientMode")));
            this.tePageSepChar.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("tePageSepChar.Properties.Appearance.Image")));
            this.tePageSepChar.Properties.Appearance.Options.UseFont = true;
            this.tePageSepChar.Properties.AutoHeight = ((bool)(resources.GetObject("tePageSepChar.Properties.AutoHeight")));
            this.tePageSepChar.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("tePageSepChar.Properties.Mask.AutoComplete")));
            this.tePageSepChar.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("tePageSepChar.Properties.Mask.BeepOnError")));
            this.tePageSepChar.Properties.Mask.EditMask = resources.GetString("tePageSepChar.Properties.Mask.EditMask");
            this.tePageSepChar.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("tePageSepChar.Properties.Mask.IgnoreMaskBlank")));
            this.tePageSepChar.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("tePageSepChar.Properties.Mask.MaskType")));
            this.tePageSepChar.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("tePageSepChar.Properties.Mask.PlaceHolder")));
            this.tePageSepChar.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("tePageSepChar.Properties.Mask.SaveLiteral")));
            this.tePageSepChar.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("tePageSepChar.Properties.Mask.ShowPlaceHolders")));
            this.tePageSepChar.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("tePageSepChar.Properties.Mask.UseMaskAsDisplayFormat")));
            this.tePageSepChar.Properties.MaxLength = 1;
            this.tePageSepChar.Properties.NullValuePrompt = resources.GetString("tePageSepChar.Properties.NullValuePrompt");
            this.tePageSepChar.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("tePageSepChar.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // panelControl8
            // 
            resources.ApplyResources(this.panelControl8, "panelControl8");
            this.panelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl8.Controls.Add(this.labelControl18);
            this.panelControl8.Name = "panelControl8";
            // 
            // labelControl18
            // 
            resources.ApplyResources(this.labelControl18, "labelControl18");
            this.labelControl18.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl18.Appearance.DisabledImage")));
            this.labelControl18.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl18.Appearance.Font")));
            this.labelControl18.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl18.Appearance.FontSizeDelta")));
            this.labelControl18.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl18.Appearance.FontStyleDelta")));
            this.labelControl18.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl18.Appearance.GradientMode")));
            this.labelControl18.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl18.Appearance.HoverImage")));
            this.labelControl18.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl18.Appearance.Image")));
            this.labelControl18.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl18.Appearance.PressedImage")));
            this.labelControl18.Name = "labelControl18";
            // 
            // panelControl9
            // 
            resources.ApplyResources(this.panelControl9, "panelControl9");
            this.panelControl9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl9.Controls.Add(this.labelControl17);
            this.panelControl9.Name = "panelControl9";
            // 
            // labelControl17
            // 
            resources.ApplyResources(this.labelControl17, "labelControl17");
            this.labelControl17.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl17.Appearance.DisabledImage")));
            this.labelControl17.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl17.Appearance.Font")));
            this.labelControl17.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl17.Appearance.FontSizeDelta")));
            this.labelControl17.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl17.Appearance.FontStyleDelta")));
            this.labelControl17.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl17.Appearance.GradientMode")));
            this.labelControl17.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl17.Appearance.HoverImage")));
            this.labelControl17.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl17.Appearance.Image")));
            this.labelControl17.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl17.Appearance.PressedImage")));
            this.labelControl17.Name = "labelControl17";
            // 
            // panelControl12
            // 
            resources.ApplyResources(this.panelControl12, "panelControl12");
            this.panelControl12.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl12.Controls.Add(this.labelControl16);
            this.panelControl12.Name = "panelControl12";
            // 
            // labelControl16
            // 
            resources.ApplyResources(this.labelControl16, "labelControl16");
            this.labelControl16.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl16.Appearance.DisabledImage")));
            this.labelControl16.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl16.Appearance.Font")));
            this.labelControl16.Appearance.FontSizeDelta = ((int)(resources.GetObject("labelControl16.Appearance.FontSizeDelta")));
            this.labelControl16.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("labelControl16.Appearance.FontStyleDelta")));
            this.labelControl16.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl16.Appearance.GradientMode")));
            this.labelControl16.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl16.Appearance.HoverImage")));
            this.labelControl16.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl16.Appearance.Image")));
            this.labelControl16.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl16.Appearance.PressedImage")));
            this.labelControl16.Name = "labelControl16";
            // 
            // panelControl14
            // 
            resources.ApplyResources(this.panelControl14, "panelControl14");
            this.panelControl14.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl14.Controls.Add(this.lblResult);
            this.panelControl14.Name = "panelControl14";
            // 
            // lblResult
            // 
            resources.ApplyResources(this.lblResult, "lblResult");
            this.lblResult.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("lblResult.Appearance.DisabledImage")));
            this.lblResult.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblResult.Appearance.Font")));
            this.lblResult.Appearance.FontSizeDelta = ((int)(resources.GetObject("lblResult.Appearance.FontSizeDelta")));
            this.lblResult.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblResult.Appearance.FontStyleDelta")));
            this.lblResult.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblResult.Appearance.GradientMode")));
            this.lblResult.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("lblResult.Appearance.HoverImage")));
            this.lblResult.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblResult.Appearance.Image")));
            this.lblResult.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("lblResult.Appearance.PressedImage")));
            this.lblResult.Name = "lblResult";
            // 
            // PnlPresentationOrder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "PnlPresentationOrder";
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.panelControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).EndInit();
            this.panelControl10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl11)).EndInit();
            this.panelControl11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbcWireNameOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl13)).EndInit();
            this.panelControl13.ResumeLayout(false);
            this.panelControl13.PerformLayout();
            this.xtraTabPage2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbcOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teObjSepChar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePageSepChar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            this.panelControl8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).EndInit();
            this.panelControl9.ResumeLayout(false);
            this.panelControl9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl12)).EndInit();
            this.panelControl12.ResumeLayout(false);
            this.panelControl12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl14)).EndInit();
            this.panelControl14.ResumeLayout(false);
            this.panelControl14.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

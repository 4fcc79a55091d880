namespace CADVizorLibrary.Gui.Panel
{
    partial class Wire_detail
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Wire_detail));
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.NewImageButton = new DevExpress.XtraEditors.SimpleButton();
            this.DeleteImageButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.flowLayoutPanel = new ImageHorizontalFlowLayoutPanel();
            this.WirePictureBox = new System.Windows.Forms.PictureBox();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ColorCodeAddButton = new DevExpress.XtraEditors.SimpleButton();
            this.ColorCodeDeleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.ColorCodeGridControl = new DevExpress.XtraGrid.GridControl();
            this.ColorCodeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.AttFileDownloaderButton = new DevExpress.XtraEditors.SimpleButton();
            this.AttFileAddButton = new DevExpress.XtraEditors.SimpleButton();
            this.AttFileDeleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.AttFilesGridControl = new DevExpress.XtraGrid.GridControl();
            this.AttFilesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.RevHistoryGridControl = new DevExpress.XtraGrid.GridControl();
            this.RevHistoryGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.WireMainGridControl = new DevExpress.XtraGrid.GridControl();
            this.WireMainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.RepositoryFavoriteBoolChk = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WirePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ColorCodeGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorCodeGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AttFilesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttFilesGridView)).BeginInit();
            this.tableLayoutPanel9.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RevHistoryGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RevHistoryGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dockPanel1.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WireMainGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireMainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryFavoriteBoolChk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer4
            // 
            resources.ApplyResources(this.splitContainer4, "splitContainer4");
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            resources.ApplyResources(this.splitContainer4.Panel1, "splitContainer4.Panel1");
            this.splitContainer4.Panel1.Controls.Add(this.tableLayoutPanel6);
            // 
            // splitContainer4.Panel2
            // 
            resources.ApplyResources(this.splitContainer4.Panel2, "splitContainer4.Panel2");
            this.splitContainer4.Panel2.Controls.Add(this.splitContainer5);
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.flowLayoutPanel, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this.WirePictureBox, 0, 1);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.NewImageButton);
            this.panel1.Controls.Add(this.DeleteImageButton);
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Name = "panel1";
            // 
            // NewImageButton
            // 
            resources.ApplyResources(this.NewImageButton, "NewImageButton");
            this.NewImageButton.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("NewImageButton.Appearance.BackColor")));
            this.NewImageButton.Appearance.FontSizeDelta = ((int)(resources.GetObject("NewImageButton.Appearance.FontSizeDelta")));
            this.NewImageButton.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("NewImageButton.Appearance.FontStyleDelta")));
            this.NewImageButton.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("NewImageButton.Appearance.GradientMode")));
            this.NewImageButton.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("NewImageButton.Appearance.Image")));
            this.NewImageButton.Appearance.Options.UseBackColor = true;
            this.NewImageButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.NewImageButton.Image = ((System.Drawing.Image)(resources.GetObject("NewImageButton.Image")));
            this.NewImageButton.Name = "NewImageButton";
            this.NewImageButton.Click += new System.EventHandler(this.NewImageButton_Click);
            // 
            // DeleteImageButton
            // 
            resources.ApplyResources(this.DeleteImageButton, "DeleteImageButton");
            this.DeleteImageButton.AllowDrop = true;
            this.DeleteImageButton.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("DeleteImageButton.Appearance.BackColor")));
            this.DeleteImageButton.Appearance.FontSizeDelta = ((int)(resources.GetObject("DeleteImageButton.Appearance.FontSizeDelta")));
            this.DeleteImageButton.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("DeleteImageButton.Appearance.FontStyleDelta")));
            this.DeleteImageButton.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("DeleteImageButton.Appearance.GradientMode")));
            this.DeleteImageButton.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("DeleteImageButton.Appearance.Image")));
            this.DeleteImageButton.Appearance.Options.UseBackColor = true;
            this.DeleteImageButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.DeleteImageButton.Image = ((System.Drawing.Image)(resources.GetObject("DeleteImageButton.Image")));
            this.DeleteImageButton.Name = "DeleteImageButton";
            this.DeleteImageButton.Click += new System.EventHandler(this.DeleteImageButton_Click);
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
            // flowLayoutPanel
            // 
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            // 
            // WirePictureBox
            // 
            resources.ApplyResources(this.WirePictureBox, "WirePictureBox");
            this.WirePictureBox.Name = "WirePictureBox";
            this.WirePictureBox.TabStop = false;
            // 
            // splitContainer5
            // 
            resources.ApplyResources(this.splitContainer5, "splitContainer5");
            this.splitContainer5.Name = "splitContainer5";
            // 
            // splitContainer5.Panel1
            // 
            resources.ApplyResources(this.splitContainer5.Panel1, "splitContainer5.Panel1");
            this.splitContainer5.Panel1.Controls.Add(this.tableLayoutPanel7);
            // 
            // splitContainer5.Panel2
            // 
            resources.ApplyResources(this.splitContainer5.Panel2, "splitContainer5.Panel2");
            this.splitContainer5.Panel2.Controls.Add(this.splitContainer6);
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.ColorCodeGridControl, 0, 1);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.ColorCodeAddButton);
            this.panel2.Controls.Add(this.ColorCodeDeleteButton);
            this.panel2.Controls.Add(this.labelControl2);
            this.panel2.Name = "panel2";
            // 
            // ColorCodeAddButton
            // 
            resources.ApplyResources(this.ColorCodeAddButton, "ColorCodeAddButton");
            this.ColorCodeAddButton.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ColorCodeAddButton.Appearance.BackColor")));
            this.ColorCodeAddButton.Appearance.FontSizeDelta = ((int)(resources.GetObject("ColorCodeAddButton.Appearance.FontSizeDelta")));
            this.ColorCodeAddButton.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("ColorCodeAddButton.Appearance.FontStyleDelta")));
            this.ColorCodeAddButton.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ColorCodeAddButton.Appearance.GradientMode")));
            this.ColorCodeAddButton.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ColorCodeAddButton.Appearance.Image")));
            this.ColorCodeAddButton.Appearance.Options.UseBackColor = true;
            this.ColorCodeAddButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.ColorCodeAddButton.Image = ((System.Drawing.Image)(resources.GetObject("ColorCodeAddButton.Image")));
            this.ColorCodeAddButton.Name = "ColorCodeAddButton";
            this.ColorCodeAddButton.Click += new System.EventHandler(this.ColorCodeAddButton_Click);
            // 
            // ColorCodeDeleteButton
            // 
            resources.ApplyResources(this.ColorCodeDeleteButton, "ColorCodeDeleteButton");
            this.ColorCodeDeleteButton.AllowDrop = true;
            this.ColorCodeDeleteButton.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ColorCodeDeleteButton.Appearance.BackColor")));
            this.ColorCodeDeleteButton.Appearance.FontSizeDelta = ((int)(resources.GetObject("ColorCodeDeleteButton.Appearance.FontSizeDelta")));
            this.ColorCodeDeleteButton.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("ColorCodeDeleteButton.Appearance.FontStyleDelta")));
            this.ColorCodeDeleteButton.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ColorCodeDeleteButton.Appearance.GradientMode")));
            this.ColorCodeDeleteButton.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ColorCodeDeleteButton.Appearance.Image")));
            this.ColorCodeDeleteButton.Appearance.Options.UseBackColor = true;
            this.ColorCodeDeleteButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.ColorCodeDeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("ColorCodeDeleteButton.Image")));
            this.ColorCodeDeleteButton.Name = "ColorCodeDeleteButton";
            this.ColorCodeDeleteButton.Click += new System.EventHandler(this.ColorCodeDeleteButton_Click);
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
            // ColorCodeGridControl
            // 
            resources.ApplyResources(this.ColorCodeGridControl, "ColorCodeGridControl");
            this.ColorCodeGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("ColorCodeGridControl.EmbeddedNavigator.AccessibleDescription");
            this.ColorCodeGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("ColorCodeGridControl.EmbeddedNavigator.AccessibleName");
            this.ColorCodeGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("ColorCodeGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.ColorCodeGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ColorCodeGridControl.EmbeddedNavigator.Anchor")));
            this.ColorCodeGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ColorCodeGridControl.EmbeddedNavigator.BackgroundImage")));
            this.ColorCodeGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("ColorCodeGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.ColorCodeGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ColorCodeGridControl.EmbeddedNavigator.ImeMode")));
            this.ColorCodeGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("ColorCodeGridControl.EmbeddedNavigator.MaximumSize")));
            this.ColorCodeGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("ColorCodeGridControl.EmbeddedNavigator.TextLocation")));
            this.ColorCodeGridControl.EmbeddedNavigator.ToolTip = resources.GetString("ColorCodeGridControl.EmbeddedNavigator.ToolTip");
            this.ColorCodeGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ColorCodeGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.ColorCodeGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("ColorCodeGridControl.EmbeddedNavigator.ToolTipTitle");
            this.ColorCodeGridControl.MainView = this.ColorCodeGridView;
            this.ColorCodeGridControl.Name = "ColorCodeGridControl";
            this.ColorCodeGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ColorCodeGridView});
            // 
            // ColorCodeGridView
            // 
            resources.ApplyResources(this.ColorCodeGridView, "ColorCodeGridView");
            this.ColorCodeGridView.GridControl = this.ColorCodeGridControl;
            this.ColorCodeGridView.Name = "ColorCodeGridView";
            this.ColorCodeGridView.OptionsFind.ShowClearButton = false;
            this.ColorCodeGridView.OptionsFind.ShowCloseButton = false;
            this.ColorCodeGridView.OptionsFind.ShowFindButton = false;
            this.ColorCodeGridView.OptionsSelection.MultiSelect = true;
            this.ColorCodeGridView.OptionsView.ShowGroupPanel = false;
            this.ColorCodeGridView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.ColorCodesGridView_RowClick);
            this.ColorCodeGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.ColorCodesGridView_ShowingEditor);
            // 
            // splitContainer6
            // 
            resources.ApplyResources(this.splitContainer6, "splitContainer6");
            this.splitContainer6.Name = "splitContainer6";
            // 
            // splitContainer6.Panel1
            // 
            resources.ApplyResources(this.splitContainer6.Panel1, "splitContainer6.Panel1");
            this.splitContainer6.Panel1.Controls.Add(this.tableLayoutPanel8);
            // 
            // splitContainer6.Panel2
            // 
            resources.ApplyResources(this.splitContainer6.Panel2, "splitContainer6.Panel2");
            this.splitContainer6.Panel2.Controls.Add(this.tableLayoutPanel9);
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.AttFilesGridControl, 0, 1);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.AttFileDownloaderButton);
            this.panel3.Controls.Add(this.AttFileAddButton);
            this.panel3.Controls.Add(this.AttFileDeleteButton);
            this.panel3.Controls.Add(this.labelControl3);
            this.panel3.Name = "panel3";
            // 
            // AttFileDownloaderButton
            // 
            resources.ApplyResources(this.AttFileDownloaderButton, "AttFileDownloaderButton");
            this.AttFileDownloaderButton.AllowDrop = true;
            this.AttFileDownloaderButton.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AttFileDownloaderButton.Appearance.BackColor")));
            this.AttFileDownloaderButton.Appearance.FontSizeDelta = ((int)(resources.GetObject("AttFileDownloaderButton.Appearance.FontSizeDelta")));
            this.AttFileDownloaderButton.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("AttFileDownloaderButton.Appearance.FontStyleDelta")));
            this.AttFileDownloaderButton.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("AttFileDownloaderButton.Appearance.GradientMode")));
            this.AttFileDownloaderButton.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("AttFileDownloaderButton.Appearance.Image")));
            this.AttFileDownloaderButton.Appearance.Options.UseBackColor = true;
            this.AttFileDownloaderButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.AttFileDownloaderButton.Image = ((System.Drawing.Image)(resources.GetObject("AttFileDownloaderButton.Image")));
            this.AttFileDownloaderButton.Name = "AttFileDownloaderButton";
            this.AttFileDownloaderButton.Click += new System.EventHandler(this.AttFileDownloaderButton_Click);
            // 
            // AttFileAddButton
            // 
            resources.ApplyResources(this.AttFileAddButton, "AttFileAddButton");
            this.AttFileAddButton.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AttFileAddButton.Appearance.BackColor")));
            this.AttFileAddButton.Appearance.FontSizeDelta = ((int)(resources.GetObject("AttFileAddButton.Appearance.FontSizeDelta")));
            this.AttFileAddButton.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("AttFileAddButton.Appearance.FontStyleDelta")));
            this.AttFileAddButton.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("AttFileAddButton.Appearance.GradientMode")));
            this.AttFileAddButton.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("AttFileAddButton.Appearance.Image")));
            this.AttFileAddButton.Appearance.Options.UseBackColor = true;
            this.AttFileAddButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.AttFileAddButton.Image = ((System.Drawing.Image)(resources.GetObject("AttFileAddButton.Image")));
            this.AttFileAddButton.Name = "AttFileAddButton";
            this.AttFileAddButton.Click += new System.EventHandler(this.AttFileAddButton_Click);
            // 
            // AttFileDeleteButton
            // 
            resources.ApplyResources(this.AttFileDeleteButton, "AttFileDeleteButton");
            this.AttFileDeleteButton.AllowDrop = true;
            this.AttFileDeleteButton.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AttFileDeleteButton.Appearance.BackColor")));
            this.AttFileDeleteButton.Appearance.FontSizeDelta = ((int)(resources.GetObject("AttFileDeleteButton.Appearance.FontSizeDelta")));
            this.AttFileDeleteButton.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("AttFileDeleteButton.Appearance.FontStyleDelta")));
            this.AttFileDeleteButton.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("AttFileDeleteButton.Appearance.GradientMode")));
            this.AttFileDeleteButton.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("AttFileDeleteButton.Appearance.Image")));
            this.AttFileDeleteButton.Appearance.Options.UseBackColor = true;
            this.AttFileDeleteButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.AttFileDeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("AttFileDeleteButton.Image")));
            this.AttFileDeleteButton.Name = "AttFileDeleteButton";
            this.AttFileDeleteButton.Click += new System.EventHandler(this.AttFileDeleteButton_Click);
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
            // AttFilesGridControl
            // 
            resources.ApplyResources(this.AttFilesGridControl, "AttFilesGridControl");
            this.AttFilesGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("AttFilesGridControl.EmbeddedNavigator.AccessibleDescription");
            this.AttFilesGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("AttFilesGridControl.EmbeddedNavigator.AccessibleName");
            this.AttFilesGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("AttFilesGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.AttFilesGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AttFilesGridControl.EmbeddedNavigator.Anchor")));
            this.AttFilesGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AttFilesGridControl.EmbeddedNavigator.BackgroundImage")));
            this.AttFilesGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("AttFilesGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.AttFilesGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AttFilesGridControl.EmbeddedNavigator.ImeMode")));
            this.AttFilesGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("AttFilesGridControl.EmbeddedNavigator.MaximumSize")));
            this.AttFilesGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("AttFilesGridControl.EmbeddedNavigator.TextLocation")));
            this.AttFilesGridControl.EmbeddedNavigator.ToolTip = resources.GetString("AttFilesGridControl.EmbeddedNavigator.ToolTip");
            this.AttFilesGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("AttFilesGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.AttFilesGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("AttFilesGridControl.EmbeddedNavigator.ToolTipTitle");
            this.AttFilesGridControl.MainView = this.AttFilesGridView;
            this.AttFilesGridControl.Name = "AttFilesGridControl";
            this.AttFilesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.AttFilesGridView});
            // 
            // AttFilesGridView
            // 
            resources.ApplyResources(this.AttFilesGridView, "AttFilesGridView");
            this.AttFilesGridView.GridControl = this.AttFilesGridControl;
            this.AttFilesGridView.Name = "AttFilesGridView";
            this.AttFilesGridView.OptionsFind.ShowClearButton = false;
            this.AttFilesGridView.OptionsFind.ShowCloseButton = false;
            this.AttFilesGridView.OptionsFind.ShowFindButton = false;
            this.AttFilesGridView.OptionsSelection.MultiSelect = true;
            this.AttFilesGridView.OptionsView.ShowGroupPanel = false;
            this.AttFilesGridView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.AttFilesGridView_RowClick);
            this.AttFilesGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.AttFilesGridView_ShowingEditor);
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add(this.panel4, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.RevHistoryGridControl, 0, 1);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.labelControl4);
            this.panel4.Name = "panel4";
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
            // RevHistoryGridControl
            // 
            resources.ApplyResources(this.RevHistoryGridControl, "RevHistoryGridControl");
            this.RevHistoryGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("RevHistoryGridControl.EmbeddedNavigator.AccessibleDescription");
            this.RevHistoryGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("RevHistoryGridControl.EmbeddedNavigator.AccessibleName");
            this.RevHistoryGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("RevHistoryGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.RevHistoryGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RevHistoryGridControl.EmbeddedNavigator.Anchor")));
            this.RevHistoryGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RevHistoryGridControl.EmbeddedNavigator.BackgroundImage")));
            this.RevHistoryGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("RevHistoryGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.RevHistoryGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RevHistoryGridControl.EmbeddedNavigator.ImeMode")));
            this.RevHistoryGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("RevHistoryGridControl.EmbeddedNavigator.MaximumSize")));
            this.RevHistoryGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("RevHistoryGridControl.EmbeddedNavigator.TextLocation")));
            this.RevHistoryGridControl.EmbeddedNavigator.ToolTip = resources.GetString("RevHistoryGridControl.EmbeddedNavigator.ToolTip");
            this.RevHistoryGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("RevHistoryGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.RevHistoryGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("RevHistoryGridControl.EmbeddedNavigator.ToolTipTitle");
            this.RevHistoryGridControl.MainView = this.RevHistoryGridView;
            this.RevHistoryGridControl.Name = "RevHistoryGridControl";
            this.RevHistoryGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.RevHistoryGridView});
            // 
            // RevHistoryGridView
            // 
            resources.ApplyResources(this.RevHistoryGridView, "RevHistoryGridView");
            this.RevHistoryGridView.GridControl = this.RevHistoryGridControl;
            this.RevHistoryGridView.Name = "RevHistoryGridView";
            this.RevHistoryGridView.OptionsFind.ShowClearButton = false;
            this.RevHistoryGridView.OptionsFind.ShowCloseButton = false;
            this.RevHistoryGridView.OptionsFind.ShowFindButton = false;
            this.RevHistoryGridView.OptionsSelection.MultiSelect = true;
            this.RevHistoryGridView.OptionsView.ShowGroupPanel = false;
            this.RevHistoryGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.RevHistoryGridView_ShowingEditor);
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel1});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane"});
            // 
            // dockPanel1
            // 
            resources.ApplyResources(this.dockPanel1, "dockPanel1");
            this.dockPanel1.Controls.Add(this.dockPanel1_Container);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel1.ID = new System.Guid("4575d323-ac52-4e13-acbe-665eb6e56d9b");
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.Options.ShowCloseButton = false;
            this.dockPanel1.OriginalSize = new System.Drawing.Size(390, 200);
            // 
            // dockPanel1_Container
            // 
            resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
            this.dockPanel1_Container.Controls.Add(this.splitContainer4);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            // 
            // WireMainGridControl
            // 
            resources.ApplyResources(this.WireMainGridControl, "WireMainGridControl");
            this.WireMainGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("WireMainGridControl.EmbeddedNavigator.AccessibleDescription");
            this.WireMainGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("WireMainGridControl.EmbeddedNavigator.AccessibleName");
            this.WireMainGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("WireMainGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.WireMainGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("WireMainGridControl.EmbeddedNavigator.Anchor")));
            this.WireMainGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("WireMainGridControl.EmbeddedNavigator.BackgroundImage")));
            this.WireMainGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("WireMainGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.WireMainGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("WireMainGridControl.EmbeddedNavigator.ImeMode")));
            this.WireMainGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("WireMainGridControl.EmbeddedNavigator.MaximumSize")));
            this.WireMainGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("WireMainGridControl.EmbeddedNavigator.TextLocation")));
            this.WireMainGridControl.EmbeddedNavigator.ToolTip = resources.GetString("WireMainGridControl.EmbeddedNavigator.ToolTip");
            this.WireMainGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("WireMainGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.WireMainGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("WireMainGridControl.EmbeddedNavigator.ToolTipTitle");
            this.WireMainGridControl.MainView = this.WireMainGridView;
            this.WireMainGridControl.Name = "WireMainGridControl";
            this.WireMainGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.RepositoryFavoriteBoolChk});
            this.WireMainGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.WireMainGridView});
            this.WireMainGridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.WireMainGridControl_MouseClick);
            // 
            // WireMainGridView
            // 
            resources.ApplyResources(this.WireMainGridView, "WireMainGridView");
            this.WireMainGridView.GridControl = this.WireMainGridControl;
            this.WireMainGridView.Name = "WireMainGridView";
            this.WireMainGridView.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.EditForm;
            this.WireMainGridView.OptionsFind.AlwaysVisible = true;
            this.WireMainGridView.OptionsFind.ShowClearButton = false;
            this.WireMainGridView.OptionsFind.ShowCloseButton = false;
            this.WireMainGridView.OptionsFind.ShowFindButton = false;
            this.WireMainGridView.OptionsSelection.MultiSelect = true;
            this.WireMainGridView.OptionsView.ColumnAutoWidth = false;
            this.WireMainGridView.OptionsView.RowAutoHeight = true;
            this.WireMainGridView.OptionsView.ShowAutoFilterRow = true;
            this.WireMainGridView.OptionsView.ShowGroupPanel = false;
            this.WireMainGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.WireMainGridView_RowCellClick);
            this.WireMainGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.WireMainGridView_RowStyle);
            this.WireMainGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.WireMainGridView_FocusedRowChanged);
            this.WireMainGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.WireMainGridView_CellValueChanged);
            // 
            // RepositoryFavoriteBoolChk
            // 
            resources.ApplyResources(this.RepositoryFavoriteBoolChk, "RepositoryFavoriteBoolChk");
            this.RepositoryFavoriteBoolChk.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.RepositoryFavoriteBoolChk.ImageIndexChecked = 1;
            this.RepositoryFavoriteBoolChk.ImageIndexUnchecked = 0;
            this.RepositoryFavoriteBoolChk.Images = this.imageCollection1;
            this.RepositoryFavoriteBoolChk.Name = "RepositoryFavoriteBoolChk";
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "emptystar.png");
            this.imageCollection1.Images.SetKeyName(1, "fillstar.png");
            // 
            // Wire_detail
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.WireMainGridControl);
            this.Controls.Add(this.dockPanel1);
            this.Name = "Wire_detail";
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WirePictureBox)).EndInit();
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ColorCodeGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorCodeGridView)).EndInit();
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
            this.splitContainer6.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AttFilesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttFilesGridView)).EndInit();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RevHistoryGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RevHistoryGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dockPanel1.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WireMainGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WireMainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryFavoriteBoolChk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        public DevExpress.XtraGrid.GridControl WireMainGridControl;
        public DevExpress.XtraGrid.Views.Grid.GridView WireMainGridView;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.SplitContainer splitContainer6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private ImageHorizontalFlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.PictureBox WirePictureBox;
        private DevExpress.XtraGrid.GridControl ColorCodeGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ColorCodeGridView;
        private DevExpress.XtraGrid.GridControl AttFilesGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView AttFilesGridView;
        private DevExpress.XtraGrid.GridControl RevHistoryGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView RevHistoryGridView;
        private DevExpress.XtraEditors.SimpleButton ColorCodeAddButton;
        private DevExpress.XtraEditors.SimpleButton ColorCodeDeleteButton;
        private DevExpress.XtraEditors.SimpleButton AttFileDownloaderButton;
        private DevExpress.XtraEditors.SimpleButton AttFileAddButton;
        private DevExpress.XtraEditors.SimpleButton AttFileDeleteButton;
        private DevExpress.XtraEditors.SimpleButton NewImageButton;
        private DevExpress.XtraEditors.SimpleButton DeleteImageButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit RepositoryFavoriteBoolChk;
        private DevExpress.Utils.ImageCollection imageCollection1;
    }
}

namespace PanelUI.ProjectMgr
{
    partial class PnlHarnessCode
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlHarnessCode));
            this.GridCtlHnc = new DevExpress.XtraGrid.GridControl();
            this.GridViewHnc = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.BarEditProject = new DevExpress.XtraBars.BarEditItem();
            this.CbxProject = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.BarBtnAddHarnessCode = new DevExpress.XtraBars.BarButtonItem();
            this.BarBtnRmvHarnessCode = new DevExpress.XtraBars.BarButtonItem();
            this.BarBtnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.BarBtnUpload = new DevExpress.XtraBars.BarButtonItem();
            this.ImgColl = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.GridCtlHnc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewHnc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CbxProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgColl)).BeginInit();
            this.SuspendLayout();
            // 
            // GridCtlHnc
            // 
            resources.ApplyResources(this.GridCtlHnc, "GridCtlHnc");
            this.GridCtlHnc.Cursor = System.Windows.Forms.Cursors.Default;
            this.GridCtlHnc.EmbeddedNavigator.AccessibleDescription = resources.GetString("GridCtlHnc.EmbeddedNavigator.AccessibleDescription");
            this.GridCtlHnc.EmbeddedNavigator.AccessibleName = resources.GetString("GridCtlHnc.EmbeddedNavigator.AccessibleName");
            this.GridCtlHnc.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("GridCtlHnc.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.GridCtlHnc.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("GridCtlHnc.EmbeddedNavigator.Anchor")));
            this.GridCtlHnc.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GridCtlHnc.EmbeddedNavigator.BackgroundImage")));
            this.GridCtlHnc.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("GridCtlHnc.EmbeddedNavigator.BackgroundImageLayout")));
            this.GridCtlHnc.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("GridCtlHnc.EmbeddedNavigator.ImeMode")));
            this.GridCtlHnc.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("GridCtlHnc.EmbeddedNavigator.MaximumSize")));
            this.GridCtlHnc.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("GridCtlHnc.EmbeddedNavigator.TextLocation")));
            this.GridCtlHnc.EmbeddedNavigator.ToolTip = resources.GetString("GridCtlHnc.EmbeddedNavigator.ToolTip");
            this.GridCtlHnc.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("GridCtlHnc.EmbeddedNavigator.ToolTipIconType")));
            this.GridCtlHnc.EmbeddedNavigator.ToolTipTitle = resources.GetString("GridCtlHnc.EmbeddedNavigator.ToolTipTitle");
            this.GridCtlHnc.MainView = this.GridViewHnc;
            this.GridCtlHnc.Name = "GridCtlHnc";
            this.GridCtlHnc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewHnc});
            // 
            // GridViewHnc
            // 
            this.GridViewHnc.Appearance.ColumnFilterButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("GridViewHnc.Appearance.ColumnFilterButton.GradientMode")));
            resources.ApplyResources(this.GridViewHnc, "GridViewHnc");
            this.GridViewHnc.GridControl = this.GridCtlHnc;
            this.GridViewHnc.Name = "GridViewHnc";
            this.GridViewHnc.OptionsBehavior.Editable = false;
            this.GridViewHnc.OptionsFind.ShowClearButton = false;
            this.GridViewHnc.OptionsFind.ShowCloseButton = false;
            this.GridViewHnc.OptionsFind.ShowFindButton = false;
            this.GridViewHnc.OptionsView.ShowGroupPanel = false;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.BarBtnAddHarnessCode,
            this.BarBtnRmvHarnessCode,
            this.BarEditProject,
            this.BarBtnRefresh,
            this.BarBtnUpload});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 5;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.CbxProject});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.BarEditProject),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarBtnAddHarnessCode),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarBtnRmvHarnessCode),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarBtnRefresh)});
            this.bar2.OptionsBar.DrawBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // BarEditProject
            // 
            resources.ApplyResources(this.BarEditProject, "BarEditProject");
            this.BarEditProject.Edit = this.CbxProject;
            this.BarEditProject.Id = 2;
            this.BarEditProject.ImageOptions.ImageIndex = ((int)(resources.GetObject("BarEditProject.ImageOptions.ImageIndex")));
            this.BarEditProject.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("BarEditProject.ImageOptions.LargeImageIndex")));
            this.BarEditProject.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("BarEditProject.ImageOptions.SvgImage")));
            this.BarEditProject.Name = "BarEditProject";
            // 
            // CbxProject
            // 
            resources.ApplyResources(this.CbxProject, "CbxProject");
            this.CbxProject.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("CbxProject.Buttons"))))});
            this.CbxProject.Name = "CbxProject";
            // 
            // BarBtnAddHarnessCode
            // 
            resources.ApplyResources(this.BarBtnAddHarnessCode, "BarBtnAddHarnessCode");
            this.BarBtnAddHarnessCode.Id = 0;
            this.BarBtnAddHarnessCode.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("BarBtnAddHarnessCode.ImageOptions.Image")));
            this.BarBtnAddHarnessCode.ImageOptions.ImageIndex = ((int)(resources.GetObject("BarBtnAddHarnessCode.ImageOptions.ImageIndex")));
            this.BarBtnAddHarnessCode.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("BarBtnAddHarnessCode.ImageOptions.LargeImage")));
            this.BarBtnAddHarnessCode.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("BarBtnAddHarnessCode.ImageOptions.LargeImageIndex")));
            this.BarBtnAddHarnessCode.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("BarBtnAddHarnessCode.ImageOptions.SvgImage")));
            this.BarBtnAddHarnessCode.Name = "BarBtnAddHarnessCode";
            this.BarBtnAddHarnessCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarBtnAddHarnessCode_ItemClick);
            // 
            // BarBtnRmvHarnessCode
            // 
            resources.ApplyResources(this.BarBtnRmvHarnessCode, "BarBtnRmvHarnessCode");
            this.BarBtnRmvHarnessCode.Id = 1;
            this.BarBtnRmvHarnessCode.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("BarBtnRmvHarnessCode.ImageOptions.Image")));
            this.BarBtnRmvHarnessCode.ImageOptions.ImageIndex = ((int)(resources.GetObject("BarBtnRmvHarnessCode.ImageOptions.ImageIndex")));
            this.BarBtnRmvHarnessCode.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("BarBtnRmvHarnessCode.ImageOptions.LargeImage")));
            this.BarBtnRmvHarnessCode.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("BarBtnRmvHarnessCode.ImageOptions.LargeImageIndex")));
            this.BarBtnRmvHarnessCode.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("BarBtnRmvHarnessCode.ImageOptions.SvgImage")));
            this.BarBtnRmvHarnessCode.Name = "BarBtnRmvHarnessCode";
            this.BarBtnRmvHarnessCode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarBtnRmvHarnessCode_ItemClick);
            // 
            // BarBtnRefresh
            // 
            resources.ApplyResources(this.BarBtnRefresh, "BarBtnRefresh");
            this.BarBtnRefresh.Id = 3;
            this.BarBtnRefresh.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("BarBtnRefresh.ImageOptions.Image")));
            this.BarBtnRefresh.ImageOptions.ImageIndex = ((int)(resources.GetObject("BarBtnRefresh.ImageOptions.ImageIndex")));
            this.BarBtnRefresh.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("BarBtnRefresh.ImageOptions.LargeImage")));
            this.BarBtnRefresh.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("BarBtnRefresh.ImageOptions.LargeImageIndex")));
            this.BarBtnRefresh.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("BarBtnRefresh.ImageOptions.SvgImage")));
            this.BarBtnRefresh.Name = "BarBtnRefresh";
            this.BarBtnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarBtnRefresh_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar3, "bar3");
            this.bar3.Visible = false;
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PaintStyleName = "Skin";
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Manager = this.barManager1;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Manager = this.barManager1;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Manager = this.barManager1;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Manager = this.barManager1;
            // 
            // BarBtnUpload
            // 
            resources.ApplyResources(this.BarBtnUpload, "BarBtnUpload");
            this.BarBtnUpload.Id = 4;
            this.BarBtnUpload.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("BarBtnUpload.ImageOptions.Image")));
            this.BarBtnUpload.ImageOptions.ImageIndex = ((int)(resources.GetObject("BarBtnUpload.ImageOptions.ImageIndex")));
            this.BarBtnUpload.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("BarBtnUpload.ImageOptions.LargeImage")));
            this.BarBtnUpload.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("BarBtnUpload.ImageOptions.LargeImageIndex")));
            this.BarBtnUpload.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("BarBtnUpload.ImageOptions.SvgImage")));
            this.BarBtnUpload.Name = "BarBtnUpload";
            // 
            // ImgColl
            // 
            this.ImgColl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImgColl.ImageStream")));
            this.ImgColl.InsertGalleryImage("add_16x16.png", "images/actions/add_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_16x16.png"), 0);
            this.ImgColl.Images.SetKeyName(0, "add_16x16.png");
            this.ImgColl.InsertGalleryImage("cancel_16x16.png", "images/actions/cancel_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/cancel_16x16.png"), 1);
            this.ImgColl.Images.SetKeyName(1, "cancel_16x16.png");
            this.ImgColl.InsertGalleryImage("copy_16x16.png", "images/edit/copy_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/copy_16x16.png"), 2);
            this.ImgColl.Images.SetKeyName(2, "copy_16x16.png");
            this.ImgColl.InsertGalleryImage("paste_16x16.png", "images/edit/paste_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/paste_16x16.png"), 3);
            this.ImgColl.Images.SetKeyName(3, "paste_16x16.png");
            // 
            // PnlHarnessCode
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GridCtlHnc);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PnlHarnessCode";
            ((System.ComponentModel.ISupportInitialize)(this.GridCtlHnc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewHnc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CbxProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgColl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl GridCtlHnc;
        private DevExpress.XtraGrid.Views.Grid.GridView GridViewHnc;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarEditItem BarEditProject;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox CbxProject;
        public DevExpress.XtraBars.BarButtonItem BarBtnAddHarnessCode;
        public DevExpress.XtraBars.BarButtonItem BarBtnRmvHarnessCode;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        public DevExpress.XtraBars.BarButtonItem BarBtnRefresh;
        private DevExpress.XtraBars.BarButtonItem BarBtnUpload;
        private DevExpress.Utils.ImageCollection ImgColl;
    }
}

namespace PanelUI.ProjectMgr
{
    partial class PnlOption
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlOption));
            this.GridCtlOption = new DevExpress.XtraGrid.GridControl();
            this.GridViewOption = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.BarEditProject = new DevExpress.XtraBars.BarEditItem();
            this.CbxProject = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.BarBtnAddOption = new DevExpress.XtraBars.BarButtonItem();
            this.BarBtnRmvOption = new DevExpress.XtraBars.BarButtonItem();
            this.BarBtnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.BarBtnUpload = new DevExpress.XtraBars.BarButtonItem();
            this.ImgCollOption = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.GridCtlOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CbxProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgCollOption)).BeginInit();
            this.SuspendLayout();
            // 
            // GridCtlOption
            // 
            resources.ApplyResources(this.GridCtlOption, "GridCtlOption");
            this.GridCtlOption.Cursor = System.Windows.Forms.Cursors.Default;
            this.GridCtlOption.EmbeddedNavigator.AccessibleDescription = resources.GetString("GridCtlOption.EmbeddedNavigator.AccessibleDescription");
            this.GridCtlOption.EmbeddedNavigator.AccessibleName = resources.GetString("GridCtlOption.EmbeddedNavigator.AccessibleName");
            this.GridCtlOption.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("GridCtlOption.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.GridCtlOption.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("GridCtlOption.EmbeddedNavigator.Anchor")));
            this.GridCtlOption.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GridCtlOption.EmbeddedNavigator.BackgroundImage")));
            this.GridCtlOption.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("GridCtlOption.EmbeddedNavigator.BackgroundImageLayout")));
            this.GridCtlOption.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("GridCtlOption.EmbeddedNavigator.ImeMode")));
            this.GridCtlOption.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("GridCtlOption.EmbeddedNavigator.MaximumSize")));
            this.GridCtlOption.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("GridCtlOption.EmbeddedNavigator.TextLocation")));
            this.GridCtlOption.EmbeddedNavigator.ToolTip = resources.GetString("GridCtlOption.EmbeddedNavigator.ToolTip");
            this.GridCtlOption.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("GridCtlOption.EmbeddedNavigator.ToolTipIconType")));
            this.GridCtlOption.EmbeddedNavigator.ToolTipTitle = resources.GetString("GridCtlOption.EmbeddedNavigator.ToolTipTitle");
            this.GridCtlOption.MainView = this.GridViewOption;
            this.GridCtlOption.Name = "GridCtlOption";
            this.GridCtlOption.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewOption});
            // 
            // GridViewOption
            // 
            this.GridViewOption.Appearance.ColumnFilterButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("GridViewOption.Appearance.ColumnFilterButton.GradientMode")));
            resources.ApplyResources(this.GridViewOption, "GridViewOption");
            this.GridViewOption.GridControl = this.GridCtlOption;
            this.GridViewOption.Name = "GridViewOption";
            this.GridViewOption.OptionsBehavior.Editable = false;
            this.GridViewOption.OptionsEditForm.EditFormColumnCount = 4;
            this.GridViewOption.OptionsFind.ShowClearButton = false;
            this.GridViewOption.OptionsFind.ShowCloseButton = false;
            this.GridViewOption.OptionsFind.ShowFindButton = false;
            this.GridViewOption.OptionsView.EnableAppearanceOddRow = true;
            this.GridViewOption.OptionsView.ShowGroupPanel = false;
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
            this.BarBtnAddOption,
            this.BarBtnRmvOption,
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
            new DevExpress.XtraBars.LinkPersistInfo(this.BarBtnAddOption),
            new DevExpress.XtraBars.LinkPersistInfo(this.BarBtnRmvOption),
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
            // BarBtnAddOption
            // 
            resources.ApplyResources(this.BarBtnAddOption, "BarBtnAddOption");
            this.BarBtnAddOption.Id = 0;
            this.BarBtnAddOption.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("BarBtnAddOption.ImageOptions.Image")));
            this.BarBtnAddOption.ImageOptions.ImageIndex = ((int)(resources.GetObject("BarBtnAddOption.ImageOptions.ImageIndex")));
            this.BarBtnAddOption.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("BarBtnAddOption.ImageOptions.LargeImage")));
            this.BarBtnAddOption.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("BarBtnAddOption.ImageOptions.LargeImageIndex")));
            this.BarBtnAddOption.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("BarBtnAddOption.ImageOptions.SvgImage")));
            this.BarBtnAddOption.Name = "BarBtnAddOption";
            this.BarBtnAddOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarBtnAddOption_ItemClick);
            // 
            // BarBtnRmvOption
            // 
            resources.ApplyResources(this.BarBtnRmvOption, "BarBtnRmvOption");
            this.BarBtnRmvOption.Id = 1;
            this.BarBtnRmvOption.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("BarBtnRmvOption.ImageOptions.Image")));
            this.BarBtnRmvOption.ImageOptions.ImageIndex = ((int)(resources.GetObject("BarBtnRmvOption.ImageOptions.ImageIndex")));
            this.BarBtnRmvOption.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("BarBtnRmvOption.ImageOptions.LargeImage")));
            this.BarBtnRmvOption.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("BarBtnRmvOption.ImageOptions.LargeImageIndex")));
            this.BarBtnRmvOption.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("BarBtnRmvOption.ImageOptions.SvgImage")));
            this.BarBtnRmvOption.Name = "BarBtnRmvOption";
            this.BarBtnRmvOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarBtnRmvOption_ItemClick);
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
            this.BarBtnUpload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarBtnUpload_ItemClick);
            // 
            // ImgCollOption
            // 
            this.ImgCollOption.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImgCollOption.ImageStream")));
            this.ImgCollOption.InsertGalleryImage("add_16x16.png", "images/actions/add_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_16x16.png"), 0);
            this.ImgCollOption.Images.SetKeyName(0, "add_16x16.png");
            this.ImgCollOption.InsertGalleryImage("cancel_16x16.png", "images/actions/cancel_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/cancel_16x16.png"), 1);
            this.ImgCollOption.Images.SetKeyName(1, "cancel_16x16.png");
            this.ImgCollOption.InsertGalleryImage("copy_16x16.png", "images/edit/copy_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/copy_16x16.png"), 2);
            this.ImgCollOption.Images.SetKeyName(2, "copy_16x16.png");
            this.ImgCollOption.InsertGalleryImage("paste_16x16.png", "images/edit/paste_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/paste_16x16.png"), 3);
            this.ImgCollOption.Images.SetKeyName(3, "paste_16x16.png");
            // 
            // PnlOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GridCtlOption);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PnlOption";
            ((System.ComponentModel.ISupportInitialize)(this.GridCtlOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CbxProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgCollOption)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl GridCtlOption;
        private DevExpress.XtraGrid.Views.Grid.GridView GridViewOption;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarEditItem BarEditProject;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox CbxProject;
        public DevExpress.XtraBars.BarButtonItem BarBtnAddOption;
        public DevExpress.XtraBars.BarButtonItem BarBtnRmvOption;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        public DevExpress.XtraBars.BarButtonItem BarBtnRefresh;
        private DevExpress.XtraBars.BarButtonItem BarBtnUpload;
        private DevExpress.Utils.ImageCollection ImgCollOption;
    }
}

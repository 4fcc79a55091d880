namespace CircuitDesignMain.Gui.Editor.Library.UC
{
    partial class ucRevision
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRevision));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.splitCtrl = new DevExpress.XtraEditors.SplitContainerControl();
            this.LatestTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.gcData = new DevExpress.XtraGrid.GridControl();
            this.gvData = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.recentPanel = new DevExpress.XtraEditors.PanelControl();
            this.deletelabel = new DevExpress.XtraEditors.LabelControl();
            this.updatelabel = new DevExpress.XtraEditors.LabelControl();
            this.recent = new DevExpress.XtraEditors.LabelControl();
            this.RevisionTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.gcRevisionDtl = new DevExpress.XtraGrid.GridControl();
            this.gvRevisionDtl = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.revisionPanel = new DevExpress.XtraEditors.PanelControl();
            this.revision = new DevExpress.XtraEditors.LabelControl();
            this.PartTypeComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imgColl = new DevExpress.Utils.ImageCollection(this.components);
            this.type = new DevExpress.XtraEditors.LabelControl();
            this.dataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CheckBox = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PartNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.flyoutPanel = new DevExpress.Utils.FlyoutPanel();
            this.flyoutPanelControl = new DevExpress.Utils.FlyoutPanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.Tab = new DevExpress.XtraTab.XtraTabControl();
            this.DataTabpage = new DevExpress.XtraTab.XtraTabPage();
            this.DataPanel = new DevExpress.XtraEditors.PanelControl();
            this.MainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.searchPanel = new DevExpress.XtraEditors.PanelControl();
            this.labelSearch = new DevExpress.XtraEditors.LabelControl();
            this.DataTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.labelPage = new DevExpress.XtraEditors.LabelControl();
            this.dropDownButton1 = new DevExpress.XtraEditors.DropDownButton();
            this.labelPrevData = new DevExpress.XtraEditors.LabelControl();
            this.labelNextData = new DevExpress.XtraEditors.LabelControl();
            this.searchConditionPanel = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.menuImgColl = new DevExpress.Utils.ImageCollection(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.PropertyPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.detailTree = new CircuitDesignMain.Gui.Etc.LibraryDetailTree();
            ((System.ComponentModel.ISupportInitialize)(this.splitCtrl)).BeginInit();
            this.splitCtrl.SuspendLayout();
            this.LatestTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentPanel)).BeginInit();
            this.recentPanel.SuspendLayout();
            this.RevisionTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcRevisionDtl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRevisionDtl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.revisionPanel)).BeginInit();
            this.revisionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PartTypeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgColl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanel)).BeginInit();
            this.flyoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).BeginInit();
            this.Tab.SuspendLayout();
            this.DataTabpage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataPanel)).BeginInit();
            this.DataPanel.SuspendLayout();
            this.MainTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchPanel)).BeginInit();
            this.searchPanel.SuspendLayout();
            this.DataTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchConditionPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.menuImgColl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.PropertyPanel.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.detailTree)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(this.splitCtrl, "splitCtrl");
            this.splitCtrl.Horizontal = false;
            this.splitCtrl.Name = "splitCtrl";
            this.splitCtrl.Panel1.Controls.Add(this.LatestTableLayout);
            resources.ApplyResources(this.splitCtrl.Panel1, "splitCtrl.Panel1");
            this.splitCtrl.Panel2.Controls.Add(this.RevisionTableLayout);
            resources.ApplyResources(this.splitCtrl.Panel2, "splitCtrl.Panel2");
            this.splitCtrl.SplitterPosition = 400;

            resources.ApplyResources(this.LatestTableLayout, "LatestTableLayout");
            this.LatestTableLayout.Controls.Add(this.gcData, 0, 1);
            this.LatestTableLayout.Controls.Add(this.recentPanel, 0, 0);
            this.LatestTableLayout.Name = "LatestTableLayout";

            resources.ApplyResources(this.gcData, "gcData");
            this.gcData.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcData.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcData.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcData.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcData.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcData.MainView = this.gvData;
            this.gcData.Name = "gcData";
            this.gcData.UseEmbeddedNavigator = true;
            this.gcData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvData});

            this.gvData.GridControl = this.gcData;
            this.gvData.Name = "gvData";
            this.gvData.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.gvData.OptionsView.ColumnAutoWidth = false;
            this.gvData.OptionsView.ShowGroupPanel = false;
            this.gvData.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;

            this.recentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.recentPanel.Controls.Add(this.deletelabel);
            this.recentPanel.Controls.Add(this.updatelabel);
            this.recentPanel.Controls.Add(this.recent);
            resources.ApplyResources(this.recentPanel, "recentPanel");
            this.recentPanel.Name = "recentPanel";

            resources.ApplyResources(this.deletelabel, "deletelabel");
            this.deletelabel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("deletelabel.Appearance.BackColor")));
            this.deletelabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("deletelabel.Appearance.Font")));
            this.deletelabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("deletelabel.Appearance.ForeColor")));
            this.deletelabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.deletelabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.deletelabel.Name = "deletelabel";

            resources.ApplyResources(this.updatelabel, "updatelabel");
            this.updatelabel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("updatelabel.Appearance.BackColor")));
            this.updatelabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("updatelabel.Appearance.Font")));
            this.updatelabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("updatelabel.Appearance.ForeColor")));
            this.updatelabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.updatelabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.updatelabel.Name = "updatelabel";

            this.recent.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("recent.Appearance.Font")));
            this.recent.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("recent.Appearance.Image")));
            this.recent.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.recent, "recent");
            this.recent.Name = "recent";

            resources.ApplyResources(this.RevisionTableLayout, "RevisionTableLayout");
            this.RevisionTableLayout.Controls.Add(this.gcRevisionDtl, 0, 1);
            this.RevisionTableLayout.Controls.Add(this.revisionPanel, 0, 0);
            this.RevisionTableLayout.Name = "RevisionTableLayout";

            resources.ApplyResources(this.gcRevisionDtl, "gcRevisionDtl");
            this.gcRevisionDtl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gcRevisionDtl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gcRevisionDtl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gcRevisionDtl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gcRevisionDtl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gcRevisionDtl.MainView = this.gvRevisionDtl;
            this.gcRevisionDtl.Name = "gcRevisionDtl";
            this.gcRevisionDtl.UseEmbeddedNavigator = true;
            this.gcRevisionDtl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRevisionDtl});

            this.gvRevisionDtl.GridControl = this.gcRevisionDtl;
            this.gvRevisionDtl.Name = "gvRevisionDtl";
            this.gvRevisionDtl.OptionsView.ColumnAutoWidth = false;
            this.gvRevisionDtl.OptionsView.ShowGroupPanel = false;
            this.gvRevisionDtl.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;

            this.revisionPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.revisionPanel.Controls.Add(this.revision);
            resources.ApplyResources(this.revisionPanel, "revisionPanel");
            this.revisionPanel.Name = "revisionPanel";

            this.revision.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("revision.Appearance.Font")));
            this.revision.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("revision.Appearance.Image")));
            this.revision.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.revision, "revision");
            this.revision.Name = "revision";

            resources.ApplyResources(this.PartTypeComboBox, "PartTypeComboBox");
            this.PartTypeComboBox.Name = "PartTypeComboBox";
            this.PartTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("PartTypeComboBox.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("PartTypeComboBox.Properties.Buttons1"))), resources.GetString("PartTypeComboBox.Properties.Buttons2"), ((int)(resources.GetObject("PartTypeComboBox.Properties.Buttons3"))), ((bool)(resources.GetObject("PartTypeComboBox.Properties.Buttons4"))), ((bool)(resources.GetObject("PartTypeComboBox.Properties.Buttons5"))), ((bool)(resources.GetObject("PartTypeComboBox.Properties.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("PartTypeComboBox.Properties.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("PartTypeComboBox.Properties.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("PartTypeComboBox.Properties.Buttons9"), resources.GetString("PartTypeComboBox.Properties.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("PartTypeComboBox.Properties.Buttons11"))), ((bool)(resources.GetObject("PartTypeComboBox.Properties.Buttons12"))))});
            this.PartTypeComboBox.Properties.DropDownRows = 10;
            this.PartTypeComboBox.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("PartTypeComboBox.Properties.Items"), resources.GetObject("PartTypeComboBox.Properties.Items1"), ((int)(resources.GetObject("PartTypeComboBox.Properties.Items2"))))});
            this.PartTypeComboBox.Properties.SmallImages = this.imgColl;
            this.PartTypeComboBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.PartTypeComboBox_ButtonClick);

            this.imgColl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgColl.ImageStream")));
            this.imgColl.Images.SetKeyName(0, "general_device.png");
            this.imgColl.Images.SetKeyName(1, "Connector32x.png");
            this.imgColl.Images.SetKeyName(2, "Wire.png");
            this.imgColl.Images.SetKeyName(3, "Joint32x.png");
            this.imgColl.Images.SetKeyName(4, "JigR32x.png");
            this.imgColl.Images.SetKeyName(5, "terminal_icon.png");
            this.imgColl.Images.SetKeyName(6, "WireSeal_16x16.png");
            this.imgColl.Images.SetKeyName(7, "TubeS32x.png");
            this.imgColl.Images.SetKeyName(8, "Tape32x.png");
            this.imgColl.Images.SetKeyName(9, "Clip32x.png");
            this.imgColl.Images.SetKeyName(10, "Exterior32x.png");
            this.imgColl.Images.SetKeyName(11, "plate_silver.png");
            this.imgColl.Images.SetKeyName(12, "Fuse.png");
            this.imgColl.Images.SetKeyName(13, "Relay.png");
            this.imgColl.Images.SetKeyName(14, "u555.png");
            this.imgColl.Images.SetKeyName(15, "sitemap_color.png");

            this.type.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("type.Appearance.Image")));
            this.type.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.type, "type");
            this.type.Name = "type";

            this.dataView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.CheckBox,
            this.Id,
            this.PartNo});
            this.dataView.GridControl = this.gridControl;
            this.dataView.Name = "dataView";
            this.dataView.OptionsSelection.MultiSelect = true;
            this.dataView.OptionsView.ShowFooter = true;
            this.dataView.OptionsView.ShowGroupPanel = false;

            resources.ApplyResources(this.CheckBox, "CheckBox");
            this.CheckBox.FieldName = "CheckBox";
            this.CheckBox.Name = "CheckBox";

            resources.ApplyResources(this.Id, "Id");
            this.Id.FieldName = "Id";
            this.Id.Name = "Id";

            resources.ApplyResources(this.PartNo, "PartNo");
            this.PartNo.FieldName = "PartNo";
            this.PartNo.Name = "PartNo";

            resources.ApplyResources(this.gridControl, "gridControl");
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView,
            this.dataView});

            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.ShowAutoFilterRow = true;
            this.gridView.OptionsView.ShowFooter = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.DoubleClick += new System.EventHandler(this.gridView_DoubleClick);

            this.flyoutPanel.Controls.Add(this.flyoutPanelControl);
            resources.ApplyResources(this.flyoutPanel, "flyoutPanel");
            this.flyoutPanel.Name = "flyoutPanel";
            this.flyoutPanel.Options.CloseOnOuterClick = true;
            this.flyoutPanel.OwnerControl = this;

            this.flyoutPanelControl.FlyoutPanel = this.flyoutPanel;
            resources.ApplyResources(this.flyoutPanelControl, "flyoutPanelControl");
            this.flyoutPanelControl.Name = "flyoutPanelControl";

            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});

            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");

            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");

            this.Tab.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("Tab.Appearance.BackColor")));
            this.Tab.Appearance.Options.UseBackColor = true;
            this.Tab.AppearancePage.Header.Font = ((System.Drawing.Font)(resources.GetObject("Tab.AppearancePage.Header.Font")));
            this.Tab.AppearancePage.Header.Options.UseFont = true;
            this.Tab.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Tab.CustomHeaderButtons"))), resources.GetString("Tab.CustomHeaderButtons1"), ((int)(resources.GetObject("Tab.CustomHeaderButtons2"))), ((bool)(resources.GetObject("Tab.CustomHeaderButtons3"))), ((bool)(resources.GetObject("Tab.CustomHeaderButtons4"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("Tab.CustomHeaderButtons5"))), ((System.Drawing.Image)(resources.GetObject("Tab.CustomHeaderButtons6"))), serializableAppearanceObject2, resources.GetString("Tab.CustomHeaderButtons7"), resources.GetString("Tab.CustomHeaderButtons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("Tab.CustomHeaderButtons9"))), ((bool)(resources.GetObject("Tab.CustomHeaderButtons10")))),
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("Tab.CustomHeaderButtons11"))), resources.GetString("Tab.CustomHeaderButtons12"), ((int)(resources.GetObject("Tab.CustomHeaderButtons13"))), ((bool)(resources.GetObject("Tab.CustomHeaderButtons14"))), ((bool)(resources.GetObject("Tab.CustomHeaderButtons15"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("Tab.CustomHeaderButtons16"))), ((System.Drawing.Image)(resources.GetObject("Tab.CustomHeaderButtons17"))), serializableAppearanceObject3, resources.GetString("Tab.CustomHeaderButtons18"), resources.GetString("Tab.CustomHeaderButtons19"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("Tab.CustomHeaderButtons20"))), ((bool)(resources.GetObject("Tab.CustomHeaderButtons21"))))});
            resources.ApplyResources(this.Tab, "Tab");
            this.Tab.Name = "Tab";
            this.Tab.SelectedTabPage = this.DataTabpage;
            this.Tab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.DataTabpage,
            this.xtraTabPage3});

            this.DataTabpage.Appearance.Header.Font = ((System.Drawing.Font)(resources.GetObject("DataTabpage.Appearance.Header.Font")));
            this.DataTabpage.Appearance.Header.Options.UseFont = true;
            this.DataTabpage.Controls.Add(this.DataPanel);
            resources.ApplyResources(this.DataTabpage, "DataTabpage");
            this.DataTabpage.Name = "DataTabpage";

            this.DataPanel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("DataPanel.Appearance.BackColor")));
            this.DataPanel.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("DataPanel.Appearance.BackColor2")));
            this.DataPanel.Appearance.Options.UseBackColor = true;
            this.DataPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.DataPanel.Controls.Add(this.MainTableLayout);
            resources.ApplyResources(this.DataPanel, "DataPanel");
            this.DataPanel.Name = "DataPanel";

            resources.ApplyResources(this.MainTableLayout, "MainTableLayout");
            this.MainTableLayout.Controls.Add(this.searchPanel, 1, 0);
            this.MainTableLayout.Controls.Add(this.DataTableLayout, 0, 0);
            this.MainTableLayout.Controls.Add(this.splitCtrl, 2, 0);
            this.MainTableLayout.Name = "MainTableLayout";

            this.searchPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.searchPanel.Controls.Add(this.labelSearch);
            resources.ApplyResources(this.searchPanel, "searchPanel");
            this.searchPanel.Name = "searchPanel";

            this.labelSearch.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelSearch.Appearance.Font")));
            this.labelSearch.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelSearch.Appearance.Image")));
            this.labelSearch.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelSearch.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.labelSearch, "labelSearch");
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Click += new System.EventHandler(this.labelSearch_Click);

            resources.ApplyResources(this.DataTableLayout, "DataTableLayout");
            this.DataTableLayout.Controls.Add(this.gridControl, 0, 2);
            this.DataTableLayout.Controls.Add(this.panelControl4, 0, 3);
            this.DataTableLayout.Controls.Add(this.searchConditionPanel, 0, 1);
            this.DataTableLayout.Controls.Add(this.panelControl1, 0, 0);
            this.DataTableLayout.Name = "DataTableLayout";

            this.panelControl4.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("panelControl4.Appearance.BackColor2")));
            this.panelControl4.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("panelControl4.Appearance.BorderColor")));
            this.panelControl4.Appearance.Options.UseBorderColor = true;
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.panelControl4.Controls.Add(this.labelPage);
            this.panelControl4.Controls.Add(this.dropDownButton1);
            this.panelControl4.Controls.Add(this.labelPrevData);
            this.panelControl4.Controls.Add(this.labelNextData);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";

            resources.ApplyResources(this.labelPage, "labelPage");
            this.labelPage.Name = "labelPage";

            this.dropDownButton1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("dropDownButton1.Appearance.BackColor")));
            this.dropDownButton1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("dropDownButton1.Appearance.BackColor2")));
            this.dropDownButton1.Appearance.Options.UseBackColor = true;
            this.dropDownButton1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.dropDownButton1.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.dropDownButton1.ImageIndex = 21;
            resources.ApplyResources(this.dropDownButton1, "dropDownButton1");
            this.dropDownButton1.Name = "dropDownButton1";

            this.labelPrevData.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelPrevData.Appearance.Font")));
            this.labelPrevData.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelPrevData.Appearance.Image")));
            this.labelPrevData.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            resources.ApplyResources(this.labelPrevData, "labelPrevData");
            this.labelPrevData.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelPrevData.Name = "labelPrevData";
            this.labelPrevData.Click += new System.EventHandler(this.labelPrevData_Click);

            this.labelNextData.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelNextData.Appearance.Font")));
            this.labelNextData.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelNextData.Appearance.Image")));
            this.labelNextData.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            resources.ApplyResources(this.labelNextData, "labelNextData");
            this.labelNextData.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelNextData.Name = "labelNextData";
            this.labelNextData.Click += new System.EventHandler(this.labelNextData_Click);

            this.searchConditionPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            resources.ApplyResources(this.searchConditionPanel, "searchConditionPanel");
            this.searchConditionPanel.Name = "searchConditionPanel";

            this.panelControl1.Controls.Add(this.PartTypeComboBox);
            this.panelControl1.Controls.Add(this.type);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";

            this.xtraTabPage3.Appearance.Header.Font = ((System.Drawing.Font)(resources.GetObject("xtraTabPage3.Appearance.Header.Font")));
            this.xtraTabPage3.Appearance.Header.Options.UseFont = true;
            resources.ApplyResources(this.xtraTabPage3, "xtraTabPage3");
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.PageVisible = false;

            this.menuImgColl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("menuImgColl.ImageStream")));
            this.menuImgColl.InsertGalleryImage("additem_16x16.png", "images/actions/additem_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/additem_16x16.png"), 0);
            this.menuImgColl.Images.SetKeyName(0, "additem_16x16.png");
            this.menuImgColl.InsertGalleryImage("removeitem_16x16.png", "images/actions/removeitem_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/removeitem_16x16.png"), 1);
            this.menuImgColl.Images.SetKeyName(1, "removeitem_16x16.png");
            this.menuImgColl.InsertGalleryImage("insert_16x16.png", "images/actions/insert_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/insert_16x16.png"), 2);
            this.menuImgColl.Images.SetKeyName(2, "insert_16x16.png");
            this.menuImgColl.InsertGalleryImage("deletelist2_16x16.png", "images/actions/deletelist2_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/deletelist2_16x16.png"), 3);
            this.menuImgColl.Images.SetKeyName(3, "deletelist2_16x16.png");
            this.menuImgColl.InsertGalleryImage("report_16x16.png", "images/reports/report_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/reports/report_16x16.png"), 4);
            this.menuImgColl.Images.SetKeyName(4, "report_16x16.png");
            this.menuImgColl.InsertGalleryImage("attachment_16x16.png", "images/mail/attachment_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/mail/attachment_16x16.png"), 5);
            this.menuImgColl.Images.SetKeyName(5, "attachment_16x16.png");

            this.dockManager1.Form = this;
            this.dockManager1.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.PropertyPanel});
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

            this.PropertyPanel.Controls.Add(this.dockPanel1_Container);
            this.PropertyPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.PropertyPanel.ID = new System.Guid("5f4ae5d8-6aa2-4a43-8fac-9abee1937019");
            resources.ApplyResources(this.PropertyPanel, "PropertyPanel");
            this.PropertyPanel.Name = "PropertyPanel";
            this.PropertyPanel.OriginalSize = new System.Drawing.Size(400, 200);
            this.PropertyPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.PropertyPanel.SavedIndex = 0;
            this.PropertyPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;

            this.dockPanel1_Container.Controls.Add(this.detailTree);
            resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
            this.dockPanel1_Container.Name = "dockPanel1_Container";

            resources.ApplyResources(this.detailTree, "detailTree");
            this.detailTree.Manager = null;
            this.detailTree.Name = "detailTree";
            this.detailTree.OptionsSelection.MultiSelect = true;
            this.detailTree.OptionsView.ShowColumns = false;

            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucRevision.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tab);
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "ucRevision";

            ((System.ComponentModel.ISupportInitialize)(this.splitCtrl)).EndInit();
            this.splitCtrl.ResumeLayout(false);
            this.LatestTableLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentPanel)).EndInit();
            this.recentPanel.ResumeLayout(false);
            this.recentPanel.PerformLayout();
            this.RevisionTableLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcRevisionDtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRevisionDtl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.revisionPanel)).EndInit();
            this.revisionPanel.ResumeLayout(false);
            this.revisionPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PartTypeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgColl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanel)).EndInit();
            this.flyoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Tab)).EndInit();
            this.Tab.ResumeLayout(false);
            this.DataTabpage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataPanel)).EndInit();
            this.DataPanel.ResumeLayout(false);
            this.MainTableLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchPanel)).EndInit();
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            this.DataTableLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchConditionPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.menuImgColl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.PropertyPanel.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.detailTree)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.Utils.FlyoutPanel flyoutPanel;
        private DevExpress.Utils.FlyoutPanelControl flyoutPanelControl;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabControl Tab;
        private DevExpress.XtraTab.XtraTabPage DataTabpage;
        private DevExpress.XtraEditors.PanelControl DataPanel;
        private DevExpress.XtraGrid.GridControl gcData;
        private DevExpress.XtraGrid.Views.Grid.GridView gvData;
        private DevExpress.XtraGrid.GridControl gcRevisionDtl;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRevisionDtl;
        private DevExpress.XtraEditors.PanelControl recentPanel;
        public DevExpress.XtraEditors.ImageComboBoxEdit PartTypeComboBox;
        private DevExpress.XtraEditors.LabelControl recent;
        private DevExpress.XtraEditors.LabelControl revision;
        private DevExpress.XtraEditors.PanelControl revisionPanel;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private System.Windows.Forms.TableLayoutPanel MainTableLayout;
        private DevExpress.XtraEditors.PanelControl searchPanel;
        private DevExpress.XtraEditors.LabelControl labelSearch;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.LabelControl labelPrevData;
        private DevExpress.XtraEditors.LabelControl labelNextData;
        private DevExpress.XtraEditors.DropDownButton dropDownButton1;
        private System.Windows.Forms.TableLayoutPanel DataTableLayout;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.LabelControl labelPage;
        private DevExpress.XtraGrid.Views.Grid.GridView dataView;
        private DevExpress.XtraGrid.Columns.GridColumn CheckBox;
        private DevExpress.XtraGrid.Columns.GridColumn Id;
        private DevExpress.XtraGrid.Columns.GridColumn PartNo;
        private DevExpress.XtraEditors.PanelControl searchConditionPanel;
        private DevExpress.XtraEditors.SplitContainerControl splitCtrl;
        private System.Windows.Forms.TableLayoutPanel LatestTableLayout;
        private System.Windows.Forms.TableLayoutPanel RevisionTableLayout;
        private DevExpress.XtraEditors.LabelControl deletelabel;
        private DevExpress.XtraEditors.LabelControl updatelabel;
        private DevExpress.XtraEditors.LabelControl type;
        private DevExpress.Utils.ImageCollection imgColl;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.Utils.ImageCollection menuImgColl;
        public DevExpress.XtraBars.Docking.DockPanel PropertyPanel;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        public CircuitDesignMain.Gui.Etc.LibraryDetailTree detailTree;
    }
}

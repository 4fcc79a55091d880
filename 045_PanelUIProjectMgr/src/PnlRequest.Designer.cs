namespace PanelUI.ProjectMgr
{
    partial class PnlRequest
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PnlRequest));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ui_groupControlComposeItem = new DevExpress.XtraEditors.GroupControl();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Library = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btn_Execute = new DevExpress.XtraEditors.SimpleButton();
            this.ui_groupControlPinMapping = new DevExpress.XtraEditors.GroupControl();
            this.Gc = new DevExpress.XtraGrid.GridControl();
            this.Gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ImgColl = new DevExpress.Utils.ImageCollection(this.components);
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ui_groupControlComposeItem)).BeginInit();
            this.ui_groupControlComposeItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ui_groupControlPinMapping)).BeginInit();
            this.ui_groupControlPinMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgColl)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ui_groupControlComposeItem, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ui_groupControlPinMapping, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ui_groupControlComposeItem
            // 
            resources.ApplyResources(this.ui_groupControlComposeItem, "ui_groupControlComposeItem");
            this.ui_groupControlComposeItem.Controls.Add(this.treeList);
            this.ui_groupControlComposeItem.Controls.Add(this.panelControl1);
            this.ui_groupControlComposeItem.CustomHeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.ui_groupControlComposeItem.Name = "ui_groupControlComposeItem";
            // 
            // treeList
            // 
            resources.ApplyResources(this.treeList, "treeList");
            this.treeList.Appearance.FocusedRow.Font = ((System.Drawing.Font)(resources.GetObject("treeList.Appearance.FocusedRow.Font")));
            this.treeList.Appearance.FocusedRow.Options.UseFont = true;
            this.treeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.Library,
            this.treeListColumn2});
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.ReadOnly = true;
            this.treeList.OptionsCustomization.AllowColumnMoving = false;
            this.treeList.OptionsCustomization.AllowFilter = false;
            this.treeList.OptionsMenu.EnableColumnMenu = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.treeList.OptionsView.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.None;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "Name";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // Library
            // 
            resources.ApplyResources(this.Library, "Library");
            this.Library.FieldName = "PartNumber";
            this.Library.Name = "Library";
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "primaryKey";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.btn_Execute);
            this.panelControl1.Name = "panelControl1";
            // 
            // btn_Execute
            // 
            resources.ApplyResources(this.btn_Execute, "btn_Execute");
            this.btn_Execute.Name = "btn_Execute";
            this.btn_Execute.Click += new System.EventHandler(this.btn_Execute_Click);
            // 
            // ui_groupControlPinMapping
            // 
            resources.ApplyResources(this.ui_groupControlPinMapping, "ui_groupControlPinMapping");
            this.ui_groupControlPinMapping.Controls.Add(this.Gc);
            this.ui_groupControlPinMapping.Name = "ui_groupControlPinMapping";
            // 
            // Gc
            // 
            resources.ApplyResources(this.Gc, "Gc");
            this.Gc.EmbeddedNavigator.AccessibleDescription = resources.GetString("Gc.EmbeddedNavigator.AccessibleDescription");
            this.Gc.EmbeddedNavigator.AccessibleName = resources.GetString("Gc.EmbeddedNavigator.AccessibleName");
            this.Gc.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("Gc.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.Gc.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Gc.EmbeddedNavigator.Anchor")));
            this.Gc.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Gc.EmbeddedNavigator.BackgroundImage")));
            this.Gc.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("Gc.EmbeddedNavigator.BackgroundImageLayout")));
            this.Gc.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Gc.EmbeddedNavigator.ImeMode")));
            this.Gc.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("Gc.EmbeddedNavigator.MaximumSize")));
            this.Gc.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("Gc.EmbeddedNavigator.TextLocation")));
            this.Gc.EmbeddedNavigator.ToolTip = resources.GetString("Gc.EmbeddedNavigator.ToolTip");
            this.Gc.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("Gc.EmbeddedNavigator.ToolTipIconType")));
            this.Gc.EmbeddedNavigator.ToolTipTitle = resources.GetString("Gc.EmbeddedNavigator.ToolTipTitle");
            this.Gc.MainView = this.Gv;
            this.Gc.Name = "Gc";
            this.Gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Gv});
            this.Gc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Gc_MouseDown);
            // 
            // Gv
            // 
            this.Gv.Appearance.Row.Options.UseTextOptions = true;
            this.Gv.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.Gv, "Gv");
            this.Gv.GridControl = this.Gc;
            this.Gv.Name = "Gv";
            this.Gv.OptionsBehavior.Editable = false;
            this.Gv.OptionsBehavior.ReadOnly = true;
            this.Gv.OptionsCustomization.AllowColumnMoving = false;
            this.Gv.OptionsCustomization.AllowFilter = false;
            this.Gv.OptionsMenu.EnableColumnMenu = false;
            this.Gv.OptionsMenu.EnableFooterMenu = false;
            this.Gv.OptionsMenu.EnableGroupPanelMenu = false;
            this.Gv.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.Gv.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.Gv.OptionsView.RowAutoHeight = true;
            this.Gv.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.Gv.OptionsView.ShowGroupPanel = false;
            // 
            // ImgColl
            // 
            this.ImgColl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImgColl.ImageStream")));
            this.ImgColl.InsertGalleryImage("edit_16x16.png", "images/edit/edit_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/edit_16x16.png"), 0);
            this.ImgColl.Images.SetKeyName(0, "edit_16x16.png");
            this.ImgColl.InsertGalleryImage("add_16x16.png", "images/actions/add_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_16x16.png"), 1);
            this.ImgColl.Images.SetKeyName(1, "add_16x16.png");
            this.ImgColl.InsertGalleryImage("cancel_16x16.png", "images/actions/cancel_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/cancel_16x16.png"), 2);
            this.ImgColl.Images.SetKeyName(2, "cancel_16x16.png");
            this.ImgColl.InsertGalleryImage("copy_16x16.png", "images/edit/copy_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/copy_16x16.png"), 3);
            this.ImgColl.Images.SetKeyName(3, "copy_16x16.png");
            this.ImgColl.InsertGalleryImage("paste_16x16.png", "images/edit/paste_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/paste_16x16.png"), 4);
            this.ImgColl.Images.SetKeyName(4, "paste_16x16.png");
            this.ImgColl.InsertGalleryImage("find_16x16.png", "images/find/find_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/find/find_16x16.png"), 5);
            this.ImgColl.Images.SetKeyName(5, "find_16x16.png");
            this.ImgColl.InsertGalleryImage("apply_16x16.png", "images/actions/apply_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/apply_16x16.png"), 6);
            this.ImgColl.Images.SetKeyName(6, "apply_16x16.png");
            this.ImgColl.InsertGalleryImage("refresh2_16x16.png", "images/actions/refresh2_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/refresh2_16x16.png"), 7);
            this.ImgColl.Images.SetKeyName(7, "refresh2_16x16.png");
            this.ImgColl.Images.SetKeyName(8, "general_device.png");
            this.ImgColl.Images.SetKeyName(9, "general_plug.png");
            this.ImgColl.Images.SetKeyName(10, "add_symbol16x.png");
            this.ImgColl.InsertGalleryImage("next_16x16.png", "images/arrows/next_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrows/next_16x16.png"), 11);
            this.ImgColl.Images.SetKeyName(11, "next_16x16.png");
            this.ImgColl.Images.SetKeyName(12, "shared_add.png");
            // 
            // treeListColumn6
            // 
            resources.ApplyResources(this.treeListColumn6, "treeListColumn6");
            this.treeListColumn6.FieldName = "LastPoint";
            this.treeListColumn6.Name = "treeListColumn6";
            // 
            // PnlRequest
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PnlRequest";
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ui_groupControlComposeItem)).EndInit();
            this.ui_groupControlComposeItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ui_groupControlPinMapping)).EndInit();
            this.ui_groupControlPinMapping.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgColl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.Utils.ImageCollection ImgColl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraGrid.GridControl Gc;
        private DevExpress.XtraGrid.Views.Grid.GridView Gv;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn Library;
        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraEditors.GroupControl ui_groupControlPinMapping;
        private DevExpress.XtraEditors.SimpleButton btn_Execute;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.GroupControl ui_groupControlComposeItem;
    }
}

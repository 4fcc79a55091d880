namespace CircuitDesignMain.Gui.Editor.Library.UC {
    partial class ucNew {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucNew));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.rightPanel = new DevExpress.XtraEditors.PanelControl();
            this.gcRevision = new DevExpress.XtraGrid.GridControl();
            this.gvRevision = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.leftLayout = new System.Windows.Forms.TableLayoutPanel();
            this.typePanel = new DevExpress.XtraEditors.PanelControl();
            this.chk_shape = new DevExpress.XtraEditors.CheckEdit();
            this.lb_Type = new DevExpress.XtraEditors.LabelControl();
            this.cb_Type = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.typeImgColl = new DevExpress.Utils.ImageCollection(this.components);
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.menuImgColl = new DevExpress.Utils.ImageCollection(this.components);
            this.treeImgColl = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcRevision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRevision)).BeginInit();
            this.mainLayout.SuspendLayout();
            this.leftLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.typePanel)).BeginInit();
            this.typePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chk_shape.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Type.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImgColl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuImgColl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeImgColl)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.rightPanel);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.gcRevision);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 733;
            // 
            // rightPanel
            // 
            resources.ApplyResources(this.rightPanel, "rightPanel");
            this.rightPanel.Name = "rightPanel";
            // 
            // gcRevision
            // 
            resources.ApplyResources(this.gcRevision, "gcRevision");
            this.gcRevision.MainView = this.gvRevision;
            this.gcRevision.Name = "gcRevision";
            this.gcRevision.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvRevision});
            // 
            // gvRevision
            // 
            this.gvRevision.GridControl = this.gcRevision;
            this.gvRevision.Name = "gvRevision";
            this.gvRevision.OptionsBehavior.Editable = false;
            this.gvRevision.OptionsBehavior.ReadOnly = true;
            this.gvRevision.OptionsView.ColumnAutoWidth = false;
            this.gvRevision.OptionsView.ShowGroupPanel = false;
            // 
            // mainLayout
            // 
            resources.ApplyResources(this.mainLayout, "mainLayout");
            this.mainLayout.Controls.Add(this.leftLayout, 0, 0);
            this.mainLayout.Controls.Add(this.splitContainerControl1, 1, 0);
            this.mainLayout.Name = "mainLayout";
            // 
            // leftLayout
            // 
            resources.ApplyResources(this.leftLayout, "leftLayout");
            this.leftLayout.Controls.Add(this.typePanel, 0, 0);
            this.leftLayout.Controls.Add(this.gridControl, 0, 1);
            this.leftLayout.Name = "leftLayout";
            // 
            // typePanel
            // 
            this.typePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.typePanel.Controls.Add(this.chk_shape);
            this.typePanel.Controls.Add(this.lb_Type);
            this.typePanel.Controls.Add(this.cb_Type);
            resources.ApplyResources(this.typePanel, "typePanel");
            this.typePanel.Name = "typePanel";
            // 
            // chk_shape
            // 
            resources.ApplyResources(this.chk_shape, "chk_shape");
            this.chk_shape.Name = "chk_shape";
            this.chk_shape.Properties.Caption = resources.GetString("chk_shape.Properties.Caption");
            this.chk_shape.CheckedChanged += new System.EventHandler(this.chk_shape_CheckedChanged);
            // 
            // lb_Type
            // 
            this.lb_Type.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lb_Type.Appearance.Font")));
            this.lb_Type.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lb_Type.Appearance.Image")));
            this.lb_Type.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.lb_Type, "lb_Type");
            this.lb_Type.Name = "lb_Type";
            // 
            // cb_Type
            // 
            resources.ApplyResources(this.cb_Type, "cb_Type");
            this.cb_Type.Name = "cb_Type";
            this.cb_Type.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_Type.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cb_Type.Properties.Buttons1"))), resources.GetString("cb_Type.Properties.Buttons2"), ((int)(resources.GetObject("cb_Type.Properties.Buttons3"))), ((bool)(resources.GetObject("cb_Type.Properties.Buttons4"))), ((bool)(resources.GetObject("cb_Type.Properties.Buttons5"))), ((bool)(resources.GetObject("cb_Type.Properties.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cb_Type.Properties.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("cb_Type.Properties.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, resources.GetString("cb_Type.Properties.Buttons9"), resources.GetString("cb_Type.Properties.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cb_Type.Properties.Buttons11"))), ((bool)(resources.GetObject("cb_Type.Properties.Buttons12"))))});
            this.cb_Type.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("cb_Type.Properties.Items"), resources.GetObject("cb_Type.Properties.Items1"), ((int)(resources.GetObject("cb_Type.Properties.Items2"))))});
            this.cb_Type.Properties.SmallImages = this.typeImgColl;
            this.cb_Type.SelectedIndexChanged += new System.EventHandler(this.cb_Type_SelectedIndexChanged);
            this.cb_Type.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cb_Type_ButtonClick);
            // 
            // typeImgColl
            // 
            this.typeImgColl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("typeImgColl.ImageStream")));
            this.typeImgColl.Images.SetKeyName(0, "general_device.png");
            this.typeImgColl.Images.SetKeyName(1, "Connector32x.png");
            this.typeImgColl.Images.SetKeyName(2, "Wire.png");
            this.typeImgColl.Images.SetKeyName(3, "Joint32x.png");
            this.typeImgColl.Images.SetKeyName(4, "JigR32x.png");
            this.typeImgColl.Images.SetKeyName(5, "terminal_icon.png");
            this.typeImgColl.Images.SetKeyName(6, "WireSeal_16x16.png");
            this.typeImgColl.Images.SetKeyName(7, "TubeS32x.png");
            this.typeImgColl.Images.SetKeyName(8, "Tape32x.png");
            this.typeImgColl.Images.SetKeyName(9, "Clip32x.png");
            this.typeImgColl.Images.SetKeyName(10, "Exterior32x.png");
            this.typeImgColl.Images.SetKeyName(11, "plate_silver.png");
            this.typeImgColl.Images.SetKeyName(12, "Fuse.png");
            this.typeImgColl.Images.SetKeyName(13, "Relay.png");
            this.typeImgColl.Images.SetKeyName(14, "u555.png");
            this.typeImgColl.Images.SetKeyName(15, "sitemap_color.png");
            // 
            // gridControl
            // 
            resources.ApplyResources(this.gridControl, "gridControl");
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.ShowAutoFilterRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // menuImgColl
            // 
            this.menuImgColl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("menuImgColl.ImageStream")));
            this.menuImgColl.Images.SetKeyName(0, "Add_16x16.png");
            this.menuImgColl.Images.SetKeyName(1, "Remove_16x16.png");
            this.menuImgColl.Images.SetKeyName(2, "Report_16x16.png");
            this.menuImgColl.Images.SetKeyName(3, "refresh_16x16.png");
            this.menuImgColl.Images.SetKeyName(4, "Save_16x16.png");
            this.menuImgColl.Images.SetKeyName(5, "add_symbol16x.png");
            this.menuImgColl.Images.SetKeyName(6, "Add_sPart.png");
            this.menuImgColl.Images.SetKeyName(7, "compress.png");
            this.menuImgColl.InsertGalleryImage("copy_16x16.png", "images/edit/copy_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/copy_16x16.png"), 8);
            this.menuImgColl.Images.SetKeyName(8, "copy_16x16.png");
            this.menuImgColl.InsertGalleryImage("paste_16x16.png", "images/edit/paste_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/paste_16x16.png"), 9);
            this.menuImgColl.Images.SetKeyName(9, "paste_16x16.png");
            this.menuImgColl.InsertGalleryImage("historyitem_16x16.png", "images/history/historyitem_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/history/historyitem_16x16.png"), 10);
            this.menuImgColl.Images.SetKeyName(10, "historyitem_16x16.png");
            this.menuImgColl.Images.SetKeyName(11, "yellowstart_16x16.png");
            this.menuImgColl.Images.SetKeyName(12, "whitestar_16x16.png");
            this.menuImgColl.InsertGalleryImage("attachment_16x16.png", "images/mail/attachment_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/mail/attachment_16x16.png"), 13);
            this.menuImgColl.Images.SetKeyName(13, "attachment_16x16.png");
            this.menuImgColl.InsertGalleryImage("edit_16x16.png", "images/edit/edit_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/edit_16x16.png"), 14);
            this.menuImgColl.Images.SetKeyName(14, "edit_16x16.png");
            // 
            // treeImgColl
            // 
            this.treeImgColl.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("treeImgColl.ImageStream")));
            this.treeImgColl.Images.SetKeyName(0, "joystick_add.png");
            this.treeImgColl.Images.SetKeyName(1, "joystick_delete.png");
            this.treeImgColl.Images.SetKeyName(2, "joystick_delete.png");
            this.treeImgColl.Images.SetKeyName(3, "calculator_add.png");
            this.treeImgColl.Images.SetKeyName(4, "page_go.png");
            // 
            // ucNew
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayout);
            this.Name = "ucNew";
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcRevision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRevision)).EndInit();
            this.mainLayout.ResumeLayout(false);
            this.leftLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.typePanel)).EndInit();
            this.typePanel.ResumeLayout(false);
            this.typePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chk_shape.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_Type.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeImgColl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuImgColl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeImgColl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mainLayout;
        private System.Windows.Forms.TableLayoutPanel leftLayout;
        private DevExpress.XtraEditors.PanelControl typePanel;
        private DevExpress.XtraEditors.LabelControl lb_Type;
        public DevExpress.XtraEditors.ImageComboBoxEdit cb_Type;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.Utils.ImageCollection typeImgColl;
        public DevExpress.Utils.ImageCollection menuImgColl;
        private DevExpress.XtraEditors.PanelControl rightPanel;
        public DevExpress.Utils.ImageCollection treeImgColl;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraGrid.GridControl gcRevision;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRevision;
        private DevExpress.XtraEditors.CheckEdit chk_shape;
    }
}

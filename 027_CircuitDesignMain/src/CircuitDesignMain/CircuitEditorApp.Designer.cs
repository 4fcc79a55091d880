namespace CircuitDesignMain
{
    partial class CircuitEditorApp
    {
#if DUPLICATE_COPY // components builds from CircuitEditorApp.cs and Dispose from CircuitEditorApp.EventHandlers.cs; InitializeComponent builds from here
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#endif

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CircuitEditorApp));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.repositoryItemFontEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.app_menu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.barsub_app_activation = new DevExpress.XtraBars.BarSubItem();
            this.barchk_app_activation_circuit = new DevExpress.XtraBars.BarCheckItem();
            this.barchk_app_activation_symbol = new DevExpress.XtraBars.BarCheckItem();
            this.barchk_app_activation_mfg = new DevExpress.XtraBars.BarCheckItem();
            this.barsub_open_project = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_new_project = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_save = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_save_all = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_import = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_import_dwg_dxf = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_library_update = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_language = new DevExpress.XtraBars.BarSubItem();
            this.barchk_lang_korean = new DevExpress.XtraBars.BarCheckItem();
            this.barchk_lang_english = new DevExpress.XtraBars.BarCheckItem();
            this.bar_btn_add_wire = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_net = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_centerstrip = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_splice = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_twist = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_shield = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_coax = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_pin = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_make_silver_plate = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_make_gold_plate = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_device = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_plug = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_inline = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_table = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_text = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_set_stroke_color = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.bar_btn_set_stroke_thickness = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.bar_btn_set_stroke_pattern = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barsub_btn_align = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_align_left = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_align_vertical_center = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_align_right = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_align_top = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_align_horizontal_center = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_align_bottom = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_btn_sort = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_bring_most_front = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_send_to_most_back = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_bring_front = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_send_to_back = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_make_mirror = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_make_rotation = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_make_scale = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_convert_shared = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_btn_group = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_group = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_ungroup = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_grip_point = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_add_grip_point = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_rmv_grip_point = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_copy = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_paste = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_find = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_new_project = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_open_project = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_save = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_save_all = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_undo = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_redo = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_print = new DevExpress.XtraBars.BarButtonItem();
            this.user_status = new DevExpress.XtraBars.BarStaticItem();
            this.bar_btn_info = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_question = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_line = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_polyline = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_arc = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_curve = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_rectangle = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_polygon = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_circle = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_ellipse = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_text_drawing = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem55 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem56 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem57 = new DevExpress.XtraBars.BarButtonItem();
            this._changeFontNameItem = new DevExpress.XtraRichEdit.UI.ChangeFontNameItem();
            this.barButtonItem58 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem59 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem60 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem61 = new DevExpress.XtraBars.BarButtonItem();
            this.toggleFontBoldItem1 = new DevExpress.XtraRichEdit.UI.ToggleFontBoldItem();
            this.toggleFontItalicItem1 = new DevExpress.XtraRichEdit.UI.ToggleFontItalicItem();
            this.toggleFontUnderlineItem1 = new DevExpress.XtraRichEdit.UI.ToggleFontUnderlineItem();
            this.toggleFontStrikeoutItem1 = new DevExpress.XtraRichEdit.UI.ToggleFontStrikeoutItem();
            this.changeFontColorItem1 = new DevExpress.XtraRichEdit.UI.ChangeFontColorItem();
            this.bar_btn_add_table_indrawing = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_btn_add_cells = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_add_column_left = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_column_right = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_row_up = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_row_down = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_btn_del_cells = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_del_row = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_del_column = new DevExpress.XtraBars.BarButtonItem();
            this.bar_edit_font_name = new DevExpress.XtraBars.BarEditItem();
            this.repository_edit_font_name = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            this.bar_edit_font_size = new DevExpress.XtraBars.BarEditItem();
            this.repository_edit_font_size = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.bar_edit_font_color = new DevExpress.XtraBars.BarEditItem();
            this.repository_edit_font_color = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            this.bar_btn_font_bold = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_font_italic = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_font_underline = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_font_strikeout = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_font_size_down = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_font_size_up = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_image = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_zoom_in = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_zoom_out = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_zoom_area = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_zoom_all = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_panning = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_windowarrange_horizontal = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_windowarrange_vertical = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_windowarrange_spreadout = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_panel_project = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_panel_output = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_panel_property = new DevExpress.XtraBars.BarButtonItem();
            this.bar_sub_script = new DevExpress.XtraBars.BarSubItem();
            this.bar_stc_status = new DevExpress.XtraBars.BarStaticItem();
            this.bar_stc_coord = new DevExpress.XtraBars.BarStaticItem();
            this.bar_stc_grid = new DevExpress.XtraBars.BarStaticItem();
            this.bar_stc_view_grid = new DevExpress.XtraBars.BarStaticItem();
            this.bar_sub_settings = new DevExpress.XtraBars.BarSubItem();
            this.bar_sub_snaps = new DevExpress.XtraBars.BarSubItem();
            this.bar_chk_snap_end = new DevExpress.XtraBars.BarCheckItem();
            this.bar_chk_snap_middle = new DevExpress.XtraBars.BarCheckItem();
            this.bar_chk_snap_center = new DevExpress.XtraBars.BarCheckItem();
            this.bar_chk_snap_quad = new DevExpress.XtraBars.BarCheckItem();
            this.bar_chk_snap_near = new DevExpress.XtraBars.BarCheckItem();
            this.bar_chk_snap_intersect = new DevExpress.XtraBars.BarCheckItem();
            this.bar_chk_snap_all_or_release = new DevExpress.XtraBars.BarCheckItem();
            this.bar_chk_large_crosshair = new DevExpress.XtraBars.BarCheckItem();
            this.bar_chk_autolayout = new DevExpress.XtraBars.BarCheckItem();
            this.bar_stc_coordinate = new DevExpress.XtraBars.BarStaticItem();
            this.bar_btn_add_circular_arc = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_line_thickness = new CircuitDesignPresentor.Gui.Graphic.LineThicknessBarButtonItem();
            this.bar_btn_line_pattern = new CircuitDesignPresentor.Gui.Graphic.LinePatternBarButtonItem();
            this.bar_show_line_thickness_image = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.bar_show_line_pattern_image = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.bar_btn_line_color = new DevExpress.XtraBars.BarButtonItem();
            this.bar_show_line_color_image = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPictureEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.bar_item_skin_ribbon_gallery = new DevExpress.XtraBars.SkinRibbonGalleryBarItem();
            this.bar_minitool_name = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.bar_btn_fit_endpoint = new DevExpress.XtraBars.BarButtonItem();
            this.bar_sub_optionfilters = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_optionfilter_selection = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_optionfilter_input = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_hole_number = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_show_or_hide_holeboundary = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_check_hole_number = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_back_org_text_pos = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_login = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_link_break = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_update_library = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_korean = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_english = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_move = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_create_layout = new DevExpress.XtraBars.BarButtonItem();
            this.bar_item_backColor_ribbon_gallery = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.ribbonMiniToolbar1 = new DevExpress.XtraBars.Ribbon.RibbonMiniToolbar(this.components);
            this.ribbonPageCategory1 = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.rp_home = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpg_wire = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_component = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_pin = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_symbol = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_manufacturer = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_annotation_add = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_edit = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_clipboard = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_util = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rp_drawing = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpg_shape = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_graphics_style = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_annotation_detail = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_table = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rp_view = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpg_camera_controller = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_window = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_panel_show_or_hide = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_apperance = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repository_set_stroke_color = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.repository_set_stroke_thickness = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repository_set_stroke_pattern = new CircuitDesignPresentor.Gui.Graphic.LineStyleRepositoryItemComboBox();
            this.repositoryItemFontEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            this.repositoryItemColorEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.repositoryItemFontEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            this.repositorItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemColorEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.repositoryItemGridLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.navbar_project = new DevExpress.XtraNavBar.NavBarControl();
            this.nbg_options = new DevExpress.XtraNavBar.NavBarGroup();
            this.option_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.project_tree_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.harness_code_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.object_tree_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.shared_object_tree_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.symbol_tree_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.nbg_project = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbg_objectlist = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbg_sharedlist = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbg_symbollist = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbg_harnesscode = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbg_wirelist = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbg_partlist = new DevExpress.XtraNavBar.NavBarGroup();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.tab_control_output = new DevExpress.XtraTab.XtraTabControl();
            this.tab_page_output = new DevExpress.XtraTab.XtraTabPage();
            this.tab_page_dbg = new DevExpress.XtraTab.XtraTabPage();
            this.tab_page_script = new DevExpress.XtraTab.XtraTabPage();
            this.splitterControl2 = new DevExpress.XtraEditors.SplitterControl();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.TabView = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dock_pnl_property = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dock_pnl_drc = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dock_pnl_Find = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer2 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.barSubItem8 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem9 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem10 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem70 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup14 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ImgListGeneralObject = new System.Windows.Forms.ImageList(this.components);
            this.m_treeNodeImgList = new System.Windows.Forms.ImageList(this.components);
            this.ImgListShareObject = new System.Windows.Forms.ImageList(this.components);
            this.context_menu_image_collection = new DevExpress.Utils.ImageCollection(this.components);
            this.ImgListApp = new DevExpress.Utils.ImageCollection(this.components);
            this.ImgListProject = new DevExpress.Utils.ImageCollection(this.components);
            this.project_image_collection = new DevExpress.Utils.ImageCollection(this.components);
            this.folder_image_collection = new DevExpress.Utils.ImageCollection(this.components);
            this.diagram_image_collection = new DevExpress.Utils.ImageCollection(this.components);
            this.general_circuit_image_collection = new DevExpress.Utils.ImageCollection(this.components);
            this.shared_circuit_image_collection = new DevExpress.Utils.ImageCollection(this.components);
            this.html_image_coll = new DevExpress.Utils.ImageCollection(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenu2 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.repositoryItemColorPickEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.app_menu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_edit_font_name)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_edit_font_size)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_edit_font_color)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_set_stroke_color)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_set_stroke_thickness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_set_stroke_pattern)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navbar_project)).BeginInit();
            this.navbar_project.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tab_control_output)).BeginInit();
            this.tab_control_output.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dock_pnl_property.SuspendLayout();
            this.dock_pnl_drc.SuspendLayout();
            this.dock_pnl_Find.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.context_menu_image_collection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgListApp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgListProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.project_image_collection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.folder_image_collection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diagram_image_collection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.general_circuit_image_collection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shared_circuit_image_collection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.html_image_coll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemFontEdit3
            // 
            this.repositoryItemFontEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemFontEdit3.Buttons"))))});
            this.repositoryItemFontEdit3.Name = "repositoryItemFontEdit3";
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonAnimationLength = 0;
            this.ribbon.ApplicationButtonDropDownControl = this.app_menu;
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.ColorScheme = DevExpress.XtraBars.Ribbon.RibbonControlColorScheme.Yellow;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.GalleryAnimationLength = 0;
            this.ribbon.GroupAnimationLength = 0;
            this.ribbon.ItemAnimationLength = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.bar_btn_add_wire,
            this.bar_btn_add_net,
            this.bar_btn_add_centerstrip,
            this.bar_btn_add_splice,
            this.bar_btn_add_twist,
            this.bar_btn_add_shield,
            this.bar_btn_add_coax,
            this.bar_btn_add_pin,
            this.bar_btn_make_silver_plate,
            this.bar_btn_make_gold_plate,
            this.bar_btn_add_device,
            this.bar_btn_add_plug,
            this.bar_btn_add_inline,
            this.bar_btn_add_table,
            this.bar_btn_add_text,
            this.bar_btn_set_stroke_color,
            this.bar_btn_set_stroke_thickness,
            this.bar_btn_set_stroke_pattern,
            this.barsub_btn_align,
            this.bar_btn_align_left,
            this.bar_btn_align_vertical_center,
            this.bar_btn_align_right,
            this.bar_btn_align_top,
            this.bar_btn_align_horizontal_center,
            this.bar_btn_align_bottom,
            this.barsub_btn_sort,
            this.bar_btn_bring_front,
            this.bar_btn_bring_most_front,
            this.bar_btn_send_to_back,
            this.bar_btn_send_to_most_back,
            this.bar_btn_make_mirror,
            this.bar_btn_make_rotation,
            this.bar_btn_make_scale,
            this.bar_btn_convert_shared,
            this.barsub_btn_group,
            this.bar_btn_group,
            this.bar_btn_ungroup,
            this.bar_btn_grip_point,
            this.bar_btn_add_grip_point,
            this.bar_btn_rmv_grip_point,
            this.bar_btn_copy,
            this.bar_btn_paste,
            this.bar_btn_find,
            this.bar_btn_new_project,
            this.bar_btn_open_project,
            this.bar_btn_save,
            this.bar_btn_save_all,
            this.bar_btn_undo,
            this.bar_btn_redo,
            this.bar_btn_print,
            this.user_status,
            this.bar_btn_info,
            this.bar_btn_question,
            this.bar_btn_add_line,
            this.bar_btn_add_polyline,
            this.bar_btn_add_arc,
            this.bar_btn_add_curve,
            this.bar_btn_add_rectangle,
            this.bar_btn_add_polygon,
            this.bar_btn_add_circle,
            this.bar_btn_add_ellipse,
            this.bar_btn_add_text_drawing,
            this.barButtonItem55,
            this.barSubItem5,
            this.barButtonItem56,
            this.barButtonItem57,
            this._changeFontNameItem,
            this.barButtonItem58,
            this.barButtonItem59,
            this.barButtonItem60,
            this.barButtonItem61,
            this.toggleFontBoldItem1,
            this.toggleFontItalicItem1,
            this.toggleFontUnderlineItem1,
            this.toggleFontStrikeoutItem1,
            this.changeFontColorItem1,
            this.bar_btn_add_table_indrawing,
            this.barsub_btn_add_cells,
            this.bar_btn_add_row_up,
            this.bar_btn_add_row_down,
            this.bar_btn_add_column_left,
            this.bar_btn_add_column_right,
            this.barsub_btn_del_cells,
            this.bar_btn_del_row,
            this.bar_btn_del_column,
            this.bar_edit_font_name,
            this.bar_edit_font_size,
            this.bar_edit_font_color,
            this.bar_btn_font_bold,
            this.bar_btn_font_italic,
            this.bar_btn_font_underline,
            this.bar_btn_font_strikeout,
            this.bar_btn_font_size_down,
            this.bar_btn_font_size_up,
            this.bar_btn_add_image,
            this.bar_btn_zoom_in,
            this.bar_btn_zoom_out,
            this.bar_btn_zoom_area,
            this.bar_btn_zoom_all,
            this.bar_btn_panning,
            this.bar_btn_windowarrange_horizontal,
            this.bar_btn_windowarrange_vertical,
            this.bar_btn_windowarrange_spreadout,
            this.bar_btn_panel_project,
            this.bar_btn_panel_output,
            this.bar_btn_panel_property,
            this.bar_sub_script,
            this.bar_stc_status,
            this.bar_stc_coord,
            this.bar_stc_grid,
            this.bar_stc_view_grid,
            this.bar_sub_settings,
            this.bar_stc_coordinate,
            this.bar_chk_snap_end,
            this.bar_chk_snap_middle,
            this.bar_chk_snap_center,
            this.bar_chk_snap_quad,
            this.bar_chk_snap_near,
            this.bar_chk_snap_intersect,
            this.bar_chk_snap_all_or_release,
            this.bar_btn_add_circular_arc,
            this.bar_btn_line_thickness,
            this.bar_btn_line_pattern,
            this.bar_show_line_thickness_image,
            this.bar_show_line_pattern_image,
            this.bar_btn_line_color,
            this.bar_show_line_color_image,
            this.bar_item_skin_ribbon_gallery,
            this.bar_minitool_name,
            this.bar_sub_snaps,
            this.bar_chk_autolayout,
            this.bar_chk_large_crosshair,
            this.bar_btn_fit_endpoint,
            this.bar_sub_optionfilters,
            this.bar_btn_optionfilter_selection,
            this.bar_btn_optionfilter_input,
            this.barsub_app_activation,
            this.barButtonItem1,
            this.barchk_app_activation_circuit,
            this.barchk_app_activation_symbol,
            this.bar_btn_add_hole_number,
            this.barsub_import,
            this.bar_btn_import_dwg_dxf,
            this.bar_btn_show_or_hide_holeboundary,
            this.bar_btn_check_hole_number,
            this.bar_btn_back_org_text_pos,
            this.bar_btn_login,
            this.bar_btn_link_break,
            this.bar_btn_update_library,
            this.barsub_library_update,
            this.barsub_language,
            this.barsub_korean,
            this.barsub_english,
            this.barchk_lang_korean,
            this.barchk_lang_english,
            this.bar_btn_move,
            this.barsub_open_project,
            this.barsub_new_project,
            this.barsub_save,
            this.barsub_save_all,
            this.barchk_app_activation_mfg,
            this.bar_btn_create_layout,
            this.bar_item_backColor_ribbon_gallery});
            this.ribbon.MaxItemId = 5;
            this.ribbon.MiniToolbars.Add(this.ribbonMiniToolbar1);
            this.ribbon.Name = "ribbon";
            this.ribbon.PageAnimationLength = 0;
            this.ribbon.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.ribbonPageCategory1});
            this.ribbon.PageHeaderItemLinks.Add(this.user_status);
            this.ribbon.PageHeaderItemLinks.Add(this.bar_btn_login);
            this.ribbon.PageHeaderItemLinks.Add(this.bar_btn_info);
            this.ribbon.PageHeaderItemLinks.Add(this.bar_btn_question);
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rp_home,
            this.rp_drawing,
            this.rp_view});
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1,
            this.repositoryItemComboBox1,
            this.repositoryItemComboBox2,
            this.repository_set_stroke_color,
            this.repository_set_stroke_thickness,
            this.repository_set_stroke_pattern,
            this.repositoryItemFontEdit1,
            this.repositoryItemColorEdit3,
            this.repository_edit_font_color,
            this.repositoryItemFontEdit2,
            this.repositorItemTextEdit1,
            this.repository_edit_font_name,
            this.repository_edit_font_size,
            this.repositoryItemColorEdit4,
            this.repositoryItemPictureEdit1,
            this.repositoryItemPictureEdit2,
            this.repositoryItemPictureEdit3,
            this.repositoryItemGridLookUpEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemColorPickEdit1});
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ItemLinks.Add(this.bar_btn_open_project);
            this.ribbon.Toolbar.ItemLinks.Add(this.bar_btn_new_project);
            this.ribbon.Toolbar.ItemLinks.Add(this.bar_btn_save);
            this.ribbon.Toolbar.ItemLinks.Add(this.bar_btn_save_all);
            this.ribbon.Toolbar.ItemLinks.Add(this.bar_btn_undo);
            this.ribbon.Toolbar.ItemLinks.Add(this.bar_btn_redo);
            // 
            // app_menu
            // 
            this.app_menu.ItemLinks.Add(this.barsub_app_activation);
            this.app_menu.ItemLinks.Add(this.barsub_open_project);
            this.app_menu.ItemLinks.Add(this.barsub_new_project);
            this.app_menu.ItemLinks.Add(this.barsub_save);
            this.app_menu.ItemLinks.Add(this.barsub_save_all);
            this.app_menu.ItemLinks.Add(this.barsub_import);
            this.app_menu.ItemLinks.Add(this.barsub_library_update);
            this.app_menu.ItemLinks.Add(this.barsub_language);
            this.app_menu.Name = "app_menu";
            this.app_menu.Ribbon = this.ribbon;
            // 
            // barsub_app_activation
            // 
            resources.ApplyResources(this.barsub_app_activation, "barsub_app_activation");
            this.barsub_app_activation.Glyph = ((System.Drawing.Image)(resources.GetObject("barsub_app_activation.Glyph")));
            this.barsub_app_activation.Id = 208;
            this.barsub_app_activation.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barchk_app_activation_circuit),
            new DevExpress.XtraBars.LinkPersistInfo(this.barchk_app_activation_symbol),
            new DevExpress.XtraBars.LinkPersistInfo(this.barchk_app_activation_mfg)});
            this.barsub_app_activation.Name = "barsub_app_activation";
            // 
            // barchk_app_activation_circuit
            // 
            resources.ApplyResources(this.barchk_app_activation_circuit, "barchk_app_activation_circuit");
            this.barchk_app_activation_circuit.Glyph = ((System.Drawing.Image)(resources.GetObject("barchk_app_activation_circuit.Glyph")));
            this.barchk_app_activation_circuit.Id = 210;
            this.barchk_app_activation_circuit.Name = "barchk_app_activation_circuit";
            this.barchk_app_activation_circuit.Tag = 0;
            // 
            // barchk_app_activation_symbol
            // 
            resources.ApplyResources(this.barchk_app_activation_symbol, "barchk_app_activation_symbol");
            this.barchk_app_activation_symbol.Glyph = ((System.Drawing.Image)(resources.GetObject("barchk_app_activation_symbol.Glyph")));
            this.barchk_app_activation_symbol.Id = 211;
            this.barchk_app_activation_symbol.Name = "barchk_app_activation_symbol";
            this.barchk_app_activation_symbol.Tag = 1;
            // 
            // barchk_app_activation_mfg
            // 
            resources.ApplyResources(this.barchk_app_activation_mfg, "barchk_app_activation_mfg");
            this.barchk_app_activation_mfg.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barchk_app_activation_mfg.Glyph = ((System.Drawing.Image)(resources.GetObject("barchk_app_activation_mfg.Glyph")));
            this.barchk_app_activation_mfg.Id = 212;
            this.barchk_app_activation_mfg.Name = "barchk_app_activation_mfg";
            this.barchk_app_activation_mfg.Tag = 2;
            // 
            // barsub_open_project
            // 
            resources.ApplyResources(this.barsub_open_project, "barsub_open_project");
            this.barsub_open_project.Glyph = ((System.Drawing.Image)(resources.GetObject("barsub_open_project.Glyph")));
            this.barsub_open_project.Id = 2;
            this.barsub_open_project.Name = "barsub_open_project";
            // 
            // barsub_new_project
            // 
            resources.ApplyResources(this.barsub_new_project, "barsub_new_project");
            this.barsub_new_project.Glyph = ((System.Drawing.Image)(resources.GetObject("barsub_new_project.Glyph")));
            this.barsub_new_project.Id = 3;
            this.barsub_new_project.Name = "barsub_new_project";
            // 
            // barsub_save
            // 
            resources.ApplyResources(this.barsub_save, "barsub_save");
            this.barsub_save.Glyph = ((System.Drawing.Image)(resources.GetObject("barsub_save.Glyph")));
            this.barsub_save.Id = 1;
            this.barsub_save.Name = "barsub_save";
            // 
            // barsub_save_all
            // 
            resources.ApplyResources(this.barsub_save_all, "barsub_save_all");
            this.barsub_save_all.Glyph = ((System.Drawing.Image)(resources.GetObject("barsub_save_all.Glyph")));
            this.barsub_save_all.Id = 2;
            this.barsub_save_all.Name = "barsub_save_all";
            // 
            // barsub_import
            // 
            resources.ApplyResources(this.barsub_import, "barsub_import");
            this.barsub_import.Glyph = ((System.Drawing.Image)(resources.GetObject("barsub_import.Glyph")));
            this.barsub_import.Id = 213;
            this.barsub_import.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_import_dwg_dxf)});
            this.barsub_import.Name = "barsub_import";
            // 
            // bar_btn_import_dwg_dxf
            // 
            resources.ApplyResources(this.bar_btn_import_dwg_dxf, "bar_btn_import_dwg_dxf");
            this.bar_btn_import_dwg_dxf.Id = 214;
            this.bar_btn_import_dwg_dxf.Name = "bar_btn_import_dwg_dxf";
            // 
            // barsub_library_update
            // 
            resources.ApplyResources(this.barsub_library_update, "barsub_library_update");
            this.barsub_library_update.Glyph = ((System.Drawing.Image)(resources.GetObject("barsub_library_update.Glyph")));
            this.barsub_library_update.Id = 1;
            this.barsub_library_update.Name = "barsub_library_update";
            // 
            // barsub_language
            // 
            resources.ApplyResources(this.barsub_language, "barsub_language");
            this.barsub_language.Glyph = ((System.Drawing.Image)(resources.GetObject("barsub_language.Glyph")));
            this.barsub_language.Id = 2;
            this.barsub_language.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barchk_lang_korean),
            new DevExpress.XtraBars.LinkPersistInfo(this.barchk_lang_english)});
            this.barsub_language.Name = "barsub_language";
            // 
            // barchk_lang_korean
            // 
            resources.ApplyResources(this.barchk_lang_korean, "barchk_lang_korean");
            this.barchk_lang_korean.Id = 5;
            this.barchk_lang_korean.Name = "barchk_lang_korean";
            this.barchk_lang_korean.Tag = "ko-KR";
            // 
            // barchk_lang_english
            // 
            resources.ApplyResources(this.barchk_lang_english, "barchk_lang_english");
            this.barchk_lang_english.Id = 6;
            this.barchk_lang_english.Name = "barchk_lang_english";
            this.barchk_lang_english.Tag = "en";
            // 
            // bar_btn_add_wire
            // 
            resources.ApplyResources(this.bar_btn_add_wire, "bar_btn_add_wire");
            this.bar_btn_add_wire.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_wire.Glyph")));
            this.bar_btn_add_wire.Id = 1;
            this.bar_btn_add_wire.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_wire.LargeGlyph")));
            this.bar_btn_add_wire.Name = "bar_btn_add_wire";
            this.bar_btn_add_wire.Tag = "add_wire";
            // 
            // bar_btn_add_net
            // 
            resources.ApplyResources(this.bar_btn_add_net, "bar_btn_add_net");
            this.bar_btn_add_net.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_net.Glyph")));
            this.bar_btn_add_net.Id = 2;
            this.bar_btn_add_net.Name = "bar_btn_add_net";
            this.bar_btn_add_net.Tag = "add_net";
            // 
            // bar_btn_add_centerstrip
            // 
            resources.ApplyResources(this.bar_btn_add_centerstrip, "bar_btn_add_centerstrip");
            this.bar_btn_add_centerstrip.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_centerstrip.Glyph")));
            this.bar_btn_add_centerstrip.Id = 3;
            this.bar_btn_add_centerstrip.Name = "bar_btn_add_centerstrip";
            this.bar_btn_add_centerstrip.Tag = "add_centerstrip";
            this.bar_btn_add_centerstrip.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_add_centerstrip_ItemClick);
            // 
            // bar_btn_add_splice
            // 
            resources.ApplyResources(this.bar_btn_add_splice, "bar_btn_add_splice");
            this.bar_btn_add_splice.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_splice.Glyph")));
            this.bar_btn_add_splice.Id = 4;
            this.bar_btn_add_splice.Name = "bar_btn_add_splice";
            this.bar_btn_add_splice.Tag = "add_splice";
            // 
            // bar_btn_add_twist
            // 
            resources.ApplyResources(this.bar_btn_add_twist, "bar_btn_add_twist");
            this.bar_btn_add_twist.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_twist.Glyph")));
            this.bar_btn_add_twist.Id = 6;
            this.bar_btn_add_twist.Name = "bar_btn_add_twist";
            this.bar_btn_add_twist.Tag = "add_twist";
            // 
            // bar_btn_add_shield
            // 
            resources.ApplyResources(this.bar_btn_add_shield, "bar_btn_add_shield");
            this.bar_btn_add_shield.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_shield.Glyph")));
            this.bar_btn_add_shield.Id = 7;
            this.bar_btn_add_shield.Name = "bar_btn_add_shield";
            this.bar_btn_add_shield.Tag = "add_shield";
            // 
            // bar_btn_add_coax
            // 
            resources.ApplyResources(this.bar_btn_add_coax, "bar_btn_add_coax");
            this.bar_btn_add_coax.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_coax.Glyph")));
            this.bar_btn_add_coax.Id = 8;
            this.bar_btn_add_coax.Name = "bar_btn_add_coax";
            this.bar_btn_add_coax.Tag = "add_coax";
            // 
            // bar_btn_add_pin
            // 
            resources.ApplyResources(this.bar_btn_add_pin, "bar_btn_add_pin");
            this.bar_btn_add_pin.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_pin.Glyph")));
            this.bar_btn_add_pin.Id = 9;
            this.bar_btn_add_pin.Name = "bar_btn_add_pin";
            this.bar_btn_add_pin.Tag = "add_pin";
            // 
            // bar_btn_make_silver_plate
            // 
            resources.ApplyResources(this.bar_btn_make_silver_plate, "bar_btn_make_silver_plate");
            this.bar_btn_make_silver_plate.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_make_silver_plate.Glyph")));
            this.bar_btn_make_silver_plate.Id = 10;
            this.bar_btn_make_silver_plate.Name = "bar_btn_make_silver_plate";
            this.bar_btn_make_silver_plate.Tag = "make_plate_silver";
            // 
            // bar_btn_make_gold_plate
            // 
            resources.ApplyResources(this.bar_btn_make_gold_plate, "bar_btn_make_gold_plate");
            this.bar_btn_make_gold_plate.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_make_gold_plate.Glyph")));
            this.bar_btn_make_gold_plate.Id = 11;
            this.bar_btn_make_gold_plate.Name = "bar_btn_make_gold_plate";
            this.bar_btn_make_gold_plate.Tag = "make_plate_gold";
            // 
            // bar_btn_add_device
            // 
            resources.ApplyResources(this.bar_btn_add_device, "bar_btn_add_device");
            this.bar_btn_add_device.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_device.Glyph")));
            this.bar_btn_add_device.Id = 12;
            this.bar_btn_add_device.Name = "bar_btn_add_device";
            this.bar_btn_add_device.Tag = "add_device";
            // 
            // bar_btn_add_plug
            // 
            resources.ApplyResources(this.bar_btn_add_plug, "bar_btn_add_plug");
            this.bar_btn_add_plug.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_plug.Glyph")));
            this.bar_btn_add_plug.Id = 13;
            this.bar_btn_add_plug.Name = "bar_btn_add_plug";
            this.bar_btn_add_plug.Tag = "add_plug";
            // 
            // bar_btn_add_inline
            // 
            resources.ApplyResources(this.bar_btn_add_inline, "bar_btn_add_inline");
            this.bar_btn_add_inline.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_inline.Glyph")));
            this.bar_btn_add_inline.Id = 14;
            this.bar_btn_add_inline.Name = "bar_btn_add_inline";
            this.bar_btn_add_inline.Tag = "add_inline";
            // 
            // bar_btn_add_table
            // 
            resources.ApplyResources(this.bar_btn_add_table, "bar_btn_add_table");
            this.bar_btn_add_table.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_table.Glyph")));
            this.bar_btn_add_table.Id = 15;
            this.bar_btn_add_table.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_table.LargeGlyph")));
            this.bar_btn_add_table.Name = "bar_btn_add_table";
            this.bar_btn_add_table.Tag = "add_table";
            // 
            // bar_btn_add_text
            // 
            resources.ApplyResources(this.bar_btn_add_text, "bar_btn_add_text");
            this.bar_btn_add_text.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_text.Glyph")));
            this.bar_btn_add_text.Id = 16;
            this.bar_btn_add_text.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_text.LargeGlyph")));
            this.bar_btn_add_text.Name = "bar_btn_add_text";
            this.bar_btn_add_text.Tag = "add_text";
            // 
            // bar_btn_set_stroke_color
            // 
            resources.ApplyResources(this.bar_btn_set_stroke_color, "bar_btn_set_stroke_color");
            this.bar_btn_set_stroke_color.Edit = this.repositoryItemColorEdit1;
            this.bar_btn_set_stroke_color.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_set_stroke_color.Glyph")));
            this.bar_btn_set_stroke_color.Id = 20;
            this.bar_btn_set_stroke_color.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_set_stroke_color.LargeGlyph")));
            this.bar_btn_set_stroke_color.Name = "bar_btn_set_stroke_color";
            // 
            // repositoryItemColorEdit1
            // 
            resources.ApplyResources(this.repositoryItemColorEdit1, "repositoryItemColorEdit1");
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit1.Buttons"))))});
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            // 
            // bar_btn_set_stroke_thickness
            // 
            resources.ApplyResources(this.bar_btn_set_stroke_thickness, "bar_btn_set_stroke_thickness");
            this.bar_btn_set_stroke_thickness.Edit = this.repositoryItemComboBox1;
            this.bar_btn_set_stroke_thickness.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_set_stroke_thickness.Glyph")));
            this.bar_btn_set_stroke_thickness.Id = 21;
            this.bar_btn_set_stroke_thickness.Name = "bar_btn_set_stroke_thickness";
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons"))))});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // bar_btn_set_stroke_pattern
            // 
            resources.ApplyResources(this.bar_btn_set_stroke_pattern, "bar_btn_set_stroke_pattern");
            this.bar_btn_set_stroke_pattern.Edit = this.repositoryItemComboBox2;
            this.bar_btn_set_stroke_pattern.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_set_stroke_pattern.Glyph")));
            this.bar_btn_set_stroke_pattern.Id = 22;
            this.bar_btn_set_stroke_pattern.Name = "bar_btn_set_stroke_pattern";
            // 
            // repositoryItemComboBox2
            // 
            resources.ApplyResources(this.repositoryItemComboBox2, "repositoryItemComboBox2");
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox2.Buttons"))))});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // barsub_btn_align
            // 
            resources.ApplyResources(this.barsub_btn_align, "barsub_btn_align");
            this.barsub_btn_align.Glyph = ((System.Drawing.Image)(resources.GetObject("barsub_btn_align.Glyph")));
            this.barsub_btn_align.Id = 30;
            this.barsub_btn_align.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barsub_btn_align.LargeGlyph")));
            this.barsub_btn_align.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bar_btn_align_left, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_align_vertical_center),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_align_right),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_align_top),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_align_horizontal_center),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_align_bottom)});
            this.barsub_btn_align.Name = "barsub_btn_align";
            this.barsub_btn_align.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // bar_btn_align_left
            // 
            resources.ApplyResources(this.bar_btn_align_left, "bar_btn_align_left");
            this.bar_btn_align_left.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_left.Glyph")));
            this.bar_btn_align_left.Id = 32;
            this.bar_btn_align_left.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_left.LargeGlyph")));
            this.bar_btn_align_left.Name = "bar_btn_align_left";
            this.bar_btn_align_left.Tag = "align_left";
            // 
            // bar_btn_align_vertical_center
            // 
            resources.ApplyResources(this.bar_btn_align_vertical_center, "bar_btn_align_vertical_center");
            this.bar_btn_align_vertical_center.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_vertical_center.Glyph")));
            this.bar_btn_align_vertical_center.Id = 33;
            this.bar_btn_align_vertical_center.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_vertical_center.LargeGlyph")));
            this.bar_btn_align_vertical_center.Name = "bar_btn_align_vertical_center";
            this.bar_btn_align_vertical_center.Tag = "align_vertical_center";
            // 
            // bar_btn_align_right
            // 
            resources.ApplyResources(this.bar_btn_align_right, "bar_btn_align_right");
            this.bar_btn_align_right.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_right.Glyph")));
            this.bar_btn_align_right.Id = 34;
            this.bar_btn_align_right.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_right.LargeGlyph")));
            this.bar_btn_align_right.Name = "bar_btn_align_right";
            this.bar_btn_align_right.Tag = "align_right";
            // 
            // bar_btn_align_top
            // 
            resources.ApplyResources(this.bar_btn_align_top, "bar_btn_align_top");
            this.bar_btn_align_top.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_top.Glyph")));
            this.bar_btn_align_top.Id = 35;
            this.bar_btn_align_top.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_top.LargeGlyph")));
            this.bar_btn_align_top.Name = "bar_btn_align_top";
            this.bar_btn_align_top.Tag = "align_top";
            // 
            // bar_btn_align_horizontal_center
            // 
            resources.ApplyResources(this.bar_btn_align_horizontal_center, "bar_btn_align_horizontal_center");
            this.bar_btn_align_horizontal_center.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_horizontal_center.Glyph")));
            this.bar_btn_align_horizontal_center.Id = 36;
            this.bar_btn_align_horizontal_center.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_horizontal_center.LargeGlyph")));
            this.bar_btn_align_horizontal_center.Name = "bar_btn_align_horizontal_center";
            this.bar_btn_align_horizontal_center.Tag = "align_horizontal_center";
            // 
            // bar_btn_align_bottom
            // 
            resources.ApplyResources(this.bar_btn_align_bottom, "bar_btn_align_bottom");
            this.bar_btn_align_bottom.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_bottom.Glyph")));
            this.bar_btn_align_bottom.Id = 37;
            this.bar_btn_align_bottom.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_bottom.LargeGlyph")));
            this.bar_btn_align_bottom.Name = "bar_btn_align_bottom";
            this.bar_btn_align_bottom.Tag = "align_bottom";
            // 
            // barsub_btn_sort
            // 
            resources.ApplyResources(this.barsub_btn_sort, "barsub_btn_sort");
            this.barsub_btn_sort.Glyph = ((System.Drawing.Image)(resources.GetObject("barsub_btn_sort.Glyph")));
            this.barsub_btn_sort.Id = 38;
            this.barsub_btn_sort.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barsub_btn_sort.LargeGlyph")));
            this.barsub_btn_sort.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_bring_most_front),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_send_to_most_back),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_bring_front),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_send_to_back)});
            this.barsub_btn_sort.Name = "barsub_btn_sort";
            this.barsub_btn_sort.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // bar_btn_bring_most_front
            // 
            resources.ApplyResources(this.bar_btn_bring_most_front, "bar_btn_bring_most_front");
            this.bar_btn_bring_most_front.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_bring_most_front.Glyph")));
            this.bar_btn_bring_most_front.Id = 40;
            this.bar_btn_bring_most_front.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_bring_most_front.LargeGlyph")));
            this.bar_btn_bring_most_front.Name = "bar_btn_bring_most_front";
            this.bar_btn_bring_most_front.Tag = "bring_most_front";
            // 
            // bar_btn_send_to_most_back
            // 
            resources.ApplyResources(this.bar_btn_send_to_most_back, "bar_btn_send_to_most_back");
            this.bar_btn_send_to_most_back.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_send_to_most_back.Glyph")));
            this.bar_btn_send_to_most_back.Id = 42;
            this.bar_btn_send_to_most_back.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_send_to_most_back.LargeGlyph")));
            this.bar_btn_send_to_most_back.Name = "bar_btn_send_to_most_back";
            this.bar_btn_send_to_most_back.Tag = "send_most_back";
            // 
            // bar_btn_bring_front
            // 
            resources.ApplyResources(this.bar_btn_bring_front, "bar_btn_bring_front");
            this.bar_btn_bring_front.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_bring_front.Glyph")));
            this.bar_btn_bring_front.Id = 39;
            this.bar_btn_bring_front.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_bring_front.LargeGlyph")));
            this.bar_btn_bring_front.Name = "bar_btn_bring_front";
            this.bar_btn_bring_front.Tag = "bring_front";
            // 
            // bar_btn_send_to_back
            // 
            resources.ApplyResources(this.bar_btn_send_to_back, "bar_btn_send_to_back");
            this.bar_btn_send_to_back.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_send_to_back.Glyph")));
            this.bar_btn_send_to_back.Id = 41;
            this.bar_btn_send_to_back.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_send_to_back.LargeGlyph")));
            this.bar_btn_send_to_back.Name = "bar_btn_send_to_back";
            this.bar_btn_send_to_back.Tag = "send_back";
            // 
            // bar_btn_make_mirror
            // 
            resources.ApplyResources(this.bar_btn_make_mirror, "bar_btn_make_mirror");
            this.bar_btn_make_mirror.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_make_mirror.Glyph")));
            this.bar_btn_make_mirror.Id = 43;
            this.bar_btn_make_mirror.Name = "bar_btn_make_mirror";
            this.bar_btn_make_mirror.Tag = "mirror";
            // 
            // bar_btn_make_rotation
            // 
            resources.ApplyResources(this.bar_btn_make_rotation, "bar_btn_make_rotation");
            this.bar_btn_make_rotation.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_make_rotation.Glyph")));
            this.bar_btn_make_rotation.Id = 44;
            this.bar_btn_make_rotation.Name = "bar_btn_make_rotation";
            this.bar_btn_make_rotation.Tag = "rotate";
            // 
            // bar_btn_make_scale
            // 
            resources.ApplyResources(this.bar_btn_make_scale, "bar_btn_make_scale");
            this.bar_btn_make_scale.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_make_scale.Glyph")));
            this.bar_btn_make_scale.Id = 45;
            this.bar_btn_make_scale.Name = "bar_btn_make_scale";
            this.bar_btn_make_scale.Tag = "scale";
            // 
            // bar_btn_convert_shared
            // 
            resources.ApplyResources(this.bar_btn_convert_shared, "bar_btn_convert_shared");
            this.bar_btn_convert_shared.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_convert_shared.Glyph")));
            this.bar_btn_convert_shared.Id = 52;
            this.bar_btn_convert_shared.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_convert_shared.LargeGlyph")));
            this.bar_btn_convert_shared.Name = "bar_btn_convert_shared";
            this.bar_btn_convert_shared.Tag = "convert_shared";
            // 
            // barsub_btn_group
            // 
            resources.ApplyResources(this.barsub_btn_group, "barsub_btn_group");
            this.barsub_btn_group.Glyph = ((System.Drawing.Image)(resources.GetObject("barsub_btn_group.Glyph")));
            this.barsub_btn_group.Id = 53;
            this.barsub_btn_group.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_group),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_ungroup)});
            this.barsub_btn_group.Name = "barsub_btn_group";
            this.barsub_btn_group.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // bar_btn_group
            // 
            resources.ApplyResources(this.bar_btn_group, "bar_btn_group");
            this.bar_btn_group.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_group.Glyph")));
            this.bar_btn_group.Id = 54;
            this.bar_btn_group.Name = "bar_btn_group";
            this.bar_btn_group.Tag = "group";
            // 
            // bar_btn_ungroup
            // 
            resources.ApplyResources(this.bar_btn_ungroup, "bar_btn_ungroup");
            this.bar_btn_ungroup.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_ungroup.Glyph")));
            this.bar_btn_ungroup.Id = 55;
            this.bar_btn_ungroup.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_ungroup.LargeGlyph")));
            this.bar_btn_ungroup.Name = "bar_btn_ungroup";
            this.bar_btn_ungroup.Tag = "ungroup";
            // 
            // bar_btn_grip_point
            // 
            resources.ApplyResources(this.bar_btn_grip_point, "bar_btn_grip_point");
            this.bar_btn_grip_point.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_grip_point.Glyph")));
            this.bar_btn_grip_point.Id = 65;
            this.bar_btn_grip_point.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_grip_point.LargeGlyph")));
            this.bar_btn_grip_point.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_grip_point),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_rmv_grip_point)});
            this.bar_btn_grip_point.Name = "bar_btn_grip_point";
            // 
            // bar_btn_add_grip_point
            // 
            resources.ApplyResources(this.bar_btn_add_grip_point, "bar_btn_add_grip_point");
            this.bar_btn_add_grip_point.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_grip_point.Glyph")));
            this.bar_btn_add_grip_point.Id = 66;
            this.bar_btn_add_grip_point.Name = "bar_btn_add_grip_point";
            this.bar_btn_add_grip_point.Tag = "add_grippoint";
            // 
            // bar_btn_rmv_grip_point
            // 
            resources.ApplyResources(this.bar_btn_rmv_grip_point, "bar_btn_rmv_grip_point");
            this.bar_btn_rmv_grip_point.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_rmv_grip_point.Glyph")));
            this.bar_btn_rmv_grip_point.Id = 67;
            this.bar_btn_rmv_grip_point.Name = "bar_btn_rmv_grip_point";
            this.bar_btn_rmv_grip_point.Tag = "remove_grippoint";
            // 
            // bar_btn_copy
            // 
            resources.ApplyResources(this.bar_btn_copy, "bar_btn_copy");
            this.bar_btn_copy.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_copy.Glyph")));
            this.bar_btn_copy.Id = 68;
            this.bar_btn_copy.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_copy.LargeGlyph")));
            this.bar_btn_copy.Name = "bar_btn_copy";
            this.bar_btn_copy.Tag = "copy";
            // 
            // bar_btn_paste
            // 
            resources.ApplyResources(this.bar_btn_paste, "bar_btn_paste");
            this.bar_btn_paste.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_paste.Glyph")));
            this.bar_btn_paste.Id = 69;
            this.bar_btn_paste.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_paste.LargeGlyph")));
            this.bar_btn_paste.Name = "bar_btn_paste";
            this.bar_btn_paste.Tag = "paste";
            // 
            // bar_btn_find
            // 
            resources.ApplyResources(this.bar_btn_find, "bar_btn_find");
            this.bar_btn_find.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_find.Glyph")));
            this.bar_btn_find.Id = 70;
            this.bar_btn_find.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_find.LargeGlyph")));
            this.bar_btn_find.Name = "bar_btn_find";
            this.bar_btn_find.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bar_btn_find.Tag = "find";
            // 
            // bar_btn_new_project
            // 
            resources.ApplyResources(this.bar_btn_new_project, "bar_btn_new_project");
            this.bar_btn_new_project.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_new_project.Glyph")));
            this.bar_btn_new_project.Id = 71;
            this.bar_btn_new_project.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_new_project.LargeGlyph")));
            this.bar_btn_new_project.Name = "bar_btn_new_project";
            this.bar_btn_new_project.Tag = "new_project";
            // 
            // bar_btn_open_project
            // 
            resources.ApplyResources(this.bar_btn_open_project, "bar_btn_open_project");
            this.bar_btn_open_project.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_open_project.Glyph")));
            this.bar_btn_open_project.Id = 72;
            this.bar_btn_open_project.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_open_project.LargeGlyph")));
            this.bar_btn_open_project.Name = "bar_btn_open_project";
            this.bar_btn_open_project.Tag = "open_project";
            // 
            // bar_btn_save
            // 
            resources.ApplyResources(this.bar_btn_save, "bar_btn_save");
            this.bar_btn_save.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_save.Glyph")));
            this.bar_btn_save.Id = 73;
            this.bar_btn_save.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_save.LargeGlyph")));
            this.bar_btn_save.Name = "bar_btn_save";
            this.bar_btn_save.Tag = "save";
            // 
            // bar_btn_save_all
            // 
            resources.ApplyResources(this.bar_btn_save_all, "bar_btn_save_all");
            this.bar_btn_save_all.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_save_all.Glyph")));
            this.bar_btn_save_all.Id = 74;
            this.bar_btn_save_all.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_save_all.LargeGlyph")));
            this.bar_btn_save_all.Name = "bar_btn_save_all";
            this.bar_btn_save_all.Tag = "save_all";
            // 
            // bar_btn_undo
            // 
            resources.ApplyResources(this.bar_btn_undo, "bar_btn_undo");
            this.bar_btn_undo.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_undo.Glyph")));
            this.bar_btn_undo.Id = 75;
            this.bar_btn_undo.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_undo.LargeGlyph")));
            this.bar_btn_undo.Name = "bar_btn_undo";
            this.bar_btn_undo.Tag = "undo";
            // 
            // bar_btn_redo
            // 
            resources.ApplyResources(this.bar_btn_redo, "bar_btn_redo");
            this.bar_btn_redo.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_redo.Glyph")));
            this.bar_btn_redo.Id = 76;
            this.bar_btn_redo.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_redo.LargeGlyph")));
            this.bar_btn_redo.Name = "bar_btn_redo";
            this.bar_btn_redo.Tag = "redo";
            // 
            // bar_btn_print
            // 
            resources.ApplyResources(this.bar_btn_print, "bar_btn_print");
            this.bar_btn_print.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_print.Glyph")));
            this.bar_btn_print.Id = 77;
            this.bar_btn_print.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_print.LargeGlyph")));
            this.bar_btn_print.Name = "bar_btn_print";
            this.bar_btn_print.Tag = "print";
            // 
            // user_status
            // 
            resources.ApplyResources(this.user_status, "user_status");
            this.user_status.Glyph = ((System.Drawing.Image)(resources.GetObject("user_status.Glyph")));
            this.user_status.Id = 78;
            this.user_status.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("user_status.LargeGlyph")));
            this.user_status.Name = "user_status";
            this.user_status.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bar_btn_info
            // 
            resources.ApplyResources(this.bar_btn_info, "bar_btn_info");
            this.bar_btn_info.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_info.Glyph")));
            this.bar_btn_info.Id = 79;
            this.bar_btn_info.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_info.LargeGlyph")));
            this.bar_btn_info.Name = "bar_btn_info";
            this.bar_btn_info.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_info_ItemClick);
            // 
            // bar_btn_question
            // 
            resources.ApplyResources(this.bar_btn_question, "bar_btn_question");
            this.bar_btn_question.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_question.Glyph")));
            this.bar_btn_question.Id = 80;
            this.bar_btn_question.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_question.LargeGlyph")));
            this.bar_btn_question.Name = "bar_btn_question";
            // 
            // bar_btn_add_line
            // 
            resources.ApplyResources(this.bar_btn_add_line, "bar_btn_add_line");
            this.bar_btn_add_line.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_line.Glyph")));
            this.bar_btn_add_line.Id = 81;
            this.bar_btn_add_line.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_line.LargeGlyph")));
            this.bar_btn_add_line.Name = "bar_btn_add_line";
            this.bar_btn_add_line.Tag = "add_line";
            // 
            // bar_btn_add_polyline
            // 
            resources.ApplyResources(this.bar_btn_add_polyline, "bar_btn_add_polyline");
            this.bar_btn_add_polyline.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_polyline.Glyph")));
            this.bar_btn_add_polyline.Id = 82;
            this.bar_btn_add_polyline.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_polyline.LargeGlyph")));
            this.bar_btn_add_polyline.Name = "bar_btn_add_polyline";
            this.bar_btn_add_polyline.Tag = "add_polyline";
            // 
            // bar_btn_add_arc
            // 
            resources.ApplyResources(this.bar_btn_add_arc, "bar_btn_add_arc");
            this.bar_btn_add_arc.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_arc.Glyph")));
            this.bar_btn_add_arc.Id = 83;
            this.bar_btn_add_arc.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_arc.LargeGlyph")));
            this.bar_btn_add_arc.Name = "bar_btn_add_arc";
            this.bar_btn_add_arc.Tag = "add_arc";
            // 
            // bar_btn_add_curve
            // 
            resources.ApplyResources(this.bar_btn_add_curve, "bar_btn_add_curve");
            this.bar_btn_add_curve.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_curve.Glyph")));
            this.bar_btn_add_curve.Id = 84;
            this.bar_btn_add_curve.Name = "bar_btn_add_curve";
            this.bar_btn_add_curve.Tag = "add_curve";
            // 
            // bar_btn_add_rectangle
            // 
            resources.ApplyResources(this.bar_btn_add_rectangle, "bar_btn_add_rectangle");
            this.bar_btn_add_rectangle.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_rectangle.Glyph")));
            this.bar_btn_add_rectangle.Id = 85;
            this.bar_btn_add_rectangle.Name = "bar_btn_add_rectangle";
            this.bar_btn_add_rectangle.Tag = "add_rectangle";
            // 
            // bar_btn_add_polygon
            // 
            resources.ApplyResources(this.bar_btn_add_polygon, "bar_btn_add_polygon");
            this.bar_btn_add_polygon.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_polygon.Glyph")));
            this.bar_btn_add_polygon.Id = 86;
            this.bar_btn_add_polygon.Name = "bar_btn_add_polygon";
            this.bar_btn_add_polygon.Tag = "add_polygon";
            // 
            // bar_btn_add_circle
            // 
            resources.ApplyResources(this.bar_btn_add_circle, "bar_btn_add_circle");
            this.bar_btn_add_circle.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_circle.Glyph")));
            this.bar_btn_add_circle.Id = 87;
            this.bar_btn_add_circle.Name = "bar_btn_add_circle";
            this.bar_btn_add_circle.Tag = "add_circle";
            // 
            // bar_btn_add_ellipse
            // 
            resources.ApplyResources(this.bar_btn_add_ellipse, "bar_btn_add_ellipse");
            this.bar_btn_add_ellipse.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_ellipse.Glyph")));
            this.bar_btn_add_ellipse.Id = 88;
            this.bar_btn_add_ellipse.Name = "bar_btn_add_ellipse";
            this.bar_btn_add_ellipse.Tag = "add_ellipse";
            // 
            // bar_btn_add_text_drawing
            // 
            resources.ApplyResources(this.bar_btn_add_text_drawing, "bar_btn_add_text_drawing");
            this.bar_btn_add_text_drawing.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_text_drawing.Glyph")));
            this.bar_btn_add_text_drawing.Id = 92;
            this.bar_btn_add_text_drawing.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_text_drawing.LargeGlyph")));
            this.bar_btn_add_text_drawing.Name = "bar_btn_add_text_drawing";
            this.bar_btn_add_text_drawing.Tag = "add_text";
            // 
            // barButtonItem55
            // 
            resources.ApplyResources(this.barButtonItem55, "barButtonItem55");
            this.barButtonItem55.Id = 102;
            this.barButtonItem55.Name = "barButtonItem55";
            // 
            // barSubItem5
            // 
            resources.ApplyResources(this.barSubItem5, "barSubItem5");
            this.barSubItem5.Id = 104;
            this.barSubItem5.Name = "barSubItem5";
            // 
            // barButtonItem56
            // 
            resources.ApplyResources(this.barButtonItem56, "barButtonItem56");
            this.barButtonItem56.Id = 107;
            this.barButtonItem56.Name = "barButtonItem56";
            // 
            // barButtonItem57
            // 
            resources.ApplyResources(this.barButtonItem57, "barButtonItem57");
            this.barButtonItem57.Id = 108;
            this.barButtonItem57.Name = "barButtonItem57";
            // 
            // _changeFontNameItem
            // 
            this._changeFontNameItem.Edit = this.repositoryItemFontEdit3;
            this._changeFontNameItem.Id = 119;
            this._changeFontNameItem.Name = "_changeFontNameItem";
            // 
            // barButtonItem58
            // 
            this.barButtonItem58.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem58.Glyph")));
            this.barButtonItem58.Id = 120;
            this.barButtonItem58.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem58.LargeGlyph")));
            this.barButtonItem58.Name = "barButtonItem58";
            this.barButtonItem58.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // barButtonItem59
            // 
            this.barButtonItem59.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem59.Glyph")));
            this.barButtonItem59.Id = 121;
            this.barButtonItem59.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem59.LargeGlyph")));
            this.barButtonItem59.Name = "barButtonItem59";
            this.barButtonItem59.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // barButtonItem60
            // 
            this.barButtonItem60.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem60.Glyph")));
            this.barButtonItem60.Id = 122;
            this.barButtonItem60.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem60.LargeGlyph")));
            this.barButtonItem60.Name = "barButtonItem60";
            this.barButtonItem60.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // barButtonItem61
            // 
            this.barButtonItem61.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem61.Glyph")));
            this.barButtonItem61.Id = 123;
            this.barButtonItem61.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem61.LargeGlyph")));
            this.barButtonItem61.Name = "barButtonItem61";
            this.barButtonItem61.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // toggleFontBoldItem1
            // 
            this.toggleFontBoldItem1.Id = 126;
            this.toggleFontBoldItem1.Name = "toggleFontBoldItem1";
            // 
            // toggleFontItalicItem1
            // 
            this.toggleFontItalicItem1.Id = 127;
            this.toggleFontItalicItem1.Name = "toggleFontItalicItem1";
            // 
            // toggleFontUnderlineItem1
            // 
            this.toggleFontUnderlineItem1.Id = 128;
            this.toggleFontUnderlineItem1.Name = "toggleFontUnderlineItem1";
            // 
            // toggleFontStrikeoutItem1
            // 
            this.toggleFontStrikeoutItem1.Id = 129;
            this.toggleFontStrikeoutItem1.Name = "toggleFontStrikeoutItem1";
            // 
            // changeFontColorItem1
            // 
            this.changeFontColorItem1.Id = 130;
            this.changeFontColorItem1.Name = "changeFontColorItem1";
            // 
            // bar_btn_add_table_indrawing
            // 
            resources.ApplyResources(this.bar_btn_add_table_indrawing, "bar_btn_add_table_indrawing");
            this.bar_btn_add_table_indrawing.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_table_indrawing.Glyph")));
            this.bar_btn_add_table_indrawing.Id = 131;
            this.bar_btn_add_table_indrawing.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_table_indrawing.LargeGlyph")));
            this.bar_btn_add_table_indrawing.Name = "bar_btn_add_table_indrawing";
            this.bar_btn_add_table_indrawing.Tag = "table_add";
            // 
            // barsub_btn_add_cells
            // 
            resources.ApplyResources(this.barsub_btn_add_cells, "barsub_btn_add_cells");
            this.barsub_btn_add_cells.Glyph = ((System.Drawing.Image)(resources.GetObject("barsub_btn_add_cells.Glyph")));
            this.barsub_btn_add_cells.Id = 133;
            this.barsub_btn_add_cells.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_column_left),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_column_right),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_row_up),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_row_down)});
            this.barsub_btn_add_cells.Name = "barsub_btn_add_cells";
            // 
            // bar_btn_add_column_left
            // 
            resources.ApplyResources(this.bar_btn_add_column_left, "bar_btn_add_column_left");
            this.bar_btn_add_column_left.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_column_left.Glyph")));
            this.bar_btn_add_column_left.Id = 136;
            this.bar_btn_add_column_left.Name = "bar_btn_add_column_left";
            this.bar_btn_add_column_left.Tag = "add_column_left";
            // 
            // bar_btn_add_column_right
            // 
            resources.ApplyResources(this.bar_btn_add_column_right, "bar_btn_add_column_right");
            this.bar_btn_add_column_right.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_column_right.Glyph")));
            this.bar_btn_add_column_right.Id = 137;
            this.bar_btn_add_column_right.Name = "bar_btn_add_column_right";
            this.bar_btn_add_column_right.Tag = "add_column_right";
            // 
            // bar_btn_add_row_up
            // 
            resources.ApplyResources(this.bar_btn_add_row_up, "bar_btn_add_row_up");
            this.bar_btn_add_row_up.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_row_up.Glyph")));
            this.bar_btn_add_row_up.Id = 134;
            this.bar_btn_add_row_up.Name = "bar_btn_add_row_up";
            this.bar_btn_add_row_up.Tag = "add_row_up";
            // 
            // bar_btn_add_row_down
            // 
            resources.ApplyResources(this.bar_btn_add_row_down, "bar_btn_add_row_down");
            this.bar_btn_add_row_down.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_row_down.Glyph")));
            this.bar_btn_add_row_down.Id = 135;
            this.bar_btn_add_row_down.Name = "bar_btn_add_row_down";
            this.bar_btn_add_row_down.Tag = "add_row_down";
            // 
            // barsub_btn_del_cells
            // 
            resources.ApplyResources(this.barsub_btn_del_cells, "barsub_btn_del_cells");
            this.barsub_btn_del_cells.Glyph = ((System.Drawing.Image)(resources.GetObject("barsub_btn_del_cells.Glyph")));
            this.barsub_btn_del_cells.Id = 138;
            this.barsub_btn_del_cells.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_del_row),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_del_column)});
            this.barsub_btn_del_cells.Name = "barsub_btn_del_cells";
            // 
            // bar_btn_del_row
            // 
            resources.ApplyResources(this.bar_btn_del_row, "bar_btn_del_row");
            this.bar_btn_del_row.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_del_row.Glyph")));
            this.bar_btn_del_row.Id = 139;
            this.bar_btn_del_row.Name = "bar_btn_del_row";
            this.bar_btn_del_row.Tag = "remove_row";
            // 
            // bar_btn_del_column
            // 
            resources.ApplyResources(this.bar_btn_del_column, "bar_btn_del_column");
            this.bar_btn_del_column.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_del_column.Glyph")));
            this.bar_btn_del_column.Id = 140;
            this.bar_btn_del_column.Name = "bar_btn_del_column";
            this.bar_btn_del_column.Tag = "remove_column";
            // 
            // bar_edit_font_name
            // 
            resources.ApplyResources(this.bar_edit_font_name, "bar_edit_font_name");
            this.bar_edit_font_name.Edit = this.repository_edit_font_name;
            this.bar_edit_font_name.Id = 142;
            this.bar_edit_font_name.Name = "bar_edit_font_name";
            // 
            // repository_edit_font_name
            // 
            resources.ApplyResources(this.repository_edit_font_name, "repository_edit_font_name");
            this.repository_edit_font_name.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repository_edit_font_name.Buttons"))))});
            this.repository_edit_font_name.Name = "repository_edit_font_name";
            // 
            // bar_edit_font_size
            // 
            resources.ApplyResources(this.bar_edit_font_size, "bar_edit_font_size");
            this.bar_edit_font_size.Edit = this.repository_edit_font_size;
            this.bar_edit_font_size.Id = 143;
            this.bar_edit_font_size.Name = "bar_edit_font_size";
            // 
            // repository_edit_font_size
            // 
            resources.ApplyResources(this.repository_edit_font_size, "repository_edit_font_size");
            this.repository_edit_font_size.Name = "repository_edit_font_size";
            // 
            // bar_edit_font_color
            // 
            resources.ApplyResources(this.bar_edit_font_color, "bar_edit_font_color");
            this.bar_edit_font_color.Edit = this.repository_edit_font_color;
            this.bar_edit_font_color.Id = 144;
            this.bar_edit_font_color.Name = "bar_edit_font_color";
            // 
            // repository_edit_font_color
            // 
            resources.ApplyResources(this.repository_edit_font_color, "repository_edit_font_color");
            this.repository_edit_font_color.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repository_edit_font_color.Buttons"))))});
            this.repository_edit_font_color.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repository_edit_font_color.Name = "repository_edit_font_color";
            // 
            // bar_btn_font_bold
            // 
            this.bar_btn_font_bold.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.bar_btn_font_bold, "bar_btn_font_bold");
            this.bar_btn_font_bold.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_bold.Glyph")));
            this.bar_btn_font_bold.Id = 145;
            this.bar_btn_font_bold.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_bold.LargeGlyph")));
            this.bar_btn_font_bold.Name = "bar_btn_font_bold";
            this.bar_btn_font_bold.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bar_btn_font_bold.Tag = "font_bold";
            // 
            // bar_btn_font_italic
            // 
            this.bar_btn_font_italic.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.bar_btn_font_italic, "bar_btn_font_italic");
            this.bar_btn_font_italic.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_italic.Glyph")));
            this.bar_btn_font_italic.Id = 146;
            this.bar_btn_font_italic.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_italic.LargeGlyph")));
            this.bar_btn_font_italic.Name = "bar_btn_font_italic";
            this.bar_btn_font_italic.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bar_btn_font_italic.Tag = "font_italic";
            // 
            // bar_btn_font_underline
            // 
            this.bar_btn_font_underline.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.bar_btn_font_underline, "bar_btn_font_underline");
            this.bar_btn_font_underline.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_underline.Glyph")));
            this.bar_btn_font_underline.Id = 147;
            this.bar_btn_font_underline.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_underline.LargeGlyph")));
            this.bar_btn_font_underline.Name = "bar_btn_font_underline";
            this.bar_btn_font_underline.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bar_btn_font_underline.Tag = "font_underline";
            // 
            // bar_btn_font_strikeout
            // 
            this.bar_btn_font_strikeout.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.bar_btn_font_strikeout, "bar_btn_font_strikeout");
            this.bar_btn_font_strikeout.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_strikeout.Glyph")));
            this.bar_btn_font_strikeout.Id = 148;
            this.bar_btn_font_strikeout.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_strikeout.LargeGlyph")));
            this.bar_btn_font_strikeout.Name = "bar_btn_font_strikeout";
            this.bar_btn_font_strikeout.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bar_btn_font_strikeout.Tag = "font_strikeout";
            // 
            // bar_btn_font_size_down
            // 
            resources.ApplyResources(this.bar_btn_font_size_down, "bar_btn_font_size_down");
            this.bar_btn_font_size_down.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_size_down.Glyph")));
            this.bar_btn_font_size_down.Id = 149;
            this.bar_btn_font_size_down.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_size_down.LargeGlyph")));
            this.bar_btn_font_size_down.Name = "bar_btn_font_size_down";
            this.bar_btn_font_size_down.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bar_btn_font_size_down.Tag = "font_size_down";
            // 
            // bar_btn_font_size_up
            // 
            resources.ApplyResources(this.bar_btn_font_size_up, "bar_btn_font_size_up");
            this.bar_btn_font_size_up.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_size_up.Glyph")));
            this.bar_btn_font_size_up.Id = 150;
            this.bar_btn_font_size_up.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_size_up.LargeGlyph")));
            this.bar_btn_font_size_up.Name = "bar_btn_font_size_up";
            this.bar_btn_font_size_up.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bar_btn_font_size_up.Tag = "font_size_up";
            // 
            // bar_btn_add_image
            // 
            resources.ApplyResources(this.bar_btn_add_image, "bar_btn_add_image");
            this.bar_btn_add_image.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_image.Glyph")));
            this.bar_btn_add_image.Id = 151;
            this.bar_btn_add_image.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_image.LargeGlyph")));
            this.bar_btn_add_image.Name = "bar_btn_add_image";
            this.bar_btn_add_image.Tag = "add_image";
            // 
            // bar_btn_zoom_in
            // 
            resources.ApplyResources(this.bar_btn_zoom_in, "bar_btn_zoom_in");
            this.bar_btn_zoom_in.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_in.Glyph")));
            this.bar_btn_zoom_in.Id = 152;
            this.bar_btn_zoom_in.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_in.LargeGlyph")));
            this.bar_btn_zoom_in.Name = "bar_btn_zoom_in";
            this.bar_btn_zoom_in.Tag = "zoom_in";
            // 
            // bar_btn_zoom_out
            // 
            resources.ApplyResources(this.bar_btn_zoom_out, "bar_btn_zoom_out");
            this.bar_btn_zoom_out.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_out.Glyph")));
            this.bar_btn_zoom_out.Id = 153;
            this.bar_btn_zoom_out.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_out.LargeGlyph")));
            this.bar_btn_zoom_out.Name = "bar_btn_zoom_out";
            this.bar_btn_zoom_out.Tag = "zoom_out";
            // 
            // bar_btn_zoom_area
            // 
            resources.ApplyResources(this.bar_btn_zoom_area, "bar_btn_zoom_area");
            this.bar_btn_zoom_area.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_area.Glyph")));
            this.bar_btn_zoom_area.Id = 154;
            this.bar_btn_zoom_area.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_area.LargeGlyph")));
            this.bar_btn_zoom_area.Name = "bar_btn_zoom_area";
            this.bar_btn_zoom_area.Tag = "zoom_area";
            // 
            // bar_btn_zoom_all
            // 
            resources.ApplyResources(this.bar_btn_zoom_all, "bar_btn_zoom_all");
            this.bar_btn_zoom_all.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_all.Glyph")));
            this.bar_btn_zoom_all.Id = 155;
            this.bar_btn_zoom_all.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_all.LargeGlyph")));
            this.bar_btn_zoom_all.Name = "bar_btn_zoom_all";
            this.bar_btn_zoom_all.Tag = "zoom_all";
            // 
            // bar_btn_panning
            // 
            resources.ApplyResources(this.bar_btn_panning, "bar_btn_panning");
            this.bar_btn_panning.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_panning.Glyph")));
            this.bar_btn_panning.Id = 156;
            this.bar_btn_panning.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_panning.LargeGlyph")));
            this.bar_btn_panning.Name = "bar_btn_panning";
            this.bar_btn_panning.Tag = "panning";
            // 
            // bar_btn_windowarrange_horizontal
            // 
            resources.ApplyResources(this.bar_btn_windowarrange_horizontal, "bar_btn_windowarrange_horizontal");
            this.bar_btn_windowarrange_horizontal.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_windowarrange_horizontal.Glyph")));
            this.bar_btn_windowarrange_horizontal.Id = 157;
            this.bar_btn_windowarrange_horizontal.Name = "bar_btn_windowarrange_horizontal";
            this.bar_btn_windowarrange_horizontal.Tag = "arrange_horizontal";
            // 
            // bar_btn_windowarrange_vertical
            // 
            resources.ApplyResources(this.bar_btn_windowarrange_vertical, "bar_btn_windowarrange_vertical");
            this.bar_btn_windowarrange_vertical.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_windowarrange_vertical.Glyph")));
            this.bar_btn_windowarrange_vertical.Id = 158;
            this.bar_btn_windowarrange_vertical.Name = "bar_btn_windowarrange_vertical";
            this.bar_btn_windowarrange_vertical.Tag = "arrange_vertical";
            // 
            // bar_btn_windowarrange_spreadout
            // 
            resources.ApplyResources(this.bar_btn_windowarrange_spreadout, "bar_btn_windowarrange_spreadout");
            this.bar_btn_windowarrange_spreadout.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_windowarrange_spreadout.Glyph")));
            this.bar_btn_windowarrange_spreadout.Id = 159;
            this.bar_btn_windowarrange_spreadout.Name = "bar_btn_windowarrange_spreadout";
            this.bar_btn_windowarrange_spreadout.Tag = "arrange_spreadout";
            // 
            // bar_btn_panel_project
            // 
            resources.ApplyResources(this.bar_btn_panel_project, "bar_btn_panel_project");
            this.bar_btn_panel_project.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_panel_project.Glyph")));
            this.bar_btn_panel_project.Id = 160;
            this.bar_btn_panel_project.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_panel_project.LargeGlyph")));
            this.bar_btn_panel_project.Name = "bar_btn_panel_project";
            this.bar_btn_panel_project.Tag = "panel_project";
            // 
            // bar_btn_panel_output
            // 
            resources.ApplyResources(this.bar_btn_panel_output, "bar_btn_panel_output");
            this.bar_btn_panel_output.Id = 161;
            this.bar_btn_panel_output.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_panel_output.LargeGlyph")));
            this.bar_btn_panel_output.Name = "bar_btn_panel_output";
            this.bar_btn_panel_output.Tag = "panel_output";
            // 
            // bar_btn_panel_property
            // 
            resources.ApplyResources(this.bar_btn_panel_property, "bar_btn_panel_property");
            this.bar_btn_panel_property.Id = 162;
            this.bar_btn_panel_property.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_panel_property.LargeGlyph")));
            this.bar_btn_panel_property.Name = "bar_btn_panel_property";
            this.bar_btn_panel_property.Tag = "panel_property";
            // 
            // bar_sub_script
            // 
            resources.ApplyResources(this.bar_sub_script, "bar_sub_script");
            this.bar_sub_script.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_sub_script.Glyph")));
            this.bar_sub_script.Id = 163;
            this.bar_sub_script.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_sub_script.LargeGlyph")));
            this.bar_sub_script.Name = "bar_sub_script";
            // 
            // bar_stc_status
            // 
            resources.ApplyResources(this.bar_stc_status, "bar_stc_status");
            this.bar_stc_status.Id = 165;
            this.bar_stc_status.Name = "bar_stc_status";
            this.bar_stc_status.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bar_stc_coord
            // 
            resources.ApplyResources(this.bar_stc_coord, "bar_stc_coord");
            this.bar_stc_coord.Id = 166;
            this.bar_stc_coord.Name = "bar_stc_coord";
            this.bar_stc_coord.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bar_stc_grid
            // 
            resources.ApplyResources(this.bar_stc_grid, "bar_stc_grid");
            this.bar_stc_grid.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bar_stc_grid.Id = 167;
            this.bar_stc_grid.Name = "bar_stc_grid";
            this.bar_stc_grid.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bar_stc_view_grid
            // 
            resources.ApplyResources(this.bar_stc_view_grid, "bar_stc_view_grid");
            this.bar_stc_view_grid.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bar_stc_view_grid.Id = 168;
            this.bar_stc_view_grid.Name = "bar_stc_view_grid";
            this.bar_stc_view_grid.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bar_sub_settings
            // 
            resources.ApplyResources(this.bar_sub_settings, "bar_sub_settings");
            this.bar_sub_settings.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bar_sub_settings.Id = 169;
            this.bar_sub_settings.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_sub_snaps),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_large_crosshair),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_autolayout)});
            this.bar_sub_settings.Name = "bar_sub_settings";
            // 
            // bar_sub_snaps
            // 
            resources.ApplyResources(this.bar_sub_snaps, "bar_sub_snaps");
            this.bar_sub_snaps.Id = 199;
            this.bar_sub_snaps.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_snap_end),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_snap_middle),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_snap_center),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_snap_quad),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_snap_near),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_snap_intersect),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_snap_all_or_release)});
            this.bar_sub_snaps.Name = "bar_sub_snaps";
            // 
            // bar_chk_snap_end
            // 
            resources.ApplyResources(this.bar_chk_snap_end, "bar_chk_snap_end");
            this.bar_chk_snap_end.Id = 178;
            this.bar_chk_snap_end.Name = "bar_chk_snap_end";
            this.bar_chk_snap_end.Tag = 0;
            // 
            // bar_chk_snap_middle
            // 
            resources.ApplyResources(this.bar_chk_snap_middle, "bar_chk_snap_middle");
            this.bar_chk_snap_middle.Id = 179;
            this.bar_chk_snap_middle.Name = "bar_chk_snap_middle";
            this.bar_chk_snap_middle.Tag = 1;
            // 
            // bar_chk_snap_center
            // 
            resources.ApplyResources(this.bar_chk_snap_center, "bar_chk_snap_center");
            this.bar_chk_snap_center.Id = 180;
            this.bar_chk_snap_center.Name = "bar_chk_snap_center";
            this.bar_chk_snap_center.Tag = 2;
            // 
            // bar_chk_snap_quad
            // 
            resources.ApplyResources(this.bar_chk_snap_quad, "bar_chk_snap_quad");
            this.bar_chk_snap_quad.Id = 181;
            this.bar_chk_snap_quad.Name = "bar_chk_snap_quad";
            this.bar_chk_snap_quad.Tag = 3;
            // 
            // bar_chk_snap_near
            // 
            resources.ApplyResources(this.bar_chk_snap_near, "bar_chk_snap_near");
            this.bar_chk_snap_near.Id = 182;
            this.bar_chk_snap_near.Name = "bar_chk_snap_near";
            this.bar_chk_snap_near.Tag = 4;
            // 
            // bar_chk_snap_intersect
            // 
            resources.ApplyResources(this.bar_chk_snap_intersect, "bar_chk_snap_intersect");
            this.bar_chk_snap_intersect.Id = 183;
            this.bar_chk_snap_intersect.Name = "bar_chk_snap_intersect";
            this.bar_chk_snap_intersect.Tag = 5;
            // 
            // bar_chk_snap_all_or_release
            // 
            resources.ApplyResources(this.bar_chk_snap_all_or_release, "bar_chk_snap_all_or_release");
            this.bar_chk_snap_all_or_release.Id = 184;
            this.bar_chk_snap_all_or_release.Name = "bar_chk_snap_all_or_release";
            this.bar_chk_snap_all_or_release.Tag = -1;
            // 
            // bar_chk_large_crosshair
            // 
            resources.ApplyResources(this.bar_chk_large_crosshair, "bar_chk_large_crosshair");
            this.bar_chk_large_crosshair.Id = 201;
            this.bar_chk_large_crosshair.Name = "bar_chk_large_crosshair";
            this.bar_chk_large_crosshair.Tag = "cross_hair";
            // 
            // bar_chk_autolayout
            // 
            resources.ApplyResources(this.bar_chk_autolayout, "bar_chk_autolayout");
            this.bar_chk_autolayout.Id = 200;
            this.bar_chk_autolayout.Name = "bar_chk_autolayout";
            this.bar_chk_autolayout.Tag = "auto_layout";
            // 
            // bar_stc_coordinate
            // 
            resources.ApplyResources(this.bar_stc_coordinate, "bar_stc_coordinate");
            this.bar_stc_coordinate.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bar_stc_coordinate.Id = 170;
            this.bar_stc_coordinate.Name = "bar_stc_coordinate";
            this.bar_stc_coordinate.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bar_btn_add_circular_arc
            // 
            resources.ApplyResources(this.bar_btn_add_circular_arc, "bar_btn_add_circular_arc");
            this.bar_btn_add_circular_arc.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_circular_arc.Glyph")));
            this.bar_btn_add_circular_arc.Id = 185;
            this.bar_btn_add_circular_arc.Name = "bar_btn_add_circular_arc";
            this.bar_btn_add_circular_arc.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            // 
            // bar_btn_line_thickness
            // 
            this.bar_btn_line_thickness.ActAsDropDown = true;
            this.bar_btn_line_thickness.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bar_btn_line_thickness.Id = 186;
            this.bar_btn_line_thickness.Name = "bar_btn_line_thickness";
            this.bar_btn_line_thickness.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bar_btn_line_pattern
            // 
            this.bar_btn_line_pattern.ActAsDropDown = true;
            this.bar_btn_line_pattern.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bar_btn_line_pattern.Id = 187;
            this.bar_btn_line_pattern.Name = "bar_btn_line_pattern";
            this.bar_btn_line_pattern.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bar_show_line_thickness_image
            // 
            this.bar_show_line_thickness_image.Edit = this.repositoryItemPictureEdit1;
            this.bar_show_line_thickness_image.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_show_line_thickness_image.Glyph")));
            this.bar_show_line_thickness_image.Id = 188;
            this.bar_show_line_thickness_image.Name = "bar_show_line_thickness_image";
            this.bar_show_line_thickness_image.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            resources.ApplyResources(this.bar_show_line_thickness_image, "bar_show_line_thickness_image");
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // bar_show_line_pattern_image
            // 
            this.bar_show_line_pattern_image.Edit = this.repositoryItemPictureEdit2;
            this.bar_show_line_pattern_image.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_show_line_pattern_image.Glyph")));
            this.bar_show_line_pattern_image.Id = 189;
            this.bar_show_line_pattern_image.Name = "bar_show_line_pattern_image";
            this.bar_show_line_pattern_image.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            resources.ApplyResources(this.bar_show_line_pattern_image, "bar_show_line_pattern_image");
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            // 
            // bar_btn_line_color
            // 
            this.bar_btn_line_color.ActAsDropDown = true;
            this.bar_btn_line_color.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bar_btn_line_color.Id = 191;
            this.bar_btn_line_color.Name = "bar_btn_line_color";
            this.bar_btn_line_color.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bar_show_line_color_image
            // 
            this.bar_show_line_color_image.Edit = this.repositoryItemColorPickEdit1;
            this.bar_show_line_color_image.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_show_line_color_image.Glyph")));
            this.bar_show_line_color_image.Id = 190;
            this.bar_show_line_color_image.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_show_line_color_image.LargeGlyph")));
            resources.ApplyResources(this.bar_show_line_color_image, "bar_show_line_color_image");
            this.bar_show_line_color_image.Name = "bar_show_line_color_image";
            this.bar_show_line_color_image.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // repositoryItemPictureEdit3
            // 
            this.repositoryItemPictureEdit3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPictureEdit3.Name = "repositoryItemPictureEdit3";
            // 
            // bar_item_skin_ribbon_gallery
            // 
            resources.ApplyResources(this.bar_item_skin_ribbon_gallery, "bar_item_skin_ribbon_gallery");
            this.bar_item_skin_ribbon_gallery.Id = 195;
            this.bar_item_skin_ribbon_gallery.Name = "bar_item_skin_ribbon_gallery";
            // 
            // bar_minitool_name
            // 
            resources.ApplyResources(this.bar_minitool_name, "bar_minitool_name");
            this.bar_minitool_name.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_minitool_name.Edit = this.repositoryItemTextEdit1;
            this.bar_minitool_name.Id = 198;
            this.bar_minitool_name.Name = "bar_minitool_name";
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // bar_btn_fit_endpoint
            // 
            resources.ApplyResources(this.bar_btn_fit_endpoint, "bar_btn_fit_endpoint");
            this.bar_btn_fit_endpoint.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_fit_endpoint.Glyph")));
            this.bar_btn_fit_endpoint.Id = 203;
            this.bar_btn_fit_endpoint.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_fit_endpoint.LargeGlyph")));
            this.bar_btn_fit_endpoint.Name = "bar_btn_fit_endpoint";
            this.bar_btn_fit_endpoint.Tag = "fit_endpoint";
            // 
            // bar_sub_optionfilters
            // 
            resources.ApplyResources(this.bar_sub_optionfilters, "bar_sub_optionfilters");
            this.bar_sub_optionfilters.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bar_sub_optionfilters.Id = 204;
            this.bar_sub_optionfilters.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_optionfilter_selection),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_optionfilter_input)});
            this.bar_sub_optionfilters.Name = "bar_sub_optionfilters";
            // 
            // bar_btn_optionfilter_selection
            // 
            resources.ApplyResources(this.bar_btn_optionfilter_selection, "bar_btn_optionfilter_selection");
            this.bar_btn_optionfilter_selection.Id = 206;
            this.bar_btn_optionfilter_selection.Name = "bar_btn_optionfilter_selection";
            this.bar_btn_optionfilter_selection.Tag = "selection_filter";
            // 
            // bar_btn_optionfilter_input
            // 
            resources.ApplyResources(this.bar_btn_optionfilter_input, "bar_btn_optionfilter_input");
            this.bar_btn_optionfilter_input.Id = 207;
            this.bar_btn_optionfilter_input.Name = "bar_btn_optionfilter_input";
            this.bar_btn_optionfilter_input.Tag = "input_filter";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 209;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // bar_btn_add_hole_number
            // 
            resources.ApplyResources(this.bar_btn_add_hole_number, "bar_btn_add_hole_number");
            this.bar_btn_add_hole_number.Id = 212;
            this.bar_btn_add_hole_number.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_hole_number.LargeGlyph")));
            this.bar_btn_add_hole_number.Name = "bar_btn_add_hole_number";
            // 
            // bar_btn_show_or_hide_holeboundary
            // 
            resources.ApplyResources(this.bar_btn_show_or_hide_holeboundary, "bar_btn_show_or_hide_holeboundary");
            this.bar_btn_show_or_hide_holeboundary.Id = 215;
            this.bar_btn_show_or_hide_holeboundary.Name = "bar_btn_show_or_hide_holeboundary";
            // 
            // bar_btn_check_hole_number
            // 
            resources.ApplyResources(this.bar_btn_check_hole_number, "bar_btn_check_hole_number");
            this.bar_btn_check_hole_number.Id = 216;
            this.bar_btn_check_hole_number.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_check_hole_number.LargeGlyph")));
            this.bar_btn_check_hole_number.Name = "bar_btn_check_hole_number";
            // 
            // bar_btn_back_org_text_pos
            // 
            resources.ApplyResources(this.bar_btn_back_org_text_pos, "bar_btn_back_org_text_pos");
            this.bar_btn_back_org_text_pos.Id = 1;
            this.bar_btn_back_org_text_pos.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_back_org_text_pos.LargeGlyph")));
            this.bar_btn_back_org_text_pos.Name = "bar_btn_back_org_text_pos";
            // 
            // bar_btn_login
            // 
            resources.ApplyResources(this.bar_btn_login, "bar_btn_login");
            this.bar_btn_login.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_login.Glyph")));
            this.bar_btn_login.Id = 2;
            this.bar_btn_login.Name = "bar_btn_login";
            // 
            // bar_btn_link_break
            // 
            resources.ApplyResources(this.bar_btn_link_break, "bar_btn_link_break");
            this.bar_btn_link_break.Id = 1;
            this.bar_btn_link_break.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_link_break.LargeGlyph")));
            this.bar_btn_link_break.Name = "bar_btn_link_break";
            // 
            // bar_btn_update_library
            // 
            resources.ApplyResources(this.bar_btn_update_library, "bar_btn_update_library");
            this.bar_btn_update_library.Id = 1;
            this.bar_btn_update_library.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_update_library.LargeGlyph")));
            this.bar_btn_update_library.Name = "bar_btn_update_library";
            this.bar_btn_update_library.Tag = "update_library";
            // 
            // barsub_korean
            // 
            resources.ApplyResources(this.barsub_korean, "barsub_korean");
            this.barsub_korean.Id = 3;
            this.barsub_korean.Name = "barsub_korean";
            // 
            // barsub_english
            // 
            resources.ApplyResources(this.barsub_english, "barsub_english");
            this.barsub_english.Id = 4;
            this.barsub_english.Name = "barsub_english";
            // 
            // bar_btn_move
            // 
            resources.ApplyResources(this.bar_btn_move, "bar_btn_move");
            this.bar_btn_move.Id = 7;
            this.bar_btn_move.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_move.LargeGlyph")));
            this.bar_btn_move.Name = "bar_btn_move";
            this.bar_btn_move.Tag = "move";
            // 
            // bar_btn_create_layout
            // 
            resources.ApplyResources(this.bar_btn_create_layout, "bar_btn_create_layout");
            this.bar_btn_create_layout.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_create_layout.Id = 3;
            this.bar_btn_create_layout.Name = "bar_btn_create_layout";
            // 
            // bar_item_backColor_ribbon_gallery
            // 
            resources.ApplyResources(this.bar_item_backColor_ribbon_gallery, "bar_item_backColor_ribbon_gallery");
            this.bar_item_backColor_ribbon_gallery.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_item_backColor_ribbon_gallery.Id = 4;
            this.bar_item_backColor_ribbon_gallery.Name = "bar_item_backColor_ribbon_gallery";
            // 
            // ribbonMiniToolbar1
            // 
            this.ribbonMiniToolbar1.Alignment = System.Drawing.ContentAlignment.TopRight;
            this.ribbonMiniToolbar1.ItemLinks.Add(this.bar_minitool_name);
            // 
            // ribbonPageCategory1
            // 
            this.ribbonPageCategory1.Name = "ribbonPageCategory1";
            resources.ApplyResources(this.ribbonPageCategory1, "ribbonPageCategory1");
            // 
            // rp_home
            // 
            this.rp_home.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpg_wire,
            this.rpg_component,
            this.rpg_pin,
            this.rpg_symbol,
            this.rpg_manufacturer,
            this.rpg_annotation_add,
            this.rpg_edit,
            this.rpg_clipboard,
            this.rpg_util});
            this.rp_home.Name = "rp_home";
            resources.ApplyResources(this.rp_home, "rp_home");
            // 
            // rpg_wire
            // 
            this.rpg_wire.ItemLinks.Add(this.bar_btn_add_wire);
            this.rpg_wire.ItemLinks.Add(this.bar_btn_add_centerstrip);
            this.rpg_wire.ItemLinks.Add(this.bar_btn_add_splice);
            this.rpg_wire.ItemLinks.Add(this.bar_btn_add_net);
            this.rpg_wire.ItemLinks.Add(this.bar_btn_add_twist);
            this.rpg_wire.ItemLinks.Add(this.bar_btn_add_shield);
            this.rpg_wire.ItemLinks.Add(this.bar_btn_add_coax);
            this.rpg_wire.Name = "rpg_wire";
            this.rpg_wire.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_wire, "rpg_wire");
            // 
            // rpg_component
            // 
            this.rpg_component.ItemLinks.Add(this.bar_btn_add_device);
            this.rpg_component.ItemLinks.Add(this.bar_btn_add_plug);
            this.rpg_component.ItemLinks.Add(this.bar_btn_add_inline);
            this.rpg_component.Name = "rpg_component";
            this.rpg_component.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_component, "rpg_component");
            // 
            // rpg_pin
            // 
            this.rpg_pin.ItemLinks.Add(this.bar_btn_add_pin);
            this.rpg_pin.ItemLinks.Add(this.bar_btn_make_gold_plate);
            this.rpg_pin.ItemLinks.Add(this.bar_btn_make_silver_plate);
            this.rpg_pin.Name = "rpg_pin";
            this.rpg_pin.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_pin, "rpg_pin");
            // 
            // rpg_symbol
            // 
            this.rpg_symbol.ItemLinks.Add(this.bar_btn_add_hole_number);
            this.rpg_symbol.ItemLinks.Add(this.bar_btn_show_or_hide_holeboundary);
            this.rpg_symbol.ItemLinks.Add(this.bar_btn_check_hole_number);
            this.rpg_symbol.Name = "rpg_symbol";
            this.rpg_symbol.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_symbol, "rpg_symbol");
            // 
            // rpg_manufacturer
            // 
            this.rpg_manufacturer.ItemLinks.Add(this.bar_btn_create_layout);
            this.rpg_manufacturer.Name = "rpg_manufacturer";
            resources.ApplyResources(this.rpg_manufacturer, "rpg_manufacturer");
            // 
            // rpg_annotation_add
            // 
            this.rpg_annotation_add.ItemLinks.Add(this.bar_btn_add_text);
            this.rpg_annotation_add.ItemLinks.Add(this.bar_btn_add_table);
            this.rpg_annotation_add.Name = "rpg_annotation_add";
            this.rpg_annotation_add.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_annotation_add, "rpg_annotation_add");
            // 
            // rpg_edit
            // 
            this.rpg_edit.ItemLinks.Add(this.bar_btn_convert_shared);
            this.rpg_edit.ItemLinks.Add(this.bar_btn_link_break);
            this.rpg_edit.ItemLinks.Add(this.bar_btn_grip_point);
            this.rpg_edit.ItemLinks.Add(this.bar_btn_add_image);
            this.rpg_edit.ItemLinks.Add(this.bar_btn_back_org_text_pos);
            this.rpg_edit.ItemLinks.Add(this.bar_btn_fit_endpoint);
            this.rpg_edit.ItemLinks.Add(this.bar_btn_move);
            this.rpg_edit.ItemLinks.Add(this.bar_btn_make_mirror);
            this.rpg_edit.ItemLinks.Add(this.bar_btn_make_scale);
            this.rpg_edit.ItemLinks.Add(this.bar_btn_make_rotation);
            this.rpg_edit.ItemLinks.Add(this.barsub_btn_align);
            this.rpg_edit.ItemLinks.Add(this.barsub_btn_sort);
            this.rpg_edit.ItemLinks.Add(this.barsub_btn_group);
            this.rpg_edit.Name = "rpg_edit";
            this.rpg_edit.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_edit, "rpg_edit");
            // 
            // rpg_clipboard
            // 
            this.rpg_clipboard.ItemLinks.Add(this.bar_btn_copy);
            this.rpg_clipboard.ItemLinks.Add(this.bar_btn_paste);
            this.rpg_clipboard.Name = "rpg_clipboard";
            this.rpg_clipboard.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_clipboard, "rpg_clipboard");
            // 
            // rpg_util
            // 
            this.rpg_util.ItemLinks.Add(this.bar_btn_find);
            this.rpg_util.ItemLinks.Add(this.bar_sub_script);
            this.rpg_util.ItemLinks.Add(this.bar_btn_update_library);
            this.rpg_util.ItemLinks.Add(this.bar_btn_print);
            this.rpg_util.Name = "rpg_util";
            this.rpg_util.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_util, "rpg_util");
            // 
            // rp_drawing
            // 
            this.rp_drawing.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpg_shape,
            this.rpg_graphics_style,
            this.rpg_annotation_detail,
            this.rpg_table});
            this.rp_drawing.Name = "rp_drawing";
            resources.ApplyResources(this.rp_drawing, "rp_drawing");
            // 
            // rpg_shape
            // 
            this.rpg_shape.ItemLinks.Add(this.bar_btn_add_line);
            this.rpg_shape.ItemLinks.Add(this.bar_btn_add_polyline);
            this.rpg_shape.ItemLinks.Add(this.bar_btn_add_arc);
            this.rpg_shape.ItemLinks.Add(this.bar_btn_add_circular_arc);
            this.rpg_shape.ItemLinks.Add(this.bar_btn_add_circle);
            this.rpg_shape.ItemLinks.Add(this.bar_btn_add_ellipse);
            this.rpg_shape.ItemLinks.Add(this.bar_btn_add_rectangle);
            this.rpg_shape.ItemLinks.Add(this.bar_btn_add_polygon);
            this.rpg_shape.ItemLinks.Add(this.bar_btn_add_curve);
            this.rpg_shape.Name = "rpg_shape";
            this.rpg_shape.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_shape, "rpg_shape");
            // 
            // rpg_graphics_style
            // 
            this.rpg_graphics_style.ItemLinks.Add(this.bar_show_line_thickness_image);
            this.rpg_graphics_style.ItemLinks.Add(this.bar_show_line_pattern_image);
            this.rpg_graphics_style.ItemLinks.Add(this.bar_show_line_color_image);
            this.rpg_graphics_style.ItemLinks.Add(this.bar_btn_line_thickness);
            this.rpg_graphics_style.ItemLinks.Add(this.bar_btn_line_pattern);
            this.rpg_graphics_style.ItemLinks.Add(this.bar_btn_line_color);
            this.rpg_graphics_style.Name = "rpg_graphics_style";
            this.rpg_graphics_style.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_graphics_style, "rpg_graphics_style");
            // 
            // rpg_annotation_detail
            // 
            this.rpg_annotation_detail.AllowMinimize = false;
            this.rpg_annotation_detail.ItemLinks.Add(this.bar_btn_add_text_drawing);
            this.rpg_annotation_detail.ItemLinks.Add(this.bar_edit_font_size);
            this.rpg_annotation_detail.ItemLinks.Add(this.bar_edit_font_name);
            this.rpg_annotation_detail.ItemLinks.Add(this.bar_edit_font_color);
            this.rpg_annotation_detail.ItemLinks.Add(this.bar_btn_font_size_up);
            this.rpg_annotation_detail.ItemLinks.Add(this.bar_btn_font_bold);
            this.rpg_annotation_detail.ItemLinks.Add(this.bar_btn_font_underline);
            this.rpg_annotation_detail.ItemLinks.Add(this.bar_btn_font_size_down);
            this.rpg_annotation_detail.ItemLinks.Add(this.bar_btn_font_italic);
            this.rpg_annotation_detail.ItemLinks.Add(this.bar_btn_font_strikeout);
            this.rpg_annotation_detail.Name = "rpg_annotation_detail";
            this.rpg_annotation_detail.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_annotation_detail, "rpg_annotation_detail");
            // 
            // rpg_table
            // 
            this.rpg_table.ItemLinks.Add(this.bar_btn_add_table_indrawing);
            this.rpg_table.ItemLinks.Add(this.barsub_btn_add_cells);
            this.rpg_table.ItemLinks.Add(this.barsub_btn_del_cells);
            this.rpg_table.Name = "rpg_table";
            this.rpg_table.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_table, "rpg_table");
            // 
            // rp_view
            // 
            this.rp_view.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpg_camera_controller,
            this.rpg_window,
            this.rpg_panel_show_or_hide,
            this.rpg_apperance});
            this.rp_view.Name = "rp_view";
            resources.ApplyResources(this.rp_view, "rp_view");
            // 
            // rpg_camera_controller
            // 
            this.rpg_camera_controller.ItemLinks.Add(this.bar_btn_zoom_in);
            this.rpg_camera_controller.ItemLinks.Add(this.bar_btn_zoom_out);
            this.rpg_camera_controller.ItemLinks.Add(this.bar_btn_zoom_area);
            this.rpg_camera_controller.ItemLinks.Add(this.bar_btn_zoom_all);
            this.rpg_camera_controller.ItemLinks.Add(this.bar_btn_panning);
            this.rpg_camera_controller.Name = "rpg_camera_controller";
            resources.ApplyResources(this.rpg_camera_controller, "rpg_camera_controller");
            // 
            // rpg_window
            // 
            this.rpg_window.ItemLinks.Add(this.bar_btn_windowarrange_vertical);
            this.rpg_window.ItemLinks.Add(this.bar_btn_windowarrange_horizontal);
            this.rpg_window.ItemLinks.Add(this.bar_btn_windowarrange_spreadout);
            this.rpg_window.Name = "rpg_window";
            this.rpg_window.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_window, "rpg_window");
            // 
            // rpg_panel_show_or_hide
            // 
            this.rpg_panel_show_or_hide.ItemLinks.Add(this.bar_btn_panel_project);
            this.rpg_panel_show_or_hide.ItemLinks.Add(this.bar_btn_panel_output);
            this.rpg_panel_show_or_hide.ItemLinks.Add(this.bar_btn_panel_property);
            this.rpg_panel_show_or_hide.Name = "rpg_panel_show_or_hide";
            this.rpg_panel_show_or_hide.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_panel_show_or_hide, "rpg_panel_show_or_hide");
            // 
            // rpg_apperance
            // 
            this.rpg_apperance.ItemLinks.Add(this.bar_item_skin_ribbon_gallery);
            this.rpg_apperance.ItemLinks.Add(this.bar_item_backColor_ribbon_gallery);
            this.rpg_apperance.Name = "rpg_apperance";
            this.rpg_apperance.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_apperance, "rpg_apperance");
            // 
            // repository_set_stroke_color
            // 
            resources.ApplyResources(this.repository_set_stroke_color, "repository_set_stroke_color");
            this.repository_set_stroke_color.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repository_set_stroke_color.Buttons"))))});
            this.repository_set_stroke_color.Name = "repository_set_stroke_color";
            // 
            // repository_set_stroke_thickness
            // 
            resources.ApplyResources(this.repository_set_stroke_thickness, "repository_set_stroke_thickness");
            this.repository_set_stroke_thickness.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repository_set_stroke_thickness.Buttons"))))});
            this.repository_set_stroke_thickness.Name = "repository_set_stroke_thickness";
            // 
            // repository_set_stroke_pattern
            // 
            resources.ApplyResources(this.repository_set_stroke_pattern, "repository_set_stroke_pattern");
            this.repository_set_stroke_pattern.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repository_set_stroke_pattern.Buttons"))))});
            this.repository_set_stroke_pattern.Name = "repository_set_stroke_pattern";
            // 
            // repositoryItemFontEdit1
            // 
            resources.ApplyResources(this.repositoryItemFontEdit1, "repositoryItemFontEdit1");
            this.repositoryItemFontEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemFontEdit1.Buttons"))))});
            this.repositoryItemFontEdit1.Name = "repositoryItemFontEdit1";
            // 
            // repositoryItemColorEdit3
            // 
            resources.ApplyResources(this.repositoryItemColorEdit3, "repositoryItemColorEdit3");
            this.repositoryItemColorEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit3.Buttons"))))});
            this.repositoryItemColorEdit3.Name = "repositoryItemColorEdit3";
            // 
            // repositoryItemFontEdit2
            // 
            resources.ApplyResources(this.repositoryItemFontEdit2, "repositoryItemFontEdit2");
            this.repositoryItemFontEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemFontEdit2.Buttons"))))});
            this.repositoryItemFontEdit2.Name = "repositoryItemFontEdit2";
            // 
            // repositorItemTextEdit1
            // 
            resources.ApplyResources(this.repositorItemTextEdit1, "repositorItemTextEdit1");
            this.repositorItemTextEdit1.Name = "repositorItemTextEdit1";
            // 
            // repositoryItemColorEdit4
            // 
            resources.ApplyResources(this.repositoryItemColorEdit4, "repositoryItemColorEdit4");
            this.repositoryItemColorEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit4.Buttons"))))});
            this.repositoryItemColorEdit4.Name = "repositoryItemColorEdit4";
            // 
            // repositoryItemGridLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemGridLookUpEdit1, "repositoryItemGridLookUpEdit1");
            this.repositoryItemGridLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemGridLookUpEdit1.Buttons"))))});
            this.repositoryItemGridLookUpEdit1.Name = "repositoryItemGridLookUpEdit1";
            this.repositoryItemGridLookUpEdit1.View = this.repositoryItemGridLookUpEdit1View;
            // 
            // repositoryItemGridLookUpEdit1View
            // 
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.bar_stc_status);
            this.ribbonStatusBar.ItemLinks.Add(this.bar_stc_coordinate);
            this.ribbonStatusBar.ItemLinks.Add(this.bar_stc_grid, true);
            this.ribbonStatusBar.ItemLinks.Add(this.bar_stc_view_grid, true);
            this.ribbonStatusBar.ItemLinks.Add(this.bar_sub_optionfilters, true);
            this.ribbonStatusBar.ItemLinks.Add(this.bar_sub_settings, true);
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            // 
            // navbar_project
            // 
            resources.ApplyResources(this.navbar_project, "navbar_project");
            this.navbar_project.ActiveGroup = this.nbg_options;
            this.navbar_project.Controls.Add(this.project_tree_container);
            this.navbar_project.Controls.Add(this.harness_code_container);
            this.navbar_project.Controls.Add(this.option_container);
            this.navbar_project.Controls.Add(this.object_tree_container);
            this.navbar_project.Controls.Add(this.shared_object_tree_container);
            this.navbar_project.Controls.Add(this.symbol_tree_container);
            this.navbar_project.Controls.Add(this.navBarGroupControlContainer1);
            this.navbar_project.Controls.Add(this.navBarGroupControlContainer2);
            this.navbar_project.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.nbg_project,
            this.nbg_objectlist,
            this.nbg_sharedlist,
            this.nbg_symbollist,
            this.nbg_harnesscode,
            this.nbg_options,
            this.nbg_wirelist,
            this.nbg_partlist});
            this.navbar_project.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarSeparatorItem1,
            this.navBarSeparatorItem2});
            this.navbar_project.Name = "navbar_project";
            this.navbar_project.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth")));
            this.navbar_project.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            // 
            // nbg_options
            // 
            this.nbg_options.ControlContainer = this.option_container;
            this.nbg_options.Expanded = true;
            resources.ApplyResources(this.nbg_options, "nbg_options");
            this.nbg_options.GroupClientHeight = 80;
            this.nbg_options.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_options.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarSeparatorItem2)});
            this.nbg_options.Name = "nbg_options";
            // 
            // option_container
            // 
            this.option_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("option_container.Appearance.BackColor")));
            this.option_container.Appearance.Options.UseBackColor = true;
            this.option_container.Name = "option_container";
            resources.ApplyResources(this.option_container, "option_container");
            // 
            // navBarSeparatorItem1
            // 
            this.navBarSeparatorItem1.CanDrag = false;
            this.navBarSeparatorItem1.Enabled = false;
            resources.ApplyResources(this.navBarSeparatorItem1, "navBarSeparatorItem1");
            this.navBarSeparatorItem1.LargeImageSize = new System.Drawing.Size(0, 0);
            this.navBarSeparatorItem1.Name = "navBarSeparatorItem1";
            this.navBarSeparatorItem1.SmallImageSize = new System.Drawing.Size(0, 0);
            // 
            // navBarSeparatorItem2
            // 
            this.navBarSeparatorItem2.CanDrag = false;
            this.navBarSeparatorItem2.Enabled = false;
            resources.ApplyResources(this.navBarSeparatorItem2, "navBarSeparatorItem2");
            this.navBarSeparatorItem2.LargeImageSize = new System.Drawing.Size(0, 0);
            this.navBarSeparatorItem2.Name = "navBarSeparatorItem2";
            this.navBarSeparatorItem2.SmallImageSize = new System.Drawing.Size(0, 0);
            // 
            // project_tree_container
            // 
            this.project_tree_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("project_tree_container.Appearance.BackColor")));
            this.project_tree_container.Appearance.Options.UseBackColor = true;
            this.project_tree_container.Name = "project_tree_container";
            resources.ApplyResources(this.project_tree_container, "project_tree_container");
            // 
            // harness_code_container
            // 
            this.harness_code_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("harness_code_container.Appearance.BackColor")));
            this.harness_code_container.Appearance.Options.UseBackColor = true;
            this.harness_code_container.Name = "harness_code_container";
            resources.ApplyResources(this.harness_code_container, "harness_code_container");
            // 
            // object_tree_container
            // 
            this.object_tree_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("object_tree_container.Appearance.BackColor")));
            this.object_tree_container.Appearance.Options.UseBackColor = true;
            this.object_tree_container.Name = "object_tree_container";
            resources.ApplyResources(this.object_tree_container, "object_tree_container");
            // 
            // shared_object_tree_container
            // 
            this.shared_object_tree_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("shared_object_tree_container.Appearance.BackColor")));
            this.shared_object_tree_container.Appearance.Options.UseBackColor = true;
            this.shared_object_tree_container.Name = "shared_object_tree_container";
            resources.ApplyResources(this.shared_object_tree_container, "shared_object_tree_container");
            // 
            // symbol_tree_container
            // 
            this.symbol_tree_container.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("symbol_tree_container.Appearance.BackColor")));
            this.symbol_tree_container.Appearance.Options.UseBackColor = true;
            this.symbol_tree_container.Name = "symbol_tree_container";
            resources.ApplyResources(this.symbol_tree_container, "symbol_tree_container");
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("navBarGroupControlContainer1.Appearance.BackColor")));
            this.navBarGroupControlContainer1.Appearance.Options.UseBackColor = true;
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            resources.ApplyResources(this.navBarGroupControlContainer1, "navBarGroupControlContainer1");
            // 
            // navBarGroupControlContainer2
            // 
            this.navBarGroupControlContainer2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("navBarGroupControlContainer2.Appearance.BackColor")));
            this.navBarGroupControlContainer2.Appearance.Options.UseBackColor = true;
            this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
            resources.ApplyResources(this.navBarGroupControlContainer2, "navBarGroupControlContainer2");
            // 
            // nbg_project
            // 
            this.nbg_project.ControlContainer = this.project_tree_container;
            resources.ApplyResources(this.nbg_project, "nbg_project");
            this.nbg_project.GroupClientHeight = 80;
            this.nbg_project.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_project.Name = "nbg_project";
            // 
            // nbg_objectlist
            // 
            this.nbg_objectlist.ControlContainer = this.object_tree_container;
            resources.ApplyResources(this.nbg_objectlist, "nbg_objectlist");
            this.nbg_objectlist.GroupClientHeight = 80;
            this.nbg_objectlist.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_objectlist.Name = "nbg_objectlist";
            // 
            // nbg_sharedlist
            // 
            this.nbg_sharedlist.ControlContainer = this.shared_object_tree_container;
            resources.ApplyResources(this.nbg_sharedlist, "nbg_sharedlist");
            this.nbg_sharedlist.GroupClientHeight = 80;
            this.nbg_sharedlist.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_sharedlist.Name = "nbg_sharedlist";
            // 
            // nbg_symbollist
            // 
            this.nbg_symbollist.ControlContainer = this.symbol_tree_container;
            resources.ApplyResources(this.nbg_symbollist, "nbg_symbollist");
            this.nbg_symbollist.GroupClientHeight = 80;
            this.nbg_symbollist.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_symbollist.Name = "nbg_symbollist";
            // 
            // nbg_harnesscode
            // 
            this.nbg_harnesscode.ControlContainer = this.harness_code_container;
            resources.ApplyResources(this.nbg_harnesscode, "nbg_harnesscode");
            this.nbg_harnesscode.GroupClientHeight = 80;
            this.nbg_harnesscode.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_harnesscode.Name = "nbg_harnesscode";
            // 
            // nbg_wirelist
            // 
            this.nbg_wirelist.ControlContainer = this.navBarGroupControlContainer1;
            resources.ApplyResources(this.nbg_wirelist, "nbg_wirelist");
            this.nbg_wirelist.GroupClientHeight = 80;
            this.nbg_wirelist.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_wirelist.Name = "nbg_wirelist";
            // 
            // nbg_partlist
            // 
            this.nbg_partlist.ControlContainer = this.navBarGroupControlContainer2;
            resources.ApplyResources(this.nbg_partlist, "nbg_partlist");
            this.nbg_partlist.GroupClientHeight = 80;
            this.nbg_partlist.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_partlist.Name = "nbg_partlist";
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // tab_control_output
            // 
            this.tab_control_output.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("tab_control_output.CustomHeaderButtons"))), resources.GetString("tab_control_output.CustomHeaderButtons1"), ((int)(resources.GetObject("tab_control_output.CustomHeaderButtons2"))), ((bool)(resources.GetObject("tab_control_output.CustomHeaderButtons3"))), ((bool)(resources.GetObject("tab_control_output.CustomHeaderButtons4"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("tab_control_output.CustomHeaderButtons5"))), ((System.Drawing.Image)(resources.GetObject("tab_control_output.CustomHeaderButtons6"))), serializableAppearanceObject1, resources.GetString("tab_control_output.CustomHeaderButtons7"), resources.GetObject("tab_control_output.CustomHeaderButtons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("tab_control_output.CustomHeaderButtons9"))), ((bool)(resources.GetObject("tab_control_output.CustomHeaderButtons10"))))});
            resources.ApplyResources(this.tab_control_output, "tab_control_output");
            this.tab_control_output.Name = "tab_control_output";
            this.tab_control_output.SelectedTabPage = this.tab_page_output;
            this.tab_control_output.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tab_page_output,
            this.tab_page_dbg,
            this.tab_page_script});
            this.tab_control_output.Tag = "debug";
            // 
            // tab_page_output
            // 
            this.tab_page_output.Name = "tab_page_output";
            resources.ApplyResources(this.tab_page_output, "tab_page_output");
            this.tab_page_output.Tag = "output";
            // 
            // tab_page_dbg
            // 
            this.tab_page_dbg.Name = "tab_page_dbg";
            resources.ApplyResources(this.tab_page_dbg, "tab_page_dbg");
            this.tab_page_dbg.Tag = "debug";
            // 
            // tab_page_script
            // 
            this.tab_page_script.Name = "tab_page_script";
            resources.ApplyResources(this.tab_page_script, "tab_page_script");
            this.tab_page_script.Tag = "script";
            // 
            // splitterControl2
            // 
            resources.ApplyResources(this.splitterControl2, "splitterControl2");
            this.splitterControl2.Name = "splitterControl2";
            this.splitterControl2.TabStop = false;
            // 
            // documentManager1
            // 
            this.documentManager1.ContainerControl = this;
            this.documentManager1.MenuManager = this.ribbon;
            this.documentManager1.View = this.TabView;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.TabView});
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dock_pnl_property,
            this.dock_pnl_drc,
            this.dock_pnl_Find});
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
            // dock_pnl_property
            // 
            this.dock_pnl_property.Controls.Add(this.dockPanel1_Container);
            this.dock_pnl_property.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dock_pnl_property.ID = new System.Guid("3afdf308-d2f4-44c2-abb9-0947f0b0acc4");
            resources.ApplyResources(this.dock_pnl_property, "dock_pnl_property");
            this.dock_pnl_property.Name = "dock_pnl_property";
            this.dock_pnl_property.OriginalSize = new System.Drawing.Size(200, 200);
            this.dock_pnl_property.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dock_pnl_property.SavedIndex = 0;
            this.dock_pnl_property.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
            // 
            // dock_pnl_drc
            // 
            this.dock_pnl_drc.Controls.Add(this.controlContainer1);
            this.dock_pnl_drc.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dock_pnl_drc.ID = new System.Guid("3f5458ec-dff3-485b-8e6d-7a25c111f885");
            resources.ApplyResources(this.dock_pnl_drc, "dock_pnl_drc");
            this.dock_pnl_drc.Name = "dock_pnl_drc";
            this.dock_pnl_drc.OriginalSize = new System.Drawing.Size(200, 203);
            this.dock_pnl_drc.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dock_pnl_drc.SavedIndex = 0;
            this.dock_pnl_drc.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // controlContainer1
            // 
            this.controlContainer1.Name = "controlContainer1";
            resources.ApplyResources(this.controlContainer1, "controlContainer1");
            // 
            // dock_pnl_Find
            // 
            this.dock_pnl_Find.Controls.Add(this.controlContainer2);
            this.dock_pnl_Find.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.dock_pnl_Find.FloatLocation = new System.Drawing.Point(2328, 390);
            this.dock_pnl_Find.FloatSize = new System.Drawing.Size(250, 250);
            this.dock_pnl_Find.ID = new System.Guid("4dbea691-c067-4ba8-b38f-9db1b5f76f87");
            resources.ApplyResources(this.dock_pnl_Find, "dock_pnl_Find");
            this.dock_pnl_Find.Name = "dock_pnl_Find";
            this.dock_pnl_Find.OriginalSize = new System.Drawing.Size(200, 200);
            this.dock_pnl_Find.SavedIndex = 0;
            this.dock_pnl_Find.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // controlContainer2
            // 
            this.controlContainer2.Name = "controlContainer2";
            resources.ApplyResources(this.controlContainer2, "controlContainer2");
            // 
            // barSubItem8
            // 
            resources.ApplyResources(this.barSubItem8, "barSubItem8");
            this.barSubItem8.Glyph = ((System.Drawing.Image)(resources.GetObject("barSubItem8.Glyph")));
            this.barSubItem8.Id = 65;
            this.barSubItem8.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barSubItem8.LargeGlyph")));
            this.barSubItem8.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_grip_point),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_rmv_grip_point)});
            this.barSubItem8.Name = "barSubItem8";
            // 
            // barSubItem9
            // 
            resources.ApplyResources(this.barSubItem9, "barSubItem9");
            this.barSubItem9.Glyph = ((System.Drawing.Image)(resources.GetObject("barSubItem9.Glyph")));
            this.barSubItem9.Id = 65;
            this.barSubItem9.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barSubItem9.LargeGlyph")));
            this.barSubItem9.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_grip_point),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_rmv_grip_point)});
            this.barSubItem9.Name = "barSubItem9";
            // 
            // barSubItem10
            // 
            resources.ApplyResources(this.barSubItem10, "barSubItem10");
            this.barSubItem10.Glyph = ((System.Drawing.Image)(resources.GetObject("barSubItem10.Glyph")));
            this.barSubItem10.Id = 65;
            this.barSubItem10.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barSubItem10.LargeGlyph")));
            this.barSubItem10.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_grip_point),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_rmv_grip_point)});
            this.barSubItem10.Name = "barSubItem10";
            // 
            // barButtonItem70
            // 
            resources.ApplyResources(this.barButtonItem70, "barButtonItem70");
            this.barButtonItem70.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem70.Glyph")));
            this.barButtonItem70.Id = 43;
            this.barButtonItem70.Name = "barButtonItem70";
            // 
            // ribbonPageGroup14
            // 
            this.ribbonPageGroup14.ItemLinks.Add(this.bar_btn_convert_shared);
            this.ribbonPageGroup14.ItemLinks.Add(this.bar_btn_grip_point);
            this.ribbonPageGroup14.ItemLinks.Add(this.bar_btn_make_mirror);
            this.ribbonPageGroup14.ItemLinks.Add(this.bar_btn_make_scale);
            this.ribbonPageGroup14.ItemLinks.Add(this.bar_btn_make_rotation);
            this.ribbonPageGroup14.ItemLinks.Add(this.barsub_btn_align);
            this.ribbonPageGroup14.ItemLinks.Add(this.barsub_btn_sort);
            this.ribbonPageGroup14.ItemLinks.Add(this.barsub_btn_group);
            this.ribbonPageGroup14.Name = "ribbonPageGroup14";
            resources.ApplyResources(this.ribbonPageGroup14, "ribbonPageGroup14");
            // 
            // ImgListGeneralObject
            // 
            this.ImgListGeneralObject.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImgListGeneralObject.ImageStream")));
            this.ImgListGeneralObject.TransparentColor = System.Drawing.Color.Transparent;
            this.ImgListGeneralObject.Images.SetKeyName(0, "folder.png");
            this.ImgListGeneralObject.Images.SetKeyName(1, "general_device.png");
            this.ImgListGeneralObject.Images.SetKeyName(2, "general_plug.png");
            this.ImgListGeneralObject.Images.SetKeyName(3, "general_jack.png");
            this.ImgListGeneralObject.Images.SetKeyName(4, "general_sp_centerstrip.png");
            this.ImgListGeneralObject.Images.SetKeyName(5, "general_pin.png");
            this.ImgListGeneralObject.Images.SetKeyName(6, "general_wire.png");
            this.ImgListGeneralObject.Images.SetKeyName(7, "general_mc.png");
            // 
            // m_treeNodeImgList
            // 
            this.m_treeNodeImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_treeNodeImgList.ImageStream")));
            this.m_treeNodeImgList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_treeNodeImgList.Images.SetKeyName(0, "project.png");
            this.m_treeNodeImgList.Images.SetKeyName(1, "folder_page.png");
            this.m_treeNodeImgList.Images.SetKeyName(2, "page.png");
            this.m_treeNodeImgList.Images.SetKeyName(3, "multicore.png");
            this.m_treeNodeImgList.Images.SetKeyName(4, "Connector Icon.png");
            this.m_treeNodeImgList.Images.SetKeyName(5, "Device Icon.png");
            this.m_treeNodeImgList.Images.SetKeyName(6, "Pin.png");
            this.m_treeNodeImgList.Images.SetKeyName(7, "Wire Icon.png");
            this.m_treeNodeImgList.Images.SetKeyName(8, "splice.png");
            this.m_treeNodeImgList.Images.SetKeyName(9, "project_add.png");
            this.m_treeNodeImgList.Images.SetKeyName(10, "project_edit.png");
            this.m_treeNodeImgList.Images.SetKeyName(11, "project_copy.png");
            this.m_treeNodeImgList.Images.SetKeyName(12, "project_delete.png");
            this.m_treeNodeImgList.Images.SetKeyName(13, "folder_add.png");
            this.m_treeNodeImgList.Images.SetKeyName(14, "folder_delete.png");
            this.m_treeNodeImgList.Images.SetKeyName(15, "folder_edit.png");
            this.m_treeNodeImgList.Images.SetKeyName(16, "page_add.png");
            this.m_treeNodeImgList.Images.SetKeyName(17, "page_edit.png");
            this.m_treeNodeImgList.Images.SetKeyName(18, "page_copy.png");
            this.m_treeNodeImgList.Images.SetKeyName(19, "page_delete.png");
            this.m_treeNodeImgList.Images.SetKeyName(20, "disk.png");
            this.m_treeNodeImgList.Images.SetKeyName(21, "folder.png");
            this.m_treeNodeImgList.Images.SetKeyName(22, "folder_link.png");
            this.m_treeNodeImgList.Images.SetKeyName(23, "project_rev.png");
            this.m_treeNodeImgList.Images.SetKeyName(24, "Organize_Design.png");
            this.m_treeNodeImgList.Images.SetKeyName(25, "page_go.png");
            this.m_treeNodeImgList.Images.SetKeyName(26, "application_put.png");
            this.m_treeNodeImgList.Images.SetKeyName(27, "application_get.png");
            // 
            // ImgListShareObject
            // 
            this.ImgListShareObject.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImgListShareObject.ImageStream")));
            this.ImgListShareObject.TransparentColor = System.Drawing.Color.Transparent;
            this.ImgListShareObject.Images.SetKeyName(0, "folder.png");
            this.ImgListShareObject.Images.SetKeyName(1, "ShareDevice.png");
            this.ImgListShareObject.Images.SetKeyName(2, "SharePlug.png");
            this.ImgListShareObject.Images.SetKeyName(3, "ShareJack.png");
            this.ImgListShareObject.Images.SetKeyName(4, "ShareCenterStripSplice.png");
            this.ImgListShareObject.Images.SetKeyName(5, "Pin.png");
            this.ImgListShareObject.Images.SetKeyName(6, "ShareWireRed.png");
            this.ImgListShareObject.Images.SetKeyName(7, "ShareMulticore.png");
            // 
            // context_menu_image_collection
            // 
            this.context_menu_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("context_menu_image_collection.ImageStream")));
            this.context_menu_image_collection.InsertGalleryImage("delete_16x16.png", "images/edit/delete_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/delete_16x16.png"), 0);
            this.context_menu_image_collection.Images.SetKeyName(0, "delete_16x16.png");
            this.context_menu_image_collection.InsertGalleryImage("copy_16x16.png", "images/edit/copy_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/copy_16x16.png"), 1);
            this.context_menu_image_collection.Images.SetKeyName(1, "copy_16x16.png");
            this.context_menu_image_collection.Images.SetKeyName(2, "shared_convert.png");
            this.context_menu_image_collection.Images.SetKeyName(3, "revert_shared.png");
            this.context_menu_image_collection.Images.SetKeyName(4, "shared_add.png");
            this.context_menu_image_collection.InsertGalleryImage("find_16x16.png", "images/find/find_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/find/find_16x16.png"), 5);
            this.context_menu_image_collection.Images.SetKeyName(5, "find_16x16.png");
            this.context_menu_image_collection.Images.SetKeyName(6, "table.png");
            this.context_menu_image_collection.InsertGalleryImage("bringtofront_16x16.png", "images/arrange/bringtofront_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrange/bringtofront_16x16.png"), 7);
            this.context_menu_image_collection.Images.SetKeyName(7, "bringtofront_16x16.png");
            this.context_menu_image_collection.InsertGalleryImage("sendtoback_16x16.png", "images/arrange/sendtoback_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrange/sendtoback_16x16.png"), 8);
            this.context_menu_image_collection.Images.SetKeyName(8, "sendtoback_16x16.png");
            this.context_menu_image_collection.InsertGalleryImage("bringforward_16x16.png", "images/arrange/bringforward_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrange/bringforward_16x16.png"), 9);
            this.context_menu_image_collection.Images.SetKeyName(9, "bringforward_16x16.png");
            this.context_menu_image_collection.InsertGalleryImage("sendbackward_16x16.png", "images/arrange/sendbackward_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/arrange/sendbackward_16x16.png"), 10);
            this.context_menu_image_collection.Images.SetKeyName(10, "sendbackward_16x16.png");
            this.context_menu_image_collection.Images.SetKeyName(11, "table_add_column_left.png");
            this.context_menu_image_collection.Images.SetKeyName(12, "table_add_column_right.png");
            this.context_menu_image_collection.Images.SetKeyName(13, "table_add_row_upper.png");
            this.context_menu_image_collection.Images.SetKeyName(14, "table_add_row_below.png");
            this.context_menu_image_collection.Images.SetKeyName(15, "table_delete_column.png");
            this.context_menu_image_collection.Images.SetKeyName(16, "table_delete_row.png");
            // 
            // ImgListApp
            // 
            this.ImgListApp.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImgListApp.ImageStream")));
            this.ImgListApp.Images.SetKeyName(0, "rotate_ccw.png");
            this.ImgListApp.Images.SetKeyName(1, "rotate_cw.png");
            this.ImgListApp.Images.SetKeyName(2, "script_python_16x.png");
            // 
            // ImgListProject
            // 
            this.ImgListProject.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImgListProject.ImageStream")));
            this.ImgListProject.InsertGalleryImage("project_16x16.png", "images/programming/project_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/programming/project_16x16.png"), 0);
            this.ImgListProject.Images.SetKeyName(0, "project_16x16.png");
            this.ImgListProject.InsertGalleryImage("open_16x16.png", "images/actions/open_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/open_16x16.png"), 1);
            this.ImgListProject.Images.SetKeyName(1, "open_16x16.png");
            this.ImgListProject.Images.SetKeyName(2, "LinkLayout.gif");
            // 
            // project_image_collection
            // 
            this.project_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("project_image_collection.ImageStream")));
            this.project_image_collection.Images.SetKeyName(0, "project.png");
            this.project_image_collection.Images.SetKeyName(1, "project_open.png");
            this.project_image_collection.Images.SetKeyName(2, "project_add.png");
            this.project_image_collection.Images.SetKeyName(3, "project_delete.png");
            this.project_image_collection.Images.SetKeyName(4, "project_edit.png");
            this.project_image_collection.Images.SetKeyName(5, "project_copy.png");
            this.project_image_collection.Images.SetKeyName(6, "project_revision.png");
            this.project_image_collection.Images.SetKeyName(7, "project_export.png");
            this.project_image_collection.Images.SetKeyName(8, "project_import.png");
            this.project_image_collection.InsertGalleryImage("report_16x16.png", "images/reports/report_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/reports/report_16x16.png"), 9);
            this.project_image_collection.Images.SetKeyName(9, "report_16x16.png");
            this.project_image_collection.Images.SetKeyName(10, "folder_add.png");
            this.project_image_collection.Images.SetKeyName(11, "diagram_add.png");
            this.project_image_collection.Images.SetKeyName(12, "folder_delete.png");
            this.project_image_collection.Images.SetKeyName(13, "diagram_delete.png");
            this.project_image_collection.Images.SetKeyName(14, "diagram_edit.png");
            this.project_image_collection.Images.SetKeyName(15, "folder_edit.png");
            this.project_image_collection.Images.SetKeyName(16, "project_unload.png");
            this.project_image_collection.InsertGalleryImage("listnumbers_16x16.png", "images/format/listnumbers_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/format/listnumbers_16x16.png"), 17);
            this.project_image_collection.Images.SetKeyName(17, "listnumbers_16x16.png");
            this.project_image_collection.Images.SetKeyName(18, "project_repair_tool.png");
            this.project_image_collection.Images.SetKeyName(19, "diagram_import.png");
            this.project_image_collection.Images.SetKeyName(20, "diagram_import.png");
            // 
            // folder_image_collection
            // 
            this.folder_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("folder_image_collection.ImageStream")));
            this.folder_image_collection.Images.SetKeyName(0, "folder_add.png");
            this.folder_image_collection.Images.SetKeyName(1, "folder_delete.png");
            this.folder_image_collection.Images.SetKeyName(2, "folder_edit.png");
            this.folder_image_collection.Images.SetKeyName(3, "diagram_add.png");
            this.folder_image_collection.Images.SetKeyName(4, "diagram_import.png");
            // 
            // diagram_image_collection
            // 
            this.diagram_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("diagram_image_collection.ImageStream")));
            this.diagram_image_collection.Images.SetKeyName(0, "diagram_open.png");
            this.diagram_image_collection.InsertGalleryImage("save_16x16.png", "images/save/save_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/save/save_16x16.png"), 1);
            this.diagram_image_collection.Images.SetKeyName(1, "save_16x16.png");
            this.diagram_image_collection.Images.SetKeyName(2, "diagram_edit.png");
            this.diagram_image_collection.Images.SetKeyName(3, "diagram_delete.png");
            // 
            // general_circuit_image_collection
            // 
            this.general_circuit_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("general_circuit_image_collection.ImageStream")));
            this.general_circuit_image_collection.InsertGalleryImage("open_16x16.png", "images/actions/open_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/open_16x16.png"), 0);
            this.general_circuit_image_collection.Images.SetKeyName(0, "open_16x16.png");
            this.general_circuit_image_collection.Images.SetKeyName(1, "general_device.png");
            this.general_circuit_image_collection.Images.SetKeyName(2, "general_plug.png");
            this.general_circuit_image_collection.Images.SetKeyName(3, "general_jack.png");
            this.general_circuit_image_collection.Images.SetKeyName(4, "general_sp_centerstrip.png");
            this.general_circuit_image_collection.Images.SetKeyName(5, "general_pin.png");
            this.general_circuit_image_collection.Images.SetKeyName(6, "general_wire.png");
            this.general_circuit_image_collection.Images.SetKeyName(7, "general_mc.png");
            // 
            // shared_circuit_image_collection
            // 
            this.shared_circuit_image_collection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("shared_circuit_image_collection.ImageStream")));
            this.shared_circuit_image_collection.InsertGalleryImage("open_16x16.png", "images/actions/open_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/open_16x16.png"), 0);
            this.shared_circuit_image_collection.Images.SetKeyName(0, "open_16x16.png");
            this.shared_circuit_image_collection.Images.SetKeyName(1, "shared_device.png");
            this.shared_circuit_image_collection.Images.SetKeyName(2, "shared_plug.png");
            this.shared_circuit_image_collection.Images.SetKeyName(3, "shared_jack.png");
            this.shared_circuit_image_collection.Images.SetKeyName(4, "shared_sp_centerstrip.png");
            this.shared_circuit_image_collection.Images.SetKeyName(5, "shared_pin.png");
            this.shared_circuit_image_collection.Images.SetKeyName(6, "shared_wire.png");
            this.shared_circuit_image_collection.Images.SetKeyName(7, "shared_mc.png");
            // 
            // html_image_coll
            // 
            this.html_image_coll.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("html_image_coll.ImageStream")));
            this.html_image_coll.Images.SetKeyName(0, "Test.gif");
            this.html_image_coll.Images.SetKeyName(1, "TEST1.png");
            // 
            // popupMenu1
            // 
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbon;
            // 
            // popupMenu2
            // 
            this.popupMenu2.Name = "popupMenu2";
            this.popupMenu2.Ribbon = this.ribbon;
            // 
            // repositoryItemColorPickEdit1
            // 
            resources.ApplyResources(this.repositoryItemColorPickEdit1, "repositoryItemColorPickEdit1");
            this.repositoryItemColorPickEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorPickEdit1.Buttons"))))});
            this.repositoryItemColorPickEdit1.Name = "repositoryItemColorPickEdit1";
            // 
            // CircuitEditorApp
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitterControl2);
            this.Controls.Add(this.tab_control_output);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.navbar_project);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.HtmlImages = this.html_image_coll;
            this.KeyPreview = true;
            this.Name = "CircuitEditorApp";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.app_menu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_edit_font_name)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_edit_font_size)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_edit_font_color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_set_stroke_color)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_set_stroke_thickness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_set_stroke_pattern)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navbar_project)).EndInit();
            this.navbar_project.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tab_control_output)).EndInit();
            this.tab_control_output.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.dock_pnl_property.ResumeLayout(false);
            this.dock_pnl_drc.ResumeLayout(false);
            this.dock_pnl_Find.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.context_menu_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgListApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgListProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.project_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.folder_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.diagram_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.general_circuit_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shared_circuit_image_collection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.html_image_coll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

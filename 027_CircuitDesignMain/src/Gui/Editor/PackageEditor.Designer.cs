namespace Gui.Editor
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraNavBar;
    using DevExpress.XtraRichEdit.UI;
    using DevExpress.XtraBars.Ribbon;
    using System.Drawing;
    using System.Windows;
    
    
    [System.ComponentModel.Localizable(true)]
    public partial class PackageEditor : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageEditor));
            this.repositoryItemFontEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemFontEdit();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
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
            this.bar_chk_EditMode = new DevExpress.XtraBars.BarCheckItem();
            this.bar_stc_coordinate = new DevExpress.XtraBars.BarStaticItem();
            this.bar_btn_add_circular_arc = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_line_thickness = new CircuitDesignPresentor.Gui.Graphic.LineThicknessBarButtonItem();
            this.bar_btn_line_pattern = new CircuitDesignPresentor.Gui.Graphic.LinePatternBarButtonItem();
            this.bar_show_line_thickness_image = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.bar_show_line_pattern_image = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.bar_show_line_color_image = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemColorPickEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            this.bar_item_skin_ribbon_gallery = new DevExpress.XtraBars.SkinRibbonGalleryBarItem();
            this.bar_minitool_name = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.bar_btn_fit_endpoint = new DevExpress.XtraBars.BarButtonItem();
            this.bar_sub_optionfilters = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_optionfilter_selection = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_optionfilter_input = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_HarnessCodefilter_input = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_app_activation = new DevExpress.XtraBars.BarSubItem();
            this.barchk_app_activation_symbol = new DevExpress.XtraBars.BarCheckItem();
            this.barchk_app_activation_mfg = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barchk_app_activation_circuit = new DevExpress.XtraBars.BarCheckItem();
            this.bar_btn_add_hole_number = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_import = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_import_dwg_dxf = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_show_or_hide_holeboundary = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_check_hole_number = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_back_org_text_pos = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_login = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_info = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_question = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_link_break = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_update_library = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_library_update = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_language = new DevExpress.XtraBars.BarSubItem();
            this.barchk_lang_korean = new DevExpress.XtraBars.BarCheckItem();
            this.barchk_lang_english = new DevExpress.XtraBars.BarCheckItem();
            this.barsub_korean = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_english = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_move = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_segment = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_joint = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_connector = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_tube = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_clip = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_Tape = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_QuickTml = new DevExpress.XtraBars.BarButtonItem();
            this.bar_sub_exterior = new DevExpress.XtraBars.BarSubItem();
            this.barBtn_Protector = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_Grommet = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_AttachOnNodeEtc = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_AttachOnSegmentEtc = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_Sleeving = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_Spiralwrap = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_ConnMgr = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_SegmentMgr = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_relation = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_open_project = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_new_project = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_save = new DevExpress.XtraBars.BarButtonItem();
            this.barsub_save_all = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_create_layout = new DevExpress.XtraBars.BarButtonItem();
            this.bar_item_backColor_ribbon_gallery = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.bar_btn_objectMgr = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_ListMgr = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_jig = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu2 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bar_btn_Jig_Edit = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_dimensionLine = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_leaderLine = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_edit_layout = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_edit_layout_rotate = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_edit_layout_split = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_edit_layout_merge = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_edit_layout_move = new DevExpress.XtraBars.BarButtonItem();
            this.bar_item_gridStep_ribbon_gallery = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.bar_btn_report = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_viewSymbol = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_insertNode = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_terminal = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_convertConn = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_openProject = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_newProject = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_newCategory = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_newDiagram = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_newFolder = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_allHnc = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_wirespecupload = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_fakeSegment = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_template = new DevExpress.XtraBars.BarButtonItem();
            this.bar_chk_view_wirespec_symbol = new DevExpress.XtraBars.BarCheckItem();
            this.bar_btn_ECD = new DevExpress.XtraBars.BarButtonItem();
            this.bar_Sub_tape = new DevExpress.XtraBars.BarSubItem();
            this.barBtn_crossTape = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_markingTape = new DevExpress.XtraBars.BarButtonItem();
            this.barBtn_bundleTape = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_Excel = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_Label = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_grommet = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_MFGBom = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_add_symbol_pin = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_findPath = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_Connection = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_VoltageDropWireProtection = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_FindPathAnalysis = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_SwapConnector = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_WireConnection = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_OptimalPathReport = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_SegmentWire = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_ItemAnalysis = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_ViewInline = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_singleharness = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_edit_connectortype = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_edit_connectortype_text = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_edit_connectortype_table = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_edit_connectortype_symbol = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_AddSymbolDrawings = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_openProperty = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_SubMaterial = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItem_viewGridPoint = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItem_viewSegmentText = new DevExpress.XtraBars.BarCheckItem();
            this.barsub_btn_scale = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_make_scale_all = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_make_scale_each = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_inputoption = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_MFGPartNumberReport = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_loadGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_saveGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_SaveSubDrawing = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_saveGroupByTxt = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonGroup_sub = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonItemGroupChange = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItemGpNo = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemName = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItemInfo = new DevExpress.XtraBars.BarStaticItem();
            this.bar_btn_viewGroupDrawing = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_viewWireColor = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_subECD = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_ViewSubDrawing = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_subCheck = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_insertGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bar_Sub_groupText = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_saveGroupByExcel = new DevExpress.XtraBars.BarButtonItem();
            this.bar_Sub_ExportFile = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_saveDrawing_DXF = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_saveDrawing_PDF = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_saveDrawing_cpf = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_XmlExport = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_CatiaIntegration = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_CATIADataInput = new DevExpress.XtraBars.BarButtonItem();
            this.bar_Sub_LoadFile = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_loadGroupByTxt = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_loadGroupByExcel = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_LibraryHotKey = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_Lengthen = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_UnitRequest = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnAutoArrage = new DevExpress.XtraBars.BarButtonItem();
            this.btn_ColorUnuse = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem_CavityColor = new DevExpress.XtraBars.BarSubItem();
            this.bar_btn_ColorOff = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_ColorOn = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_ColorText = new DevExpress.XtraBars.BarButtonItem();
            this.ImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonMiniToolbar1 = new DevExpress.XtraBars.Ribbon.RibbonMiniToolbar(this.components);
            this.ribbonMiniToolbar_sub = new DevExpress.XtraBars.Ribbon.RibbonMiniToolbar(this.components);
            this.rp_logic_home = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpg_wire = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_component = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_pin = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_annotation_add = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_edit = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_clipboard = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_util = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rp_mfg_home = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpg_mfg_data = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_mfg_report = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_mfg_layout = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_mfg_component = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_mfg_DetailSetting = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_mfg_annotation = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_mfg_edit = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_mfg_clipboard = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_mfg_manager = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rp_sub_home = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rp_symbol_home = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpg_symbol_component = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_sub_ecd = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_sub_groupData = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_sub_groupWork = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_sub_report = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_sub_util = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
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
            this.rp_analysis = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpg_circuitanalysis = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rp_mfg_analysis = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpg_mfg_analysis = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_mfg_itemAnalysis = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpg_mfg_analysisView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rp_mfg_bridge = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpg_mfg_3dBridge = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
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
            this.repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.app_menu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.navbar_project = new DevExpress.XtraNavBar.NavBarControl();
            this.nbg_request = new DevExpress.XtraNavBar.NavBarGroup();
            this.request_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.project_tree_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.backstageViewControl1 = new DevExpress.XtraBars.Ribbon.BackstageViewControl();
            this.backstageViewClientControl_OpenApp = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.backstageViewClientControl_OpenProject = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.backstageViewClientControl_NewProject = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.backstageViewClientControl_UpdateLibrary = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.backstageViewClientControl_Save = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.backstageViewClientControl_SaveAll = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.backstageViewClientControl_Import = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.backstageViewClientControl_Export = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.backstageViewClientControl_Print = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.backstageViewClientControl_Exit = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.backstageViewClientControl_Setting = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.backstageViewClientControl_Account = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.backstageViewTabItem_OpenApp = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstageViewTabItem_OpenProject = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstageViewTabItem_NewProject = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstageViewTabItem_UpdateLibrary = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstageViewTabItem_Save = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstageViewTabItem_SaveAll = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstageViewTabItem_Import = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstageViewTabItem_Export = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstageViewTabItem_Print = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstageViewTabItem_Exit = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.backstageViewTabItem_Setting = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.backstageViewTabItem_Information = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.connlist_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.shared_object_tree_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.symbol_tree_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.option_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.harness_code_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.item_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.object_tree_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.wirelist_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.partlist_container = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.groupListContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.nbg_project = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbg_connlist = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbg_wirelist = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbg_pnlist = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbg_itemList = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbg_objectlist = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbg_sharedlist = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbg_symbollist = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbg_harnesscode = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbg_options = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarSeparatorItem1 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.navBarSeparatorItem2 = new DevExpress.XtraNavBar.NavBarSeparatorItem();
            this.nbg_groupList = new DevExpress.XtraNavBar.NavBarGroup();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.tab_control_output = new DevExpress.XtraTab.XtraTabControl();
            this.tab_page_output = new DevExpress.XtraTab.XtraTabPage();
            this.tab_page_dbg = new DevExpress.XtraTab.XtraTabPage();
            this.tab_page_script = new DevExpress.XtraTab.XtraTabPage();
            this.tab_page_history = new DevExpress.XtraTab.XtraTabPage();
            this.splitterControl2 = new DevExpress.XtraEditors.SplitterControl();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.TabView = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dock_pnl_Find = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer2 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dock_pnl_drc = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dock_pnl_connector = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer3 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dock_pnl_property = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.barSubItem8 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem9 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem10 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem70 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup14 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ImgListGeneralObject = new System.Windows.Forms.ImageList(this.components);
            this.m_treeNodeImgList = new System.Windows.Forms.ImageList(this.components);
            this.ImgListShareObject = new System.Windows.Forms.ImageList(this.components);
            this.ImgListApp = new DevExpress.Utils.ImageCollection(this.components);
            this.ImgListProject = new DevExpress.Utils.ImageCollection(this.components);
            this.project_image_collection = new DevExpress.Utils.ImageCollection(this.components);
            this.folder_image_collection = new DevExpress.Utils.ImageCollection(this.components);
            this.diagram_image_collection = new DevExpress.Utils.ImageCollection(this.components);
            this.general_circuit_image_collection = new DevExpress.Utils.ImageCollection(this.components);
            this.shared_circuit_image_collection = new DevExpress.Utils.ImageCollection(this.components);
            this.html_image_coll = new DevExpress.Utils.ImageCollection(this.components);
            this.context_menu_image_collection = new DevExpress.Utils.ImageCollection(this.components);
            this.notifyIcon_notify = new System.Windows.Forms.NotifyIcon(this.components);
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_edit_font_name)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_edit_font_size)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repository_edit_font_color)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPickEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCollection)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.app_menu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navbar_project)).BeginInit();
            this.navbar_project.SuspendLayout();
            this.project_tree_container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backstageViewControl1)).BeginInit();
            this.backstageViewControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tab_control_output)).BeginInit();
            this.tab_control_output.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TabView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.dock_pnl_Find.SuspendLayout();
            this.dock_pnl_drc.SuspendLayout();
            this.dock_pnl_connector.SuspendLayout();
            this.dock_pnl_property.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImgListApp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgListProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.project_image_collection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.folder_image_collection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.diagram_image_collection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.general_circuit_image_collection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shared_circuit_image_collection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.html_image_coll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.context_menu_image_collection)).BeginInit();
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
            resources.ApplyResources(this.ribbon, "ribbon");
            this.ribbon.ApplicationButtonAnimationLength = 0;
            this.ribbon.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ribbon.ApplicationButtonImageOptions.Image")));
            this.ribbon.ColorScheme = DevExpress.XtraBars.Ribbon.RibbonControlColorScheme.Blue;
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.ExpandCollapseItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("ribbon.ExpandCollapseItem.ImageOptions.ImageIndex")));
            this.ribbon.ExpandCollapseItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("ribbon.ExpandCollapseItem.ImageOptions.LargeImageIndex")));
            this.ribbon.ExpandCollapseItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("ribbon.ExpandCollapseItem.ImageOptions.SvgImage")));
            this.ribbon.ExpandCollapseItem.SearchTags = resources.GetString("ribbon.ExpandCollapseItem.SearchTags");
            this.ribbon.GalleryAnimationLength = 0;
            this.ribbon.GroupAnimationLength = 0;
            this.ribbon.ItemAnimationLength = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.ribbon.SearchEditItem,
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
            this.bar_btn_info,
            this.bar_btn_question,
            this.bar_btn_link_break,
            this.bar_btn_update_library,
            this.barsub_library_update,
            this.barsub_language,
            this.barsub_korean,
            this.barsub_english,
            this.barchk_lang_korean,
            this.barchk_lang_english,
            this.bar_btn_move,
            this.bar_btn_segment,
            this.bar_btn_joint,
            this.bar_btn_connector,
            this.bar_btn_tube,
            this.bar_btn_clip,
            this.barBtn_Tape,
            this.barBtn_QuickTml,
            this.bar_sub_exterior,
            this.barBtn_Protector,
            this.barBtn_Grommet,
            this.barBtn_Sleeving,
            this.barBtn_Spiralwrap,
            this.barBtn_ConnMgr,
            this.barBtn_SegmentMgr,
            this.bar_btn_relation,
            this.barsub_open_project,
            this.barsub_new_project,
            this.barsub_save,
            this.barsub_save_all,
            this.barchk_app_activation_mfg,
            this.bar_btn_create_layout,
            this.bar_item_backColor_ribbon_gallery,
            this.bar_btn_objectMgr,
            this.barBtn_ListMgr,
            this.bar_btn_jig,
            this.bar_btn_dimensionLine,
            this.bar_btn_leaderLine,
            this.bar_btn_edit_layout,
            this.bar_btn_edit_layout_rotate,
            this.bar_btn_edit_layout_split,
            this.bar_btn_edit_layout_merge,
            this.bar_item_gridStep_ribbon_gallery,
            this.bar_btn_report,
            this.bar_btn_viewSymbol,
            this.bar_btn_insertNode,
            this.bar_btn_terminal,
            this.bar_btn_convertConn,
            this.barBtn_AttachOnSegmentEtc,
            this.barBtn_AttachOnNodeEtc,
            this.barBtn_openProject,
            this.barBtn_newProject,
            this.bar_btn_newCategory,
            this.bar_btn_newDiagram,
            this.barBtn_newFolder,
            this.bar_btn_allHnc,
            this.bar_btn_wirespecupload,
            this.bar_btn_fakeSegment,
            this.bar_btn_add_template,
            this.bar_chk_view_wirespec_symbol,
            this.bar_chk_EditMode,
            this.bar_btn_ECD,
            this.bar_Sub_tape,
            this.barBtn_markingTape,
            this.barBtn_bundleTape,
            this.barBtn_crossTape,
            this.bar_btn_add_Excel,
            this.bar_btn_Label,
            this.bar_btn_grommet,
            this.bar_btn_MFGBom,
            this.bar_btn_add_symbol_pin,
            this.bar_btn_findPath,
            this.bar_btn_Connection,
            this.bar_btn_VoltageDropWireProtection,
            this.bar_btn_edit_layout_move,
            this.bar_btn_FindPathAnalysis,
            this.bar_btn_SwapConnector,
            this.bar_btn_WireConnection,
            this.bar_btn_OptimalPathReport,
            this.bar_btn_SegmentWire,
            this.bar_btn_ItemAnalysis,
            this.bar_btn_ViewInline,
            this.bar_btn_singleharness,
            this.bar_btn_edit_connectortype,
            this.bar_btn_edit_connectortype_text,
            this.bar_btn_edit_connectortype_table,
            this.bar_btn_edit_connectortype_symbol,
            this.bar_btn_AddSymbolDrawings,
            this.bar_btn_openProperty,
            this.bar_btn_SubMaterial,
            this.barCheckItem_viewGridPoint,
            this.barCheckItem_viewSegmentText,
            this.barsub_btn_scale,
            this.bar_btn_make_scale_all,
            this.bar_btn_make_scale_each,
            this.bar_btn_inputoption,
            this.bar_btn_MFGPartNumberReport,
            this.bar_btn_loadGroup,
            this.bar_btn_saveGroup,
            this.bar_btn_SaveSubDrawing,
            this.bar_btn_saveGroupByTxt,
            this.barButtonGroup_sub,
            this.barButtonItemGroupChange,
            this.barStaticItemName,
            this.barStaticItemGpNo,
            this.barStaticItemInfo,
            this.bar_btn_viewGroupDrawing,
            this.bar_btn_viewWireColor,
            this.bar_btn_subECD,
            this.bar_btn_ViewSubDrawing,
            this.bar_btn_subCheck,
            this.bar_btn_insertGroup,
            this.bar_Sub_groupText,
            this.bar_Sub_ExportFile,
            this.bar_btn_saveDrawing_DXF,
            this.bar_btn_saveDrawing_PDF,
            this.bar_btn_Jig_Edit,
            this.barButtonItem2,
            this.bar_btn_saveDrawing_cpf,
            this.bar_btn_XmlExport,
            this.bar_btn_CatiaIntegration,
            this.bar_btn_CATIADataInput,
            this.bar_Sub_LoadFile,
            this.bar_btn_loadGroupByTxt,
            this.bar_btn_saveGroupByExcel,
            this.bar_btn_loadGroupByExcel,
            this.bar_btn_LibraryHotKey,
            this.bar_btn_Lengthen,
            this.bar_btn_UnitRequest,
            this.barBtnAutoArrage,
            this.bar_btn_HarnessCodefilter_input,
            this.btn_ColorUnuse,
            this.barSubItem_CavityColor,
            this.bar_btn_ColorOff,
            this.bar_btn_ColorOn,
            this.bar_btn_ColorText});
            this.ribbon.LargeImages = this.ImageCollection;
            this.ribbon.MaxItemId = 207;
            this.ribbon.MiniToolbars.Add(this.ribbonMiniToolbar1);
            this.ribbon.MiniToolbars.Add(this.ribbonMiniToolbar_sub);
            this.ribbon.Name = "ribbon";
            this.ribbon.PageAnimationLength = 0;
            this.ribbon.PageHeaderItemLinks.Add(this.user_status);
            this.ribbon.PageHeaderItemLinks.Add(this.bar_btn_login);
            this.ribbon.PageHeaderItemLinks.Add(this.bar_btn_info);
            this.ribbon.PageHeaderItemLinks.Add(this.bar_btn_question);
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rp_logic_home,
            this.rp_mfg_home,
            this.rp_sub_home,
            this.rp_symbol_home,
            this.rp_drawing,
            this.rp_view,
            this.rp_analysis,
            this.rp_mfg_analysis,
            this.rp_mfg_bridge});
            this.ribbon.QuickToolbarItemLinks.Add(this.bar_btn_open_project);
            this.ribbon.QuickToolbarItemLinks.Add(this.bar_btn_new_project);
            this.ribbon.QuickToolbarItemLinks.Add(this.bar_btn_save);
            this.ribbon.QuickToolbarItemLinks.Add(this.bar_btn_save_all);
            this.ribbon.QuickToolbarItemLinks.Add(this.bar_btn_undo);
            this.ribbon.QuickToolbarItemLinks.Add(this.bar_btn_redo);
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
            this.repositoryItemGridLookUpEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemComboBox3,
            this.repositoryItemButtonEdit1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemColorPickEdit1});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbon.StatusBar = this.ribbonStatusBar;
            // 
            // bar_btn_add_wire
            // 
            resources.ApplyResources(this.bar_btn_add_wire, "bar_btn_add_wire");
            this.bar_btn_add_wire.Id = 1;
            this.bar_btn_add_wire.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_wire.ImageOptions.Image")));
            this.bar_btn_add_wire.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_wire.ImageOptions.ImageIndex")));
            this.bar_btn_add_wire.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_wire.ImageOptions.LargeImage")));
            this.bar_btn_add_wire.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_wire.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_wire.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_wire.ImageOptions.SvgImage")));
            this.bar_btn_add_wire.Name = "bar_btn_add_wire";
            this.bar_btn_add_wire.Tag = "add_wire";
            // 
            // bar_btn_add_net
            // 
            resources.ApplyResources(this.bar_btn_add_net, "bar_btn_add_net");
            this.bar_btn_add_net.Id = 2;
            this.bar_btn_add_net.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_net.ImageOptions.Image")));
            this.bar_btn_add_net.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_net.ImageOptions.ImageIndex")));
            this.bar_btn_add_net.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_net.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_net.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_net.ImageOptions.SvgImage")));
            this.bar_btn_add_net.Name = "bar_btn_add_net";
            this.bar_btn_add_net.Tag = "add_net";
            // 
            // bar_btn_add_centerstrip
            // 
            resources.ApplyResources(this.bar_btn_add_centerstrip, "bar_btn_add_centerstrip");
            this.bar_btn_add_centerstrip.Id = 3;
            this.bar_btn_add_centerstrip.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_centerstrip.ImageOptions.Image")));
            this.bar_btn_add_centerstrip.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_centerstrip.ImageOptions.ImageIndex")));
            this.bar_btn_add_centerstrip.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_centerstrip.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_centerstrip.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_centerstrip.ImageOptions.SvgImage")));
            this.bar_btn_add_centerstrip.Name = "bar_btn_add_centerstrip";
            this.bar_btn_add_centerstrip.Tag = "add_centerstrip";
            this.bar_btn_add_centerstrip.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_add_centerstrip_ItemClick);
            // 
            // bar_btn_add_splice
            // 
            resources.ApplyResources(this.bar_btn_add_splice, "bar_btn_add_splice");
            this.bar_btn_add_splice.Id = 4;
            this.bar_btn_add_splice.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_splice.ImageOptions.Image")));
            this.bar_btn_add_splice.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_splice.ImageOptions.ImageIndex")));
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
            InitializeComponentPart7();

            InitializeComponentPart8();

            InitializeComponentPart9();
        }
    }
}

namespace Gui.Editor {
    using System.ComponentModel;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Navigation;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraNavBar;
    using DevExpress.XtraPdfViewer;
    using DevExpress.XtraRichEdit;
#if DUPLICATE_COPY // [Localizable(true)] builds from 027_CircuitDesignMain/src/Gui/Editor/PackageEditor.Designer.cs, another piece of this partial class
    [Localizable(true)]
#endif
    public partial class PackageEditor : DevExpress.XtraEditors.XtraUserControl {
        /// <summary>
        /// Image key names follow the ImageStream's order. SelectedTabIndex 12 counts the
        /// separator, so it selects Information.
        /// </summary>
        private void InitializeComponentPart8() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageEditor));
            ImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImageCollection.ImageStream")));
            ImageCollection.Images.SetKeyName(0, "Segment32x32.png");
            ImageCollection.Images.SetKeyName(1, "Multiline.png");
            ImageCollection.Images.SetKeyName(2, "Joint_32.png");
            ImageCollection.Images.SetKeyName(3, "Connector32x.png");
            ImageCollection.Images.SetKeyName(4, "Tube32x.png");
            ImageCollection.Images.SetKeyName(5, "Clip32x.png");
            ImageCollection.Images.SetKeyName(6, "QuickTerminal32.png");
            ImageCollection.Images.SetKeyName(7, "RingTerminal32.png");
            ImageCollection.Images.SetKeyName(8, "SpadeTerminal32.png");
            ImageCollection.Images.SetKeyName(9, "iCircuit_32.png");
            ImageCollection.Images.SetKeyName(10, "1_etc_32x32.png");
            ImageCollection.Images.SetKeyName(11, "iMCircuit_32.png");
            ImageCollection.Images.SetKeyName(12, "GROMMET_32.png");
            ImageCollection.Images.SetKeyName(13, "PROTECTOR_32.png");
            // 
            // ribbonMiniToolbar1
            // 
            this.ribbonMiniToolbar1.Alignment = System.Drawing.ContentAlignment.TopRight;
            this.ribbonMiniToolbar1.ItemLinks.Add(this.bar_minitool_name);
            // 
            // ribbonMiniToolbar_sub
            // 
            this.ribbonMiniToolbar_sub.Alignment = System.Drawing.ContentAlignment.TopRight;
            this.ribbonMiniToolbar_sub.ItemLinks.Add(this.barButtonGroup_sub);
            // 
            // rp_logic_home
            // 
            this.rp_logic_home.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpg_wire,
            this.rpg_component,
            this.rpg_pin,
            this.rpg_annotation_add,
            this.rpg_edit,
            this.rpg_clipboard,
            this.rpg_util});
            this.rp_logic_home.Name = "rp_logic_home";
            resources.ApplyResources(this.rp_logic_home, "rp_logic_home");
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
            // rpg_annotation_add
            // 
            this.rpg_annotation_add.ItemLinks.Add(this.bar_btn_leaderLine);
            this.rpg_annotation_add.ItemLinks.Add(this.bar_btn_dimensionLine);
            this.rpg_annotation_add.ItemLinks.Add(this.bar_btn_add_text);
            this.rpg_annotation_add.ItemLinks.Add(this.bar_btn_add_table);
            this.rpg_annotation_add.ItemLinks.Add(this.bar_btn_add_Excel);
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
            this.rpg_edit.ItemLinks.Add(this.bar_btn_viewSymbol);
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
            this.rpg_util.ItemLinks.Add(this.bar_btn_allHnc);
            this.rpg_util.ItemLinks.Add(this.bar_btn_wirespecupload);
            this.rpg_util.ItemLinks.Add(this.bar_btn_XmlExport);
            this.rpg_util.ItemLinks.Add(this.bar_btn_CATIADataInput);
            this.rpg_util.ItemLinks.Add(this.bar_btn_LibraryHotKey);
            this.rpg_util.ItemLinks.Add(this.bar_btn_UnitRequest);
            this.rpg_util.ItemLinks.Add(this.barBtnAutoArrage);
            this.rpg_util.Name = "rpg_util";
            this.rpg_util.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_util, "rpg_util");
            // 
            // rp_mfg_home
            // 
            this.rp_mfg_home.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpg_mfg_data,
            this.rpg_mfg_report,
            this.rpg_mfg_layout,
            this.rpg_mfg_component,
            this.rpg_mfg_DetailSetting,
            this.rpg_mfg_annotation,
            this.rpg_mfg_edit,
            this.rpg_mfg_clipboard,
            this.rpg_mfg_manager});
            this.rp_mfg_home.Name = "rp_mfg_home";
            resources.ApplyResources(this.rp_mfg_home, "rp_mfg_home");
            this.rp_mfg_home.Visible = false;
            // 
            // rpg_mfg_data
            // 
            this.rpg_mfg_data.ItemLinks.Add(this.bar_btn_ECD);
            this.rpg_mfg_data.ItemLinks.Add(this.bar_Sub_ExportFile);
            this.rpg_mfg_data.Name = "rpg_mfg_data";
            resources.ApplyResources(this.rpg_mfg_data, "rpg_mfg_data");
            // 
            // rpg_mfg_report
            // 
            this.rpg_mfg_report.ItemLinks.Add(this.bar_btn_MFGBom);
            this.rpg_mfg_report.ItemLinks.Add(this.bar_btn_MFGPartNumberReport);
            this.rpg_mfg_report.Name = "rpg_mfg_report";
            resources.ApplyResources(this.rpg_mfg_report, "rpg_mfg_report");
            // 
            // rpg_mfg_layout
            // 
            this.rpg_mfg_layout.ItemLinks.Add(this.bar_btn_segment);
            this.rpg_mfg_layout.ItemLinks.Add(this.bar_btn_fakeSegment);
            this.rpg_mfg_layout.ItemLinks.Add(this.bar_btn_insertNode);
            this.rpg_mfg_layout.ItemLinks.Add(this.bar_btn_edit_layout);
            this.rpg_mfg_layout.ItemLinks.Add(this.bar_btn_findPath);
            this.rpg_mfg_layout.Name = "rpg_mfg_layout";
            this.rpg_mfg_layout.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_mfg_layout, "rpg_mfg_layout");
            // 
            // rpg_mfg_component
            // 
            this.rpg_mfg_component.ItemLinks.Add(this.bar_btn_connector);
            this.rpg_mfg_component.ItemLinks.Add(this.bar_btn_joint);
            this.rpg_mfg_component.ItemLinks.Add(this.bar_btn_terminal);
            this.rpg_mfg_component.ItemLinks.Add(this.bar_btn_jig);
            this.rpg_mfg_component.ItemLinks.Add(this.bar_btn_tube);
            this.rpg_mfg_component.ItemLinks.Add(this.bar_btn_clip);
            this.rpg_mfg_component.ItemLinks.Add(this.bar_btn_grommet);
            this.rpg_mfg_component.ItemLinks.Add(this.bar_Sub_tape);
            this.rpg_mfg_component.ItemLinks.Add(this.bar_btn_Label);
            this.rpg_mfg_component.ItemLinks.Add(this.bar_btn_inputoption);
            this.rpg_mfg_component.Name = "rpg_mfg_component";
            this.rpg_mfg_component.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_mfg_component, "rpg_mfg_component");
            // 
            // rpg_mfg_DetailSetting
            // 
            this.rpg_mfg_DetailSetting.ItemLinks.Add(this.bar_btn_SubMaterial);
            this.rpg_mfg_DetailSetting.ItemLinks.Add(this.barSubItem_CavityColor);
            this.rpg_mfg_DetailSetting.ItemLinks.Add(this.bar_btn_Lengthen);
            this.rpg_mfg_DetailSetting.ItemLinks.Add(this.bar_btn_edit_connectortype);
            this.rpg_mfg_DetailSetting.ItemLinks.Add(this.bar_btn_AddSymbolDrawings);
            this.rpg_mfg_DetailSetting.ItemLinks.Add(this.bar_btn_openProperty);
            this.rpg_mfg_DetailSetting.Name = "rpg_mfg_DetailSetting";
            resources.ApplyResources(this.rpg_mfg_DetailSetting, "rpg_mfg_DetailSetting");
            // 
            // rpg_mfg_annotation
            // 
            this.rpg_mfg_annotation.ItemLinks.Add(this.bar_btn_leaderLine);
            this.rpg_mfg_annotation.ItemLinks.Add(this.bar_btn_dimensionLine);
            this.rpg_mfg_annotation.ItemLinks.Add(this.bar_btn_add_text);
            this.rpg_mfg_annotation.ItemLinks.Add(this.bar_btn_add_table);
            this.rpg_mfg_annotation.ItemLinks.Add(this.bar_btn_add_Excel);
            this.rpg_mfg_annotation.Name = "rpg_mfg_annotation";
            this.rpg_mfg_annotation.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_mfg_annotation, "rpg_mfg_annotation");
            // 
            // rpg_mfg_edit
            // 
            this.rpg_mfg_edit.ItemLinks.Add(this.bar_btn_add_image);
            this.rpg_mfg_edit.ItemLinks.Add(this.bar_btn_back_org_text_pos);
            this.rpg_mfg_edit.ItemLinks.Add(this.bar_btn_make_mirror);
            this.rpg_mfg_edit.ItemLinks.Add(this.bar_btn_make_rotation);
            this.rpg_mfg_edit.ItemLinks.Add(this.barsub_btn_scale);
            this.rpg_mfg_edit.ItemLinks.Add(this.barsub_btn_align);
            this.rpg_mfg_edit.ItemLinks.Add(this.barsub_btn_group);
            this.rpg_mfg_edit.ItemLinks.Add(this.barsub_btn_sort);
            this.rpg_mfg_edit.ItemLinks.Add(this.bar_btn_move);
            this.rpg_mfg_edit.Name = "rpg_mfg_edit";
            this.rpg_mfg_edit.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_mfg_edit, "rpg_mfg_edit");
            // 
            // rpg_mfg_clipboard
            // 
            this.rpg_mfg_clipboard.ItemLinks.Add(this.bar_btn_copy);
            this.rpg_mfg_clipboard.ItemLinks.Add(this.bar_btn_paste);
            this.rpg_mfg_clipboard.Name = "rpg_mfg_clipboard";
            this.rpg_mfg_clipboard.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_mfg_clipboard, "rpg_mfg_clipboard");
            this.rpg_mfg_clipboard.Visible = false;
            // 
            // rpg_mfg_manager
            // 
            this.rpg_mfg_manager.AllowTextClipping = false;
            this.rpg_mfg_manager.ItemLinks.Add(this.bar_btn_objectMgr);
            this.rpg_mfg_manager.ItemLinks.Add(this.bar_btn_convertConn);
            this.rpg_mfg_manager.ItemLinks.Add(this.bar_btn_relation);
            this.rpg_mfg_manager.Name = "rpg_mfg_manager";
            this.rpg_mfg_manager.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_mfg_manager, "rpg_mfg_manager");
            this.rpg_mfg_manager.Visible = false;
            // 
            // rp_sub_home
            // 
            this.rp_sub_home.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpg_sub_ecd,
            this.rpg_sub_groupData,
            this.rpg_sub_groupWork,
            this.rpg_sub_report,
            this.rpg_sub_util});
            this.rp_sub_home.Name = "rp_sub_home";
            resources.ApplyResources(this.rp_sub_home, "rp_sub_home");
            // 
            // rp_symbol_home (the symbol module's page, as the 008 twin builds it)
            // 
            this.rp_symbol_home.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpg_symbol_component});
            this.rp_symbol_home.Name = "rp_symbol_home";
            this.rp_symbol_home.Text = "Symbol";
            this.rpg_symbol_component.ItemLinks.Add(this.bar_btn_add_symbol_pin);
            this.rpg_symbol_component.ItemLinks.Add(this.bar_btn_add_hole_number);
            this.rpg_symbol_component.ItemLinks.Add(this.bar_btn_show_or_hide_holeboundary);
            this.rpg_symbol_component.ItemLinks.Add(this.bar_btn_check_hole_number);
            this.rpg_symbol_component.ItemLinks.Add(this.bar_btn_add_template);
            this.rpg_symbol_component.Name = "rpg_symbol_component";
            this.rpg_symbol_component.ShowCaptionButton = false;
            this.rpg_symbol_component.Text = "Symbol";
            // 
            // rpg_sub_ecd
            // 
            this.rpg_sub_ecd.ItemLinks.Add(this.bar_btn_subECD);
            this.rpg_sub_ecd.ItemLinks.Add(this.bar_Sub_ExportFile);
            this.rpg_sub_ecd.Name = "rpg_sub_ecd";
            resources.ApplyResources(this.rpg_sub_ecd, "rpg_sub_ecd");
            // 
            // rpg_sub_groupData
            // 
            this.rpg_sub_groupData.ItemLinks.Add(this.bar_btn_saveGroup);
            this.rpg_sub_groupData.ItemLinks.Add(this.bar_btn_loadGroup);
            this.rpg_sub_groupData.ItemLinks.Add(this.bar_Sub_groupText);
            this.rpg_sub_groupData.ItemLinks.Add(this.bar_Sub_LoadFile);
            this.rpg_sub_groupData.Name = "rpg_sub_groupData";
            resources.ApplyResources(this.rpg_sub_groupData, "rpg_sub_groupData");
            // 
            // rpg_sub_groupWork
            // 
            this.rpg_sub_groupWork.ItemLinks.Add(this.bar_btn_insertGroup);
            this.rpg_sub_groupWork.ItemLinks.Add(this.bar_btn_viewWireColor);
            this.rpg_sub_groupWork.ItemLinks.Add(this.bar_btn_viewGroupDrawing);
            this.rpg_sub_groupWork.Name = "rpg_sub_groupWork";
            resources.ApplyResources(this.rpg_sub_groupWork, "rpg_sub_groupWork");
            // 
            // rpg_sub_report
            // 
            this.rpg_sub_report.ItemLinks.Add(this.bar_btn_subCheck);
            this.rpg_sub_report.ItemLinks.Add(this.bar_btn_ViewSubDrawing);
            this.rpg_sub_report.ItemLinks.Add(this.bar_btn_SaveSubDrawing);
            this.rpg_sub_report.Name = "rpg_sub_report";
            resources.ApplyResources(this.rpg_sub_report, "rpg_sub_report");
            // 
            // rpg_sub_util
            // 
            this.rpg_sub_util.ItemLinks.Add(this.bar_btn_find);
            this.rpg_sub_util.ItemLinks.Add(this.bar_btn_print);
            this.rpg_sub_util.Name = "rpg_sub_util";
            this.rpg_sub_util.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_sub_util, "rpg_sub_util");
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
            this.rpg_graphics_style.ItemLinks.Add(this.btn_ColorUnuse);
            this.rpg_graphics_style.Name = "rpg_graphics_style";
            this.rpg_graphics_style.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_graphics_style, "rpg_graphics_style");
            // 
            // rpg_annotation_detail
            // 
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
            this.rpg_annotation_detail.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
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
            this.rpg_camera_controller.ShowCaptionButton = false;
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
            this.rpg_apperance.ItemLinks.Add(this.bar_item_gridStep_ribbon_gallery);
            this.rpg_apperance.Name = "rpg_apperance";
            this.rpg_apperance.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_apperance, "rpg_apperance");
            // 
            // rp_analysis
            // 
            this.rp_analysis.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpg_circuitanalysis});
            this.rp_analysis.Name = "rp_analysis";
            resources.ApplyResources(this.rp_analysis, "rp_analysis");
            // 
            // rpg_circuitanalysis
            // 
            this.rpg_circuitanalysis.ItemLinks.Add(this.bar_btn_Connection);
            this.rpg_circuitanalysis.ItemLinks.Add(this.bar_btn_VoltageDropWireProtection);
            this.rpg_circuitanalysis.Name = "rpg_circuitanalysis";
            resources.ApplyResources(this.rpg_circuitanalysis, "rpg_circuitanalysis");
            // 
            // rp_mfg_analysis
            // 
            this.rp_mfg_analysis.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpg_mfg_analysis,
            this.rpg_mfg_itemAnalysis,
            this.rpg_mfg_analysisView});
            this.rp_mfg_analysis.Name = "rp_mfg_analysis";
            resources.ApplyResources(this.rp_mfg_analysis, "rp_mfg_analysis");
            // 
            // rpg_mfg_analysis
            // 
            this.rpg_mfg_analysis.ItemLinks.Add(this.bar_btn_FindPathAnalysis);
            this.rpg_mfg_analysis.ItemLinks.Add(this.bar_btn_SegmentWire);
            this.rpg_mfg_analysis.ItemLinks.Add(this.bar_btn_ViewInline);
            this.rpg_mfg_analysis.Name = "rpg_mfg_analysis";
            resources.ApplyResources(this.rpg_mfg_analysis, "rpg_mfg_analysis");
            // 
            // rpg_mfg_itemAnalysis
            // 
            this.rpg_mfg_itemAnalysis.ItemLinks.Add(this.bar_btn_SwapConnector);
            this.rpg_mfg_itemAnalysis.ItemLinks.Add(this.bar_btn_WireConnection);
            this.rpg_mfg_itemAnalysis.ItemLinks.Add(this.bar_btn_OptimalPathReport);
            this.rpg_mfg_itemAnalysis.ItemLinks.Add(this.bar_btn_ItemAnalysis);
            this.rpg_mfg_itemAnalysis.ItemLinks.Add(this.bar_btn_singleharness);
            this.rpg_mfg_itemAnalysis.Name = "rpg_mfg_itemAnalysis";
            resources.ApplyResources(this.rpg_mfg_itemAnalysis, "rpg_mfg_itemAnalysis");
            // 
            // rpg_mfg_analysisView
            // 
            this.rpg_mfg_analysisView.ItemLinks.Add(this.barCheckItem_viewGridPoint);
            this.rpg_mfg_analysisView.ItemLinks.Add(this.barCheckItem_viewSegmentText);
            this.rpg_mfg_analysisView.Name = "rpg_mfg_analysisView";
            resources.ApplyResources(this.rpg_mfg_analysisView, "rpg_mfg_analysisView");
            // 
            // rp_mfg_bridge
            // 
            this.rp_mfg_bridge.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpg_mfg_3dBridge});
            this.rp_mfg_bridge.Name = "rp_mfg_bridge";
            resources.ApplyResources(this.rp_mfg_bridge, "rp_mfg_bridge");
            // 
            // rpg_mfg_3dBridge
            // 
            this.rpg_mfg_3dBridge.ItemLinks.Add(this.bar_btn_CatiaIntegration);
            this.rpg_mfg_3dBridge.Name = "rpg_mfg_3dBridge";
            resources.ApplyResources(this.rpg_mfg_3dBridge, "rpg_mfg_3dBridge");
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
            this.repositoryItemGridLookUpEdit1.PopupView = this.repositoryItemGridLookUpEdit1View;
            // 
            // repositoryItemGridLookUpEdit1View
            // 
            resources.ApplyResources(this.repositoryItemGridLookUpEdit1View, "repositoryItemGridLookUpEdit1View");
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // repositoryItemComboBox3
            // 
            resources.ApplyResources(this.repositoryItemComboBox3, "repositoryItemComboBox3");
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox3.Buttons"))))});
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // ribbonStatusBar
            // 
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.ItemLinks.Add(this.bar_stc_status);
            this.ribbonStatusBar.ItemLinks.Add(this.bar_stc_coordinate);
            this.ribbonStatusBar.ItemLinks.Add(this.bar_stc_grid, true);
            this.ribbonStatusBar.ItemLinks.Add(this.bar_stc_view_grid, true);
            this.ribbonStatusBar.ItemLinks.Add(this.bar_sub_optionfilters, true);
            this.ribbonStatusBar.ItemLinks.Add(this.bar_sub_settings, true);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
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
            // navbar_project
            // 
            resources.ApplyResources(this.navbar_project, "navbar_project");
            this.navbar_project.ActiveGroup = this.nbg_request;
            this.navbar_project.Controls.Add(this.project_tree_container);
            this.navbar_project.Controls.Add(this.connlist_container);
            this.navbar_project.Controls.Add(this.shared_object_tree_container);
            this.navbar_project.Controls.Add(this.symbol_tree_container);
            this.navbar_project.Controls.Add(this.option_container);
            this.navbar_project.Controls.Add(this.harness_code_container);
            this.navbar_project.Controls.Add(this.item_container);
            this.navbar_project.Controls.Add(this.object_tree_container);
            this.navbar_project.Controls.Add(this.wirelist_container);
            this.navbar_project.Controls.Add(this.partlist_container);
            this.navbar_project.Controls.Add(this.request_container);
            this.navbar_project.Controls.Add(this.groupListContainer);
            this.navbar_project.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.nbg_project,
            this.nbg_connlist,
            this.nbg_wirelist,
            this.nbg_pnlist,
            this.nbg_itemList,
            this.nbg_objectlist,
            this.nbg_sharedlist,
            this.nbg_request,
            this.nbg_symbollist,
            this.nbg_harnesscode,
            this.nbg_options,
            this.nbg_groupList});
            this.navbar_project.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarSeparatorItem1,
            this.navBarSeparatorItem2});
            this.navbar_project.Name = "navbar_project";
            this.navbar_project.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth")));
            this.navbar_project.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            // 
            // nbg_request
            // 
            resources.ApplyResources(this.nbg_request, "nbg_request");
            this.nbg_request.ControlContainer = this.request_container;
            this.nbg_request.Expanded = true;
            this.nbg_request.GroupClientHeight = 325;
            this.nbg_request.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.nbg_request.ImageOptions.SmallImage = ((System.Drawing.Image)(resources.GetObject("nbg_request.ImageOptions.SmallImage")));
            this.nbg_request.Name = "nbg_request";
            // 
            // request_container
            // 
            resources.ApplyResources(this.request_container, "request_container");
            this.request_container.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.request_container.Appearance.Options.UseBackColor = true;
            this.request_container.Name = "request_container";
            // 
            // project_tree_container
            // 
            resources.ApplyResources(this.project_tree_container, "project_tree_container");
            this.project_tree_container.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.project_tree_container.Appearance.Options.UseBackColor = true;
            this.project_tree_container.Controls.Add(this.backstageViewControl1);
            this.project_tree_container.Name = "project_tree_container";
            // 
            // backstageViewControl1
            // 
            resources.ApplyResources(this.backstageViewControl1, "backstageViewControl1");
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_OpenApp);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_OpenProject);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_NewProject);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_UpdateLibrary);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_Save);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_SaveAll);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_Import);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_Export);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_Print);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_Exit);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_Setting);
            this.backstageViewControl1.Controls.Add(this.backstageViewClientControl_Account);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_OpenApp);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_OpenProject);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_NewProject);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_UpdateLibrary);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_Save);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_SaveAll);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_Import);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_Export);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_Print);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_Exit);
            this.backstageViewControl1.Items.Add(this.backstageViewItemSeparator1);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_Setting);
            this.backstageViewControl1.Items.Add(this.backstageViewTabItem_Information);
            this.backstageViewControl1.Name = "backstageViewControl1";
            this.backstageViewControl1.OwnerControl = this.ribbon;
            this.backstageViewControl1.SelectedTab = this.backstageViewTabItem_Information;
            this.backstageViewControl1.SelectedTabIndex = 12;
            // 
            // backstageViewClientControl_OpenApp
            // 
            resources.ApplyResources(this.backstageViewClientControl_OpenApp, "backstageViewClientControl_OpenApp");
            this.backstageViewClientControl_OpenApp.Name = "backstageViewClientControl_OpenApp";
            // 
            // backstageViewClientControl_OpenProject
            // 
            resources.ApplyResources(this.backstageViewClientControl_OpenProject, "backstageViewClientControl_OpenProject");
            this.backstageViewClientControl_OpenProject.Name = "backstageViewClientControl_OpenProject";
            // 
            // backstageViewClientControl_NewProject
            // 
            resources.ApplyResources(this.backstageViewClientControl_NewProject, "backstageViewClientControl_NewProject");
            this.backstageViewClientControl_NewProject.Name = "backstageViewClientControl_NewProject";
            // 
            // backstageViewClientControl_UpdateLibrary
            // 
            resources.ApplyResources(this.backstageViewClientControl_UpdateLibrary, "backstageViewClientControl_UpdateLibrary");
            this.backstageViewClientControl_UpdateLibrary.Name = "backstageViewClientControl_UpdateLibrary";
            // 
            // backstageViewClientControl_Save
            // 
            resources.ApplyResources(this.backstageViewClientControl_Save, "backstageViewClientControl_Save");
            this.backstageViewClientControl_Save.Name = "backstageViewClientControl_Save";
            // 
            // backstageViewClientControl_SaveAll
            // 
            resources.ApplyResources(this.backstageViewClientControl_SaveAll, "backstageViewClientControl_SaveAll");
            this.backstageViewClientControl_SaveAll.Name = "backstageViewClientControl_SaveAll";
            // 
            // backstageViewClientControl_Import
            // 
            resources.ApplyResources(this.backstageViewClientControl_Import, "backstageViewClientControl_Import");
            this.backstageViewClientControl_Import.Name = "backstageViewClientControl_Import";
            // 
            // backstageViewClientControl_Export
            // 
            resources.ApplyResources(this.backstageViewClientControl_Export, "backstageViewClientControl_Export");
            this.backstageViewClientControl_Export.Name = "backstageViewClientControl_Export";
            // 
            // backstageViewClientControl_Print
            // 
            resources.ApplyResources(this.backstageViewClientControl_Print, "backstageViewClientControl_Print");
            this.backstageViewClientControl_Print.Name = "backstageViewClientControl_Print";
            // 
            // backstageViewClientControl_Exit
            // 
            resources.ApplyResources(this.backstageViewClientControl_Exit, "backstageViewClientControl_Exit");
            this.backstageViewClientControl_Exit.Name = "backstageViewClientControl_Exit";
            // 
            // backstageViewClientControl_Setting
            // 
            resources.ApplyResources(this.backstageViewClientControl_Setting, "backstageViewClientControl_Setting");
            this.backstageViewClientControl_Setting.Name = "backstageViewClientControl_Setting";
            // 
            // backstageViewClientControl_Account
            // 
            resources.ApplyResources(this.backstageViewClientControl_Account, "backstageViewClientControl_Account");
            this.backstageViewClientControl_Account.Name = "backstageViewClientControl_Account";
            // 
            // backstageViewTabItem_OpenApp
            // 
            resources.ApplyResources(this.backstageViewTabItem_OpenApp, "backstageViewTabItem_OpenApp");
            this.backstageViewTabItem_OpenApp.ContentControl = this.backstageViewClientControl_OpenApp;
            this.backstageViewTabItem_OpenApp.ImageOptions.ItemNormal.Image = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_OpenApp.ImageOptions.ItemNormal.Image")));
            this.backstageViewTabItem_OpenApp.Name = "backstageViewTabItem_OpenApp";
            // 
            // backstageViewTabItem_OpenProject
            // 
            resources.ApplyResources(this.backstageViewTabItem_OpenProject, "backstageViewTabItem_OpenProject");
            this.backstageViewTabItem_OpenProject.ContentControl = this.backstageViewClientControl_OpenProject;
            this.backstageViewTabItem_OpenProject.ImageOptions.ItemNormal.Image = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_OpenProject.ImageOptions.ItemNormal.Image")));
            this.backstageViewTabItem_OpenProject.Name = "backstageViewTabItem_OpenProject";
            // 
            // backstageViewTabItem_NewProject
            // 
            resources.ApplyResources(this.backstageViewTabItem_NewProject, "backstageViewTabItem_NewProject");
            this.backstageViewTabItem_NewProject.ContentControl = this.backstageViewClientControl_NewProject;
            this.backstageViewTabItem_NewProject.ImageOptions.ItemNormal.Image = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_NewProject.ImageOptions.ItemNormal.Image")));
            this.backstageViewTabItem_NewProject.Name = "backstageViewTabItem_NewProject";
            // 
            // backstageViewTabItem_UpdateLibrary
            // 
            resources.ApplyResources(this.backstageViewTabItem_UpdateLibrary, "backstageViewTabItem_UpdateLibrary");
            this.backstageViewTabItem_UpdateLibrary.ContentControl = this.backstageViewClientControl_UpdateLibrary;
            this.backstageViewTabItem_UpdateLibrary.ImageOptions.ItemNormal.Image = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_UpdateLibrary.ImageOptions.ItemNormal.Image")));
            this.backstageViewTabItem_UpdateLibrary.Name = "backstageViewTabItem_UpdateLibrary";
            // 
            // backstageViewTabItem_Save
            // 
            resources.ApplyResources(this.backstageViewTabItem_Save, "backstageViewTabItem_Save");
            this.backstageViewTabItem_Save.ContentControl = this.backstageViewClientControl_Save;
            this.backstageViewTabItem_Save.ImageOptions.ItemNormal.Image = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_Save.ImageOptions.ItemNormal.Image")));
            this.backstageViewTabItem_Save.Name = "backstageViewTabItem_Save";
            // 
            // backstageViewTabItem_SaveAll
            // 
            resources.ApplyResources(this.backstageViewTabItem_SaveAll, "backstageViewTabItem_SaveAll");
            this.backstageViewTabItem_SaveAll.ContentControl = this.backstageViewClientControl_SaveAll;
            this.backstageViewTabItem_SaveAll.ImageOptions.ItemNormal.Image = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_SaveAll.ImageOptions.ItemNormal.Image")));
            this.backstageViewTabItem_SaveAll.Name = "backstageViewTabItem_SaveAll";
            // 
            // backstageViewTabItem_Import
            // 
            resources.ApplyResources(this.backstageViewTabItem_Import, "backstageViewTabItem_Import");
            this.backstageViewTabItem_Import.ContentControl = this.backstageViewClientControl_Import;
            this.backstageViewTabItem_Import.ImageOptions.ItemNormal.Image = ((System.Drawing.Image)(resources.GetObject("backstageViewTabItem_Import.ImageOptions.ItemNormal.Image")));
        }
    }
}

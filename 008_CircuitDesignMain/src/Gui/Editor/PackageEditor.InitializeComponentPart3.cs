namespace Gui.Editor
{
    public partial class PackageEditor
    {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageEditor));
            // 
            // bar_sub_snaps
            // 
            this.bar_sub_snaps.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_snap_end),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_snap_middle),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_snap_center),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_snap_quad),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_snap_near),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_snap_intersect),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_snap_all_or_release)});
            this.bar_sub_snaps.Name = "bar_sub_snaps";
            resources.ApplyResources(this.bar_chk_snap_end, "bar_chk_snap_end");
            this.bar_chk_snap_end.Id = 178;
            this.bar_chk_snap_end.Name = "bar_chk_snap_end";
            this.bar_chk_snap_end.Tag = 0;
            resources.ApplyResources(this.bar_chk_snap_middle, "bar_chk_snap_middle");
            this.bar_chk_snap_middle.Id = 179;
            this.bar_chk_snap_middle.Name = "bar_chk_snap_middle";
            this.bar_chk_snap_middle.Tag = 1;
            resources.ApplyResources(this.bar_chk_snap_center, "bar_chk_snap_center");
            this.bar_chk_snap_center.Id = 180;
            this.bar_chk_snap_center.Name = "bar_chk_snap_center";
            this.bar_chk_snap_center.Tag = 2;
            resources.ApplyResources(this.bar_chk_snap_quad, "bar_chk_snap_quad");
            this.bar_chk_snap_quad.Id = 181;
            this.bar_chk_snap_quad.Name = "bar_chk_snap_quad";
            this.bar_chk_snap_quad.Tag = 3;
            resources.ApplyResources(this.bar_chk_snap_near, "bar_chk_snap_near");
            this.bar_chk_snap_near.Id = 182;
            this.bar_chk_snap_near.Name = "bar_chk_snap_near";
            this.bar_chk_snap_near.Tag = 4;
            resources.ApplyResources(this.bar_chk_snap_intersect, "bar_chk_snap_intersect");
            this.bar_chk_snap_intersect.Id = 183;
            this.bar_chk_snap_intersect.Name = "bar_chk_snap_intersect";
            this.bar_chk_snap_intersect.Tag = 5;
            resources.ApplyResources(this.bar_chk_snap_all_or_release, "bar_chk_snap_all_or_release");
            this.bar_chk_snap_all_or_release.Id = 184;
            this.bar_chk_snap_all_or_release.Name = "bar_chk_snap_all_or_release";
            this.bar_chk_snap_all_or_release.Tag = -1;
            resources.ApplyResources(this.bar_chk_large_crosshair, "bar_chk_large_crosshair");
            this.bar_chk_large_crosshair.Id = 201;
            this.bar_chk_large_crosshair.Name = "bar_chk_large_crosshair";
            this.bar_chk_large_crosshair.Tag = "cross_hair";
            resources.ApplyResources(this.bar_chk_autolayout, "bar_chk_autolayout");
            this.bar_chk_autolayout.Id = 200;
            this.bar_chk_autolayout.Name = "bar_chk_autolayout";
            this.bar_chk_autolayout.Tag = "auto_layout";
            resources.ApplyResources(this.bar_chk_EditMode, "bar_chk_EditMode");
            this.bar_chk_EditMode.Id = 95;
            this.bar_chk_EditMode.Name = "bar_chk_EditMode";
            this.bar_chk_EditMode.Tag = "edit_reinforcement_mode";
            // 
            // bar_stc_coordinate
            // 
            this.bar_stc_coordinate.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.bar_stc_coordinate, "bar_stc_coordinate");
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
            this.bar_btn_add_circular_arc.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bar_btn_add_circular_arc.Tag = "add_circular_arc";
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
            this.bar_btn_line_color.DropDownControl = this.line_color_pick_edit_control_container;
            this.bar_btn_line_color.Id = 191;
            this.bar_btn_line_color.Name = "bar_btn_line_color";
            this.bar_btn_line_color.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // line_color_pick_edit_control_container
            // 
            this.line_color_pick_edit_control_container.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.line_color_pick_edit_control_container, "line_color_pick_edit_control_container");
            this.line_color_pick_edit_control_container.Name = "line_color_pick_edit_control_container";
            this.line_color_pick_edit_control_container.ResultColor = System.Drawing.Color.Empty;
            this.line_color_pick_edit_control_container.Ribbon = this.ribbon;
            // 
            // bar_show_line_color_image
            // 
            this.bar_show_line_color_image.Edit = this.repositoryItemPictureEdit3;
            this.bar_show_line_color_image.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_show_line_color_image.Glyph")));
            this.bar_show_line_color_image.Id = 190;
            this.bar_show_line_color_image.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_show_line_color_image.LargeGlyph")));
            this.bar_show_line_color_image.Name = "bar_show_line_color_image";
            this.bar_show_line_color_image.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            resources.ApplyResources(this.bar_show_line_color_image, "bar_show_line_color_image");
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
            this.bar_sub_optionfilters.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.bar_sub_optionfilters, "bar_sub_optionfilters");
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
            // barsub_app_activation
            // 
            resources.ApplyResources(this.barsub_app_activation, "barsub_app_activation");
            this.barsub_app_activation.Glyph = ((System.Drawing.Image)(resources.GetObject("barsub_app_activation.Glyph")));
            this.barsub_app_activation.Id = 208;
            this.barsub_app_activation.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barchk_app_activation_symbol),
            new DevExpress.XtraBars.LinkPersistInfo(this.barchk_app_activation_mfg)});
            this.barsub_app_activation.Name = "barsub_app_activation";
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
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 209;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barchk_app_activation_circuit
            // 
            resources.ApplyResources(this.barchk_app_activation_circuit, "barchk_app_activation_circuit");
            this.barchk_app_activation_circuit.Glyph = ((System.Drawing.Image)(resources.GetObject("barchk_app_activation_circuit.Glyph")));
            this.barchk_app_activation_circuit.Id = 210;
            this.barchk_app_activation_circuit.Name = "barchk_app_activation_circuit";
            this.barchk_app_activation_circuit.Tag = 0;
            // 
            // bar_btn_add_hole_number
            // 
            resources.ApplyResources(this.bar_btn_add_hole_number, "bar_btn_add_hole_number");
            this.bar_btn_add_hole_number.Id = 212;
            this.bar_btn_add_hole_number.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_hole_number.LargeGlyph")));
            this.bar_btn_add_hole_number.Name = "bar_btn_add_hole_number";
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
            // bar_btn_show_or_hide_holeboundary
            // 
            resources.ApplyResources(this.bar_btn_show_or_hide_holeboundary, "bar_btn_show_or_hide_holeboundary");
            this.bar_btn_show_or_hide_holeboundary.Id = 215;
            this.bar_btn_show_or_hide_holeboundary.LargeGlyph = global::CircuitDesignMain.Properties.Resources.hide_or_show_hole_boundary32x32;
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
            this.bar_btn_back_org_text_pos.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_back_org_text_pos.Glyph")));
            this.bar_btn_back_org_text_pos.Id = 1;
            this.bar_btn_back_org_text_pos.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_back_org_text_pos.LargeGlyph")));
            this.bar_btn_back_org_text_pos.Name = "bar_btn_back_org_text_pos";
            this.bar_btn_back_org_text_pos.Tag = "back_org_text_pos";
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
            this.bar_btn_link_break.Tag = "link_break";
            // 
            // bar_btn_update_library
            // 
            resources.ApplyResources(this.bar_btn_update_library, "bar_btn_update_library");
            this.bar_btn_update_library.Id = 1;
            this.bar_btn_update_library.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_update_library.LargeGlyph")));
            this.bar_btn_update_library.Name = "bar_btn_update_library";
            this.bar_btn_update_library.Tag = "update_library";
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
            this.bar_btn_move.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_move.Glyph")));
            this.bar_btn_move.Id = 7;
            this.bar_btn_move.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_move.LargeGlyph")));
            this.bar_btn_move.Name = "bar_btn_move";
            this.bar_btn_move.Tag = "move";
            // 
            // bar_btn_segment
            // 
            resources.ApplyResources(this.bar_btn_segment, "bar_btn_segment");
            this.bar_btn_segment.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_segment.Glyph")));
            this.bar_btn_segment.Id = 1;
            this.bar_btn_segment.ImageIndex = 0;
            this.bar_btn_segment.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_segment.LargeGlyph")));
            this.bar_btn_segment.Name = "bar_btn_segment";
            this.bar_btn_segment.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bar_btn_segment.Tag = "segment";
            // 
            // bar_btn_joint
            // 
            resources.ApplyResources(this.bar_btn_joint, "bar_btn_joint");
            this.bar_btn_joint.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_joint.Glyph")));
            this.bar_btn_joint.Id = 3;
            this.bar_btn_joint.ImageIndex = 2;
            this.bar_btn_joint.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_joint.LargeGlyph")));
            this.bar_btn_joint.Name = "bar_btn_joint";
            this.bar_btn_joint.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bar_btn_joint.Tag = "joint";
            // 
            // bar_btn_connector
            // 
            resources.ApplyResources(this.bar_btn_connector, "bar_btn_connector");
            this.bar_btn_connector.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_connector.Glyph")));
            this.bar_btn_connector.Id = 1;
            this.bar_btn_connector.ImageIndex = 3;
            this.bar_btn_connector.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_connector.LargeGlyph")));
            this.bar_btn_connector.Name = "bar_btn_connector";
            this.bar_btn_connector.Tag = "connector";
            // 
            // bar_btn_tube
            // 
            resources.ApplyResources(this.bar_btn_tube, "bar_btn_tube");
            this.bar_btn_tube.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_tube.Glyph")));
            this.bar_btn_tube.Id = 2;
            this.bar_btn_tube.ImageIndex = 4;
            this.bar_btn_tube.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_tube.LargeGlyph")));
            this.bar_btn_tube.Name = "bar_btn_tube";
            this.bar_btn_tube.Tag = "tube";
            // 
            // bar_btn_clip
            // 
            resources.ApplyResources(this.bar_btn_clip, "bar_btn_clip");
            this.bar_btn_clip.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_clip.Glyph")));
            this.bar_btn_clip.Id = 3;
            this.bar_btn_clip.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_clip.LargeGlyph")));
            this.bar_btn_clip.Name = "bar_btn_clip";
            this.bar_btn_clip.Tag = "clip";
            // 
            // barBtn_Tape
            // 
            resources.ApplyResources(this.barBtn_Tape, "barBtn_Tape");
            this.barBtn_Tape.Glyph = ((System.Drawing.Image)(resources.GetObject("barBtn_Tape.Glyph")));
            this.barBtn_Tape.Id = 4;
            this.barBtn_Tape.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barBtn_Tape.LargeGlyph")));
            this.barBtn_Tape.Name = "barBtn_Tape";
            this.barBtn_Tape.Tag = "tape";
            // 
            // barBtn_QuickTml
            // 
            this.barBtn_QuickTml.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.barBtn_QuickTml, "barBtn_QuickTml");
            this.barBtn_QuickTml.Id = 73;
            this.barBtn_QuickTml.ImageIndex = 52;
            this.barBtn_QuickTml.LargeImageIndex = 33;
            this.barBtn_QuickTml.Name = "barBtn_QuickTml";
            this.barBtn_QuickTml.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bar_sub_exterior
            // 
            resources.ApplyResources(this.bar_sub_exterior, "bar_sub_exterior");
            this.bar_sub_exterior.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_sub_exterior.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_sub_exterior.Glyph")));
            this.bar_sub_exterior.Id = 81;
            this.bar_sub_exterior.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_sub_exterior.LargeGlyph")));
            this.bar_sub_exterior.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Protector, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_Grommet),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_AttachOnNodeEtc),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_AttachOnSegmentEtc)});
            this.bar_sub_exterior.Name = "bar_sub_exterior";
            // 
            // barBtn_Protector
            // 
            resources.ApplyResources(this.barBtn_Protector, "barBtn_Protector");
            this.barBtn_Protector.Id = 82;
            this.barBtn_Protector.Name = "barBtn_Protector";
            this.barBtn_Protector.Tag = "protector";
            // 
            // barBtn_Grommet
            // 
            resources.ApplyResources(this.barBtn_Grommet, "barBtn_Grommet");
            this.barBtn_Grommet.Id = 83;
            this.barBtn_Grommet.Name = "barBtn_Grommet";
            this.barBtn_Grommet.Tag = "grommet";
            // 
            // barBtn_AttachOnNodeEtc
            // 
            resources.ApplyResources(this.barBtn_AttachOnNodeEtc, "barBtn_AttachOnNodeEtc");
            this.barBtn_AttachOnNodeEtc.Id = 80;
            this.barBtn_AttachOnNodeEtc.Name = "barBtn_AttachOnNodeEtc";
            // 
            // barBtn_AttachOnSegmentEtc
            // 
            resources.ApplyResources(this.barBtn_AttachOnSegmentEtc, "barBtn_AttachOnSegmentEtc");
            this.barBtn_AttachOnSegmentEtc.Id = 79;
            this.barBtn_AttachOnSegmentEtc.Name = "barBtn_AttachOnSegmentEtc";
            // 
            // barBtn_Sleeving
            // 
            resources.ApplyResources(this.barBtn_Sleeving, "barBtn_Sleeving");
            this.barBtn_Sleeving.Id = 84;
            this.barBtn_Sleeving.Name = "barBtn_Sleeving";
            this.barBtn_Sleeving.Tag = "sleeving";
            // 
            // barBtn_Spiralwrap
            // 
            resources.ApplyResources(this.barBtn_Spiralwrap, "barBtn_Spiralwrap");
            this.barBtn_Spiralwrap.Id = 85;
            this.barBtn_Spiralwrap.Name = "barBtn_Spiralwrap";
            this.barBtn_Spiralwrap.Tag = "spiralwrap";
            // 
            // barBtn_ConnMgr
            // 
            resources.ApplyResources(this.barBtn_ConnMgr, "barBtn_ConnMgr");
            this.barBtn_ConnMgr.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barBtn_ConnMgr.Id = 76;
            this.barBtn_ConnMgr.Name = "barBtn_ConnMgr";
            // 
            // barBtn_SegmentMgr
            // 
            resources.ApplyResources(this.barBtn_SegmentMgr, "barBtn_SegmentMgr");
            this.barBtn_SegmentMgr.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barBtn_SegmentMgr.Id = 77;
            this.barBtn_SegmentMgr.Name = "barBtn_SegmentMgr";
            // 
            // bar_btn_relation
            // 
            resources.ApplyResources(this.bar_btn_relation, "bar_btn_relation");
            this.bar_btn_relation.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_relation.Id = 78;
            this.bar_btn_relation.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_relation.LargeGlyph")));
            this.bar_btn_relation.Name = "bar_btn_relation";
            this.bar_btn_relation.Tag = "Relation";
            this.bar_btn_relation.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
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
            // bar_btn_objectMgr
            // 
            resources.ApplyResources(this.bar_btn_objectMgr, "bar_btn_objectMgr");
            this.bar_btn_objectMgr.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_objectMgr.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_objectMgr.Glyph")));
            this.bar_btn_objectMgr.Id = 1;
            this.bar_btn_objectMgr.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_objectMgr.LargeGlyph")));
            this.bar_btn_objectMgr.Name = "bar_btn_objectMgr";
            this.bar_btn_objectMgr.Tag = "ObjectMgr";
            this.bar_btn_objectMgr.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barBtn_ListMgr
            // 
            resources.ApplyResources(this.barBtn_ListMgr, "barBtn_ListMgr");
            this.barBtn_ListMgr.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barBtn_ListMgr.Id = 2;
            this.barBtn_ListMgr.Name = "barBtn_ListMgr";
            // 
            // bar_btn_jig
            // 
            resources.ApplyResources(this.bar_btn_jig, "bar_btn_jig");
            this.bar_btn_jig.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_jig.Glyph")));
            this.bar_btn_jig.Id = 5;
            this.bar_btn_jig.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_jig.LargeGlyph")));
            this.bar_btn_jig.Name = "bar_btn_jig";
            this.bar_btn_jig.Tag = "jig";
            // 
            // bar_btn_dimensionLine
            // 
            resources.ApplyResources(this.bar_btn_dimensionLine, "bar_btn_dimensionLine");
            this.bar_btn_dimensionLine.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_dimensionLine.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_dimensionLine.Glyph")));
            this.bar_btn_dimensionLine.Id = 7;
            this.bar_btn_dimensionLine.Name = "bar_btn_dimensionLine";
            this.bar_btn_dimensionLine.Tag = "DimensionLine";
            // 
            // bar_btn_leaderLine
            // 
            resources.ApplyResources(this.bar_btn_leaderLine, "bar_btn_leaderLine");
            this.bar_btn_leaderLine.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_leaderLine.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_leaderLine.Glyph")));
            this.bar_btn_leaderLine.Id = 8;
            this.bar_btn_leaderLine.Name = "bar_btn_leaderLine";
            this.bar_btn_leaderLine.Tag = "LeaderLine";
            // 
            // bar_btn_edit_layout
            // 
            resources.ApplyResources(this.bar_btn_edit_layout, "bar_btn_edit_layout");
            this.bar_btn_edit_layout.Id = 9;
            this.bar_btn_edit_layout.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_edit_layout.LargeGlyph")));
            this.bar_btn_edit_layout.Name = "bar_btn_edit_layout";
            this.bar_btn_edit_layout.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { 
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_edit_layout_rotate),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_edit_layout_split),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_edit_layout_merge),
             new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_edit_layout_move)
                });
            // 
            // bar_btn_edit_layout_rotate
            // 
            resources.ApplyResources(this.bar_btn_edit_layout_rotate, "bar_btn_edit_layout_rotate");
            this.bar_btn_edit_layout_rotate.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_edit_layout_rotate.Glyph")));
            this.bar_btn_edit_layout_rotate.Id = 10;
            this.bar_btn_edit_layout_rotate.Name = "bar_btn_edit_layout_rotate";
            this.bar_btn_edit_layout_rotate.Tag = "edit_layout_rotate";
            // 
            // bar_btn_edit_layout_split
            // 
            resources.ApplyResources(this.bar_btn_edit_layout_split, "bar_btn_edit_layout_split");
            this.bar_btn_edit_layout_split.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_edit_layout_split.Glyph")));
            this.bar_btn_edit_layout_split.Id = 11;
            this.bar_btn_edit_layout_split.Name = "bar_btn_edit_layout_split";
            this.bar_btn_edit_layout_split.Tag = "edit_layout_split";
            // 
            // bar_btn_edit_layout_merge
            // 
            resources.ApplyResources(this.bar_btn_edit_layout_merge, "bar_btn_edit_layout_merge");
            this.bar_btn_edit_layout_merge.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_edit_layout_merge.Glyph")));
            this.bar_btn_edit_layout_merge.Id = 12;
            this.bar_btn_edit_layout_merge.Name = "bar_btn_edit_layout_merge";
            this.bar_btn_edit_layout_merge.Tag = "edit_layout_merge";
            // 
            // bar_btn_edit_layout_move
            // 
            resources.ApplyResources(this.bar_btn_edit_layout_move, "bar_btn_edit_layout_move");
            this.bar_btn_edit_layout_move.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_edit_layout_move.Glyph")));
            this.bar_btn_edit_layout_move.Id = 112;
            this.bar_btn_edit_layout_move.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_edit_layout_move.LargeGlyph")));
            this.bar_btn_edit_layout_move.Name = "bar_btn_edit_layout_move";
            // 
            // bar_item_gridStep_ribbon_gallery
            // 
            resources.ApplyResources(this.bar_item_gridStep_ribbon_gallery, "bar_item_gridStep_ribbon_gallery");
            this.bar_item_gridStep_ribbon_gallery.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_item_gridStep_ribbon_gallery.Id = 15;
            this.bar_item_gridStep_ribbon_gallery.Name = "bar_item_gridStep_ribbon_gallery";
            // 
            // bar_btn_report
            // 
           resources.ApplyResources(this.bar_btn_report, "bar_btn_report");
            this.bar_btn_report.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_report.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_report.Glyph")));
            this.bar_btn_report.Id = 16;
            this.bar_btn_report.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_report.LargeGlyph")));
            this.bar_btn_report.Name = "bar_btn_report";
            this.bar_btn_report.Tag = "report";
            this.bar_btn_report.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bar_btn_report.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_report_ItemClick);
            // 
            // bar_btn_viewSymbol
            // 
        resources.ApplyResources(this.bar_btn_viewSymbol, "bar_btn_viewSymbol");
            this.bar_btn_viewSymbol.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_viewSymbol.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_viewSymbol.Glyph")));
            this.bar_btn_viewSymbol.Id = 17;
            this.bar_btn_viewSymbol.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_viewSymbol.LargeGlyph")));
            this.bar_btn_viewSymbol.Name = "bar_btn_viewSymbol";
            this.bar_btn_viewSymbol.Tag = "viewSymbol";
            this.bar_btn_viewSymbol.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bar_btn_insertNode
            // 
        resources.ApplyResources(this.bar_btn_insertNode, "bar_btn_insertNode");
            this.bar_btn_insertNode.Id = 18;
            this.bar_btn_insertNode.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_insertNode.LargeGlyph")));
            this.bar_btn_insertNode.Name = "bar_btn_insertNode";
            this.bar_btn_insertNode.Tag = "insert_node";
            // 
            // bar_btn_terminal
            // 
            resources.ApplyResources(this.bar_btn_terminal, "bar_btn_terminal");
            this.bar_btn_terminal.Id = 72;
            this.bar_btn_terminal.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_terminal.LargeGlyph")));
            this.bar_btn_terminal.Name = "bar_btn_terminal";
            this.bar_btn_terminal.Tag = "terminal";
            this.bar_btn_terminal.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bar_btn_convertConn
            // 
           resources.ApplyResources(this.bar_btn_convertConn, "bar_btn_convertConn");
            this.bar_btn_convertConn.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_convertConn.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_convertConn.Glyph")));
            this.bar_btn_convertConn.Id = 78;
            this.bar_btn_convertConn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_convertConn.LargeGlyph")));
            this.bar_btn_convertConn.Name = "bar_btn_convertConn";
            this.bar_btn_convertConn.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barBtn_openProject
            // 
            resources.ApplyResources(this.barBtn_openProject, "barBtn_openProject");
            this.barBtn_openProject.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barBtn_openProject.Glyph = ((System.Drawing.Image)(resources.GetObject("barBtn_openProject.Glyph")));
            this.barBtn_openProject.Id = 81;
            this.barBtn_openProject.Name = "barBtn_openProject";
            this.barBtn_openProject.Tag = "OpenMFGProject";
            // 
            // barBtn_newProject
            // 
            resources.ApplyResources(this.barBtn_newProject, "barBtn_newProject");
            this.barBtn_newProject.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barBtn_newProject.Glyph = ((System.Drawing.Image)(resources.GetObject("barBtn_newProject.Glyph")));
            this.barBtn_newProject.Id = 82;
            this.barBtn_newProject.Name = "barBtn_newProject";
            this.barBtn_newProject.Tag = "NewMFGProject";
            // 
            // bar_btn_newCategory
            // 
            resources.ApplyResources(this.bar_btn_newCategory, "bar_btn_newCategory");
            this.bar_btn_newCategory.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_newCategory.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_newCategory.Glyph")));
            this.bar_btn_newCategory.Id = 83;
            this.bar_btn_newCategory.Name = "bar_btn_newCategory";
            this.bar_btn_newCategory.Tag = "NewCategory";
            this.bar_btn_newCategory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtn_newCategory_ItemClick);
            // 
            // bar_btn_newDiagram
            // 
            resources.ApplyResources(this.bar_btn_newDiagram, "bar_btn_newDiagram");
            this.bar_btn_newDiagram.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_newDiagram.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_newDiagram.Glyph")));
            this.bar_btn_newDiagram.Id = 84;
            this.bar_btn_newDiagram.Name = "bar_btn_newDiagram";
            this.bar_btn_newDiagram.Tag = "NewDiagram";
            this.bar_btn_newDiagram.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtn_newDiagram_ItemClick);
            // 
            // barBtn_newFolder
            // 
            resources.ApplyResources(this.barBtn_newFolder, "barBtn_newFolder");
            this.barBtn_newFolder.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barBtn_newFolder.Glyph = ((System.Drawing.Image)(resources.GetObject("barBtn_newFolder.Glyph")));
            this.barBtn_newFolder.Id = 85;
            this.barBtn_newFolder.Name = "barBtn_newFolder";
            this.barBtn_newFolder.Tag = "NewFolder";
            // 
            // bar_btn_allHnc
            // 
            resources.ApplyResources(this.bar_btn_allHnc, "bar_btn_allHnc");
            this.bar_btn_allHnc.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_allHnc.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_allHnc.Glyph")));
            this.bar_btn_allHnc.Id = 86;
            this.bar_btn_allHnc.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_allHnc.LargeGlyph")));
            this.bar_btn_allHnc.Name = "bar_btn_allHnc";
            // 
            // bar_btn_wirespecupload
            // 
            resources.ApplyResources(this.bar_btn_wirespecupload, "bar_btn_wirespecupload");
            this.bar_btn_wirespecupload.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_wirespecupload.Glyph")));
            this.bar_btn_wirespecupload.Id = 87;
            this.bar_btn_wirespecupload.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_wirespecupload.LargeGlyph")));
            this.bar_btn_wirespecupload.Name = "bar_btn_wirespecupload";
            this.bar_btn_wirespecupload.Tag = "wirespecupload";
            this.bar_btn_wirespecupload.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bar_btn_wirespecupload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bar_btn_wirespecupload_ItemClick);
            // 
            // bar_btn_fakeSegment
            // 
            resources.ApplyResources(this.bar_btn_fakeSegment, "bar_btn_fakeSegment");
            this.bar_btn_fakeSegment.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_fakeSegment.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_fakeSegment.Glyph")));
            this.bar_btn_fakeSegment.Id = 88;
            this.bar_btn_fakeSegment.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_fakeSegment.LargeGlyph")));
            this.bar_btn_fakeSegment.Name = "bar_btn_fakeSegment";
            this.bar_btn_fakeSegment.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bar_btn_add_template
            // 
            resources.ApplyResources(this.bar_btn_add_template, "bar_btn_add_template");
            this.bar_btn_add_template.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_add_template.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_template.Glyph")));
            this.bar_btn_add_template.Id = 89;
            this.bar_btn_add_template.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_template.LargeGlyph")));
            this.bar_btn_add_template.Name = "bar_btn_add_template";
            // 
            // bar_chk_view_wirespec_symbol
            // 
            resources.ApplyResources(this.bar_chk_view_wirespec_symbol, "bar_chk_view_wirespec_symbol");
            this.bar_chk_view_wirespec_symbol.Id = 91;
            this.bar_chk_view_wirespec_symbol.Name = "bar_chk_view_wirespec_symbol";
            this.bar_chk_view_wirespec_symbol.Tag = "wirespec_symbol";
            // 
            // bar_btn_ECD
            // 
            resources.ApplyResources(this.bar_btn_ECD, "bar_btn_ECD");
            this.bar_btn_ECD.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_ECD.Glyph")));
            this.bar_btn_ECD.Id = 96;
            this.bar_btn_ECD.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_ECD.LargeGlyph")));
            this.bar_btn_ECD.Name = "bar_btn_ECD";
            // 
            // bar_Sub_tape
            // 
            resources.ApplyResources(this.bar_Sub_tape, "bar_Sub_tape");
            this.bar_Sub_tape.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_Sub_tape.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_Sub_tape.Glyph")));
            this.bar_Sub_tape.Id = 98;
            this.bar_Sub_tape.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_Sub_tape.LargeGlyph")));
            this.bar_Sub_tape.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_crossTape),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_markingTape),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtn_bundleTape)});
            this.bar_Sub_tape.Name = "bar_Sub_tape";
            // 
            // barBtn_crossTape
            // 
            resources.ApplyResources(this.barBtn_crossTape, "barBtn_crossTape");
            this.barBtn_crossTape.Id = 102;
            this.barBtn_crossTape.Name = "barBtn_crossTape";
            // 
            // barBtn_markingTape
            // 
            resources.ApplyResources(this.barBtn_markingTape, "barBtn_markingTape");
            this.barBtn_markingTape.Id = 100;
            this.barBtn_markingTape.Name = "barBtn_markingTape";
            // 
            // barBtn_bundleTape
            // 
            resources.ApplyResources(this.barBtn_bundleTape, "barBtn_bundleTape");
            this.barBtn_bundleTape.Id = 101;
            this.barBtn_bundleTape.Name = "barBtn_bundleTape";
            // 
            // bar_btn_add_Excel
            // 
            resources.ApplyResources(this.bar_btn_add_Excel, "bar_btn_add_Excel");
            this.bar_btn_add_Excel.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_Excel.Glyph")));
            this.bar_btn_add_Excel.Id = 104;
            this.bar_btn_add_Excel.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_Excel.LargeGlyph")));
            this.bar_btn_add_Excel.Name = "bar_btn_add_Excel";
            // 
            // bar_btn_Label
            // 
            resources.ApplyResources(this.bar_btn_Label, "bar_btn_Label");
            this.bar_btn_Label.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_Label.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_Label.Glyph")));
            this.bar_btn_Label.Id = 105;
            this.bar_btn_Label.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_Label.LargeGlyph")));
            this.bar_btn_Label.Name = "bar_btn_Label";
            // 
            // bar_btn_grommet
            // 
            resources.ApplyResources(this.bar_btn_grommet, "bar_btn_grommet");
            this.bar_btn_grommet.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_grommet.Id = 107;
            this.bar_btn_grommet.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_grommet.LargeGlyph")));
            this.bar_btn_grommet.Name = "bar_btn_grommet";
            // 
            // bar_btn_MFGBom
            // 
            resources.ApplyResources(this.bar_btn_MFGBom, "bar_btn_MFGBom");
            this.bar_btn_MFGBom.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_MFGBom.Glyph")));
            this.bar_btn_MFGBom.Id = 106;
            this.bar_btn_MFGBom.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_MFGBom.LargeGlyph")));
            this.bar_btn_MFGBom.Name = "bar_btn_MFGBom";
            // 
            // bar_btn_add_symbol_pin
            // 
            resources.ApplyResources(this.bar_btn_add_symbol_pin, "bar_btn_add_symbol_pin");
            this.bar_btn_add_symbol_pin.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_add_symbol_pin.Id = 107;
            this.bar_btn_add_symbol_pin.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_symbol_pin.LargeGlyph")));
            this.bar_btn_add_symbol_pin.Name = "bar_btn_add_symbol_pin";
        }
    }
}

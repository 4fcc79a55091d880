/*
 * Configures ribbon buttons, pages, groups, editors and status bar from localized resources.
 */
#region using

using DevExpress.XtraEditors;
using System;

#endregion

namespace Gui.Editor
{
    public partial class PackageEditor : XtraUserControl
    {
        /// <summary>
        /// Creates none of these items, so they must already exist.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageEditor));
            // 
            // bar_btn_findPath
            // 
            resources.ApplyResources(this.bar_btn_findPath, "bar_btn_findPath");
            this.bar_btn_findPath.Id = 109;
            this.bar_btn_findPath.LargeGlyph = global::CircuitDesignMain.Properties.Resources.zoom_32x32;
            this.bar_btn_findPath.Name = "bar_btn_findPath";
            // 
            // bar_btn_Connection
            // 
            resources.ApplyResources(this.bar_btn_Connection, "bar_btn_Connection");
            this.bar_btn_Connection.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_Connection.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_Connection.Glyph")));
            this.bar_btn_Connection.Id = 110;
            this.bar_btn_Connection.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_Connection.LargeGlyph")));
            this.bar_btn_Connection.Name = "bar_btn_Connection";
            // 
            // bar_btn_VoltageDropWireProtection
            // 
            resources.ApplyResources(this.bar_btn_VoltageDropWireProtection, "bar_btn_VoltageDropWireProtection");
            this.bar_btn_VoltageDropWireProtection.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_VoltageDropWireProtection.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_VoltageDropWireProtection.Glyph")));
            this.bar_btn_VoltageDropWireProtection.Id = 111;
            this.bar_btn_VoltageDropWireProtection.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_VoltageDropWireProtection.LargeGlyph")));
            this.bar_btn_VoltageDropWireProtection.Name = "bar_btn_VoltageDropWireProtection";
            // 
            // bar_btn_FindPathAnalysis
            // 
            resources.ApplyResources(this.bar_btn_FindPathAnalysis, "bar_btn_FindPathAnalysis");
            this.bar_btn_FindPathAnalysis.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_FindPathAnalysis.Glyph")));
            this.bar_btn_FindPathAnalysis.Id = 116;
            this.bar_btn_FindPathAnalysis.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_FindPathAnalysis.LargeGlyph")));
            this.bar_btn_FindPathAnalysis.Name = "bar_btn_FindPathAnalysis";
            // 
            // bar_btn_SwapConnector
            // 
            resources.ApplyResources(this.bar_btn_SwapConnector, "bar_btn_SwapConnector");
            this.bar_btn_SwapConnector.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_SwapConnector.Glyph")));
            this.bar_btn_SwapConnector.Id = 117;
            this.bar_btn_SwapConnector.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_SwapConnector.LargeGlyph")));
            this.bar_btn_SwapConnector.Name = "bar_btn_SwapConnector";
            // 
            // bar_btn_WireConnection
            // 
            resources.ApplyResources(this.bar_btn_WireConnection, "bar_btn_WireConnection");
            this.bar_btn_WireConnection.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_WireConnection.Glyph")));
            this.bar_btn_WireConnection.Id = 118;
            this.bar_btn_WireConnection.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_WireConnection.LargeGlyph")));
            this.bar_btn_WireConnection.Name = "bar_btn_WireConnection";
            // 
            // bar_btn_OptimalPathReport
            // 
            resources.ApplyResources(this.bar_btn_OptimalPathReport, "bar_btn_OptimalPathReport");
            this.bar_btn_OptimalPathReport.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_OptimalPathReport.Glyph")));
            this.bar_btn_OptimalPathReport.Id = 119;
            this.bar_btn_OptimalPathReport.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_OptimalPathReport.LargeGlyph")));
            this.bar_btn_OptimalPathReport.Name = "bar_btn_OptimalPathReport";
            // 
            // bar_btn_SegmentWire
            // 
            resources.ApplyResources(this.bar_btn_SegmentWire, "bar_btn_SegmentWire");
            this.bar_btn_SegmentWire.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_SegmentWire.Glyph")));
            this.bar_btn_SegmentWire.Id = 120;
            this.bar_btn_SegmentWire.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_SegmentWire.LargeGlyph")));
            this.bar_btn_SegmentWire.Name = "bar_btn_SegmentWire";
            // 
            // bar_btn_ItemAnalysis
            // 
            resources.ApplyResources(this.bar_btn_ItemAnalysis, "bar_btn_ItemAnalysis");
            this.bar_btn_ItemAnalysis.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_ItemAnalysis.Glyph")));
            this.bar_btn_ItemAnalysis.Id = 121;
            this.bar_btn_ItemAnalysis.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_ItemAnalysis.LargeGlyph")));
            this.bar_btn_ItemAnalysis.Name = "bar_btn_ItemAnalysis";
            // 
            // bar_btn_ViewInline
            // 
            resources.ApplyResources(this.bar_btn_ViewInline, "bar_btn_ViewInline");
            this.bar_btn_ViewInline.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_ViewInline.Glyph")));
            this.bar_btn_ViewInline.Id = 122;
            this.bar_btn_ViewInline.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_ViewInline.LargeGlyph")));
            this.bar_btn_ViewInline.Name = "bar_btn_ViewInline";
            // 
            // bar_btn_singleharness
            // 
            resources.ApplyResources(this.bar_btn_singleharness, "bar_btn_singleharness");
            this.bar_btn_singleharness.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_singleharness.Glyph")));
            this.bar_btn_singleharness.Id = 123;
            this.bar_btn_singleharness.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_singleharness.LargeGlyph")));
            this.bar_btn_singleharness.Name = "bar_btn_singleharness";
            this.bar_btn_singleharness.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bar_btn_edit_connectortype
            // 
            resources.ApplyResources(this.bar_btn_edit_connectortype, "bar_btn_edit_connectortype");
            this.bar_btn_edit_connectortype.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_edit_connectortype.Glyph")));
            this.bar_btn_edit_connectortype.Id = 131;
            this.bar_btn_edit_connectortype.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_edit_connectortype_text),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_edit_connectortype_table),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_edit_connectortype_symbol)});
            this.bar_btn_edit_connectortype.Name = "bar_btn_edit_connectortype";
            // 
            // bar_btn_edit_connectortype_text
            // 
            resources.ApplyResources(this.bar_btn_edit_connectortype_text, "bar_btn_edit_connectortype_text");
            this.bar_btn_edit_connectortype_text.Id = 132;
            this.bar_btn_edit_connectortype_text.Name = "bar_btn_edit_connectortype_text";
            // 
            // bar_btn_edit_connectortype_table
            // 
            resources.ApplyResources(this.bar_btn_edit_connectortype_table, "bar_btn_edit_connectortype_table");
            this.bar_btn_edit_connectortype_table.Id = 133;
            this.bar_btn_edit_connectortype_table.Name = "bar_btn_edit_connectortype_table";
            // 
            // bar_btn_edit_connectortype_symbol
            // 
            resources.ApplyResources(this.bar_btn_edit_connectortype_symbol, "bar_btn_edit_connectortype_symbol");
            this.bar_btn_edit_connectortype_symbol.Id = 134;
            this.bar_btn_edit_connectortype_symbol.Name = "bar_btn_edit_connectortype_symbol";
            // 
            // bar_btn_AddSymbolDrawings
            // 
            resources.ApplyResources(this.bar_btn_AddSymbolDrawings, "bar_btn_AddSymbolDrawings");
            this.bar_btn_AddSymbolDrawings.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_AddSymbolDrawings.Glyph")));
            this.bar_btn_AddSymbolDrawings.Id = 135;
            this.bar_btn_AddSymbolDrawings.Name = "bar_btn_AddSymbolDrawings";
            // 
            // bar_btn_openProperty
            // 
            resources.ApplyResources(this.bar_btn_openProperty, "bar_btn_openProperty");
            this.bar_btn_openProperty.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_openProperty.Glyph")));
            this.bar_btn_openProperty.Id = 136;
            this.bar_btn_openProperty.Name = "bar_btn_openProperty";
            // 
            // bar_btn_SubMaterial
            // 
            resources.ApplyResources(this.bar_btn_SubMaterial, "bar_btn_SubMaterial");
            this.bar_btn_SubMaterial.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_SubMaterial.Glyph")));
            this.bar_btn_SubMaterial.Id = 138;
            this.bar_btn_SubMaterial.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_SubMaterial.LargeGlyph")));
            this.bar_btn_SubMaterial.Name = "bar_btn_SubMaterial";
            // 
            // barCheckItem_viewGridPoint
            // 
            resources.ApplyResources(this.barCheckItem_viewGridPoint, "barCheckItem_viewGridPoint");
            this.barCheckItem_viewGridPoint.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barCheckItem_viewGridPoint.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckItem_viewGridPoint.Checked = true;
            this.barCheckItem_viewGridPoint.Id = 141;
            this.barCheckItem_viewGridPoint.Name = "barCheckItem_viewGridPoint";
            // 
            // barCheckItem_viewSegmentText
            // 
            resources.ApplyResources(this.barCheckItem_viewSegmentText, "barCheckItem_viewSegmentText");
            this.barCheckItem_viewSegmentText.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barCheckItem_viewSegmentText.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.barCheckItem_viewSegmentText.Checked = true;
            this.barCheckItem_viewSegmentText.Id = 142;
            this.barCheckItem_viewSegmentText.Name = "barCheckItem_viewSegmentText";
            // 
            // barsub_btn_scale
            // 
            resources.ApplyResources(this.barsub_btn_scale, "barsub_btn_scale");
            this.barsub_btn_scale.Glyph = ((System.Drawing.Image)(resources.GetObject("barsub_btn_scale.Glyph")));
            this.barsub_btn_scale.Id = 143;
            this.barsub_btn_scale.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_make_scale_all),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_make_scale_each)});
            this.barsub_btn_scale.Name = "barsub_btn_scale";
            this.barsub_btn_scale.Tag = "scale";
            // 
            // bar_btn_make_scale_all
            // 
            resources.ApplyResources(this.bar_btn_make_scale_all, "bar_btn_make_scale_all");
            this.bar_btn_make_scale_all.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_make_scale_all.Glyph")));
            this.bar_btn_make_scale_all.Id = 144;
            this.bar_btn_make_scale_all.Name = "bar_btn_make_scale_all";
            this.bar_btn_make_scale_all.Tag = "scale";
            // 
            // bar_btn_make_scale_each
            // 
            resources.ApplyResources(this.bar_btn_make_scale_each, "bar_btn_make_scale_each");
            this.bar_btn_make_scale_each.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_make_scale_each.Glyph")));
            this.bar_btn_make_scale_each.Id = 145;
            this.bar_btn_make_scale_each.Name = "bar_btn_make_scale_each";
            this.bar_btn_make_scale_each.Tag = "scale each";
            // 
            // bar_btn_inputoption
            // 
            resources.ApplyResources(this.bar_btn_inputoption, "bar_btn_inputoption");
            this.bar_btn_inputoption.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_inputoption.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_inputoption.Glyph")));
            this.bar_btn_inputoption.Id = 146;
            this.bar_btn_inputoption.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_inputoption.LargeGlyph")));
            this.bar_btn_inputoption.Name = "bar_btn_inputoption";
            // 
            // bar_btn_MFGPartNumberReport
            // 
            resources.ApplyResources(this.bar_btn_MFGPartNumberReport, "bar_btn_MFGPartNumberReport");
            this.bar_btn_MFGPartNumberReport.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_btn_MFGPartNumberReport.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_MFGPartNumberReport.Glyph")));
            this.bar_btn_MFGPartNumberReport.Id = 147;
            this.bar_btn_MFGPartNumberReport.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_MFGPartNumberReport.LargeGlyph")));
            this.bar_btn_MFGPartNumberReport.Name = "bar_btn_MFGPartNumberReport";
            // 
            // ImageCollection
            // 
            resources.ApplyResources(this.ImageCollection, "ImageCollection");
            this.ImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImageCollection.ImageStream")));
            this.ImageCollection.Images.SetKeyName(0, "Segment32x32.png");
            this.ImageCollection.Images.SetKeyName(1, "Multiline.png");
            this.ImageCollection.Images.SetKeyName(2, "Joint_32.png");
            this.ImageCollection.Images.SetKeyName(3, "Connector32x.png");
            this.ImageCollection.Images.SetKeyName(4, "Tube32x.png");
            this.ImageCollection.Images.SetKeyName(5, "Clip32x.png");
            this.ImageCollection.Images.SetKeyName(6, "QuickTerminal32.png");
            this.ImageCollection.Images.SetKeyName(7, "RingTerminal32.png");
            this.ImageCollection.Images.SetKeyName(8, "SpadeTerminal32.png");
            this.ImageCollection.Images.SetKeyName(9, "iCircuit_32.png");
            this.ImageCollection.Images.SetKeyName(10, "1_etc_32x32.png");
            this.ImageCollection.Images.SetKeyName(11, "iMCircuit_32.png");
            this.ImageCollection.Images.SetKeyName(12, "GROMMET_32.png");
            this.ImageCollection.Images.SetKeyName(13, "PROTECTOR_32.png");
            // 
            // ribbonMiniToolbar1
            // 
            this.ribbonMiniToolbar1.Alignment = System.Drawing.ContentAlignment.TopRight;
            this.ribbonMiniToolbar1.ItemLinks.Add(this.bar_minitool_name);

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
            this.rpg_mfg_edit.ItemLinks.Add(this.bar_btn_move);
            this.rpg_mfg_edit.ItemLinks.Add(this.bar_btn_make_mirror);
            this.rpg_mfg_edit.ItemLinks.Add(this.bar_btn_make_rotation);
            this.rpg_mfg_edit.ItemLinks.Add(this.barsub_btn_scale);
            this.rpg_mfg_edit.ItemLinks.Add(this.barsub_btn_align);
            this.rpg_mfg_edit.ItemLinks.Add(this.barsub_btn_sort);
            this.rpg_mfg_edit.ItemLinks.Add(this.barsub_btn_group);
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
            // rp_symbol_home
            // 
            this.rp_symbol_home.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpg_symbol_component,
            this.rpg_symbol_annotation,
            this.rpg_symbol_edit,
            this.rpg_symbol_clipboard,
            this.rpg_symbol_util});
            this.rp_symbol_home.Name = "rp_symbol_home";
            resources.ApplyResources(this.rp_symbol_home, "rp_symbol_home");
            // 
            // rpg_symbol_component
            // 
            this.rpg_symbol_component.ItemLinks.Add(this.bar_btn_add_symbol_pin);
            this.rpg_symbol_component.ItemLinks.Add(this.bar_btn_add_hole_number);
            this.rpg_symbol_component.ItemLinks.Add(this.bar_btn_show_or_hide_holeboundary);
            this.rpg_symbol_component.ItemLinks.Add(this.bar_btn_check_hole_number);
            this.rpg_symbol_component.ItemLinks.Add(this.bar_btn_add_template);
            this.rpg_symbol_component.Name = "rpg_symbol_component";
            this.rpg_symbol_component.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_symbol_component, "rpg_symbol_component");
            // 
            // rpg_symbol_annotation
            // 
            this.rpg_symbol_annotation.ItemLinks.Add(this.bar_btn_leaderLine);
            this.rpg_symbol_annotation.ItemLinks.Add(this.bar_btn_dimensionLine);
            this.rpg_symbol_annotation.ItemLinks.Add(this.bar_btn_add_text);
            this.rpg_symbol_annotation.ItemLinks.Add(this.bar_btn_add_table);
            this.rpg_symbol_annotation.Name = "rpg_symbol_annotation";
            this.rpg_symbol_annotation.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_symbol_annotation, "rpg_symbol_annotation");
            // 
            // rpg_symbol_edit
            // 
            this.rpg_symbol_edit.ItemLinks.Add(this.bar_btn_add_image);
            this.rpg_symbol_edit.ItemLinks.Add(this.bar_btn_back_org_text_pos);
            this.rpg_symbol_edit.ItemLinks.Add(this.bar_btn_move);
            this.rpg_symbol_edit.ItemLinks.Add(this.bar_btn_make_mirror);
            this.rpg_symbol_edit.ItemLinks.Add(this.bar_btn_make_scale);
            this.rpg_symbol_edit.ItemLinks.Add(this.bar_btn_make_rotation);
            this.rpg_symbol_edit.ItemLinks.Add(this.barsub_btn_align);
            this.rpg_symbol_edit.ItemLinks.Add(this.barsub_btn_sort);
            this.rpg_symbol_edit.ItemLinks.Add(this.barsub_btn_group);
            this.rpg_symbol_edit.Name = "rpg_symbol_edit";
            this.rpg_symbol_edit.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_symbol_edit, "rpg_symbol_edit");
            // 
            // rpg_symbol_clipboard
            // 
            this.rpg_symbol_clipboard.ItemLinks.Add(this.bar_btn_copy);
            this.rpg_symbol_clipboard.ItemLinks.Add(this.bar_btn_paste);
            this.rpg_symbol_clipboard.Name = "rpg_symbol_clipboard";
            this.rpg_symbol_clipboard.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_symbol_clipboard, "rpg_symbol_clipboard");
            // 
            // rpg_symbol_util
            // 
            this.rpg_symbol_util.ItemLinks.Add(this.bar_btn_find);
            this.rpg_symbol_util.ItemLinks.Add(this.bar_btn_print);
            this.rpg_symbol_util.Name = "rpg_symbol_util";
            this.rpg_symbol_util.ShowCaptionButton = false;
            resources.ApplyResources(this.rpg_symbol_util, "rpg_symbol_util");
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
            // rp_ayalysis
            // 
            this.rp_ayalysis.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpg_circuitanaysis});
            this.rp_ayalysis.Name = "rp_ayalysis";
            resources.ApplyResources(this.rp_ayalysis, "rp_ayalysis");
            // 
            // rpg_circuitanaysis
            // 
            this.rpg_circuitanaysis.ItemLinks.Add(this.bar_btn_Connection);
            this.rpg_circuitanaysis.ItemLinks.Add(this.bar_btn_VoltageDropWireProtection);
            this.rpg_circuitanaysis.Name = "rpg_circuitanaysis";
            resources.ApplyResources(this.rpg_circuitanaysis, "rpg_circuitanaysis");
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
            // repository_set_stroke_color
            // 
            resources.ApplyResources(this.repository_set_stroke_color, "repository_set_stroke_color");
            this.repository_set_stroke_color.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repository_set_stroke_color.Buttons")))),});
            this.repository_set_stroke_color.Name = "repository_set_stroke_color";
            // 
            // repository_set_stroke_thickness
            // 
            resources.ApplyResources(this.repository_set_stroke_thickness, "repository_set_stroke_thickness");
            this.repository_set_stroke_thickness.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repository_set_stroke_thickness.Buttons")))),});
            this.repository_set_stroke_thickness.Name = "repository_set_stroke_thickness";
            // 
            // repository_set_stroke_pattern
            // 
            resources.ApplyResources(this.repository_set_stroke_pattern, "repository_set_stroke_pattern");
            this.repository_set_stroke_pattern.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repository_set_stroke_pattern.Buttons")))),});
            this.repository_set_stroke_pattern.Name = "repository_set_stroke_pattern";
            // 
            // repositoryItemFontEdit1
            // 
            resources.ApplyResources(this.repositoryItemFontEdit1, "repositoryItemFontEdit1");
            this.repositoryItemFontEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemFontEdit1.Buttons")))),});
            this.repositoryItemFontEdit1.Name = "repositoryItemFontEdit1";
            // 
            // repositoryItemColorEdit3
            // 
            resources.ApplyResources(this.repositoryItemColorEdit3, "repositoryItemColorEdit3");
            this.repositoryItemColorEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit3.Buttons")))),});
            this.repositoryItemColorEdit3.Name = "repositoryItemColorEdit3";
            // 
            // repositoryItemFontEdit2
            // 
            resources.ApplyResources(this.repositoryItemFontEdit2, "repositoryItemFontEdit2");
            this.repositoryItemFontEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemFontEdit2.Buttons")))),});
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
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit4.Buttons")))),});
            this.repositoryItemColorEdit4.Name = "repositoryItemColorEdit4";


            // 
            // repositoryItemGridLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemGridLookUpEdit1, "repositoryItemGridLookUpEdit1");
            this.repositoryItemGridLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemGridLookUpEdit1.Buttons")))),});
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
            // repositoryItemComboBox3
            // 
            resources.ApplyResources(this.repositoryItemComboBox3, "repositoryItemComboBox3");
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox3.Buttons")))),});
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

            this.navbar_project.ActiveGroup = this.nbg_project;
            this.navbar_project.Controls.Add(this.project_tree_container);
            this.navbar_project.Controls.Add(this.shared_object_tree_container);
            this.navbar_project.Controls.Add(this.symbol_tree_container);
            this.navbar_project.Controls.Add(this.option_container);
            this.navbar_project.Controls.Add(this.harness_code_container);
            this.navbar_project.Controls.Add(this.item_container);
            this.navbar_project.Controls.Add(this.object_tree_container);
            this.navbar_project.Controls.Add(this.wirelist_container);
            this.navbar_project.Controls.Add(this.connlist_container);
            this.navbar_project.Controls.Add(this.partlist_container);
            this.navbar_project.Controls.Add(this.request_container);
        }
    }
}

/*
 * Loads images, ids and names for ribbon and status bar items from the control's resources, and
 * fills submenu link lists.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

namespace Gui.Editor
{
    public partial class PackageEditor : XtraUserControl
    {
        #region 초기화

        /// <summary>
        /// Snap check items get integer Tags 0 to 5; the all-or-release item gets -1.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageEditor));
            this.bar_btn_add_image.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_image.ImageOptions.ImageIndex")));
            this.bar_btn_add_image.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_image.ImageOptions.LargeImage")));
            this.bar_btn_add_image.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_image.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_image.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_image.ImageOptions.SvgImage")));
            this.bar_btn_add_image.Name = "bar_btn_add_image";
            this.bar_btn_add_image.Tag = "add_image";
            resources.ApplyResources(this.bar_btn_zoom_in, "bar_btn_zoom_in");
            this.bar_btn_zoom_in.Id = 152;
            this.bar_btn_zoom_in.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_in.ImageOptions.Image")));
            this.bar_btn_zoom_in.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_zoom_in.ImageOptions.ImageIndex")));
            this.bar_btn_zoom_in.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_in.ImageOptions.LargeImage")));
            this.bar_btn_zoom_in.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_zoom_in.ImageOptions.LargeImageIndex")));
            this.bar_btn_zoom_in.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_zoom_in.ImageOptions.SvgImage")));
            this.bar_btn_zoom_in.Name = "bar_btn_zoom_in";
            this.bar_btn_zoom_in.Tag = "zoom_in";
            resources.ApplyResources(this.bar_btn_zoom_out, "bar_btn_zoom_out");
            this.bar_btn_zoom_out.Id = 153;
            this.bar_btn_zoom_out.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_out.ImageOptions.Image")));
            this.bar_btn_zoom_out.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_zoom_out.ImageOptions.ImageIndex")));
            this.bar_btn_zoom_out.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_out.ImageOptions.LargeImage")));
            this.bar_btn_zoom_out.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_zoom_out.ImageOptions.LargeImageIndex")));
            this.bar_btn_zoom_out.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_zoom_out.ImageOptions.SvgImage")));
            this.bar_btn_zoom_out.Name = "bar_btn_zoom_out";
            this.bar_btn_zoom_out.Tag = "zoom_out";
            resources.ApplyResources(this.bar_btn_zoom_area, "bar_btn_zoom_area");
            this.bar_btn_zoom_area.Id = 154;
            this.bar_btn_zoom_area.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_area.ImageOptions.Image")));
            this.bar_btn_zoom_area.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_zoom_area.ImageOptions.ImageIndex")));
            this.bar_btn_zoom_area.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_area.ImageOptions.LargeImage")));
            this.bar_btn_zoom_area.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_zoom_area.ImageOptions.LargeImageIndex")));
            this.bar_btn_zoom_area.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_zoom_area.ImageOptions.SvgImage")));
            this.bar_btn_zoom_area.Name = "bar_btn_zoom_area";
            this.bar_btn_zoom_area.Tag = "zoom_area";
            resources.ApplyResources(this.bar_btn_zoom_all, "bar_btn_zoom_all");
            this.bar_btn_zoom_all.Id = 155;
            this.bar_btn_zoom_all.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_all.ImageOptions.Image")));
            this.bar_btn_zoom_all.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_zoom_all.ImageOptions.ImageIndex")));
            this.bar_btn_zoom_all.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_zoom_all.ImageOptions.LargeImage")));
            this.bar_btn_zoom_all.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_zoom_all.ImageOptions.LargeImageIndex")));
            this.bar_btn_zoom_all.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_zoom_all.ImageOptions.SvgImage")));
            this.bar_btn_zoom_all.Name = "bar_btn_zoom_all";
            this.bar_btn_zoom_all.Tag = "zoom_all";
            resources.ApplyResources(this.bar_btn_panning, "bar_btn_panning");
            this.bar_btn_panning.Id = 156;
            this.bar_btn_panning.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_panning.ImageOptions.Image")));
            this.bar_btn_panning.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_panning.ImageOptions.ImageIndex")));
            this.bar_btn_panning.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_panning.ImageOptions.LargeImage")));
            this.bar_btn_panning.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_panning.ImageOptions.LargeImageIndex")));
            this.bar_btn_panning.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_panning.ImageOptions.SvgImage")));
            this.bar_btn_panning.Name = "bar_btn_panning";
            this.bar_btn_panning.Tag = "panning";
            resources.ApplyResources(this.bar_btn_windowarrange_horizontal, "bar_btn_windowarrange_horizontal");
            this.bar_btn_windowarrange_horizontal.Id = 157;
            this.bar_btn_windowarrange_horizontal.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_windowarrange_horizontal.ImageOptions.Image")));
            this.bar_btn_windowarrange_horizontal.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_windowarrange_horizontal.ImageOptions.ImageIndex")));
            this.bar_btn_windowarrange_horizontal.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_windowarrange_horizontal.ImageOptions.LargeImageIndex")));
            this.bar_btn_windowarrange_horizontal.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_windowarrange_horizontal.ImageOptions.SvgImage")));
            this.bar_btn_windowarrange_horizontal.Name = "bar_btn_windowarrange_horizontal";
            this.bar_btn_windowarrange_horizontal.Tag = "arrange_horizontal";
            resources.ApplyResources(this.bar_btn_windowarrange_vertical, "bar_btn_windowarrange_vertical");
            this.bar_btn_windowarrange_vertical.Id = 158;
            this.bar_btn_windowarrange_vertical.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_windowarrange_vertical.ImageOptions.Image")));
            this.bar_btn_windowarrange_vertical.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_windowarrange_vertical.ImageOptions.ImageIndex")));
            this.bar_btn_windowarrange_vertical.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_windowarrange_vertical.ImageOptions.LargeImageIndex")));
            this.bar_btn_windowarrange_vertical.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_windowarrange_vertical.ImageOptions.SvgImage")));
            this.bar_btn_windowarrange_vertical.Name = "bar_btn_windowarrange_vertical";
            this.bar_btn_windowarrange_vertical.Tag = "arrange_vertical";
            resources.ApplyResources(this.bar_btn_windowarrange_spreadout, "bar_btn_windowarrange_spreadout");
            this.bar_btn_windowarrange_spreadout.Id = 159;
            this.bar_btn_windowarrange_spreadout.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_windowarrange_spreadout.ImageOptions.Image")));
            this.bar_btn_windowarrange_spreadout.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_windowarrange_spreadout.ImageOptions.ImageIndex")));
            this.bar_btn_windowarrange_spreadout.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_windowarrange_spreadout.ImageOptions.LargeImageIndex")));
            this.bar_btn_windowarrange_spreadout.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_windowarrange_spreadout.ImageOptions.SvgImage")));
            this.bar_btn_windowarrange_spreadout.Name = "bar_btn_windowarrange_spreadout";
            this.bar_btn_windowarrange_spreadout.Tag = "arrange_spreadout";
            resources.ApplyResources(this.bar_btn_panel_project, "bar_btn_panel_project");
            this.bar_btn_panel_project.Id = 160;
            this.bar_btn_panel_project.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_panel_project.ImageOptions.Image")));
            this.bar_btn_panel_project.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_panel_project.ImageOptions.ImageIndex")));
            this.bar_btn_panel_project.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_panel_project.ImageOptions.LargeImage")));
            this.bar_btn_panel_project.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_panel_project.ImageOptions.LargeImageIndex")));
            this.bar_btn_panel_project.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_panel_project.ImageOptions.SvgImage")));
            this.bar_btn_panel_project.Name = "bar_btn_panel_project";
            this.bar_btn_panel_project.Tag = "panel_project";
            resources.ApplyResources(this.bar_btn_panel_output, "bar_btn_panel_output");
            this.bar_btn_panel_output.Id = 161;
            this.bar_btn_panel_output.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_panel_output.ImageOptions.ImageIndex")));
            this.bar_btn_panel_output.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_panel_output.ImageOptions.LargeImage")));
            this.bar_btn_panel_output.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_panel_output.ImageOptions.LargeImageIndex")));
            this.bar_btn_panel_output.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_panel_output.ImageOptions.SvgImage")));
            this.bar_btn_panel_output.Name = "bar_btn_panel_output";
            this.bar_btn_panel_output.Tag = "panel_output";
            resources.ApplyResources(this.bar_btn_panel_property, "bar_btn_panel_property");
            this.bar_btn_panel_property.Enabled = false;
            this.bar_btn_panel_property.Id = 162;
            this.bar_btn_panel_property.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_panel_property.ImageOptions.ImageIndex")));
            this.bar_btn_panel_property.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_panel_property.ImageOptions.LargeImage")));
            this.bar_btn_panel_property.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_panel_property.ImageOptions.LargeImageIndex")));
            this.bar_btn_panel_property.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_panel_property.ImageOptions.SvgImage")));
            this.bar_btn_panel_property.Name = "bar_btn_panel_property";
            this.bar_btn_panel_property.Tag = "panel_property";
            resources.ApplyResources(this.bar_sub_script, "bar_sub_script");
            this.bar_sub_script.Id = 163;
            this.bar_sub_script.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_sub_script.ImageOptions.Image")));
            this.bar_sub_script.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_sub_script.ImageOptions.ImageIndex")));
            this.bar_sub_script.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_sub_script.ImageOptions.LargeImage")));
            this.bar_sub_script.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_sub_script.ImageOptions.LargeImageIndex")));
            this.bar_sub_script.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_sub_script.ImageOptions.SvgImage")));
            this.bar_sub_script.Name = "bar_sub_script";
            this.bar_sub_script.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            resources.ApplyResources(this.bar_stc_status, "bar_stc_status");
            this.bar_stc_status.Id = 165;
            this.bar_stc_status.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_stc_status.ImageOptions.ImageIndex")));
            this.bar_stc_status.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_stc_status.ImageOptions.LargeImageIndex")));
            this.bar_stc_status.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_stc_status.ImageOptions.SvgImage")));
            this.bar_stc_status.Name = "bar_stc_status";
            resources.ApplyResources(this.bar_stc_coord, "bar_stc_coord");
            this.bar_stc_coord.Id = 166;
            this.bar_stc_coord.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_stc_coord.ImageOptions.ImageIndex")));
            this.bar_stc_coord.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_stc_coord.ImageOptions.LargeImageIndex")));
            this.bar_stc_coord.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_stc_coord.ImageOptions.SvgImage")));
            this.bar_stc_coord.Name = "bar_stc_coord";
            resources.ApplyResources(this.bar_stc_grid, "bar_stc_grid");
            this.bar_stc_grid.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bar_stc_grid.Id = 167;
            this.bar_stc_grid.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_stc_grid.ImageOptions.ImageIndex")));
            this.bar_stc_grid.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_stc_grid.ImageOptions.LargeImageIndex")));
            this.bar_stc_grid.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_stc_grid.ImageOptions.SvgImage")));
            this.bar_stc_grid.Name = "bar_stc_grid";
            resources.ApplyResources(this.bar_stc_view_grid, "bar_stc_view_grid");
            this.bar_stc_view_grid.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bar_stc_view_grid.Id = 168;
            this.bar_stc_view_grid.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_stc_view_grid.ImageOptions.ImageIndex")));
            this.bar_stc_view_grid.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_stc_view_grid.ImageOptions.LargeImageIndex")));
            this.bar_stc_view_grid.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_stc_view_grid.ImageOptions.SvgImage")));
            this.bar_stc_view_grid.Name = "bar_stc_view_grid";
            resources.ApplyResources(this.bar_sub_settings, "bar_sub_settings");
            this.bar_sub_settings.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bar_sub_settings.Id = 169;
            this.bar_sub_settings.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_sub_settings.ImageOptions.ImageIndex")));
            this.bar_sub_settings.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_sub_settings.ImageOptions.LargeImageIndex")));
            this.bar_sub_settings.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_sub_settings.ImageOptions.SvgImage")));
            this.bar_sub_settings.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_sub_snaps),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_large_crosshair),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_autolayout),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_chk_EditMode)});
            this.bar_sub_settings.Name = "bar_sub_settings";
            resources.ApplyResources(this.bar_sub_snaps, "bar_sub_snaps");
            this.bar_sub_snaps.Id = 199;
            this.bar_sub_snaps.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_sub_snaps.ImageOptions.ImageIndex")));
            this.bar_sub_snaps.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_sub_snaps.ImageOptions.LargeImageIndex")));
            this.bar_sub_snaps.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_sub_snaps.ImageOptions.SvgImage")));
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
            this.bar_chk_snap_end.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_chk_snap_end.ImageOptions.ImageIndex")));
            this.bar_chk_snap_end.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_chk_snap_end.ImageOptions.LargeImageIndex")));
            this.bar_chk_snap_end.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_chk_snap_end.ImageOptions.SvgImage")));
            this.bar_chk_snap_end.Name = "bar_chk_snap_end";
            this.bar_chk_snap_end.Tag = 0;
            resources.ApplyResources(this.bar_chk_snap_middle, "bar_chk_snap_middle");
            this.bar_chk_snap_middle.Id = 179;
            this.bar_chk_snap_middle.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_chk_snap_middle.ImageOptions.ImageIndex")));
            this.bar_chk_snap_middle.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_chk_snap_middle.ImageOptions.LargeImageIndex")));
            this.bar_chk_snap_middle.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_chk_snap_middle.ImageOptions.SvgImage")));
            this.bar_chk_snap_middle.Name = "bar_chk_snap_middle";
            this.bar_chk_snap_middle.Tag = 1;
            resources.ApplyResources(this.bar_chk_snap_center, "bar_chk_snap_center");
            this.bar_chk_snap_center.Id = 180;
            this.bar_chk_snap_center.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_chk_snap_center.ImageOptions.ImageIndex")));
            this.bar_chk_snap_center.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_chk_snap_center.ImageOptions.LargeImageIndex")));
            this.bar_chk_snap_center.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_chk_snap_center.ImageOptions.SvgImage")));
            this.bar_chk_snap_center.Name = "bar_chk_snap_center";
            this.bar_chk_snap_center.Tag = 2;
            resources.ApplyResources(this.bar_chk_snap_quad, "bar_chk_snap_quad");
            this.bar_chk_snap_quad.Id = 181;
            this.bar_chk_snap_quad.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_chk_snap_quad.ImageOptions.ImageIndex")));
            this.bar_chk_snap_quad.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_chk_snap_quad.ImageOptions.LargeImageIndex")));
            this.bar_chk_snap_quad.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_chk_snap_quad.ImageOptions.SvgImage")));
            this.bar_chk_snap_quad.Name = "bar_chk_snap_quad";
            this.bar_chk_snap_quad.Tag = 3;
            resources.ApplyResources(this.bar_chk_snap_near, "bar_chk_snap_near");
            this.bar_chk_snap_near.Id = 182;
            this.bar_chk_snap_near.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_chk_snap_near.ImageOptions.ImageIndex")));
            this.bar_chk_snap_near.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_chk_snap_near.ImageOptions.LargeImageIndex")));
            this.bar_chk_snap_near.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_chk_snap_near.ImageOptions.SvgImage")));
            this.bar_chk_snap_near.Name = "bar_chk_snap_near";
            this.bar_chk_snap_near.Tag = 4;
            resources.ApplyResources(this.bar_chk_snap_intersect, "bar_chk_snap_intersect");
            this.bar_chk_snap_intersect.Id = 183;
            this.bar_chk_snap_intersect.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_chk_snap_intersect.ImageOptions.ImageIndex")));
            this.bar_chk_snap_intersect.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_chk_snap_intersect.ImageOptions.LargeImageIndex")));
            this.bar_chk_snap_intersect.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_chk_snap_intersect.ImageOptions.SvgImage")));
            this.bar_chk_snap_intersect.Name = "bar_chk_snap_intersect";
            this.bar_chk_snap_intersect.Tag = 5;
            resources.ApplyResources(this.bar_chk_snap_all_or_release, "bar_chk_snap_all_or_release");
            this.bar_chk_snap_all_or_release.Id = 184;
            this.bar_chk_snap_all_or_release.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_chk_snap_all_or_release.ImageOptions.ImageIndex")));
            this.bar_chk_snap_all_or_release.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_chk_snap_all_or_release.ImageOptions.LargeImageIndex")));
            this.bar_chk_snap_all_or_release.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_chk_snap_all_or_release.ImageOptions.SvgImage")));
            this.bar_chk_snap_all_or_release.Name = "bar_chk_snap_all_or_release";
            this.bar_chk_snap_all_or_release.Tag = -1;
            resources.ApplyResources(this.bar_chk_large_crosshair, "bar_chk_large_crosshair");
            this.bar_chk_large_crosshair.Id = 201;
            this.bar_chk_large_crosshair.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_chk_large_crosshair.ImageOptions.ImageIndex")));
            this.bar_chk_large_crosshair.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_chk_large_crosshair.ImageOptions.LargeImageIndex")));
            this.bar_chk_large_crosshair.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_chk_large_crosshair.ImageOptions.SvgImage")));
            this.bar_chk_large_crosshair.Name = "bar_chk_large_crosshair";
            this.bar_chk_large_crosshair.Tag = "cross_hair";
            resources.ApplyResources(this.bar_chk_autolayout, "bar_chk_autolayout");
            this.bar_chk_autolayout.Id = 200;
            this.bar_chk_autolayout.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_chk_autolayout.ImageOptions.ImageIndex")));
            this.bar_chk_autolayout.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_chk_autolayout.ImageOptions.LargeImageIndex")));
            this.bar_chk_autolayout.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_chk_autolayout.ImageOptions.SvgImage")));
            this.bar_chk_autolayout.Name = "bar_chk_autolayout";
            this.bar_chk_autolayout.Tag = "auto_layout";
            resources.ApplyResources(this.bar_chk_EditMode, "bar_chk_EditMode");
            this.bar_chk_EditMode.Id = 95;
            this.bar_chk_EditMode.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_chk_EditMode.ImageOptions.ImageIndex")));
            this.bar_chk_EditMode.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_chk_EditMode.ImageOptions.LargeImageIndex")));
            this.bar_chk_EditMode.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_chk_EditMode.ImageOptions.SvgImage")));
            this.bar_chk_EditMode.Name = "bar_chk_EditMode";
            this.bar_chk_EditMode.Tag = "edit_reinforcement_mode";
            // 
            // bar_stc_coordinate
            // 
            resources.ApplyResources(this.bar_stc_coordinate, "bar_stc_coordinate");
            this.bar_stc_coordinate.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bar_stc_coordinate.Id = 170;
            this.bar_stc_coordinate.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_stc_coordinate.ImageOptions.ImageIndex")));
            this.bar_stc_coordinate.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_stc_coordinate.ImageOptions.LargeImageIndex")));
            this.bar_stc_coordinate.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_stc_coordinate.ImageOptions.SvgImage")));
            this.bar_stc_coordinate.Name = "bar_stc_coordinate";
            // 
            // bar_btn_add_circular_arc
            // 
            resources.ApplyResources(this.bar_btn_add_circular_arc, "bar_btn_add_circular_arc");
            this.bar_btn_add_circular_arc.Id = 185;
            this.bar_btn_add_circular_arc.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_circular_arc.ImageOptions.Image")));
            this.bar_btn_add_circular_arc.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_circular_arc.ImageOptions.ImageIndex")));
            this.bar_btn_add_circular_arc.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_circular_arc.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_circular_arc.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_circular_arc.ImageOptions.SvgImage")));
            this.bar_btn_add_circular_arc.Name = "bar_btn_add_circular_arc";
            this.bar_btn_add_circular_arc.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.bar_btn_add_circular_arc.Tag = "add_circular_arc";
            // 
            // bar_btn_line_thickness
            // 
            resources.ApplyResources(this.bar_btn_line_thickness, "bar_btn_line_thickness");
            this.bar_btn_line_thickness.ActAsDropDown = true;
            this.bar_btn_line_thickness.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bar_btn_line_thickness.Id = 186;
            this.bar_btn_line_thickness.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_line_thickness.ImageOptions.ImageIndex")));
            this.bar_btn_line_thickness.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_line_thickness.ImageOptions.LargeImageIndex")));
            this.bar_btn_line_thickness.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_line_thickness.ImageOptions.SvgImage")));
            this.bar_btn_line_thickness.Name = "bar_btn_line_thickness";
            this.bar_btn_line_thickness.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bar_btn_line_pattern
            // 
            resources.ApplyResources(this.bar_btn_line_pattern, "bar_btn_line_pattern");
            this.bar_btn_line_pattern.ActAsDropDown = true;
            this.bar_btn_line_pattern.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bar_btn_line_pattern.Id = 187;
            this.bar_btn_line_pattern.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_line_pattern.ImageOptions.ImageIndex")));
            this.bar_btn_line_pattern.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_line_pattern.ImageOptions.LargeImageIndex")));
            this.bar_btn_line_pattern.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_line_pattern.ImageOptions.SvgImage")));
            this.bar_btn_line_pattern.Name = "bar_btn_line_pattern";
            this.bar_btn_line_pattern.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // bar_show_line_thickness_image
            // 
            resources.ApplyResources(this.bar_show_line_thickness_image, "bar_show_line_thickness_image");
            this.bar_show_line_thickness_image.Edit = this.repositoryItemPictureEdit1;
            this.bar_show_line_thickness_image.Id = 188;
            this.bar_show_line_thickness_image.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_show_line_thickness_image.ImageOptions.Image")));
            this.bar_show_line_thickness_image.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_show_line_thickness_image.ImageOptions.ImageIndex")));
            this.bar_show_line_thickness_image.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_show_line_thickness_image.ImageOptions.LargeImageIndex")));
            this.bar_show_line_thickness_image.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_show_line_thickness_image.ImageOptions.SvgImage")));
            this.bar_show_line_thickness_image.Name = "bar_show_line_thickness_image";
            this.bar_show_line_thickness_image.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // bar_show_line_pattern_image
            // 
            resources.ApplyResources(this.bar_show_line_pattern_image, "bar_show_line_pattern_image");
            this.bar_show_line_pattern_image.Edit = this.repositoryItemPictureEdit2;
            this.bar_show_line_pattern_image.Id = 189;
            this.bar_show_line_pattern_image.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_show_line_pattern_image.ImageOptions.Image")));
            this.bar_show_line_pattern_image.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_show_line_pattern_image.ImageOptions.ImageIndex")));
            this.bar_show_line_pattern_image.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_show_line_pattern_image.ImageOptions.LargeImageIndex")));
            this.bar_show_line_pattern_image.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_show_line_pattern_image.ImageOptions.SvgImage")));
            this.bar_show_line_pattern_image.Name = "bar_show_line_pattern_image";
            this.bar_show_line_pattern_image.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            // 
            // bar_show_line_color_image
            // 
            resources.ApplyResources(this.bar_show_line_color_image, "bar_show_line_color_image");
            this.bar_show_line_color_image.Edit = this.repositoryItemColorPickEdit1;
            this.bar_show_line_color_image.Id = 190;
            this.bar_show_line_color_image.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_show_line_color_image.ImageOptions.Image")));
            this.bar_show_line_color_image.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_show_line_color_image.ImageOptions.ImageIndex")));
            this.bar_show_line_color_image.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_show_line_color_image.ImageOptions.LargeImage")));
            this.bar_show_line_color_image.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_show_line_color_image.ImageOptions.LargeImageIndex")));
            this.bar_show_line_color_image.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_show_line_color_image.ImageOptions.SvgImage")));
            this.bar_show_line_color_image.Name = "bar_show_line_color_image";
            this.bar_show_line_color_image.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // repositoryItemColorPickEdit1
            // 
            resources.ApplyResources(this.repositoryItemColorPickEdit1, "repositoryItemColorPickEdit1");
            this.repositoryItemColorPickEdit1.AutomaticColor = System.Drawing.Color.Black;
            this.repositoryItemColorPickEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorPickEdit1.Buttons"))))});
            this.repositoryItemColorPickEdit1.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemColorPickEdit1.Name = "repositoryItemColorPickEdit1";
            // 
            // bar_item_skin_ribbon_gallery
            // 
            resources.ApplyResources(this.bar_item_skin_ribbon_gallery, "bar_item_skin_ribbon_gallery");
            this.bar_item_skin_ribbon_gallery.Id = 195;
            this.bar_item_skin_ribbon_gallery.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_item_skin_ribbon_gallery.ImageOptions.ImageIndex")));
            this.bar_item_skin_ribbon_gallery.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_item_skin_ribbon_gallery.ImageOptions.LargeImageIndex")));
            this.bar_item_skin_ribbon_gallery.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_item_skin_ribbon_gallery.ImageOptions.SvgImage")));
            this.bar_item_skin_ribbon_gallery.Name = "bar_item_skin_ribbon_gallery";
            // 
            // bar_minitool_name
            // 
            resources.ApplyResources(this.bar_minitool_name, "bar_minitool_name");
            this.bar_minitool_name.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bar_minitool_name.Edit = this.repositoryItemTextEdit1;
            this.bar_minitool_name.Id = 198;
            this.bar_minitool_name.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_minitool_name.ImageOptions.ImageIndex")));
            this.bar_minitool_name.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_minitool_name.ImageOptions.LargeImageIndex")));
            this.bar_minitool_name.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_minitool_name.ImageOptions.SvgImage")));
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
            this.bar_btn_fit_endpoint.Id = 203;
            this.bar_btn_fit_endpoint.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_fit_endpoint.ImageOptions.Image")));
            this.bar_btn_fit_endpoint.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_fit_endpoint.ImageOptions.ImageIndex")));
            this.bar_btn_fit_endpoint.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_fit_endpoint.ImageOptions.LargeImage")));
            this.bar_btn_fit_endpoint.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_fit_endpoint.ImageOptions.LargeImageIndex")));
            this.bar_btn_fit_endpoint.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_fit_endpoint.ImageOptions.SvgImage")));
            this.bar_btn_fit_endpoint.Name = "bar_btn_fit_endpoint";
            this.bar_btn_fit_endpoint.Tag = "fit_endpoint";
            // 
            // bar_sub_optionfilters
            // 
            resources.ApplyResources(this.bar_sub_optionfilters, "bar_sub_optionfilters");
            this.bar_sub_optionfilters.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.bar_sub_optionfilters.Id = 204;
            this.bar_sub_optionfilters.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_sub_optionfilters.ImageOptions.ImageIndex")));
            this.bar_sub_optionfilters.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_sub_optionfilters.ImageOptions.LargeImageIndex")));
            this.bar_sub_optionfilters.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_sub_optionfilters.ImageOptions.SvgImage")));
            this.bar_sub_optionfilters.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_optionfilter_selection),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_optionfilter_input),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_HarnessCodefilter_input)});
            this.bar_sub_optionfilters.Name = "bar_sub_optionfilters";
            // 
            // bar_btn_optionfilter_selection
            // 
            resources.ApplyResources(this.bar_btn_optionfilter_selection, "bar_btn_optionfilter_selection");
            this.bar_btn_optionfilter_selection.Id = 206;
            this.bar_btn_optionfilter_selection.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_optionfilter_selection.ImageOptions.Image")));
            this.bar_btn_optionfilter_selection.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_optionfilter_selection.ImageOptions.ImageIndex")));
            this.bar_btn_optionfilter_selection.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_optionfilter_selection.ImageOptions.LargeImage")));
            this.bar_btn_optionfilter_selection.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_optionfilter_selection.ImageOptions.LargeImageIndex")));
            this.bar_btn_optionfilter_selection.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_optionfilter_selection.ImageOptions.SvgImage")));
            this.bar_btn_optionfilter_selection.Name = "bar_btn_optionfilter_selection";
            this.bar_btn_optionfilter_selection.Tag = "selection_filter";
            // 
            // bar_btn_optionfilter_input
            // 
            resources.ApplyResources(this.bar_btn_optionfilter_input, "bar_btn_optionfilter_input");
            this.bar_btn_optionfilter_input.Id = 207;
            this.bar_btn_optionfilter_input.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_optionfilter_input.ImageOptions.Image")));
            this.bar_btn_optionfilter_input.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_optionfilter_input.ImageOptions.ImageIndex")));
            this.bar_btn_optionfilter_input.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_optionfilter_input.ImageOptions.LargeImage")));
            this.bar_btn_optionfilter_input.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_optionfilter_input.ImageOptions.LargeImageIndex")));
            this.bar_btn_optionfilter_input.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_optionfilter_input.ImageOptions.SvgImage")));
            this.bar_btn_optionfilter_input.Name = "bar_btn_optionfilter_input";
            this.bar_btn_optionfilter_input.Tag = "input_filter";
            // 
            // bar_btn_HarnessCodefilter_input
            // 
            resources.ApplyResources(this.bar_btn_HarnessCodefilter_input, "bar_btn_HarnessCodefilter_input");
            this.bar_btn_HarnessCodefilter_input.Id = 12;
            this.bar_btn_HarnessCodefilter_input.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_HarnessCodefilter_input.ImageOptions.Image")));
            this.bar_btn_HarnessCodefilter_input.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_HarnessCodefilter_input.ImageOptions.ImageIndex")));
            this.bar_btn_HarnessCodefilter_input.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_HarnessCodefilter_input.ImageOptions.LargeImage")));
            this.bar_btn_HarnessCodefilter_input.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_HarnessCodefilter_input.ImageOptions.LargeImageIndex")));
            this.bar_btn_HarnessCodefilter_input.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_HarnessCodefilter_input.ImageOptions.SvgImage")));
            this.bar_btn_HarnessCodefilter_input.Name = "bar_btn_HarnessCodefilter_input";
            // 
            // barsub_app_activation
            // 
            resources.ApplyResources(this.barsub_app_activation, "barsub_app_activation");
            this.barsub_app_activation.Id = 208;
            this.barsub_app_activation.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barsub_app_activation.ImageOptions.Image")));
            this.barsub_app_activation.ImageOptions.ImageIndex = ((int)(resources.GetObject("barsub_app_activation.ImageOptions.ImageIndex")));
            this.barsub_app_activation.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barsub_app_activation.ImageOptions.LargeImageIndex")));
            this.barsub_app_activation.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barsub_app_activation.ImageOptions.SvgImage")));
            this.barsub_app_activation.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barchk_app_activation_symbol),
            new DevExpress.XtraBars.LinkPersistInfo(this.barchk_app_activation_mfg)});
            this.barsub_app_activation.Name = "barsub_app_activation";
            // 
            // barchk_app_activation_symbol
            // 
            resources.ApplyResources(this.barchk_app_activation_symbol, "barchk_app_activation_symbol");
            this.barchk_app_activation_symbol.Id = 211;
            this.barchk_app_activation_symbol.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barchk_app_activation_symbol.ImageOptions.Image")));
            this.barchk_app_activation_symbol.ImageOptions.ImageIndex = ((int)(resources.GetObject("barchk_app_activation_symbol.ImageOptions.ImageIndex")));
            this.barchk_app_activation_symbol.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barchk_app_activation_symbol.ImageOptions.LargeImageIndex")));
            this.barchk_app_activation_symbol.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barchk_app_activation_symbol.ImageOptions.SvgImage")));
            this.barchk_app_activation_symbol.Name = "barchk_app_activation_symbol";
            this.barchk_app_activation_symbol.Tag = 1;
            // 
            // barchk_app_activation_mfg
            // 
            resources.ApplyResources(this.barchk_app_activation_mfg, "barchk_app_activation_mfg");
            this.barchk_app_activation_mfg.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barchk_app_activation_mfg.Id = 212;
            this.barchk_app_activation_mfg.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barchk_app_activation_mfg.ImageOptions.Image")));
            this.barchk_app_activation_mfg.ImageOptions.ImageIndex = ((int)(resources.GetObject("barchk_app_activation_mfg.ImageOptions.ImageIndex")));
            this.barchk_app_activation_mfg.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barchk_app_activation_mfg.ImageOptions.LargeImageIndex")));
            this.barchk_app_activation_mfg.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barchk_app_activation_mfg.ImageOptions.SvgImage")));
            this.barchk_app_activation_mfg.Name = "barchk_app_activation_mfg";
            this.barchk_app_activation_mfg.Tag = 2;
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 209;
            this.barButtonItem1.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem1.ImageOptions.ImageIndex")));
            this.barButtonItem1.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItem1.ImageOptions.LargeImageIndex")));
        }

        #endregion
    }
}

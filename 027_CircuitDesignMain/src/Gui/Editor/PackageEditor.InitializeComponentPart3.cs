/*
 * Loads captions and images from resources into ribbon items, setting their ids, names and tag
 * strings.
 */
using System.ComponentModel;

namespace Gui.Editor
{
   public partial class PackageEditor : DevExpress.XtraEditors.XtraUserControl
   {
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageEditor));
            this.bar_btn_save.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_save.ImageOptions.LargeImageIndex")));
            this.bar_btn_save.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_save.ImageOptions.SvgImage")));
            this.bar_btn_save.Name = "bar_btn_save";
            this.bar_btn_save.Tag = "save";
            // 
            // bar_btn_save_all
            // 
            resources.ApplyResources(this.bar_btn_save_all, "bar_btn_save_all");
            this.bar_btn_save_all.Id = 74;
            this.bar_btn_save_all.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_save_all.ImageOptions.Image")));
            this.bar_btn_save_all.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_save_all.ImageOptions.ImageIndex")));
            this.bar_btn_save_all.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_save_all.ImageOptions.LargeImage")));
            this.bar_btn_save_all.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_save_all.ImageOptions.LargeImageIndex")));
            this.bar_btn_save_all.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_save_all.ImageOptions.SvgImage")));
            this.bar_btn_save_all.Name = "bar_btn_save_all";
            this.bar_btn_save_all.Tag = "save_all";
            // 
            // bar_btn_undo
            // 
            resources.ApplyResources(this.bar_btn_undo, "bar_btn_undo");
            this.bar_btn_undo.Id = 75;
            this.bar_btn_undo.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_undo.ImageOptions.Image")));
            this.bar_btn_undo.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_undo.ImageOptions.ImageIndex")));
            this.bar_btn_undo.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_undo.ImageOptions.LargeImage")));
            this.bar_btn_undo.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_undo.ImageOptions.LargeImageIndex")));
            this.bar_btn_undo.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_undo.ImageOptions.SvgImage")));
            this.bar_btn_undo.Name = "bar_btn_undo";
            this.bar_btn_undo.Tag = "undo";
            // 
            // bar_btn_redo
            // 
            resources.ApplyResources(this.bar_btn_redo, "bar_btn_redo");
            this.bar_btn_redo.Id = 76;
            this.bar_btn_redo.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_redo.ImageOptions.Image")));
            this.bar_btn_redo.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_redo.ImageOptions.ImageIndex")));
            this.bar_btn_redo.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_redo.ImageOptions.LargeImage")));
            this.bar_btn_redo.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_redo.ImageOptions.LargeImageIndex")));
            this.bar_btn_redo.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_redo.ImageOptions.SvgImage")));
            this.bar_btn_redo.Name = "bar_btn_redo";
            this.bar_btn_redo.Tag = "redo";
            // 
            // bar_btn_print
            // 
            resources.ApplyResources(this.bar_btn_print, "bar_btn_print");
            this.bar_btn_print.Id = 77;
            this.bar_btn_print.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_print.ImageOptions.Image")));
            this.bar_btn_print.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_print.ImageOptions.ImageIndex")));
            this.bar_btn_print.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_print.ImageOptions.LargeImage")));
            this.bar_btn_print.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_print.ImageOptions.LargeImageIndex")));
            this.bar_btn_print.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_print.ImageOptions.SvgImage")));
            this.bar_btn_print.Name = "bar_btn_print";
            this.bar_btn_print.Tag = "print";
            // 
            // user_status
            // 
            resources.ApplyResources(this.user_status, "user_status");
            this.user_status.Id = 78;
            this.user_status.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("user_status.ImageOptions.Image")));
            this.user_status.ImageOptions.ImageIndex = ((int)(resources.GetObject("user_status.ImageOptions.ImageIndex")));
            this.user_status.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("user_status.ImageOptions.LargeImage")));
            this.user_status.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("user_status.ImageOptions.LargeImageIndex")));
            this.user_status.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("user_status.ImageOptions.SvgImage")));
            this.user_status.Name = "user_status";
            this.user_status.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // bar_btn_add_line
            // 
            resources.ApplyResources(this.bar_btn_add_line, "bar_btn_add_line");
            this.bar_btn_add_line.Id = 81;
            this.bar_btn_add_line.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_line.ImageOptions.Image")));
            this.bar_btn_add_line.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_line.ImageOptions.ImageIndex")));
            this.bar_btn_add_line.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_line.ImageOptions.LargeImage")));
            this.bar_btn_add_line.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_line.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_line.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_line.ImageOptions.SvgImage")));
            this.bar_btn_add_line.Name = "bar_btn_add_line";
            this.bar_btn_add_line.Tag = "add_line";
            // 
            // bar_btn_add_polyline
            // 
            resources.ApplyResources(this.bar_btn_add_polyline, "bar_btn_add_polyline");
            this.bar_btn_add_polyline.Id = 82;
            this.bar_btn_add_polyline.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_polyline.ImageOptions.Image")));
            this.bar_btn_add_polyline.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_polyline.ImageOptions.ImageIndex")));
            this.bar_btn_add_polyline.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_polyline.ImageOptions.LargeImage")));
            this.bar_btn_add_polyline.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_polyline.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_polyline.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_polyline.ImageOptions.SvgImage")));
            this.bar_btn_add_polyline.Name = "bar_btn_add_polyline";
            this.bar_btn_add_polyline.Tag = "add_polyline";
            // 
            // bar_btn_add_arc
            // 
            resources.ApplyResources(this.bar_btn_add_arc, "bar_btn_add_arc");
            this.bar_btn_add_arc.Id = 83;
            this.bar_btn_add_arc.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_arc.ImageOptions.Image")));
            this.bar_btn_add_arc.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_arc.ImageOptions.ImageIndex")));
            this.bar_btn_add_arc.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_arc.ImageOptions.LargeImage")));
            this.bar_btn_add_arc.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_arc.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_arc.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_arc.ImageOptions.SvgImage")));
            this.bar_btn_add_arc.Name = "bar_btn_add_arc";
            this.bar_btn_add_arc.Tag = "add_arc";
            // 
            // bar_btn_add_curve
            // 
            resources.ApplyResources(this.bar_btn_add_curve, "bar_btn_add_curve");
            this.bar_btn_add_curve.Id = 84;
            this.bar_btn_add_curve.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_curve.ImageOptions.Image")));
            this.bar_btn_add_curve.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_curve.ImageOptions.ImageIndex")));
            this.bar_btn_add_curve.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_curve.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_curve.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_curve.ImageOptions.SvgImage")));
            this.bar_btn_add_curve.Name = "bar_btn_add_curve";
            this.bar_btn_add_curve.Tag = "add_curve";
            // 
            // bar_btn_add_rectangle
            // 
            resources.ApplyResources(this.bar_btn_add_rectangle, "bar_btn_add_rectangle");
            this.bar_btn_add_rectangle.Id = 85;
            this.bar_btn_add_rectangle.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_rectangle.ImageOptions.Image")));
            this.bar_btn_add_rectangle.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_rectangle.ImageOptions.ImageIndex")));
            this.bar_btn_add_rectangle.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_rectangle.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_rectangle.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_rectangle.ImageOptions.SvgImage")));
            this.bar_btn_add_rectangle.Name = "bar_btn_add_rectangle";
            this.bar_btn_add_rectangle.Tag = "add_rectangle";
            // 
            // bar_btn_add_polygon
            // 
            resources.ApplyResources(this.bar_btn_add_polygon, "bar_btn_add_polygon");
            this.bar_btn_add_polygon.Id = 86;
            this.bar_btn_add_polygon.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_polygon.ImageOptions.Image")));
            this.bar_btn_add_polygon.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_polygon.ImageOptions.ImageIndex")));
            this.bar_btn_add_polygon.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_polygon.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_polygon.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_polygon.ImageOptions.SvgImage")));
            this.bar_btn_add_polygon.Name = "bar_btn_add_polygon";
            this.bar_btn_add_polygon.Tag = "add_polygon";
            // 
            // bar_btn_add_circle
            // 
            resources.ApplyResources(this.bar_btn_add_circle, "bar_btn_add_circle");
            this.bar_btn_add_circle.Id = 87;
            this.bar_btn_add_circle.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_circle.ImageOptions.Image")));
            this.bar_btn_add_circle.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_circle.ImageOptions.ImageIndex")));
            this.bar_btn_add_circle.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_circle.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_circle.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_circle.ImageOptions.SvgImage")));
            this.bar_btn_add_circle.Name = "bar_btn_add_circle";
            this.bar_btn_add_circle.Tag = "add_circle";
            // 
            // bar_btn_add_ellipse
            // 
            resources.ApplyResources(this.bar_btn_add_ellipse, "bar_btn_add_ellipse");
            this.bar_btn_add_ellipse.Id = 88;
            this.bar_btn_add_ellipse.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_ellipse.ImageOptions.Image")));
            this.bar_btn_add_ellipse.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_ellipse.ImageOptions.ImageIndex")));
            this.bar_btn_add_ellipse.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_ellipse.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_ellipse.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_ellipse.ImageOptions.SvgImage")));
            this.bar_btn_add_ellipse.Name = "bar_btn_add_ellipse";
            this.bar_btn_add_ellipse.Tag = "add_ellipse";
            // 
            // bar_btn_add_text_drawing
            // 
            resources.ApplyResources(this.bar_btn_add_text_drawing, "bar_btn_add_text_drawing");
            this.bar_btn_add_text_drawing.Id = 92;
            this.bar_btn_add_text_drawing.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_text_drawing.ImageOptions.Image")));
            this.bar_btn_add_text_drawing.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_text_drawing.ImageOptions.ImageIndex")));
            this.bar_btn_add_text_drawing.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_text_drawing.ImageOptions.LargeImage")));
            this.bar_btn_add_text_drawing.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_text_drawing.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_text_drawing.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_text_drawing.ImageOptions.SvgImage")));
            this.bar_btn_add_text_drawing.Name = "bar_btn_add_text_drawing";
            this.bar_btn_add_text_drawing.Tag = "add_text";
            // 
            // barButtonItem55
            // 
            resources.ApplyResources(this.barButtonItem55, "barButtonItem55");
            this.barButtonItem55.Id = 102;
            this.barButtonItem55.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem55.ImageOptions.ImageIndex")));
            this.barButtonItem55.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItem55.ImageOptions.LargeImageIndex")));
            this.barButtonItem55.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem55.ImageOptions.SvgImage")));
            this.barButtonItem55.Name = "barButtonItem55";
            // 
            // barSubItem5
            // 
            resources.ApplyResources(this.barSubItem5, "barSubItem5");
            this.barSubItem5.Id = 104;
            this.barSubItem5.ImageOptions.ImageIndex = ((int)(resources.GetObject("barSubItem5.ImageOptions.ImageIndex")));
            this.barSubItem5.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barSubItem5.ImageOptions.LargeImageIndex")));
            this.barSubItem5.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barSubItem5.ImageOptions.SvgImage")));
            this.barSubItem5.Name = "barSubItem5";
            // 
            // barButtonItem56
            // 
            resources.ApplyResources(this.barButtonItem56, "barButtonItem56");
            this.barButtonItem56.Id = 107;
            this.barButtonItem56.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem56.ImageOptions.ImageIndex")));
            this.barButtonItem56.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItem56.ImageOptions.LargeImageIndex")));
            this.barButtonItem56.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem56.ImageOptions.SvgImage")));
            this.barButtonItem56.Name = "barButtonItem56";
            // 
            // barButtonItem57
            // 
            resources.ApplyResources(this.barButtonItem57, "barButtonItem57");
            this.barButtonItem57.Id = 108;
            this.barButtonItem57.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem57.ImageOptions.ImageIndex")));
            this.barButtonItem57.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItem57.ImageOptions.LargeImageIndex")));
            this.barButtonItem57.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem57.ImageOptions.SvgImage")));
            this.barButtonItem57.Name = "barButtonItem57";
            // 
            // _changeFontNameItem
            // 
            resources.ApplyResources(this._changeFontNameItem, "_changeFontNameItem");
            this._changeFontNameItem.Edit = this.repositoryItemFontEdit3;
            this._changeFontNameItem.Id = 119;
            this._changeFontNameItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("_changeFontNameItem.ImageOptions.ImageIndex")));
            this._changeFontNameItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("_changeFontNameItem.ImageOptions.LargeImageIndex")));
            this._changeFontNameItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("_changeFontNameItem.ImageOptions.SvgImage")));
            this._changeFontNameItem.Name = "_changeFontNameItem";
            // 
            // barButtonItem58
            // 
            resources.ApplyResources(this.barButtonItem58, "barButtonItem58");
            this.barButtonItem58.Id = 120;
            this.barButtonItem58.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem58.ImageOptions.Image")));
            this.barButtonItem58.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem58.ImageOptions.ImageIndex")));
            this.barButtonItem58.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem58.ImageOptions.LargeImage")));
            this.barButtonItem58.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItem58.ImageOptions.LargeImageIndex")));
            this.barButtonItem58.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem58.ImageOptions.SvgImage")));
            this.barButtonItem58.Name = "barButtonItem58";
            this.barButtonItem58.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // barButtonItem59
            // 
            resources.ApplyResources(this.barButtonItem59, "barButtonItem59");
            this.barButtonItem59.Id = 121;
            this.barButtonItem59.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem59.ImageOptions.Image")));
            this.barButtonItem59.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem59.ImageOptions.ImageIndex")));
            this.barButtonItem59.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem59.ImageOptions.LargeImage")));
            this.barButtonItem59.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItem59.ImageOptions.LargeImageIndex")));
            this.barButtonItem59.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem59.ImageOptions.SvgImage")));
            this.barButtonItem59.Name = "barButtonItem59";
            this.barButtonItem59.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // barButtonItem60
            // 
            resources.ApplyResources(this.barButtonItem60, "barButtonItem60");
            this.barButtonItem60.Id = 122;
            this.barButtonItem60.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem60.ImageOptions.Image")));
            this.barButtonItem60.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem60.ImageOptions.ImageIndex")));
            this.barButtonItem60.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem60.ImageOptions.LargeImage")));
            this.barButtonItem60.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItem60.ImageOptions.LargeImageIndex")));
            this.barButtonItem60.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem60.ImageOptions.SvgImage")));
            this.barButtonItem60.Name = "barButtonItem60";
            this.barButtonItem60.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // barButtonItem61
            // 
            resources.ApplyResources(this.barButtonItem61, "barButtonItem61");
            this.barButtonItem61.Id = 123;
            this.barButtonItem61.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem61.ImageOptions.Image")));
            this.barButtonItem61.ImageOptions.ImageIndex = ((int)(resources.GetObject("barButtonItem61.ImageOptions.ImageIndex")));
            this.barButtonItem61.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem61.ImageOptions.LargeImage")));
            this.barButtonItem61.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barButtonItem61.ImageOptions.LargeImageIndex")));
            this.barButtonItem61.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barButtonItem61.ImageOptions.SvgImage")));
            this.barButtonItem61.Name = "barButtonItem61";
            this.barButtonItem61.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // toggleFontBoldItem1
            // 
            resources.ApplyResources(this.toggleFontBoldItem1, "toggleFontBoldItem1");
            this.toggleFontBoldItem1.Id = 126;
            this.toggleFontBoldItem1.ImageOptions.ImageIndex = ((int)(resources.GetObject("toggleFontBoldItem1.ImageOptions.ImageIndex")));
            this.toggleFontBoldItem1.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("toggleFontBoldItem1.ImageOptions.LargeImageIndex")));
            this.toggleFontBoldItem1.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("toggleFontBoldItem1.ImageOptions.SvgImage")));
            this.toggleFontBoldItem1.Name = "toggleFontBoldItem1";
            // 
            // toggleFontItalicItem1
            // 
            resources.ApplyResources(this.toggleFontItalicItem1, "toggleFontItalicItem1");
            this.toggleFontItalicItem1.Id = 127;
            this.toggleFontItalicItem1.ImageOptions.ImageIndex = ((int)(resources.GetObject("toggleFontItalicItem1.ImageOptions.ImageIndex")));
            this.toggleFontItalicItem1.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("toggleFontItalicItem1.ImageOptions.LargeImageIndex")));
            this.toggleFontItalicItem1.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("toggleFontItalicItem1.ImageOptions.SvgImage")));
            this.toggleFontItalicItem1.Name = "toggleFontItalicItem1";
            // 
            // toggleFontUnderlineItem1
            // 
            resources.ApplyResources(this.toggleFontUnderlineItem1, "toggleFontUnderlineItem1");
            this.toggleFontUnderlineItem1.Id = 128;
            this.toggleFontUnderlineItem1.ImageOptions.ImageIndex = ((int)(resources.GetObject("toggleFontUnderlineItem1.ImageOptions.ImageIndex")));
            this.toggleFontUnderlineItem1.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("toggleFontUnderlineItem1.ImageOptions.LargeImageIndex")));
            this.toggleFontUnderlineItem1.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("toggleFontUnderlineItem1.ImageOptions.SvgImage")));
            this.toggleFontUnderlineItem1.Name = "toggleFontUnderlineItem1";
            // 
            // toggleFontStrikeoutItem1
            // 
            resources.ApplyResources(this.toggleFontStrikeoutItem1, "toggleFontStrikeoutItem1");
            this.toggleFontStrikeoutItem1.Id = 129;
            this.toggleFontStrikeoutItem1.ImageOptions.ImageIndex = ((int)(resources.GetObject("toggleFontStrikeoutItem1.ImageOptions.ImageIndex")));
            this.toggleFontStrikeoutItem1.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("toggleFontStrikeoutItem1.ImageOptions.LargeImageIndex")));
            this.toggleFontStrikeoutItem1.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("toggleFontStrikeoutItem1.ImageOptions.SvgImage")));
            this.toggleFontStrikeoutItem1.Name = "toggleFontStrikeoutItem1";
            // 
            // changeFontColorItem1
            // 
            resources.ApplyResources(this.changeFontColorItem1, "changeFontColorItem1");
            this.changeFontColorItem1.Id = 130;
            this.changeFontColorItem1.ImageOptions.ImageIndex = ((int)(resources.GetObject("changeFontColorItem1.ImageOptions.ImageIndex")));
            this.changeFontColorItem1.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("changeFontColorItem1.ImageOptions.LargeImageIndex")));
            this.changeFontColorItem1.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("changeFontColorItem1.ImageOptions.SvgImage")));
            this.changeFontColorItem1.Name = "changeFontColorItem1";
            // 
            // bar_btn_add_table_indrawing
            // 
            resources.ApplyResources(this.bar_btn_add_table_indrawing, "bar_btn_add_table_indrawing");
            this.bar_btn_add_table_indrawing.Id = 131;
            this.bar_btn_add_table_indrawing.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_table_indrawing.ImageOptions.Image")));
            this.bar_btn_add_table_indrawing.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_table_indrawing.ImageOptions.ImageIndex")));
            this.bar_btn_add_table_indrawing.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_table_indrawing.ImageOptions.LargeImage")));
            this.bar_btn_add_table_indrawing.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_table_indrawing.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_table_indrawing.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_table_indrawing.ImageOptions.SvgImage")));
            this.bar_btn_add_table_indrawing.Name = "bar_btn_add_table_indrawing";
            this.bar_btn_add_table_indrawing.Tag = "table_add";
            // 
            // barsub_btn_add_cells
            // 
            resources.ApplyResources(this.barsub_btn_add_cells, "barsub_btn_add_cells");
            this.barsub_btn_add_cells.Id = 133;
            this.barsub_btn_add_cells.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barsub_btn_add_cells.ImageOptions.Image")));
            this.barsub_btn_add_cells.ImageOptions.ImageIndex = ((int)(resources.GetObject("barsub_btn_add_cells.ImageOptions.ImageIndex")));
            this.barsub_btn_add_cells.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barsub_btn_add_cells.ImageOptions.LargeImageIndex")));
            this.barsub_btn_add_cells.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barsub_btn_add_cells.ImageOptions.SvgImage")));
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
            this.bar_btn_add_column_left.Id = 136;
            this.bar_btn_add_column_left.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_column_left.ImageOptions.Image")));
            this.bar_btn_add_column_left.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_column_left.ImageOptions.ImageIndex")));
            this.bar_btn_add_column_left.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_column_left.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_column_left.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_column_left.ImageOptions.SvgImage")));
            this.bar_btn_add_column_left.Name = "bar_btn_add_column_left";
            this.bar_btn_add_column_left.Tag = "add_column_left";
            // 
            // bar_btn_add_column_right
            // 
            resources.ApplyResources(this.bar_btn_add_column_right, "bar_btn_add_column_right");
            this.bar_btn_add_column_right.Id = 137;
            this.bar_btn_add_column_right.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_column_right.ImageOptions.Image")));
            this.bar_btn_add_column_right.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_column_right.ImageOptions.ImageIndex")));
            this.bar_btn_add_column_right.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_column_right.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_column_right.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_column_right.ImageOptions.SvgImage")));
            this.bar_btn_add_column_right.Name = "bar_btn_add_column_right";
            this.bar_btn_add_column_right.Tag = "add_column_right";
            // 
            // bar_btn_add_row_up
            // 
            resources.ApplyResources(this.bar_btn_add_row_up, "bar_btn_add_row_up");
            this.bar_btn_add_row_up.Id = 134;
            this.bar_btn_add_row_up.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_row_up.ImageOptions.Image")));
            this.bar_btn_add_row_up.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_row_up.ImageOptions.ImageIndex")));
            this.bar_btn_add_row_up.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_row_up.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_row_up.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_row_up.ImageOptions.SvgImage")));
            this.bar_btn_add_row_up.Name = "bar_btn_add_row_up";
            this.bar_btn_add_row_up.Tag = "add_row_up";
            // 
            // bar_btn_add_row_down
            // 
            resources.ApplyResources(this.bar_btn_add_row_down, "bar_btn_add_row_down");
            this.bar_btn_add_row_down.Id = 135;
            this.bar_btn_add_row_down.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_row_down.ImageOptions.Image")));
            this.bar_btn_add_row_down.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_row_down.ImageOptions.ImageIndex")));
            this.bar_btn_add_row_down.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_row_down.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_row_down.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_row_down.ImageOptions.SvgImage")));
            this.bar_btn_add_row_down.Name = "bar_btn_add_row_down";
            this.bar_btn_add_row_down.Tag = "add_row_down";
            // 
            // barsub_btn_del_cells
            // 
            resources.ApplyResources(this.barsub_btn_del_cells, "barsub_btn_del_cells");
            this.barsub_btn_del_cells.Id = 138;
            this.barsub_btn_del_cells.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barsub_btn_del_cells.ImageOptions.Image")));
            this.barsub_btn_del_cells.ImageOptions.ImageIndex = ((int)(resources.GetObject("barsub_btn_del_cells.ImageOptions.ImageIndex")));
            this.barsub_btn_del_cells.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barsub_btn_del_cells.ImageOptions.LargeImageIndex")));
            this.barsub_btn_del_cells.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barsub_btn_del_cells.ImageOptions.SvgImage")));
            this.barsub_btn_del_cells.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_del_row),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_del_column)});
            this.barsub_btn_del_cells.Name = "barsub_btn_del_cells";
            // 
            // bar_btn_del_row
            // 
            resources.ApplyResources(this.bar_btn_del_row, "bar_btn_del_row");
            this.bar_btn_del_row.Id = 139;
            this.bar_btn_del_row.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_del_row.ImageOptions.Image")));
            this.bar_btn_del_row.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_del_row.ImageOptions.ImageIndex")));
            this.bar_btn_del_row.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_del_row.ImageOptions.LargeImageIndex")));
            this.bar_btn_del_row.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_del_row.ImageOptions.SvgImage")));
            this.bar_btn_del_row.Name = "bar_btn_del_row";
            this.bar_btn_del_row.Tag = "remove_row";
            // 
            // bar_btn_del_column
            // 
            resources.ApplyResources(this.bar_btn_del_column, "bar_btn_del_column");
            this.bar_btn_del_column.Id = 140;
            this.bar_btn_del_column.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_del_column.ImageOptions.Image")));
            this.bar_btn_del_column.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_del_column.ImageOptions.ImageIndex")));
            this.bar_btn_del_column.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_del_column.ImageOptions.LargeImageIndex")));
            this.bar_btn_del_column.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_del_column.ImageOptions.SvgImage")));
            this.bar_btn_del_column.Name = "bar_btn_del_column";
            this.bar_btn_del_column.Tag = "remove_column";
            // 
            // bar_edit_font_name
            // 
            resources.ApplyResources(this.bar_edit_font_name, "bar_edit_font_name");
            this.bar_edit_font_name.Edit = this.repository_edit_font_name;
            this.bar_edit_font_name.Id = 142;
            this.bar_edit_font_name.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_edit_font_name.ImageOptions.ImageIndex")));
            this.bar_edit_font_name.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_edit_font_name.ImageOptions.LargeImageIndex")));
            this.bar_edit_font_name.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_edit_font_name.ImageOptions.SvgImage")));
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
            this.bar_edit_font_size.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_edit_font_size.ImageOptions.ImageIndex")));
            this.bar_edit_font_size.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_edit_font_size.ImageOptions.LargeImageIndex")));
            this.bar_edit_font_size.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_edit_font_size.ImageOptions.SvgImage")));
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
            this.bar_edit_font_color.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_edit_font_color.ImageOptions.ImageIndex")));
            this.bar_edit_font_color.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_edit_font_color.ImageOptions.LargeImageIndex")));
            this.bar_edit_font_color.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_edit_font_color.ImageOptions.SvgImage")));
            this.bar_edit_font_color.Name = "bar_edit_font_color";
            // 
            // repository_edit_font_color
            // 
            resources.ApplyResources(this.repository_edit_font_color, "repository_edit_font_color");
            this.repository_edit_font_color.AutomaticColor = System.Drawing.Color.Black;
            this.repository_edit_font_color.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repository_edit_font_color.Buttons"))))});
            this.repository_edit_font_color.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repository_edit_font_color.Name = "repository_edit_font_color";
            // 
            // bar_btn_font_bold
            // 
            resources.ApplyResources(this.bar_btn_font_bold, "bar_btn_font_bold");
            this.bar_btn_font_bold.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bar_btn_font_bold.Id = 145;
            this.bar_btn_font_bold.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_bold.ImageOptions.Image")));
            this.bar_btn_font_bold.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_font_bold.ImageOptions.ImageIndex")));
            this.bar_btn_font_bold.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_bold.ImageOptions.LargeImage")));
            this.bar_btn_font_bold.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_font_bold.ImageOptions.LargeImageIndex")));
            this.bar_btn_font_bold.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_font_bold.ImageOptions.SvgImage")));
            this.bar_btn_font_bold.Name = "bar_btn_font_bold";
            this.bar_btn_font_bold.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bar_btn_font_bold.Tag = "font_bold";
            // 
            // bar_btn_font_italic
            // 
            resources.ApplyResources(this.bar_btn_font_italic, "bar_btn_font_italic");
            this.bar_btn_font_italic.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bar_btn_font_italic.Id = 146;
            this.bar_btn_font_italic.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_italic.ImageOptions.Image")));
            this.bar_btn_font_italic.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_font_italic.ImageOptions.ImageIndex")));
            this.bar_btn_font_italic.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_italic.ImageOptions.LargeImage")));
            this.bar_btn_font_italic.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_font_italic.ImageOptions.LargeImageIndex")));
            this.bar_btn_font_italic.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_font_italic.ImageOptions.SvgImage")));
            this.bar_btn_font_italic.Name = "bar_btn_font_italic";
            this.bar_btn_font_italic.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bar_btn_font_italic.Tag = "font_italic";
            // 
            // bar_btn_font_underline
            // 
            resources.ApplyResources(this.bar_btn_font_underline, "bar_btn_font_underline");
            this.bar_btn_font_underline.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bar_btn_font_underline.Id = 147;
            this.bar_btn_font_underline.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_underline.ImageOptions.Image")));
            this.bar_btn_font_underline.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_font_underline.ImageOptions.ImageIndex")));
            this.bar_btn_font_underline.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_underline.ImageOptions.LargeImage")));
            this.bar_btn_font_underline.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_font_underline.ImageOptions.LargeImageIndex")));
            this.bar_btn_font_underline.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_font_underline.ImageOptions.SvgImage")));
            this.bar_btn_font_underline.Name = "bar_btn_font_underline";
            this.bar_btn_font_underline.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bar_btn_font_underline.Tag = "font_underline";
            // 
            // bar_btn_font_strikeout
            // 
            resources.ApplyResources(this.bar_btn_font_strikeout, "bar_btn_font_strikeout");
            this.bar_btn_font_strikeout.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bar_btn_font_strikeout.Id = 148;
            this.bar_btn_font_strikeout.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_strikeout.ImageOptions.Image")));
            this.bar_btn_font_strikeout.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_font_strikeout.ImageOptions.ImageIndex")));
            this.bar_btn_font_strikeout.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_strikeout.ImageOptions.LargeImage")));
            this.bar_btn_font_strikeout.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_font_strikeout.ImageOptions.LargeImageIndex")));
            this.bar_btn_font_strikeout.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_font_strikeout.ImageOptions.SvgImage")));
            this.bar_btn_font_strikeout.Name = "bar_btn_font_strikeout";
            this.bar_btn_font_strikeout.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bar_btn_font_strikeout.Tag = "font_strikeout";
            // 
            // bar_btn_font_size_down
            // 
            resources.ApplyResources(this.bar_btn_font_size_down, "bar_btn_font_size_down");
            this.bar_btn_font_size_down.Id = 149;
            this.bar_btn_font_size_down.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_size_down.ImageOptions.Image")));
            this.bar_btn_font_size_down.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_font_size_down.ImageOptions.ImageIndex")));
            this.bar_btn_font_size_down.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_size_down.ImageOptions.LargeImage")));
            this.bar_btn_font_size_down.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_font_size_down.ImageOptions.LargeImageIndex")));
            this.bar_btn_font_size_down.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_font_size_down.ImageOptions.SvgImage")));
            this.bar_btn_font_size_down.Name = "bar_btn_font_size_down";
            this.bar_btn_font_size_down.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bar_btn_font_size_down.Tag = "font_size_down";
            // 
            // bar_btn_font_size_up
            // 
            resources.ApplyResources(this.bar_btn_font_size_up, "bar_btn_font_size_up");
            this.bar_btn_font_size_up.Id = 150;
            this.bar_btn_font_size_up.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_size_up.ImageOptions.Image")));
            this.bar_btn_font_size_up.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_font_size_up.ImageOptions.ImageIndex")));
            this.bar_btn_font_size_up.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_font_size_up.ImageOptions.LargeImage")));
            this.bar_btn_font_size_up.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_font_size_up.ImageOptions.LargeImageIndex")));
            this.bar_btn_font_size_up.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_font_size_up.ImageOptions.SvgImage")));
            this.bar_btn_font_size_up.Name = "bar_btn_font_size_up";
            this.bar_btn_font_size_up.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            this.bar_btn_font_size_up.Tag = "font_size_up";
            // 
            // bar_btn_add_image
            // 
            resources.ApplyResources(this.bar_btn_add_image, "bar_btn_add_image");
            this.bar_btn_add_image.Id = 151;
            this.bar_btn_add_image.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_image.ImageOptions.Image")));
        }
    }
}

/*
 * Configures the package editor's ribbon items from the control's resource file. For each button
 * it applies localized resources and loads images, then assigns its Id, Name and, for most
 * buttons, a Tag string naming the command. The stroke colour, thickness and pattern items get
 * repository editors. The align, sort, group and grip-point menus are filled with links to their
 * child buttons. New and open project get Ctrl+N and Ctrl+O shortcuts.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// using Lemonade.CadSystem; (no file declares this namespace)
// using Lemonade.CadSystem.CadBaseClasses; (no file declares this namespace)
// using Lemonade.CadSystem.CadBaseClasses.Controls.Cad; (no file declares this namespace)
// using Lemonade.CadSystem.CadBaseClasses.Controls.Cad.Delegates; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)

// using CircuitDesignPackage.Containers; (no file declares this namespace)
using CircuitDesignPackage;
// using PackageManage; (no file declares this namespace)

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
// using cDesign = CircuitDesignPresentor.CircuitDesign; (no file declares this type; the alias is not used)
// using pParameters = CircuitDesignPresentor.Package_Parameters; (no file declares this type; the alias is not used)
// using GetText = Localization.LocalizedStringExtension.GetLocalString; (no file declares this type; the alias is not used)
using LocalizationPackage;
// using Gui.Properties; (no file declares this namespace)
using DevExpress.XtraPrinting;
using DevExpress.XtraBars.Helpers;
// using Gui.Editor.Design; (no file declares this namespace)
using DevExpress.XtraPdfViewer;
// using Gui.IODevice; (no file declares this namespace)

// using CircuitDesignPackage.UndoRedo; (no file declares this namespace)
// using CircuitDesignPackage.Information; (no file declares this namespace)
using GuiLabs.Undo;
namespace Gui.Editor
{
    public partial class PackageEditor : XtraUserControl
    {
        /// <summary>
        /// Every field it touches must already be constructed, or the first member access throws.
        /// Resource keys are built from field names, so renaming a field without renaming its keys
        /// makes GetObject return null, and the int casts then throw.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageEditor));
            this.bar_btn_add_splice.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_splice.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_splice.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_splice.ImageOptions.SvgImage")));
            this.bar_btn_add_splice.Name = "bar_btn_add_splice";
            this.bar_btn_add_splice.Tag = "add_splice";
            resources.ApplyResources(this.bar_btn_add_twist, "bar_btn_add_twist");
            this.bar_btn_add_twist.Id = 6;
            this.bar_btn_add_twist.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_twist.ImageOptions.Image")));
            this.bar_btn_add_twist.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_twist.ImageOptions.ImageIndex")));
            this.bar_btn_add_twist.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_twist.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_twist.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_twist.ImageOptions.SvgImage")));
            this.bar_btn_add_twist.Name = "bar_btn_add_twist";
            this.bar_btn_add_twist.Tag = "add_twist";
            resources.ApplyResources(this.bar_btn_add_shield, "bar_btn_add_shield");
            this.bar_btn_add_shield.Id = 7;
            this.bar_btn_add_shield.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_shield.ImageOptions.Image")));
            this.bar_btn_add_shield.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_shield.ImageOptions.ImageIndex")));
            this.bar_btn_add_shield.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_shield.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_shield.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_shield.ImageOptions.SvgImage")));
            this.bar_btn_add_shield.Name = "bar_btn_add_shield";
            this.bar_btn_add_shield.Tag = "add_shield";
            resources.ApplyResources(this.bar_btn_add_coax, "bar_btn_add_coax");
            this.bar_btn_add_coax.Id = 8;
            this.bar_btn_add_coax.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_coax.ImageOptions.Image")));
            this.bar_btn_add_coax.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_coax.ImageOptions.ImageIndex")));
            this.bar_btn_add_coax.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_coax.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_coax.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_coax.ImageOptions.SvgImage")));
            this.bar_btn_add_coax.Name = "bar_btn_add_coax";
            this.bar_btn_add_coax.Tag = "add_coax";
            resources.ApplyResources(this.bar_btn_add_pin, "bar_btn_add_pin");
            this.bar_btn_add_pin.Id = 9;
            this.bar_btn_add_pin.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_pin.ImageOptions.Image")));
            this.bar_btn_add_pin.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_pin.ImageOptions.ImageIndex")));
            this.bar_btn_add_pin.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_pin.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_pin.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_pin.ImageOptions.SvgImage")));
            this.bar_btn_add_pin.Name = "bar_btn_add_pin";
            this.bar_btn_add_pin.Tag = "add_pin";
            resources.ApplyResources(this.bar_btn_make_silver_plate, "bar_btn_make_silver_plate");
            this.bar_btn_make_silver_plate.Id = 10;
            this.bar_btn_make_silver_plate.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_make_silver_plate.ImageOptions.Image")));
            this.bar_btn_make_silver_plate.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_make_silver_plate.ImageOptions.ImageIndex")));
            this.bar_btn_make_silver_plate.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_make_silver_plate.ImageOptions.LargeImageIndex")));
            this.bar_btn_make_silver_plate.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_make_silver_plate.ImageOptions.SvgImage")));
            this.bar_btn_make_silver_plate.Name = "bar_btn_make_silver_plate";
            this.bar_btn_make_silver_plate.Tag = "make_plate_silver";
            resources.ApplyResources(this.bar_btn_make_gold_plate, "bar_btn_make_gold_plate");
            this.bar_btn_make_gold_plate.Id = 11;
            this.bar_btn_make_gold_plate.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_make_gold_plate.ImageOptions.Image")));
            this.bar_btn_make_gold_plate.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_make_gold_plate.ImageOptions.ImageIndex")));
            this.bar_btn_make_gold_plate.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_make_gold_plate.ImageOptions.LargeImageIndex")));
            this.bar_btn_make_gold_plate.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_make_gold_plate.ImageOptions.SvgImage")));
            this.bar_btn_make_gold_plate.Name = "bar_btn_make_gold_plate";
            this.bar_btn_make_gold_plate.Tag = "make_plate_gold";
            resources.ApplyResources(this.bar_btn_add_device, "bar_btn_add_device");
            this.bar_btn_add_device.Id = 12;
            this.bar_btn_add_device.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_device.ImageOptions.Image")));
            this.bar_btn_add_device.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_device.ImageOptions.ImageIndex")));
            this.bar_btn_add_device.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_device.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_device.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_device.ImageOptions.SvgImage")));
            this.bar_btn_add_device.Name = "bar_btn_add_device";
            this.bar_btn_add_device.Tag = "add_device";
            resources.ApplyResources(this.bar_btn_add_plug, "bar_btn_add_plug");
            this.bar_btn_add_plug.Id = 13;
            this.bar_btn_add_plug.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_plug.ImageOptions.Image")));
            this.bar_btn_add_plug.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_plug.ImageOptions.ImageIndex")));
            this.bar_btn_add_plug.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_plug.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_plug.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_plug.ImageOptions.SvgImage")));
            this.bar_btn_add_plug.Name = "bar_btn_add_plug";
            this.bar_btn_add_plug.Tag = "add_plug";
            resources.ApplyResources(this.bar_btn_add_inline, "bar_btn_add_inline");
            this.bar_btn_add_inline.Id = 14;
            this.bar_btn_add_inline.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_inline.ImageOptions.Image")));
            this.bar_btn_add_inline.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_inline.ImageOptions.ImageIndex")));
            this.bar_btn_add_inline.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_inline.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_inline.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_inline.ImageOptions.SvgImage")));
            this.bar_btn_add_inline.Name = "bar_btn_add_inline";
            this.bar_btn_add_inline.Tag = "add_inline";
            resources.ApplyResources(this.bar_btn_add_table, "bar_btn_add_table");
            this.bar_btn_add_table.Id = 15;
            this.bar_btn_add_table.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_table.ImageOptions.Image")));
            this.bar_btn_add_table.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_table.ImageOptions.ImageIndex")));
            this.bar_btn_add_table.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_table.ImageOptions.LargeImage")));
            this.bar_btn_add_table.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_table.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_table.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_table.ImageOptions.SvgImage")));
            this.bar_btn_add_table.Name = "bar_btn_add_table";
            this.bar_btn_add_table.Tag = "add_table";
            resources.ApplyResources(this.bar_btn_add_text, "bar_btn_add_text");
            this.bar_btn_add_text.Id = 16;
            this.bar_btn_add_text.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_text.ImageOptions.Image")));
            this.bar_btn_add_text.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_text.ImageOptions.ImageIndex")));
            this.bar_btn_add_text.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_text.ImageOptions.LargeImage")));
            this.bar_btn_add_text.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_text.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_text.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_text.ImageOptions.SvgImage")));
            this.bar_btn_add_text.Name = "bar_btn_add_text";
            this.bar_btn_add_text.Tag = "add_text";
            resources.ApplyResources(this.bar_btn_set_stroke_color, "bar_btn_set_stroke_color");
            this.bar_btn_set_stroke_color.Edit = this.repositoryItemColorEdit1;
            this.bar_btn_set_stroke_color.Id = 20;
            this.bar_btn_set_stroke_color.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_set_stroke_color.ImageOptions.Image")));
            this.bar_btn_set_stroke_color.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_set_stroke_color.ImageOptions.ImageIndex")));
            this.bar_btn_set_stroke_color.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_set_stroke_color.ImageOptions.LargeImage")));
            this.bar_btn_set_stroke_color.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_set_stroke_color.ImageOptions.LargeImageIndex")));
            this.bar_btn_set_stroke_color.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_set_stroke_color.ImageOptions.SvgImage")));
            this.bar_btn_set_stroke_color.Name = "bar_btn_set_stroke_color";
            resources.ApplyResources(this.repositoryItemColorEdit1, "repositoryItemColorEdit1");
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemColorEdit1.Buttons")))),
            });
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            resources.ApplyResources(this.bar_btn_set_stroke_thickness, "bar_btn_set_stroke_thickness");
            this.bar_btn_set_stroke_thickness.Edit = this.repositoryItemComboBox1;
            this.bar_btn_set_stroke_thickness.Id = 21;
            this.bar_btn_set_stroke_thickness.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_set_stroke_thickness.ImageOptions.Image")));
            this.bar_btn_set_stroke_thickness.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_set_stroke_thickness.ImageOptions.ImageIndex")));
            this.bar_btn_set_stroke_thickness.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_set_stroke_thickness.ImageOptions.LargeImageIndex")));
            this.bar_btn_set_stroke_thickness.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_set_stroke_thickness.ImageOptions.SvgImage")));
            this.bar_btn_set_stroke_thickness.Name = "bar_btn_set_stroke_thickness";
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons")))),
            });
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            resources.ApplyResources(this.bar_btn_set_stroke_pattern, "bar_btn_set_stroke_pattern");
            this.bar_btn_set_stroke_pattern.Edit = this.repositoryItemComboBox2;
            this.bar_btn_set_stroke_pattern.Id = 22;
            this.bar_btn_set_stroke_pattern.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_set_stroke_pattern.ImageOptions.Image")));
            this.bar_btn_set_stroke_pattern.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_set_stroke_pattern.ImageOptions.ImageIndex")));
            this.bar_btn_set_stroke_pattern.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_set_stroke_pattern.ImageOptions.LargeImageIndex")));
            this.bar_btn_set_stroke_pattern.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_set_stroke_pattern.ImageOptions.SvgImage")));
            this.bar_btn_set_stroke_pattern.Name = "bar_btn_set_stroke_pattern";
            resources.ApplyResources(this.repositoryItemComboBox2, "repositoryItemComboBox2");
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox2.Buttons")))),
            });
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            resources.ApplyResources(this.barsub_btn_align, "barsub_btn_align");
            this.barsub_btn_align.Id = 30;
            this.barsub_btn_align.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barsub_btn_align.ImageOptions.Image")));
            this.barsub_btn_align.ImageOptions.ImageIndex = ((int)(resources.GetObject("barsub_btn_align.ImageOptions.ImageIndex")));
            this.barsub_btn_align.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barsub_btn_align.ImageOptions.LargeImage")));
            this.barsub_btn_align.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barsub_btn_align.ImageOptions.LargeImageIndex")));
            this.barsub_btn_align.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barsub_btn_align.ImageOptions.SvgImage")));
            this.barsub_btn_align.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bar_btn_align_left, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_align_vertical_center),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_align_right),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_align_top),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_align_horizontal_center),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_align_bottom)});
            this.barsub_btn_align.Name = "barsub_btn_align";
            this.barsub_btn_align.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            resources.ApplyResources(this.bar_btn_align_left, "bar_btn_align_left");
            this.bar_btn_align_left.Id = 32;
            this.bar_btn_align_left.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_left.ImageOptions.Image")));
            this.bar_btn_align_left.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_align_left.ImageOptions.ImageIndex")));
            this.bar_btn_align_left.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_left.ImageOptions.LargeImage")));
            this.bar_btn_align_left.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_align_left.ImageOptions.LargeImageIndex")));
            this.bar_btn_align_left.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_align_left.ImageOptions.SvgImage")));
            this.bar_btn_align_left.Name = "bar_btn_align_left";
            this.bar_btn_align_left.Tag = "align_left";
            resources.ApplyResources(this.bar_btn_align_vertical_center, "bar_btn_align_vertical_center");
            this.bar_btn_align_vertical_center.Id = 33;
            this.bar_btn_align_vertical_center.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_vertical_center.ImageOptions.Image")));
            this.bar_btn_align_vertical_center.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_align_vertical_center.ImageOptions.ImageIndex")));
            this.bar_btn_align_vertical_center.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_vertical_center.ImageOptions.LargeImage")));
            this.bar_btn_align_vertical_center.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_align_vertical_center.ImageOptions.LargeImageIndex")));
            this.bar_btn_align_vertical_center.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_align_vertical_center.ImageOptions.SvgImage")));
            this.bar_btn_align_vertical_center.Name = "bar_btn_align_vertical_center";
            this.bar_btn_align_vertical_center.Tag = "align_vertical_center";
            resources.ApplyResources(this.bar_btn_align_right, "bar_btn_align_right");
            this.bar_btn_align_right.Id = 34;
            this.bar_btn_align_right.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_right.ImageOptions.Image")));
            this.bar_btn_align_right.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_align_right.ImageOptions.ImageIndex")));
            this.bar_btn_align_right.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_right.ImageOptions.LargeImage")));
            this.bar_btn_align_right.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_align_right.ImageOptions.LargeImageIndex")));
            this.bar_btn_align_right.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_align_right.ImageOptions.SvgImage")));
            this.bar_btn_align_right.Name = "bar_btn_align_right";
            this.bar_btn_align_right.Tag = "align_right";
            resources.ApplyResources(this.bar_btn_align_top, "bar_btn_align_top");
            this.bar_btn_align_top.Id = 35;
            this.bar_btn_align_top.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_top.ImageOptions.Image")));
            this.bar_btn_align_top.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_align_top.ImageOptions.ImageIndex")));
            this.bar_btn_align_top.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_top.ImageOptions.LargeImage")));
            this.bar_btn_align_top.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_align_top.ImageOptions.LargeImageIndex")));
            this.bar_btn_align_top.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_align_top.ImageOptions.SvgImage")));
            this.bar_btn_align_top.Name = "bar_btn_align_top";
            this.bar_btn_align_top.Tag = "align_top";
            resources.ApplyResources(this.bar_btn_align_horizontal_center, "bar_btn_align_horizontal_center");
            this.bar_btn_align_horizontal_center.Id = 36;
            this.bar_btn_align_horizontal_center.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_horizontal_center.ImageOptions.Image")));
            this.bar_btn_align_horizontal_center.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_align_horizontal_center.ImageOptions.ImageIndex")));
            this.bar_btn_align_horizontal_center.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_horizontal_center.ImageOptions.LargeImage")));
            this.bar_btn_align_horizontal_center.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_align_horizontal_center.ImageOptions.LargeImageIndex")));
            this.bar_btn_align_horizontal_center.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_align_horizontal_center.ImageOptions.SvgImage")));
            this.bar_btn_align_horizontal_center.Name = "bar_btn_align_horizontal_center";
            this.bar_btn_align_horizontal_center.Tag = "align_horizontal_center";
            resources.ApplyResources(this.bar_btn_align_bottom, "bar_btn_align_bottom");
            this.bar_btn_align_bottom.Id = 37;
            this.bar_btn_align_bottom.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_bottom.ImageOptions.Image")));
            this.bar_btn_align_bottom.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_align_bottom.ImageOptions.ImageIndex")));
            this.bar_btn_align_bottom.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_align_bottom.ImageOptions.LargeImage")));
            this.bar_btn_align_bottom.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_align_bottom.ImageOptions.LargeImageIndex")));
            this.bar_btn_align_bottom.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_align_bottom.ImageOptions.SvgImage")));
            this.bar_btn_align_bottom.Name = "bar_btn_align_bottom";
            this.bar_btn_align_bottom.Tag = "align_bottom";
            resources.ApplyResources(this.barsub_btn_sort, "barsub_btn_sort");
            this.barsub_btn_sort.Id = 38;
            this.barsub_btn_sort.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barsub_btn_sort.ImageOptions.Image")));
            this.barsub_btn_sort.ImageOptions.ImageIndex = ((int)(resources.GetObject("barsub_btn_sort.ImageOptions.ImageIndex")));
            this.barsub_btn_sort.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barsub_btn_sort.ImageOptions.LargeImage")));
            this.barsub_btn_sort.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barsub_btn_sort.ImageOptions.LargeImageIndex")));
            this.barsub_btn_sort.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barsub_btn_sort.ImageOptions.SvgImage")));
            this.barsub_btn_sort.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_bring_most_front),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_send_to_most_back),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_bring_front),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_send_to_back)});
            this.barsub_btn_sort.Name = "barsub_btn_sort";
            this.barsub_btn_sort.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            resources.ApplyResources(this.bar_btn_bring_most_front, "bar_btn_bring_most_front");
            this.bar_btn_bring_most_front.Id = 40;
            this.bar_btn_bring_most_front.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_bring_most_front.ImageOptions.Image")));
            this.bar_btn_bring_most_front.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_bring_most_front.ImageOptions.ImageIndex")));
            this.bar_btn_bring_most_front.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_bring_most_front.ImageOptions.LargeImage")));
            this.bar_btn_bring_most_front.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_bring_most_front.ImageOptions.LargeImageIndex")));
            this.bar_btn_bring_most_front.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_bring_most_front.ImageOptions.SvgImage")));
            this.bar_btn_bring_most_front.Name = "bar_btn_bring_most_front";
            this.bar_btn_bring_most_front.Tag = "bring_most_front";
            resources.ApplyResources(this.bar_btn_send_to_most_back, "bar_btn_send_to_most_back");
            this.bar_btn_send_to_most_back.Id = 42;
            this.bar_btn_send_to_most_back.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_send_to_most_back.ImageOptions.Image")));
            this.bar_btn_send_to_most_back.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_send_to_most_back.ImageOptions.ImageIndex")));
            this.bar_btn_send_to_most_back.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_send_to_most_back.ImageOptions.LargeImage")));
            this.bar_btn_send_to_most_back.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_send_to_most_back.ImageOptions.LargeImageIndex")));
            this.bar_btn_send_to_most_back.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_send_to_most_back.ImageOptions.SvgImage")));
            this.bar_btn_send_to_most_back.Name = "bar_btn_send_to_most_back";
            this.bar_btn_send_to_most_back.Tag = "send_most_back";
            resources.ApplyResources(this.bar_btn_bring_front, "bar_btn_bring_front");
            this.bar_btn_bring_front.Id = 39;
            this.bar_btn_bring_front.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_bring_front.ImageOptions.Image")));
            this.bar_btn_bring_front.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_bring_front.ImageOptions.ImageIndex")));
            this.bar_btn_bring_front.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_bring_front.ImageOptions.LargeImage")));
            this.bar_btn_bring_front.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_bring_front.ImageOptions.LargeImageIndex")));
            this.bar_btn_bring_front.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_bring_front.ImageOptions.SvgImage")));
            this.bar_btn_bring_front.Name = "bar_btn_bring_front";
            this.bar_btn_bring_front.Tag = "bring_front";
            resources.ApplyResources(this.bar_btn_send_to_back, "bar_btn_send_to_back");
            this.bar_btn_send_to_back.Id = 41;
            this.bar_btn_send_to_back.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_send_to_back.ImageOptions.Image")));
            this.bar_btn_send_to_back.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_send_to_back.ImageOptions.ImageIndex")));
            this.bar_btn_send_to_back.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_send_to_back.ImageOptions.LargeImage")));
            this.bar_btn_send_to_back.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_send_to_back.ImageOptions.LargeImageIndex")));
            this.bar_btn_send_to_back.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_send_to_back.ImageOptions.SvgImage")));
            this.bar_btn_send_to_back.Name = "bar_btn_send_to_back";
            this.bar_btn_send_to_back.Tag = "send_back";
            resources.ApplyResources(this.bar_btn_make_mirror, "bar_btn_make_mirror");
            this.bar_btn_make_mirror.Id = 43;
            this.bar_btn_make_mirror.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_make_mirror.ImageOptions.Image")));
            this.bar_btn_make_mirror.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_make_mirror.ImageOptions.ImageIndex")));
            this.bar_btn_make_mirror.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_make_mirror.ImageOptions.LargeImageIndex")));
            this.bar_btn_make_mirror.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_make_mirror.ImageOptions.SvgImage")));
            this.bar_btn_make_mirror.Name = "bar_btn_make_mirror";
            this.bar_btn_make_mirror.Tag = "mirror";
            resources.ApplyResources(this.bar_btn_make_rotation, "bar_btn_make_rotation");
            this.bar_btn_make_rotation.Id = 44;
            this.bar_btn_make_rotation.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_make_rotation.ImageOptions.Image")));
            this.bar_btn_make_rotation.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_make_rotation.ImageOptions.ImageIndex")));
            this.bar_btn_make_rotation.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_make_rotation.ImageOptions.LargeImageIndex")));
            this.bar_btn_make_rotation.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_make_rotation.ImageOptions.SvgImage")));
            this.bar_btn_make_rotation.Name = "bar_btn_make_rotation";
            this.bar_btn_make_rotation.Tag = "rotate";
            resources.ApplyResources(this.bar_btn_make_scale, "bar_btn_make_scale");
            this.bar_btn_make_scale.Id = 45;
            this.bar_btn_make_scale.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_make_scale.ImageOptions.Image")));
            this.bar_btn_make_scale.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_make_scale.ImageOptions.ImageIndex")));
            this.bar_btn_make_scale.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_make_scale.ImageOptions.LargeImageIndex")));
            this.bar_btn_make_scale.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_make_scale.ImageOptions.SvgImage")));
            this.bar_btn_make_scale.Name = "bar_btn_make_scale";
            this.bar_btn_make_scale.Tag = "scale";
            resources.ApplyResources(this.bar_btn_convert_shared, "bar_btn_convert_shared");
            this.bar_btn_convert_shared.Id = 52;
            this.bar_btn_convert_shared.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_convert_shared.ImageOptions.Image")));
            this.bar_btn_convert_shared.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_convert_shared.ImageOptions.ImageIndex")));
            this.bar_btn_convert_shared.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_convert_shared.ImageOptions.LargeImage")));
            this.bar_btn_convert_shared.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_convert_shared.ImageOptions.LargeImageIndex")));
            this.bar_btn_convert_shared.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_convert_shared.ImageOptions.SvgImage")));
            this.bar_btn_convert_shared.Name = "bar_btn_convert_shared";
            this.bar_btn_convert_shared.Tag = "convert_shared";
            resources.ApplyResources(this.barsub_btn_group, "barsub_btn_group");
            this.barsub_btn_group.Id = 53;
            this.barsub_btn_group.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barsub_btn_group.ImageOptions.Image")));
            this.barsub_btn_group.ImageOptions.ImageIndex = ((int)(resources.GetObject("barsub_btn_group.ImageOptions.ImageIndex")));
            this.barsub_btn_group.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barsub_btn_group.ImageOptions.LargeImage")));
            this.barsub_btn_group.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("barsub_btn_group.ImageOptions.LargeImageIndex")));
            this.barsub_btn_group.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barsub_btn_group.ImageOptions.SvgImage")));
            this.barsub_btn_group.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_group),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_ungroup)});
            this.barsub_btn_group.Name = "barsub_btn_group";
            this.barsub_btn_group.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            resources.ApplyResources(this.bar_btn_group, "bar_btn_group");
            this.bar_btn_group.Id = 54;
            this.bar_btn_group.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_group.ImageOptions.Image")));
            this.bar_btn_group.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_group.ImageOptions.ImageIndex")));
            this.bar_btn_group.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_group.ImageOptions.LargeImageIndex")));
            this.bar_btn_group.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_group.ImageOptions.SvgImage")));
            this.bar_btn_group.Name = "bar_btn_group";
            this.bar_btn_group.Tag = "group";
            resources.ApplyResources(this.bar_btn_ungroup, "bar_btn_ungroup");
            this.bar_btn_ungroup.Id = 55;
            this.bar_btn_ungroup.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_ungroup.ImageOptions.Image")));
            this.bar_btn_ungroup.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_ungroup.ImageOptions.ImageIndex")));
            this.bar_btn_ungroup.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_ungroup.ImageOptions.LargeImage")));
            this.bar_btn_ungroup.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_ungroup.ImageOptions.LargeImageIndex")));
            this.bar_btn_ungroup.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_ungroup.ImageOptions.SvgImage")));
            this.bar_btn_ungroup.Name = "bar_btn_ungroup";
            this.bar_btn_ungroup.Tag = "ungroup";
            resources.ApplyResources(this.bar_btn_grip_point, "bar_btn_grip_point");
            this.bar_btn_grip_point.Id = 65;
            this.bar_btn_grip_point.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_grip_point.ImageOptions.Image")));
            this.bar_btn_grip_point.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_grip_point.ImageOptions.ImageIndex")));
            this.bar_btn_grip_point.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_grip_point.ImageOptions.LargeImage")));
            this.bar_btn_grip_point.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_grip_point.ImageOptions.LargeImageIndex")));
            this.bar_btn_grip_point.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_grip_point.ImageOptions.SvgImage")));
            this.bar_btn_grip_point.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_add_grip_point),
            new DevExpress.XtraBars.LinkPersistInfo(this.bar_btn_rmv_grip_point)});
            this.bar_btn_grip_point.Name = "bar_btn_grip_point";
            resources.ApplyResources(this.bar_btn_add_grip_point, "bar_btn_add_grip_point");
            this.bar_btn_add_grip_point.Id = 66;
            this.bar_btn_add_grip_point.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_add_grip_point.ImageOptions.Image")));
            this.bar_btn_add_grip_point.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_add_grip_point.ImageOptions.ImageIndex")));
            this.bar_btn_add_grip_point.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_add_grip_point.ImageOptions.LargeImageIndex")));
            this.bar_btn_add_grip_point.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_add_grip_point.ImageOptions.SvgImage")));
            this.bar_btn_add_grip_point.Name = "bar_btn_add_grip_point";
            this.bar_btn_add_grip_point.Tag = "add_grippoint";
            resources.ApplyResources(this.bar_btn_rmv_grip_point, "bar_btn_rmv_grip_point");
            this.bar_btn_rmv_grip_point.Id = 67;
            this.bar_btn_rmv_grip_point.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_rmv_grip_point.ImageOptions.Image")));
            this.bar_btn_rmv_grip_point.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_rmv_grip_point.ImageOptions.ImageIndex")));
            this.bar_btn_rmv_grip_point.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_rmv_grip_point.ImageOptions.LargeImageIndex")));
            this.bar_btn_rmv_grip_point.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_rmv_grip_point.ImageOptions.SvgImage")));
            this.bar_btn_rmv_grip_point.Name = "bar_btn_rmv_grip_point";
            this.bar_btn_rmv_grip_point.Tag = "remove_grippoint";
            resources.ApplyResources(this.bar_btn_copy, "bar_btn_copy");
            this.bar_btn_copy.Id = 68;
            this.bar_btn_copy.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_copy.ImageOptions.Image")));
            this.bar_btn_copy.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_copy.ImageOptions.ImageIndex")));
            this.bar_btn_copy.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_copy.ImageOptions.LargeImage")));
            this.bar_btn_copy.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_copy.ImageOptions.LargeImageIndex")));
            this.bar_btn_copy.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_copy.ImageOptions.SvgImage")));
            this.bar_btn_copy.Name = "bar_btn_copy";
            this.bar_btn_copy.Tag = "copy";
            resources.ApplyResources(this.bar_btn_paste, "bar_btn_paste");
            this.bar_btn_paste.Id = 69;
            this.bar_btn_paste.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_paste.ImageOptions.Image")));
            this.bar_btn_paste.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_paste.ImageOptions.ImageIndex")));
            this.bar_btn_paste.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_paste.ImageOptions.LargeImage")));
            this.bar_btn_paste.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_paste.ImageOptions.LargeImageIndex")));
            this.bar_btn_paste.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_paste.ImageOptions.SvgImage")));
            this.bar_btn_paste.Name = "bar_btn_paste";
            this.bar_btn_paste.Tag = "paste";
            resources.ApplyResources(this.bar_btn_find, "bar_btn_find");
            this.bar_btn_find.Id = 70;
            this.bar_btn_find.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_find.ImageOptions.Image")));
            this.bar_btn_find.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_find.ImageOptions.ImageIndex")));
            this.bar_btn_find.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_find.ImageOptions.LargeImage")));
            this.bar_btn_find.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_find.ImageOptions.LargeImageIndex")));
            this.bar_btn_find.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_find.ImageOptions.SvgImage")));
            this.bar_btn_find.Name = "bar_btn_find";
            this.bar_btn_find.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bar_btn_find.Tag = "find";
            resources.ApplyResources(this.bar_btn_new_project, "bar_btn_new_project");
            this.bar_btn_new_project.Id = 71;
            this.bar_btn_new_project.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_new_project.ImageOptions.Image")));
            this.bar_btn_new_project.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_new_project.ImageOptions.ImageIndex")));
            this.bar_btn_new_project.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_new_project.ImageOptions.LargeImage")));
            this.bar_btn_new_project.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_new_project.ImageOptions.LargeImageIndex")));
            this.bar_btn_new_project.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_new_project.ImageOptions.SvgImage")));
            this.bar_btn_new_project.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control))));
            this.bar_btn_new_project.Name = "bar_btn_new_project";
            this.bar_btn_new_project.Tag = "new_project";
            resources.ApplyResources(this.bar_btn_open_project, "bar_btn_open_project");
            this.bar_btn_open_project.Id = 72;
            this.bar_btn_open_project.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_open_project.ImageOptions.Image")));
            this.bar_btn_open_project.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_open_project.ImageOptions.ImageIndex")));
            this.bar_btn_open_project.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_open_project.ImageOptions.LargeImage")));
            this.bar_btn_open_project.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("bar_btn_open_project.ImageOptions.LargeImageIndex")));
            this.bar_btn_open_project.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("bar_btn_open_project.ImageOptions.SvgImage")));
            this.bar_btn_open_project.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control))));
            this.bar_btn_open_project.Name = "bar_btn_open_project";
            this.bar_btn_open_project.Tag = "open_project";
            resources.ApplyResources(this.bar_btn_save, "bar_btn_save");
            this.bar_btn_save.Id = 73;
            this.bar_btn_save.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bar_btn_save.ImageOptions.Image")));
            this.bar_btn_save.ImageOptions.ImageIndex = ((int)(resources.GetObject("bar_btn_save.ImageOptions.ImageIndex")));
            this.bar_btn_save.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bar_btn_save.ImageOptions.LargeImage")));
        }
    }
}

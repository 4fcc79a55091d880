/*
 * Wires the ribbon's font, line and canvas items to handlers that build and run change commands
 * against CurrentDesign. The text handlers first narrow the current selection to IText figures.
 * The size and family handlers go further and keep only texts whose value would actually change,
 * and they skip the command when none remain. The back-color and grid-step galleries keep a single
 * checked item themselves. They undo the switch when the presenter is not in selection mode. Each
 * change is stored over the network before the open designs are updated and redrawn.
 */
using CircuitDesignCommands;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.ExtendLayer;
using CircuitDesignPresentor.Gui.Graphic;
using CircuitDesignPresentor.Network;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using ZenbeNex;
using ZenbeNex.Kernel;
using LocalizationPackage;
using NetDataPkg;
using ProjectSystem.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ProjectSystem
{
    public class MainMenuController:CmdMgr
    {
        private readonly MenuGuis _menus;

        public MainMenuController(IApp app)
            :base(app)
        {
            // The app must be an AboveApp, because the menu items are taken from its Guis.
            _menus = (app as AboveApp).Guis.MainMenus;
            // The three preview items start with a backward-diagonal hatched image. The pattern
            // and thickness handlers later replace theirs with the chosen image.
            _menus.ShowLinePatternImageItem.EditValue = GraphicsUtil.CreateHatchedRectImage(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal);
            _menus.ShowLineThicknessImageItem.EditValue = GraphicsUtil.CreateHatchedRectImage(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal);
            _menus.ShowLineColorImageItem.EditValue = GraphicsUtil.CreateHatchedRectImage(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal);

            // Each subscription is guarded, so a menu item that is absent is just not wired.
            if (_menus.FontSizeUpItem != null) _menus.FontSizeUpItem.ItemClick += FontSizeUpItem_ItemClick;
            if (_menus.FontSizeDownItem != null) _menus.FontSizeDownItem.ItemClick += FontSizeDownItem_ItemClick; 
            if (_menus.RepositoryFontFamilyEdit != null) _menus.RepositoryFontFamilyEdit.SelectedIndexChanged += FontEdit_SelectedIndexChanged;
            if (_menus.RepositoryFontSizeEdit != null) _menus.RepositoryFontSizeEdit.KeyDown += FontSizeEdit_KeyDown;
            if (_menus.RepositoryFontColorEdit != null) _menus.RepositoryFontColorEdit.ColorChanged += FontColorEdit_ColorChanged;

            if (_menus.LineThicknessDropDownItem != null) _menus.LineThicknessDropDownItem.DropDownMenuClick += LineThicknessDropDownItem_DropDownMenuClick;
            if (_menus.LinePatternDropDownItem != null) _menus.LinePatternDropDownItem.DropDownMenuClick += LinePatternDropDownItem_DropDownMenuClick;
            if (_menus.LineColorEditItem != null) _menus.LineColorEditItem.ColorChanged += LineColorEditItem_ColorChanged;

            if (_menus.BackColorGalleryItem != null) _menus.BackColorGalleryItem.GalleryItemClick += BackColorGalleryItem_GalleryItemClick;
            if (_menus.GridStepGalleryItem != null) _menus.GridStepGalleryItem.GalleryItemClick += GridStepGalleryItem_GalleryItemClick;
        }

        private void FontSizeUpItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The command's Run reads its design, so nothing is done while no design is open.
            if (CurrentDesign == null) return;
            // The command gets the IText figures currently selected in the design.
            ChangeFontSizeUpCommand cmd = new ChangeFontSizeUpCommand(CurrentDesign, Texts());
            cmd.Run();
        }

        private void FontSizeDownItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CurrentDesign == null) return;
            ChangeFontSizeDownCommand cmd = new ChangeFontSizeDownCommand(CurrentDesign, Texts());
            cmd.Run();
        }

        private void FontColorEdit_ColorChanged(object sender, EventArgs e)
        {
            // The new color is read from the sending ColorPickEdit, and a different sender is
            // ignored.
            var colorPickEdit = sender as ColorPickEdit;
            if (colorPickEdit == null) return;
            ChangeTextFontColorCommand cmd = new ChangeTextFontColorCommand(CurrentDesign, colorPickEdit.Color);
            cmd.Run();
        }

        private void LinePatternDropDownItem_DropDownMenuClick(object sender, EventArgs e) 
        {
            LinePatternBarButtonItem item = sender as LinePatternBarButtonItem;
            // The preview image is updated before the command runs.
            if (item == null) return;
            (_app as AboveApp).Guis.MainMenus.ShowLinePatternImageItem.EditValue = item.SelectedLinePatternImage;
            ChangeLinePatternCommand cmd = new ChangeLinePatternCommand(CurrentDesign, item.SelectedLinePattern);
            cmd.Run();
        }

        private void LineThicknessDropDownItem_DropDownMenuClick(object sender, EventArgs e)
        {
            LineThicknessBarButtonItem item = sender as LineThicknessBarButtonItem;
            // The preview image is updated before the command runs.
            if (item == null) return;
            (_app as AboveApp).Guis.MainMenus.ShowLineThicknessImageItem.EditValue = item.SelectedLineThicknessImage;
            ChangeLineThicknessCommand cmd = new ChangeLineThicknessCommand(CurrentDesign, item.SelectedLineThickness);
            cmd.Run();
        }

        private void LineColorEditItem_ColorChanged(object sender, EventArgs e)
        {
            System.Drawing.Color color = (sender as ColorPickEdit).Color;
            // The picked color also becomes the edit item's automatic color.
            _menus.LineColorEditItem.AutomaticColor = color;
            ChangeLineColorCommand cmd = new ChangeLineColorCommand(CurrentDesign, color);
            cmd.Run();
        }

        private void BackColorGalleryItem_GalleryItemClick(object sender, GalleryItemClickEventArgs e)
        {
            // Without an open design the gallery's check state is left untouched.
            if (CurrentDesign == null) return;
            GalleryItem uncheckedItem = null;
            // All other checked items in every group are unchecked. The last one is remembered so
            // the switch can be undone.
            foreach(GalleryItemGroup grp in e.Gallery.Groups)
            {
                foreach(GalleryItem galleryItem in grp.Items)
                {
                    if (galleryItem.Checked && galleryItem != e.Item) 
                    { 
                        galleryItem.Checked = false;
                        uncheckedItem = galleryItem;
                    }
                }
            }
            e.Item.Checked = true;

            // Moving the check away from another item is refused unless the CAD control is in
            // selection mode. In that case an alert is printed and the old check is restored.
            if (uncheckedItem != null && uncheckedItem != e.Item)
            {
                if (CurrentDesign != null)
                {
                    if ((CurrentDesign.Presentor as ZenbeNex.CadControl).IsSelectionMode == false)
                    {
                        _app.AppendOutputTxt(MenuStrings.DropDownChecked_Alert);
                        e.Item.Checked = false;
                        uncheckedItem.Checked = true;
                        return;
                    }
                }
            }

            // The clicked item's Caption is the canvas color key, and it is stored for the
            // project's user first. If that fails, nothing local changes.
            if (CurrentDesign.Project == null) return;
            bool result = CircuitDesignPresentor.Network.NetObjUpdater.UpdateUserCanvasColorKey(CurrentDesign.Project.Id, e.Item.Caption);
            if (!result) return;

            // The project's pen colors are set before each live design is converted and fully
            // re-rendered.
            CircuitDesignPresentor.GraphicsConfig.GraphicsConfigHelper.SetPenColors(CurrentDesign.Project.Setting, e.Item.Caption);

            foreach (ICircuitDesign design in CurrentDesign.Project.LiveDesigns)
            {
                // Designs the project no longer reports as live are skipped.
                if (CurrentDesign.Project.ContainsLiveDesign(design.Id) == false) continue;
                CircuitDesignPresentor.Util.CircuitCanvasColorConvertor convertor
                    = new CircuitDesignPresentor.Util.CircuitCanvasColorConvertor(design, e.Item.Caption, null);
                convertor.Do(true);
                convertor.RenderAll();
            }
        }

        private void GridStepGalleryItem_GalleryItemClick(object sender, GalleryItemClickEventArgs e)
        {
            if (CurrentDesign == null) return;
            // The design is captured once, so every later step works on the same design.
            ICircuitDesign design = CurrentDesign;

            GalleryItem uncheckedItem = null;
            foreach (GalleryItemGroup grp in e.Gallery.Groups)
            {
                foreach (GalleryItem galleryItem in grp.Items)
                {
                    if (galleryItem.Checked && galleryItem != e.Item)
                    {
                        galleryItem.Checked = false;
                        uncheckedItem = galleryItem;
                    }
                }
            }

            if (uncheckedItem != null && uncheckedItem != e.Item)
            {
                if (design != null)
                {
                    // When the presenter is not a CadControl, the selection-mode check is skipped
                    // and the new step is applied.
                    if (design.Presentor as ZenbeNex.CadControl != null)
                    {
                        if ((design.Presentor as ZenbeNex.CadControl).IsSelectionMode == false)
                        {
                            _app.AppendOutputTxt(MenuStrings.DropDownChecked_Alert);
                            e.Item.Checked = false;
                            uncheckedItem.Checked = true;
                            return;
                        }
                    }
                }
            }

            e.Item.Checked = true;
            if (design.Sheet == null) return;

            // The caption is parsed as an integer and used for both axes. For example, the caption
            // "10" sets GridStepX and GridStepY to 10.
            int gridStep = Convert.ToInt32(e.Item.Caption);

            string sheetId = design.Sheet.Id;
            string domain = AccessConfigService.AccessConfiguration.Domain;
            string module = AccessConfigService.AccessConfiguration.ActiveModule;
            string dbNm = DatabaseNames.GetName(domain, module);
            // The sheet is read fresh from the database named by the configured domain and active
            // module. The edit message then carries that stored sheet with the new step.
            CircuitSheet sheet = CircuitDesignPresentor.Network.NetObjGetter.FindDocument<CircuitSheet>(dbNm, CollectionNames.CircuitSheet, sheetId, null);
            if (sheet == null) return;
            sheet.GridStepX = gridStep;
            sheet.GridStepY = gridStep;

            NMCDiagramEdit nmc = new CircuitDesignPresentor.Network.NMCDiagramEdit(null,null, sheet, null, null);
            bool result = false;
            // The in-memory sheet, the snap offsets and the grid layer change only when the send
            // reports success.
            NetObjUtil.Send(nmc, true, out result);
            if(result == false) return;
            design.Sheet.GridStepX = gridStep;
            design.Sheet.GridStepY = gridStep;

            design.Presentor.SelectionService.FigureMoveOffset.GridX = gridStep;
            design.Presentor.SelectionService.FigureMoveOffset.GridY = gridStep;

            ILayer layer = AppHelper.GetLayer(design, CircuitLayerCategory.CircuitGridLayer);
            // If the design has no grid layer, the sheet and snapping are already updated, but the
            // GUI status and redraw are skipped.
            if (layer == null) return;
            CircuitGridLayer grid = layer as CircuitGridLayer;
            if (grid == null) return;
            grid.GridStepX = gridStep;
            grid.GridStepY = gridStep;

            _app.SetGridGuiStatus(gridStep);
            design.Presentor.View.RenderAll(false);
        }

        private void FontSizeEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Return key applies the typed size.
            if (e.KeyCode == Keys.Return)
            {
                var textEdit = sender as TextEdit;
                if (textEdit == null) return;

                double fontSize = 0;
                // Text that does not parse as a number, or a size of zero or less, is rejected
                // with a message and no command runs.
                if(double.TryParse(textEdit.Text, out fontSize) == false)
                {
                    _app.AppendOutputTxt(MenuStrings.Font_NotNumberFormat);
                    return;
                }
                if(fontSize <= 0 )
                {
                    _app.AppendOutputTxt(MenuStrings.Font_NotZeroOrNegativeNumber);
                    return;
                }

                // Only texts whose height differs from the new size by more than the app tolerance
                // are kept. For example, with tolerance 0.01, a height of 3.5 and an entered 3.5,
                // the text is excluded. If none remain, nothing runs.
                List<IFigure> selectTexts = SizeChangableSelectedTexts(fontSize);
                if (selectTexts.Count == 0) return;

                ChangeFontSizeCommand cmd = new ChangeFontSizeCommand(CurrentDesign, selectTexts, fontSize);
                cmd.Run();
            }
        }

        private void FontEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            FontEdit fontEdit = sender as FontEdit;
            if (fontEdit == null) return;
            string fontFamily = fontEdit.SelectedItem as string;
            ChangeTextFont(fontFamily);
        }

        private void ChangeTextFont(string fontFamily)
        {
            // A null or empty family name leaves the texts unchanged.
            if (string.IsNullOrEmpty(fontFamily)) return;
            List<IFigure> selectTexts = FontChangableSelectedTexts(fontFamily);
            if (selectTexts.Count == 0) return;
            ChangeFontFaimilyCommand cmd = new ChangeFontFaimilyCommand(CurrentDesign, selectTexts, fontFamily);
            cmd.Run();
        }

        /// <summary>
        /// Returns the selected texts whose font family differs from fontFamily, compared with
        /// ordinal string.Equals. It returns an empty list when no design is open or nothing is
        /// selected.
        /// </summary>
        private List<IFigure> FontChangableSelectedTexts(string fontFamily)
        {
            List<IFigure> retTexts = new List<IFigure>();
            if (CurrentDesign == null) return retTexts;

            List<IFigure> figures =  new List<IFigure>(CurrentDesign.Presentor.SelectionService.SelectionFigures.Values);
            if (figures.Count == 0) return retTexts;
            foreach (var fig in figures)
            {
                IText text = fig as IText;
                if (text == null) continue;

                if (fontFamily.Equals(text.FontFamilyName) == false) retTexts.Add(fig);
            }

            return retTexts;
        }

        /// <summary>
        /// Returns the selected texts whose height lies farther than the tolerance from fontSize.
        /// Non-text figures are dropped.
        /// </summary>
        private List<IFigure> SizeChangableSelectedTexts(double fontSize)
        {
            List<IFigure> retTexts = new List<IFigure>();
            if (CurrentDesign == null) return retTexts;

            List<IFigure> figures = new List<IFigure>(CurrentDesign.Presentor.SelectionService.SelectionFigures.Values);
            if (figures.Count == 0) return retTexts;
            var tolerence = CurrentDesign.App.Settings.Tolerence;
            foreach (var fig in figures)
            {
                IText text = fig as IText;
                if (text == null) continue;

                var effect = Math.Abs(fontSize - text.Height);
                if(effect > tolerence) retTexts.Add(fig);
            }

            return retTexts;
        }

        /// <summary>
        /// Returns every selected IText. CurrentDesign must not be null, and both callers return
        /// early when it is.
        /// </summary>
        private List<IFigure> Texts()
        {
            List<IFigure> retTexts = new List<IFigure>();
            List<IFigure> figures = new List<IFigure>(CurrentDesign.Presentor.SelectionService.SelectionFigures.Values);
            if (figures.Count == 0) return retTexts;
            foreach (var fig in figures)
            {
                IText text = fig as IText;
                if (text != null) retTexts.Add(fig);
            }
            return retTexts;
        }
    }
}

/*
 * Connects the main ribbon's font, line, canvas color and grid step controls to the design that is
 * currently open. The constructor puts a hatched placeholder in three preview items and attaches a
 * handler to each control that exists. The font and line handlers read the control's value, some
 * filter the selection down to text figures, and then run a command object against CurrentDesign.
 * The canvas color and grid step handlers keep one checked gallery item and refuse a change
 * outside selection mode. They save the new value through the network layer before applying it to
 * the local design and redrawing.
 */
namespace ProjectSystem
{
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.ColorPick.Popup;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using ZenbeNex.Kernel;
    using CircuitDesignPresentor.Gui.Graphic;
    using CircuitDesignCommands;
    using CircuitDesignPackage;
    using CircuitDesignPackage.Document;
    using CircuitDesignPresentor.Network;
    using CircuitDesignPresentor.ExtendLayer;
    using CircuitDesignPresentor.Util;
    using ZenbeNex;
    using LocalizationPackage;
    using NetDataPkg;
    
    using CircuitDesignPackage.Misc;
    using CircuitDesignPackage.Report;
    using CircuitDesignPackage.Setting;
    using CircuitDesignPresentor.GraphicsConfig;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    /// <summary>
    /// Handles the main menu's text, line, canvas color and grid step items.
    /// </summary>
    public class MainMenuController : CmdMgr
    {
        /// <summary>
        /// Menu controls taken from the application's GUI set when the controller is built; the
        /// handlers read their values and update their preview items.
        /// </summary>
        private readonly MenuGuis _menus;

        /// <summary>
        /// The app is cast to AboveApp to reach its GUI set. Each subscription below is guarded by
        /// a null check, so a menu that lacks a control gets no handler for it.
        /// </summary>
        public MainMenuController(IApp app)
            : base(app)
        {
            var allGuis = (app as AboveApp).Guis;
            _menus = allGuis.MainMenus;
            // The three preview items show a hatched placeholder until a pattern, thickness or
            // color is picked; the line handlers below replace these values.
            _menus.ShowLinePatternImageItem.EditValue = GraphicsUtil.CreateHatchedRectImage(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal);
            _menus.ShowLineThicknessImageItem.EditValue = GraphicsUtil.CreateHatchedRectImage(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal);
            _menus.ShowLineColorImageItem.EditValue = GraphicsUtil.CreateHatchedRectImage(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal);

            if (_menus.FontSizeUpItem != null)
                _menus.FontSizeUpItem.ItemClick += FontSizeUpItem_ItemClick;

            if (_menus.FontSizeDownItem != null)
                _menus.FontSizeDownItem.ItemClick += FontSizeDownItem_ItemClick;

            if(_menus.RepositoryFontFamilyEdit!=null)
                _menus.RepositoryFontFamilyEdit.SelectedIndexChanged += FontEdit_SelectedIndexChanged;

            if (_menus.RepositoryFontSizeEdit != null)
                _menus.RepositoryFontSizeEdit.KeyDown += FontSizeEdit_KeyDown;

            if (_menus.RepositoryFontColorEdit != null)
                _menus.RepositoryFontColorEdit.ColorChanged += FontColorEdit_ColorChanged;

            if (_menus.LineThicknessDropDownItem != null)
                _menus.LineThicknessDropDownItem.DropDownMenuClick += LineThicknessDropDownItem_DropDownMenuClick;

            if (_menus.LinePatternDropDownItem != null)
                _menus.LinePatternDropDownItem.DropDownMenuClick += LinePatternDropDownItem_DropDownMenuClick;

            if (_menus.LineColorEditItem != null)
                _menus.LineColorEditItem.ResultColorChanged += LineColorEditItem_ResultColorChanged;

            if (_menus.BackColorGalleryItem != null)
                _menus.BackColorGalleryItem.GalleryItemClick += BackColorGalleryItem_GalleryItemClick;

            if (_menus.GridStepGalleryItem != null)
                _menus.GridStepGalleryItem.GalleryItemClick += GridStepGalleryItem_GalleryItemClick;
        }

        private void FontSizeUpItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Does nothing when no design is open; the command receives every selected text
            // figure, which may be an empty list.
            if (CurrentDesign == null) return;
            var cmd = new ChangeFontSizeUpCommand(CurrentDesign, Texts());
            cmd.Run();
        }

        private void FontSizeDownItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CurrentDesign == null) return;
            var cmd = new ChangeFontSizeDownCommand(CurrentDesign, Texts());
            cmd.Run();
        }

        private void FontColorEdit_ColorChanged(object sender, EventArgs e)
        {
            // The color is read from the sending editor rather than from the repository item, so a
            // sender of any other type is ignored.
            var sourceEdit = sender as ColorPickEdit;
            if (sourceEdit == null) return;
            var cmd = new ChangeTextFontColorCommand(CurrentDesign, sourceEdit.Color);
            cmd.Run();
        }

        private void LinePatternDropDownItem_DropDownMenuClick(object sender, EventArgs e)
        {
            var lpItem = sender as LinePatternBarButtonItem;
            if (lpItem == null) return;
            (_app as AboveApp).Guis.MainMenus.ShowLinePatternImageItem.EditValue = lpItem.SelectedLinePatternImage;
            var cmd = new ChangeLinePatternCommand(CurrentDesign, lpItem.SelectedLinePattern);
            cmd.Run();
        }

        private void LineThicknessDropDownItem_DropDownMenuClick(object sender, EventArgs e)
        {
            var ltItem = sender as LineThicknessBarButtonItem;
            if (ltItem == null) return;
            (_app as AboveApp).Guis.MainMenus.ShowLineThicknessImageItem.EditValue = ltItem.SelectedLineThicknessImage;
            var cmd = new ChangeLineThicknessCommand(CurrentDesign, ltItem.SelectedLineThickness);
            cmd.Run();
        }

        private void LineColorEditItem_ResultColorChanged(object sender, ColorChangedEventArgs e)
        {
            // The preview image is built from the resulting color and checked before anything
            // changes; a null image leaves both the preview and the design untouched.
            var lcColor = _menus.LineColorEditItem.ResultColor;
            var image = GraphicsUtil.CreateFillRectImage(lcColor);
            if (image == null) return;
            (_app as AboveApp).Guis.MainMenus.ShowLineColorImageItem.EditValue = GraphicsUtil.CreateFillRectImage(lcColor);
            var cmd = new ChangeLineColorCommand(CurrentDesign, lcColor);
            cmd.Run();
        }

        private void BackColorGalleryItem_GalleryItemClick(object sender, GalleryItemClickEventArgs e)
        {
            if (CurrentDesign == null) return;

            // Unchecks every other checked item in all groups and remembers the last one found, so
            // the gallery acts as a single choice and the earlier choice can be restored.
            GalleryItem groupChecked = null;
            foreach (GalleryItemGroup group in e.Gallery.Groups)
            {
                foreach (GalleryItem item in group.Items)
                {
                    if (!item.Checked || item == e.Item) continue;
                    item.Checked = false;
                    groupChecked = item;
                }
            }

            e.Item.Checked = true;

            // When the choice really changed and the presentor is not in selection mode, the
            // change is refused: a message goes to the output and the previous check state is
            // restored.
            if (groupChecked != null && groupChecked != e.Item)
            {
                if (CurrentDesign != null)
                {
                    if (!(CurrentDesign.Presentor as CadControl).IsSelectionMode)
                    {
                        _app.AppendOutputTxt(MenuStrings.AffectMultipleView);
                        e.Item.Checked = false;
                        groupChecked.Checked = true;
                        return;
                    }
                }
            }

            // The caption is first stored as the project's canvas color key through the network
            // updater; the pen colors and the designs change only if that call reports success.
            if (CurrentDesign.Project == null) return;
            var bResult = NetObjUpdater.UpdateUserCanvasColorKey(CurrentDesign.Project.Id, e.Item.Caption);
            if (!bResult) return;

            GraphicsConfigHelper.SetPenColors(CurrentDesign.Project.Setting, e.Item.Caption);
            foreach (var design in CurrentDesign.Project.LiveDesigns)
            {
                // Designs the project does not hold as live are skipped; each remaining design is
                // converted to the new canvas color and fully redrawn.
                if (!CurrentDesign.Project.ContainsLiveDesign(design.Id)) continue;
                var cnvRy = new CircuitCanvasColorConvertor(design, e.Item.Caption, null);
                cnvRy.Do();
                cnvRy.RenderAll();
            }
        }

        private void GridStepGalleryItem_GalleryItemClick(object sender, GalleryItemClickEventArgs e)
        {
            if (CurrentDesign == null) return;

            var design = CurrentDesign;
            GalleryItem groupChecked = null;
            foreach (GalleryItemGroup group in e.Gallery.Groups)
            {
                foreach (GalleryItem item in group.Items)
                {
                    if (!item.Checked || item == e.Item) continue;
                    item.Checked = false;
                    groupChecked = item;
                }
            }

            // Same refusal rule as the canvas color gallery, except that the clicked item is
            // checked only after this test passes.
            if (groupChecked != null && groupChecked != e.Item)
            {
                if (design != null)
                {
                    if (!(design.Presentor as CadControl).IsSelectionMode)
                    {
                        _app.AppendOutputTxt(MenuStrings.AffectMultipleView);
                        e.Item.Checked = false;
                        groupChecked.Checked = true;
                        return;
                    }
                }
            }

            e.Item.Checked = true;
            if (design.Sheet == null) return;

            // The caption is the grid step as an integer; a caption of 10 sets both the X and Y
            // steps to 10. A caption that is not a number makes Convert.ToInt32 throw.
            var size = Convert.ToInt32(e.Item.Caption);
            var sheetId = design.Sheet.Id;
            var activemod = AccessConfigService.AccessConfiguration.ActiveModule;
            // Loads a copy of the sheet for the active module, sets its steps and sends it as a
            // diagram edit; the local design changes only when the send reports ok.
            var sheet = NetObjGetter.FindOneDocument<CircuitSheet>(Tables.CircuitSheet,sheetId,activemod);
            if (sheet == null) return;
            sheet.GridStepX = size;
            sheet.GridStepY = size;

            var diag = new NMCDiagramEdit(null, null, sheet, null, null);
            var ok = false;
            NetObjUtil.Send(diag, true, out ok);
            if (!ok) return;

            // The local sheet and the selection service's move offset get the same step as the
            // saved sheet.
            design.Sheet.GridStepX = size;
            design.Sheet.GridStepY = size;
            design.Presentor.SelectionService.FigureMoveOffset.GridX = size;
            design.Presentor.SelectionService.FigureMoveOffset.GridY = size;

            // Without a grid layer, or with a layer that is not a CircuitGridLayer, the sheet and
            // offset keep the new step, but the grid GUI status and the redraw are skipped.
            var gridLayer = AppHelper.GetLayer(design, CircuitLayerCategory.Grid);
            if (gridLayer == null) return;
            var gridtLayer = gridLayer as CircuitGridLayer;
            if (gridtLayer == null) return;
            gridtLayer.GridStepX = size;
            gridtLayer.GridStepY = size;
            _app.SetGridGuiStatus(size);
            design.Presentor.View.RenderAll(false);
        }

        private void FontSizeEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Acts only on Enter. Text that does not parse as a double, or parses as negative,
            // writes an output message and changes nothing; zero passes both checks.
            if (e.KeyCode != Keys.Return) return;
            var sourceEdit = sender as TextEdit;
            if (sourceEdit == null) return;
            double newFontSize;
            if (!double.TryParse(sourceEdit.Text, out newFontSize))
            {
                _app.AppendOutputTxt(MenuStrings.ShouldInputNumber);
                return;
            }
            if (newFontSize < 0)
            {
                _app.AppendOutputTxt(MenuStrings.FontNumberNotNegative);
                return;
            }
            // Only selected texts whose height differs from the entered size by more than the
            // tolerance are changed; when none do, no command runs.
            var list = SizeChangableSelectedTexts(newFontSize);
            if (list.Count == 0) return;

            var cmd = new ChangeFontSizeCommand(CurrentDesign, list, newFontSize);
            cmd.Run();
        }

        private void FontEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            var sourceEdit = sender as FontEdit;
            if(sourceEdit==null) return;
            // The selected item is used only if it is a string; anything else becomes null and
            // ChangeTextFont drops it.
            var familyName = sourceEdit.SelectedItem as string;
            ChangeTextFont(familyName);
        }

        private void ChangeTextFont(string fontFamily)
        {
            // Null or empty names are ignored, and texts already in the family are left out, so
            // the command touches only figures that would change.
            if (string.IsNullOrEmpty(fontFamily)) return;
            var list = FontChangableSelectedTexts(fontFamily);
            if (list.Count == 0) return;

            var cmd = new ChangeFontFaimilyCommand(CurrentDesign, list, fontFamily);
            cmd.Run();
        }

        /// <summary>
        /// Returns an empty list rather than null when there is no design or no selection, so
        /// callers only test Count.
        /// </summary>
        private List<IFigure> FontChangableSelectedTexts(string fontFamily)
        {
            var rslt = new List<IFigure>();
            if (CurrentDesign == null) return rslt;

            var slFigures = new List<IFigure>(CurrentDesign.Presentor.SelectionService.SelectionFigures.Values);
            if (slFigures.Count == 0) return rslt;

            IText itFigure;
            foreach (var figure in slFigures)
            {
                itFigure = figure as IText;
                if (itFigure == null) continue;
                // string.Equals compares ordinally and is case-sensitive, so a family name that
                // differs only in case counts as a change.
                if (!fontFamily.Equals(itFigure.FontFamilyName)) rslt.Add(figure);
            }

            return rslt;
        }

        private List<IFigure> SizeChangableSelectedTexts(double fontSize)
        {
            var rslt = new List<IFigure>();
            if (CurrentDesign == null) return rslt;

            var slFigures = new List<IFigure>(CurrentDesign.Presentor.SelectionService.SelectionFigures.Values);
            if (slFigures.Count == 0) return rslt;

            // Example: with a tolerance of 0.01, entering 12 leaves out a text of height 12.005
            // and adds one of height 11.5. The figure's Height is the value compared with the font
            // size.
            var tlrnc = CurrentDesign.App.Settings.Tolerence;
            IText itFigure;
            double difference;
            foreach (var figure in slFigures)
            {
                itFigure = figure as IText;
                if (itFigure == null) continue;
                difference = Math.Abs(fontSize - itFigure.Height);
                if (difference > tlrnc) rslt.Add(figure);
            }

            return rslt;
        }

        /// <summary>
        /// Collects every selected figure that implements IText for the font step up and down
        /// commands. It does not test CurrentDesign itself; both of its callers return early when
        /// there is no design.
        /// </summary>
        private List<IFigure> Texts()
        {
            var rslt = new List<IFigure>();
            var slFigures = new List<IFigure>(CurrentDesign.Presentor.SelectionService.SelectionFigures.Values);
            if (slFigures.Count == 0) return rslt;

            IText itFigure;
            foreach (var figure in slFigures)
            {
                itFigure = figure as IText;
                if (itFigure != null) rslt.Add(figure);
            }

            return rslt;
        }
    }
}

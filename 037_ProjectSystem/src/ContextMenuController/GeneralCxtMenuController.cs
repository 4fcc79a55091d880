/*
 * Builds and shows the right-click menu for the drawing canvas, choosing among three menus from
 * the current selection: a one-item menu for a figure tagged "Symbol", a table-cell menu when
 * table cell operations are possible, and otherwise a general menu of ordering, edit and property
 * items. CreateCxtMenu stores the single selected figure in _f, and the click handlers later read
 * that field, so they act on the figure selected when the menu was built rather than on the
 * current selection. The fit-to-device item arms a picking tool whose collision event runs
 * hp_CollisionOccured. That handler rescales the symbol's child figures into the picked device's
 * box through GetScaleFigure and records the change as one undo transaction.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using CommPackage;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraNavBar;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.CompoundCommand;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using Localization;
using LocalizationPackage;
using ProjectSystem.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AccessConfigService;

namespace ProjectSystem.ContextMenuController
{
    /// <summary>
    /// Context Menu Controller
    /// </summary>
    class GeneralCxtMenuController:ICxtMenuController
    {
        /// <summary>
        /// Category of a table figure; only such a figure whose Tag holds JSON for a DataTable gets
        /// the Edit Table item.
        /// </summary>
        private const int TableCategory = -89;
        /// <summary>
        /// Category of a symbol's boundary rectangle; GetScaleFigure uses it to work out where the
        /// scaled children must be moved.
        /// </summary>
        private const int SymbolBoundaryCategory = -4000;
        // Category of a symbol pin figure (PinFigure), as the symbol property panel keeps it.
        private const int PinCategory = -5000;

        private readonly IApp _app;
        /// <summary>
        /// The figure captured by CreateCxtMenu, or null unless exactly one figure was selected;
        /// every handler that reads it depends on that call having run first.
        /// </summary>
        private IFigure _f;
        /// <summary>
        /// When true, the general menu offers Find in place of Delete and Copy.
        /// </summary>
        private bool IsOffpage;
        public GeneralCxtMenuController(IApp app, bool isoffPage = false)
        {
            _app = app;
            IsOffpage = isoffPage;
        }
        public void Do(Point location, Control ownerControl)
        {
            // Nothing is shown when no menu was built, as GetGeneralMenu returns null when no
            // image list is loaded.
            var popupMenu = CreateCxtMenu();
            if (popupMenu != null)
                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(popupMenu, null, null, ownerControl, location);
        }

        public DXPopupMenu CreateCxtMenu()
        {
            // _f holds the single selection, and is cleared when none or several figures are
            // selected.
            if (_app.ActiveCAD.SelectionService.SelectionFigures.Count == 1)
                _f = _app.ActiveCAD.SelectionService.GetSingleSelectedFigure();
            else
                _f = null;

            var cxtMenu = (DXPopupMenu)null;
            // The symbol menu takes precedence and returns before the table or general menu is
            // built.
            if (_f != null && _f.Tag != null)
            {
                var tag = _f.Tag.ToString();
                if (tag == "Symbol")
                    return CreateSymbolCxtMenu();
            }

            // The table menu and the general menu are exclusive; table cell commands replace the
            // ordering, delete and property items.
            if (CADUtil.CanTableCellsOperation(_app))
            {
                cxtMenu = GetTableMenu();
            }
            else
            {
                cxtMenu = GetGeneralMenu();
            }

            return cxtMenu;
        }

        /// <summary>
        /// Create Symbol Context Menu
        /// </summary>
        /// <returns></returns>
        private DXPopupMenu CreateSymbolCxtMenu()
        {
            var cxtMenu = new DXPopupMenu();

            var guis = ((AboveApp)_app).Guis;
            Images images = guis.ContextMenuImgList.Images;
            
            // Define MenuItem
            var mLocal = _app.Localizer;
            var loc = mLocal.GetMenu(MenuStrings.FitToDevice) as LocMenu;
            cxtMenu.Items.Add(new DXMenuItem(loc.Caption, FitSymbolToDevice_Click, images[17]) { BeginGroup = true });

            return cxtMenu;
        }

        /// <summary>
        /// Get Table Menu
        /// </summary>
        /// <returns></returns>
        private DXPopupMenu GetTableMenu()
        {
            // Items use images 11 to 16 of the context menu image list; the two delete items start
            // a new group after the four insert items.
            var cxtMenu = new DXPopupMenu();

            var guis = ((AboveApp)_app).Guis;

            Images images = guis.ContextMenuImgList.Images;

            MenuLocalizer mLocal = _app.Localizer;

            // Define MenuItem
            LocMenu loc = mLocal.GetMenu(MenuStrings.AddColLeft) as LocMenu;
            cxtMenu.Items.Add(new DXMenuItem(loc.Caption, AddColumnLeft_Click, images[11]));

            loc = mLocal.GetMenu(MenuStrings.AddColRight) as LocMenu;
            cxtMenu.Items.Add(new DXMenuItem(loc.Caption, AddColumnRight_Click, images[12]));

            loc = mLocal.GetMenu(MenuStrings.AddRowAbove) as LocMenu;
            cxtMenu.Items.Add(new DXMenuItem(loc.Caption, AddRowAbove_Click, images[13]));

            loc = mLocal.GetMenu(MenuStrings.AddRowBelow) as LocMenu;
            cxtMenu.Items.Add(new DXMenuItem(loc.Caption, AddRowBelow_Click, images[14]));

            loc = mLocal.GetMenu(MenuStrings.DelColumn) as LocMenu;
            cxtMenu.Items.Add(new DXMenuItem(loc.Caption, DelColumn_Click, images[15]) { BeginGroup = true });

            loc = mLocal.GetMenu(MenuStrings.DelRow) as LocMenu;
            cxtMenu.Items.Add(new DXMenuItem(loc.Caption, DelRow_Click, images[16]));
            

            return cxtMenu;
        }

        /// <summary>
        /// Get Normal Contex Menu
        /// </summary>
        /// <returns></returns>
        private DXPopupMenu GetGeneralMenu()
        {
            // Items are added in order: the display-order group, then Delete and Copy or Find,
            // then module-specific items, and Property last.
            var cxtMenu = new DXPopupMenu();

            var guis = ((AboveApp)_app).Guis;

            // Without images no item can be built, so null is returned and Do shows no menu.
            if (guis.ContextMenuImgList == null)
                return null;

            string module = AccessConfiguration.ActiveModule;

            Images images = guis.ContextMenuImgList.Images;

            MenuLocalizer mLocal = _app.Localizer;

            IFigure f = _app.ActiveCAD.SelectionService.GetSingleSelectedFigure();
            bool isFigureNotNull = f != null;
            // A selected figure outside the default layer is treated as no figure, which hides the
            // four display-order items.
            if (isFigureNotNull && !_app.ActiveCAD.FigureContainer.ContainsDefaultLayer(f.UniqueName))
                isFigureNotNull = false;

            // Define MenuItem
            LocMenu loc = mLocal.GetMenu(MenuStrings.BringToMostFront) as LocMenu;
            if (isFigureNotNull)
            {
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, BringToMostFront_Click, images[7]));

                loc = mLocal.GetMenu(MenuStrings.SendToMostBack) as LocMenu;
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, SendToMostBack_Click, images[8]));

                loc = mLocal.GetMenu(MenuStrings.BringToFront) as LocMenu;
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, BringToFront_Click, images[9]));

                loc = mLocal.GetMenu(MenuStrings.CxtSendToBack) as LocMenu;
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, SendToBack_Click, images[10]));
            }

            if (IsOffpage)
            {
                loc = mLocal.GetMenu(MenuStrings.FindObject) as LocMenu;
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, OffPageFind_Click, images[5]));
            }
            else
            {
                loc = mLocal.GetMenu(MenuStrings.Delete) as LocMenu;
                // Delete starts a group only when display-order items sit above it, so no
                // separator appears at the top of the menu.
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, Delete_Click, images[0]) { BeginGroup = isFigureNotNull, Shortcut = Shortcut.Del });

                loc = mLocal.GetMenu(MenuStrings.Copy) as LocMenu;
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, Copy_Click, images[1]) { Shortcut = Shortcut.CtrlC });
            }

            // The active module is compared with the enum name; Test_MY also gets Unit List, while
            // Test_UG only gets Edit Table.
            if(module == Apps.Test_MY.ToString())
            {
                loc = mLocal.GetMenu(MenuStrings.UnitList) as LocMenu;
                cxtMenu.Items.Add(new DXMenuItem(loc.Caption, UnitList_Click) { BeginGroup = true });

                if (_f!=null&&_f.Category == TableCategory && _f.Tag != null)
                {
                    try
                    {
                        // The Tag is parsed here only to decide whether the item is shown; any
                        // parse failure is swallowed, so a malformed Tag just leaves Edit Table
                        // out.
                        var dt = Newtonsoft.Json.JsonConvert.DeserializeObject<DataTable>(_f.Tag.ToString());
                        if(dt!=null)
                            cxtMenu.Items.Add(new DXMenuItem("Edit Table", EditTable_Click) { BeginGroup = true });
                    }
                    catch
                    {

                    }
                }
            }
            else if(module == Apps.Test_UG.ToString())
            {
                if (_f != null && _f.Category == TableCategory && _f.Tag != null)
                {
                    try
                    {
                        var dt = Newtonsoft.Json.JsonConvert.DeserializeObject<DataTable>(_f.Tag.ToString());
                        if (dt != null)
                            cxtMenu.Items.Add(new DXMenuItem("Edit Table", EditTable_Click) { BeginGroup = true });
                    }
                    catch
                    {

                    }
                }
            }

            // Check whether readonly asked
            GUIUtil.UnableCxtMenusWhenReadOnly(_app, cxtMenu);

            // Property is added after the read-only pass, so it is not among the items that pass
            // sees.
            loc = mLocal.GetMenu(MenuStrings.Property) as LocMenu;
            cxtMenu.Items.Add(new DXMenuItem(loc.Caption, Property_Click, images[6]) { BeginGroup = true });

            return cxtMenu;
        }

        private void EditTable_Click(object sender, EventArgs e)
        {
            // The Tag is parsed again at click time rather than kept from menu build; a null
            // result opens nothing.
            var str = _f.Tag == null ? "" : _f.Tag.ToString();
            var dt = Newtonsoft.Json.JsonConvert.DeserializeObject<DataTable>(str);
            if (dt == null)
                return;
            var frm = new CircuitDesignPresentor.Gui.MFG.Component.FrmSpreadSheet(_app,dt);
            // Show opens the spreadsheet modelessly, so this handler returns while the form stays
            // open.
            frm.Show();
        }

        private void FitSymbolToDevice_Click(object sender, EventArgs e)
        {
            // Swaps the design's active controller for a picking tool limited to the device layer,
            // so the next pick on a device drives the fit.
            var hp = new CircuitDesignPresentor.CreationTool.HilightPickingTool(_app.ActiveDesign, CircuitLayerCategory.Device.ToString());
            _app.ActiveDesign.Presentor.Controller = hp;
            // Every click of the item builds a new tool and subscribes to its event, and the
            // handler then works on whatever _f was captured at menu time.
            hp.CollisionOccured += hp_CollisionOccured;
        }

        /// <summary>
        /// Operation on pick Asigned Device's Symbol for Replacement
        /// </summary>
        /// <param name="collCheck"></param>
        private void hp_CollisionOccured(ICollisionChecker collCheck)
        {
            List<GuiLabs.Undo.AbstractAction> actionRecordList = new List<GuiLabs.Undo.AbstractAction>();

            var project = CacheProjectManager.FromMemory(_app.ActiveDesign.Project);
            var selService = _app.ActiveDesign.Presentor.SelectionService;
            var figureContainer = _app.ActiveDesign.Presentor.FigureContainer;

            // The picked device figure; its fit box is the target that the symbol is scaled into.
            var dstF = collCheck.CollisionFigure;

            var schm = CircuitDesignPackage.FindQueries.Schm(_app.ActiveDesign, dstF.UniqueName);
            var cvty = CircuitDesignPackage.FindQueries.Cvty(_app.ActiveDesign, schm);

            // The ratios map the symbol's box onto the device's: a 10 by 4 symbol picked onto a 20
            // by 8 device gives ratioX 2 and ratioY 2.
            var ratioX = (dstF.FitBox.Right - dstF.FitBox.Left) / _f.FitBox.Width;
            var ratioY = (dstF.FitBox.Top - dstF.FitBox.Bottom) / _f.FitBox.Height;

            // A device schematic with a "DevInternalSymbol" follow entry is refused with the same
            // message as a size mismatch, before anything is recorded.
            if (schm.FollowSchms.ContainsKey("DevInternalSymbol"))
            {
                _app.AppendOutputTxt(MenuStrings.CannotResizeFitToDevice);
                return;
            }

            // A symbol noticeably larger than the device is refused by CanScale.
            if (!CanScale(_f.FitBox, dstF.FitBox))
            {
                _app.AppendOutputTxt(MenuStrings.CannotResizeFitToDevice);
            }
            else
            {
                var dictForLinking = new Dictionary<string, SegmentPointLinkerInfo>();
                var dictForDeleting = new Dictionary<string, IFigure>();

                // Pairs each scaled child with its source; the result is null when _f is not a
                // compound figure, and then no geometry change is recorded.
                var symbolInfo = GetScaleFigure(ratioX, ratioY, new PointD(_f.FitBox.Left, _f.FitBox.Bottom), dstF.FitBox);

                // The scaled figures take the place of the symbol's own in one geometry change of
                // the symbol, so the symbol keeps its id and one undo restores it.
                if (symbolInfo != null)
                {
                    var scaledSymbol = (CompoundFigure)_f.Copy();
                    foreach (var item in symbolInfo)
                    {
                        // Each scaled child goes to its source child's index in the original,
                        // which relies on the copy keeping the same child order.
                        scaledSymbol.Figures[((CompoundFigure)_f).Figures.IndexOf(item.FirstItem)] = item.SecondItem;
                    }
                    // The copy's bounds are recomputed from the replaced children, since they now
                    // span the device box.
                    scaledSymbol.SetBoundBoxes();
                    actionRecordList.Add(new ChangeGeometryAction(_f, scaledSymbol));
                }

                var linker = new Linker(_app.ActiveDesign, project, dictForLinking);
                actionRecordList.AddRange(linker.Do());

                if (dictForDeleting.Count > 0)
                {
                    var delGroupAct = new GroupAction(_app.ActiveDesign.Presentor,
                                                      null, dictForDeleting.Values);

                    actionRecordList.AddRange(delGroupAct.Actions());
                }

                var actionManager = _app.ActiveDesign.ActionManager;

                // Every recorded action falls inside one transaction, so a single undo reverts the
                // whole fit.
                using (GuiLabs.Undo.Transaction.Create(actionManager))
                {
                    foreach (var unit in actionRecordList)
                    {
                        actionManager.RecordAction(unit);
                    }
                }
                // The view is redrawn after the transaction closes, so it shows the committed
                // geometry.
                _app.ActiveDesign.Presentor.View.RenderAll(true);
            }
        }

        private void AddColumnLeft_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).PrimitiveDrawingCmds.AddColLeft();
        }

        private void AddColumnRight_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).PrimitiveDrawingCmds.AddColRight();
        }

        private void AddRowAbove_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).PrimitiveDrawingCmds.AddRowAbove();
        }

        private void AddRowBelow_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).PrimitiveDrawingCmds.AddRowBelow();
        }

        private void DelColumn_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).PrimitiveDrawingCmds.DeleteCol();
        }

        private void DelRow_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).PrimitiveDrawingCmds.DeleteRow();
        }

        private void BringToMostFront_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).EditDrawingCmds.DisplayOrderAction(DisplayOrderCatg.BringToMostFront);
        }

        private void SendToMostBack_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).EditDrawingCmds.DisplayOrderAction(DisplayOrderCatg.SendToMostBack);
        }

        private void BringToFront_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).EditDrawingCmds.DisplayOrderAction(DisplayOrderCatg.BringToFront);
        }

        private void SendToBack_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).EditDrawingCmds.DisplayOrderAction(DisplayOrderCatg.SendToBack);
        }

        private void OffPageFind_Click(object sender, EventArgs e)
        {
            var jumper = new CircuitDesignPresentor.Tool.OffPageJumperTool(_app.ActiveDesign, (IFigure)null);
            jumper.Do();
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).EditCmds.Delete();
        }

        private void Copy_Click(object sender, EventArgs e)
        {
            ((AboveApp)_app).EditCmds.Copy();
        }

        private void UnitList_Click(object sender, EventArgs e)
        {
        }

        private void Property_Click(object sender, EventArgs e)
        {
            ContextMenuHelper.PropertyPanelControl(_app);
        }

        /// <summary>
        /// Check whether Figure can be scaled
        /// </summary>
        /// <param name="srcRect"></param>
        /// <param name="dstRect"></param>
        /// <returns></returns>
        private bool CanScale(IRectangle2D srcRect, IRectangle2D dstRect)
        {
            // The tolerance is a tenth of the horizontal grid step and applies to both width and
            // height. With GridStepX 5 it is 0.5, so a 10-wide symbol against a 9.4-wide device
            // differs by 0.6 and is refused. A device as large as the symbol or larger always
            // passes, since the difference is then zero or negative.
            double scaleTolerance = _app.ActiveDesign.Sheet.GridStepX * 0.1;
            double widthDiff = srcRect.Width - dstRect.Width;
            double heightDiff = srcRect.Height - dstRect.Height;

            if ((widthDiff > scaleTolerance) || (heightDiff > scaleTolerance))
                return false;

            return true;
        }

        /// <summary>
        /// Get Scaled Figures
        /// item.FirstItem is Source Figure,item.SecondItem is Scaled Figure
        /// </summary>
        /// <param name="factorX"></param>
        /// <param name="factorY"></param>
        /// <param name="pt"></param>
        /// <param name="fitBox"></param>
        /// <returns></returns>
        private List<Pair<IFigure, IFigure>> GetScaleFigure(double factorX, double factorY, PointD pt, IRectangle2D fitBox)
        {
            // Only compound figures have children to scale; any other figure yields null.
            var cf = _f as CompoundFigure;
            if (cf == null)
                return null;

            var innerFigures = new List<Pair<IFigure, IFigure>>();

            double stepX = _app.ActiveDesign.Sheet.GridStepX;
            double stepY = _app.ActiveDesign.Sheet.GridStepY;

            // Set from the boundary rectangle; every scaled child is then shifted by this same
            // vector.
            Vector2D offset = null;

            // Children of categories not listed produce no pair and keep their original geometry
            // in the symbol.
            foreach (var f in cf.Figures)
            {
                var scale = (IFigure)null;
                switch (f.Category)
                {
                    case (int)FigureCategory.LineSegment:  /*  -99   */
                        scale = GeometryHelper.GetScaleSegmentFigure(f, factorX, factorY);
                        break;
                    case (int)FigureCategory.Rectangle:  /*  -98   */
                        scale = GeometryHelper.GetScaleRectangeFigure(f, factorX, factorY);
                        break;
                    case (int)FigureCategory.Circle:  /*  -96   */
                        scale = GeometryHelper.GetScaleCircleFigure(f, factorX, factorY);
                        break;
                    case (int)FigureCategory.Polyline:  /*  -92   */
                        scale = GeometryHelper.GetScalePolylineFigure(f, factorX, factorY);
                        break;
                    case (int)FigureCategory.Ellipse:  /*  -94   */
                        scale = GeometryHelper.GetScaleEllipseFigure(f, factorX, factorY);
                        break;
                    case (int)FigureCategory.Arc:  /*  -93   */
                        scale = GeometryHelper.GetScaleArcFigure(f, factorX, factorY);
                        break;
                    case (int)FigureCategory.BezierSpline:  /*  -87   */
                        scale = GeometryHelper.GetScaleBeizerSplineFigure(f, factorX, factorY);
                        break;
                    case (int)FigureCategory.Text:  /*  -86   */
                        scale = GeometryHelper.GetScaleTextFigure(f, factorX, factorY);
                        break;
                    // Pins are scaled like circles and then snapped to the grid below.
                    case PinCategory:  /*  -5000  */
                        scale = GeometryHelper.GetScaleCircleFigure(f, factorX, factorY);
                        break;
                    case SymbolBoundaryCategory:  /*  -4000  */
                        scale = GeometryHelper.GetScaleRectangeFigure(f, factorX, factorY);
                        // The offset moves the scaled boundary's lower-left corner onto the device
                        // box's lower-left corner: a scaled boundary starting at (4,2) with the
                        // device at (10,6) gives offset (6,4).
                        offset = new Vector2D(fitBox.Left - scale.FitBox.Left, fitBox.Bottom - scale.FitBox.Bottom);
                        break;
                    default:
                        break;
                }

                if (scale != null)
                    innerFigures.Add(new Pair<IFigure, IFigure>() { FirstItem = f, SecondItem = scale });
            }

            // Moving happens after the loop because the offset is known only once the boundary
            // child has been scaled, wherever it sits in the child list.
            foreach (Pair<IFigure, IFigure> item in innerFigures)
            {
                IFigure fig = item.SecondItem;

                fig.Move(offset);

                if (fig.Category == PinCategory)
                {
                    var circle = fig as ICircle;

                    // After the move, each pin centre is snapped to the nearest grid point using
                    // the sheet's X and Y steps.
                    var newPosition = GeometryUtil.SnapToGrid(circle.CenterX, circle.CenterY, stepX, stepY);
                    (fig as PinFigure).CenterX = newPosition.X;
                    (fig as PinFigure).CenterY = newPosition.Y;

                }
            }

            // The first item of each pair is the source child, and the second is the scaled and
            // moved copy.
            return innerFigures;
        }
    }
}

/*
 * Runs the edit, draw, find, print, undo/redo, save, delete and clipboard commands of the symbol
 * editor panel against the active design held in `_activeDesign`. Most commands either put a new
 * controller on the design's presentor (rotate, mirror and the draw tools) or build an action
 * object and run it (group, ungroup, delete). They then call TabViewActivator(_activeDesign,
 * false, false). Undo and Redo hold the object tree and share tree while the action manager runs,
 * then apply tree updates, reorder display when the figure count grew, and re-render every live
 * symbol design. SymbolTreeBuilder syncs symbol tree node names with cached part numbers, saves
 * any change, and rebuilds the tree control. InitPnlEvent wires the dock panel and tab view
 * events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Threading;

using LocalizationPackage;
using DevExpress.LookAndFeel;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking.Helpers;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Widget;
using DevExpress.XtraBars.Docking.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoDB.Bson;

using NetDataAccess;
using NetDataPkg;

using Lemonade;
// using Lemonade.Controls; (no file declares this namespace)

// using Lemonade.CadPackage; (no file declares this namespace)
using ZenbeNex;
// using ZenbeNex.Canvas; (no file declares this namespace)
// using ZenbeNex.Geometry; (no file declares this namespace)
// using ZenbeNex.Figures; (no file declares this namespace)
using ZenbeNex.View;
using ZenbeNex.CompoundCommand;
using ZenbeNex.Controller;
// using ZenbeNex.Persist; (no file declares this namespace)
// using ZenbeNex.Configurator; (no file declares this namespace)
// using ZenbeNex.Misc.SymbolGrid; (no file declares this namespace)

using GuiLabs.Undo;
using CommPackage;

using CircuitDesignPackage;
// using CircuitDesignPackage.Action; (no file declares this namespace)
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Action.Figure; (no file declares this namespace)
// using CircuitDesignPackage.Action.Figure.Undo; (no file declares this namespace)

using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Edit;
// using CircuitDesignPresentor.Edit.Selection; (no file declares this namespace)
// using CircuitDesignPresentor.Edit.PartDrawing; (no file declares this namespace)
using CircuitDesignPresentor.Edit.Library;
// using CircuitDesignPresentor.Edit.Library.StickerRelate; (no file declares this namespace)
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Gui.Print;
// using CircuitDesignPresentor.Gui.StatusStrip; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.ToolBox; (no file declares this namespace)
// using CircuitDesignPresentor.Gui.ToolBox.Library; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Network.Message; (no file declares this namespace)

// using PanelUi; (no file declares this namespace)

// using Lemonade.Geometry; (no file declares this namespace)

// using WiringSystem.Logic.ChsIO; (no file declares this namespace)

using Simulation;

using ProjectSystem.UI;

using DevExpress.XtraGrid.Views.Grid;
// using CircuitDesignPackage.Common; (no file declares this namespace)
// using CircuitDesignPresentor.Edit.PropertyChange; (no file declares this namespace)
// using CircuitDesignPackage.ActionLog; (no file declares this namespace)
using CircuitDesignPresentor.Network;
using AccessConfigService;
using CircuitDesignCommands;
// using Simulation.Common; (no file declares this namespace)

namespace ProjectSystem
{
    public partial class PnlNewSymbol : DevExpress.XtraEditors.XtraUserControl
    {
        #region Action
        #region Edit
        /// <summary>
        /// With no active design or an empty selection, shows the localized note in a message box
        /// and returns false. When EditHelper.CanRotate rejects the selected figures, it returns
        /// false with no message. Otherwise it installs a CircuitRotateTool as the presentor's
        /// controller, so the rotation itself happens later inside that tool, not in this method.
        /// </summary>
        private bool Rotate()
        {
            string warning = _app.Localizer.GetCaption(MenuStrings.Note_SelectAnyToRotate);
            if (_activeDesign == null || _activeDesign.Presentor.SelectionService.SelectionFigures.Count == 0)
            {
                MessageBox.Show(warning);
                return false;
            }

            var figs = _activeDesign.Presentor.SelectionService.SelectionFigures.Values;
            if (!EditHelper.CanRotate(figs))
                return false;

            CircuitRotateTool tool = new CircuitRotateTool(_activeDesign);
            _activeDesign.Presentor.Controller = tool;

            TabViewActivator(_activeDesign, false, false);
            return true;

        }

        /// <summary>
        /// Same guard as Rotate, but a rejected selection writes the warning to the app's output
        /// text instead of showing a dialog. As with Rotate, the mirroring is done later by the
        /// installed CircuitMirrorAxisTool.
        /// </summary>
        public bool Mirror()
        {
            string warning = _app.Localizer.GetCaption(MenuStrings.Note_SelectAnyToMirror);
            if (_activeDesign == null || _activeDesign.Presentor.SelectionService.SelectionFigures.Count == 0)
            {
                MessageBox.Show(warning);
                return false;
            }

            var figs = _activeDesign.Presentor.SelectionService.SelectionFigures.Values;
            bool flag = true;
            // The active module is compared as a string with the enum name of Apps.Mfg. Only that
            // module uses the manufacturing mirror check; every other module uses
            // EditHelper.CanMirror.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
            {
                if (!EditHelper.CanMfgMirror(figs))
                    flag = false;
            }
            else
            {
                if (!EditHelper.CanMirror(figs))
                    flag = false;
            }

            if (!flag)
            {
                _app.AppendOutputTxt(warning);
                return false;
            }

            CircuitMirrorAxisTool tool = new CircuitMirrorAxisTool(_activeDesign);
            _activeDesign.Presentor.Controller = tool;

            TabViewActivator(_activeDesign, false, false);
            return true;

        }

        /// <summary>
        /// Works on CAD's selection rather than on `_activeDesign`. A null or empty selection
        /// returns false with no message.
        /// </summary>
        public bool Group()
        {
            if (CAD.SelectionService.SelectionFigures == null) return false;
            if (CAD.SelectionService.SelectionFigures.Count < 1) return false;

            Localization.MenuLocalizer MenuLocalizer = _app.Localizer;

            //群組動作
            List<IFigure> figures = new List<IFigure>(CAD.SelectionService.SelectionFigures.Values);
            // A lone selected figure that AppHelper.ExistGroup reports as a group is not grouped
            // again.
            if (figures.Count == 1 && AppHelper.ExistGroup(figures))
                return false;

            // Builds the list to group, leaving out figures tagged "TemplateBase" or "Base" and
            // keeping untagged ones. Example: a selection of A (no tag), B (tag "Base") and C (tag
            // "X") gives [A, C].
            List<IFigure> ApprovedList = new List<IFigure>();
            foreach (IFigure fig in CAD.SelectionService.SelectionFigures.Values)
            {
                if (fig.Tag == null)
                {
                    ApprovedList.Add(fig);
                    continue;
                }
                if (fig.Tag.ToString() == "TemplateBase" || fig.Tag.ToString() == "Base")
                {
                    continue;
                }
                ApprovedList.Add(fig);
            }

            //Check All Need Group IFigures is PrimitiveFigure
            if (!AppHelper.IsPrimitiveFigures(ApprovedList))
            {
                string msg = MenuLocalizer.GetCaption(MenuStrings.Note_GroupPrimitive);
                string caption = MenuLocalizer.GetCaption(MenuStrings.CAPTION_CircuitDesign);
                DevExpress.XtraEditors.XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // The tab view refresh runs whether or not the action succeeds, and the action's own
            // result is returned.
            GroupAction group = new GroupAction(CAD.View, CAD.SelectionService, null, ApprovedList);
            bool runstat = group.Run();
            TabViewActivator(_activeDesign, false, false);
            return runstat;
        }

        /// <summary>
        /// Ungroup only works on a single figure. Selecting two or more shows a message and returns
        /// false.
        /// </summary>
        public bool Ungroup()
        {
            Localization.MenuLocalizer MenuLocalizer = _app.Localizer;
            string msg = "";
            string caption = MenuLocalizer.GetCaption(MenuStrings.CAPTION_CircuitDesign);

            if (CAD.SelectionService.SelectionFigures.Count > 1)
            {
                msg = MenuLocalizer.GetCaption(MenuStrings.Note_NoMultipleUngroup);
                DevExpress.XtraEditors.XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            IFigure compFigure = CAD.SelectionService.GetSingleSelectedFigure();
            // When GetSingleSelectedFigure gives null, the method returns false with no message.
            if (compFigure == null) return false;

            // A figure that is not primitive can still be ungrouped when its category is -89
            // (a symbol land pad). Any other figure that is not primitive is refused.
            if (!AppHelper.IsPrimitiveFigure(compFigure))
            {
                if (compFigure.Category != -89)
                {
                    msg = MenuLocalizer.GetCaption(MenuStrings.Note_NotPrimitiveUngroup);
                    DevExpress.XtraEditors.XtraMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            // The tab view refresh runs after the action whatever its outcome, and the action's
            // result is returned.
            UnGroupAction action = new UnGroupAction(CAD.View, CAD.SelectionService, compFigure);
            bool runstat = action.Run();
            TabViewActivator(_activeDesign, false, false);
            return runstat;
        }

        #endregion

        #region common
        /// <summary>
        /// Opens the symbol search form without blocking. When the design's App is an AboveApp, its
        /// SearchFormShowed flag allows only one such form at a time: a second call returns false.
        /// When App is not an AboveApp, this guard does not apply.
        /// </summary>
        private bool Find()
        {
            ICircuitDesign design = _activeDesign;
            if (design == null) return false;



            AboveApp app = design.App as AboveApp;

            if (app != null)
            {
                if (app.SearchFormShowed) return false;
                app.SearchFormShowed = true;
            }

            // The form gets both the design and CAD. Its FormClosed handler is what later releases
            // `_frmSymbolFind`.
            _frmSymbolFind = new FrmSymbolFind(design, CAD);
            _frmSymbolFind.FormClosed += new FormClosedEventHandler(FrmSymbolFind_FormClosed);
            _frmSymbolFind.Show();

            //2018.08.16 for 會有thumbnail需更新的問題
            TabViewActivator(_activeDesign, false, false);
            return true;
        }

        /// <summary>
        /// Runs when the search form closes. It returns the CAD view to selection mode, re-renders
        /// everything, and clears the field so CloseFindForm does nothing afterwards.
        /// </summary>
        public void FrmSymbolFind_FormClosed(object sender, FormClosedEventArgs e)
        {
            CAD.View.RestoreSelectionMode();
            CAD.View.RenderAll(true);
            _frmSymbolFind = null;
        }
        /// <summary>
        /// Closing the form raises FormClosed, and FrmSymbolFind_FormClosed then sets the field
        /// back to null.
        /// </summary>
        public void CloseFindForm()
        {
            if (_frmSymbolFind != null)
            {
                _frmSymbolFind.Close();
            }

        }
        /// <summary>
        /// Hosts a PnlPrint filling a new Form that is opened maximized. The panel is given only
        /// the active design's presentor, cast to CadControl. The form is kept in `_frm` so
        /// Pp_printButtonClick can dispose it.
        /// </summary>
        private bool Print()
        {
            if (_activeDesign == null) return false;
            CadControl cad = _activeDesign.Presentor as CadControl;
            PnlPrint pp = new PnlPrint() { Dock = DockStyle.Fill };
            _frm = new Form();
            // The print panel reports back through this event. A true value closes the host form.
            pp.printButtonClick += new PnlPrint.eventConnect(Pp_printButtonClick);
            _frm.Text = "Print";
            _frm.MinimumSize = new Size(256, 238);
            _frm.StartPosition = FormStartPosition.Manual;
            _frm.WindowState = FormWindowState.Maximized;
            _frm.Controls.Add(pp);
            pp.Refresh(null, new List<CadControl>() { cad }, 1);
            _frm.Show();

            //2018.08.16 for 會有thumbnail需更新的問題
            TabViewActivator(_activeDesign, false, false);
            return true;
        }
        /// <summary>
        /// Disposes the print host form only when the panel passes true. For false the form stays
        /// open.
        /// </summary>
        private void Pp_printButtonClick(bool val)
        {
            if (val) _frm.Dispose();
        }
        #endregion

        #region Draw
        /// <summary>
        /// Unlike the other draw commands, this one has no null check. For Drawings.Line, DrawTool
        /// returns null only when the presentor is null.
        /// </summary>
        private bool AddLineSegment()
        {
            IController controller = DrawTool(Drawings.Line);
            _activeDesign.Presentor.Controller = controller;
            TabViewActivator(_activeDesign, false, false);
            return true;
        }

        /// <summary>
        /// Each Add* draw command follows the same steps: ask DrawTool for a controller, return
        /// false if there is none, install it as the presentor's controller, then refresh the tab
        /// view.
        /// </summary>
        private bool AddPolyline()
        {
            IController controller = DrawTool(Drawings.Polyline);
            if (controller == null) return false;
            _activeDesign.Presentor.Controller = controller;
            TabViewActivator(_activeDesign, false, false);
            return true;
        }

        private bool AddArc()
        {
            IController controller = DrawTool(Drawings.ArcFromCenterRadiusAngle);
            if (controller == null) return false;
            _activeDesign.Presentor.Controller = controller;
            TabViewActivator(_activeDesign, false, false);
            return true;
        }

        private bool Add3PointArc()
        {
            IController controller = DrawTool(Drawings.ArcFromStartEndMiddle);
            if (controller == null) return false;
            _activeDesign.Presentor.Controller = controller;
            TabViewActivator(_activeDesign, false, false);
            return true;
        }

        private bool AddCircle()
        {
            IController controller = DrawTool(Drawings.Circle);
            if (controller == null) return false;
            _activeDesign.Presentor.Controller = controller;
            TabViewActivator(_activeDesign, false, false);
            return true;
        }

        private bool AddElipse()
        {
            IController controller = DrawTool(Drawings.Ellipse);
            if (controller == null) return false;
            _activeDesign.Presentor.Controller = controller;
            TabViewActivator(_activeDesign, false, false);
            return true;
        }

        private bool AddRect()
        {
            IController controller = DrawTool(Drawings.Rectangle);
            if (controller == null) return false;
            _activeDesign.Presentor.Controller = controller;
            TabViewActivator(_activeDesign, false, false);
            return true;
        }

        private bool AddPolygon()
        {
            IController controller = DrawTool(Drawings.Polygon);
            if (controller == null) return false;
            _activeDesign.Presentor.Controller = controller;
            TabViewActivator(_activeDesign, false, false);
            return true;
        }

        private bool AddCurve()
        {
            IController controller = DrawTool(Drawings.Curve);
            if (controller == null) return false;
            _activeDesign.Presentor.Controller = controller;
            TabViewActivator(_activeDesign, false, false);
            return true;
        }


        //drawOptions 與 CircuitDesignPresentor.CircuitCommands.DrawFactory 相同. 但是因為rules checker要最先註冊, 所以分開實作.
        private IController DrawTool(Drawings d)
        {
            ICadPresentor cad = _activeDesign.Presentor;
            if (cad == null) return null;

            // Worked out from the view. Only the three-point arc tool uses it.
            Color ReverseColor = DrawUtil.ReverseColor(cad.View);

            switch (d)
            {
                case Drawings.Line:
                    SegmentDrawTool SegmentDraw = new SegmentDrawTool(cad);
                    return new CustomDrawToolWrapper<SegmentDrawTool>(SegmentDraw, _activeDesign);

                case Drawings.Polyline:
                    PolylineDrawTool PolylineDraw = new PolylineDrawTool(cad);
                    return new CustomDrawToolWrapper<PolylineDrawTool>(PolylineDraw, _activeDesign);

                case Drawings.ArcFromCenterRadiusAngle:
                    CenterArcDrawTool CArcDraw = new CenterArcDrawTool(cad);
                    return new CustomDrawToolWrapper<CenterArcDrawTool>(CArcDraw, _activeDesign);

                case Drawings.ArcFromStartEndMiddle:
                    // The three-point arc tool is the only one given the reverse color and a
                    // creation type, here StartEndMiddle.
                    Point3ArcDrawTool Arc3Draw = new Point3ArcDrawTool(cad, ReverseColor, ArcCreationType.StartEndMiddle);
                    return new CustomDrawToolWrapper<Point3ArcDrawTool>(Arc3Draw, _activeDesign);

                case Drawings.Circle:
                    CircleDrawTool CircleDraw = new CircleDrawTool(cad);
                    return new CustomDrawToolWrapper<CircleDrawTool>(CircleDraw, _activeDesign);

                // Fill variants skip CustomDrawToolWrapper and return the tool directly with
                // DrawType set to Fill.
                case Drawings.FillCircle:
                    return new CircleDrawTool(cad)
                    {
                        DrawType = CircleDrawType.Fill,
                        FillColor = Color.SkyBlue
                    };

                case Drawings.Ellipse:
                    EllipseDrawTool EllipseDraw = new EllipseDrawTool(cad);
                    return new CustomDrawToolWrapper<EllipseDrawTool>(EllipseDraw, _activeDesign);

                case Drawings.FillEllipse:
                    return new EllipseDrawTool(cad)
                    {
                        DrawType = DrawType.Fill,
                        FillColor = Color.SkyBlue
                    };

                case Drawings.Rectangle:
                    RectDrawTool RectDraw = new RectDrawTool(cad);
                    return new CustomDrawToolWrapper<RectDrawTool>(RectDraw, _activeDesign);

                case Drawings.FillRectangle:
                    return new RectDrawTool(cad)
                    {
                        DrawType = RectDrawType.Fill,
                        FillColor = Color.SkyBlue
                    };

                case Drawings.Polygon:
                    PolygonDrawTool PolygonDraw = new PolygonDrawTool(cad);
                    return new CustomDrawToolWrapper<PolygonDrawTool>(PolygonDraw, _activeDesign);

                case Drawings.FillPolygon:
                    return new PolygonDrawTool(cad)
                    {
                        DrawType = DrawType.Fill,
                        FillColor = Color.SkyBlue
                    };

                case Drawings.Curve:
                    BezierSplineDrawTool BezierSplineDraw = new BezierSplineDrawTool(cad);
                    return new CustomDrawToolWrapper<BezierSplineDrawTool>(BezierSplineDraw, _activeDesign);


            }
            return null;
        }

        #endregion

        #region ToolStripLockLibrary

        #endregion

        #region Undo Redo

        /// <summary>
        /// Runs only when the presentor's current controller also implements ISelectionService.
        /// Otherwise it returns false and undoes nothing.
        /// </summary>
        private bool Undo()
        {
            var controller = _activeDesign.Presentor.Controller as ISelectionService;
            if (controller == null) return false;

            ICircuitDesign design = _activeDesign;

            // When history exists but EnableAction refuses the design, the whole history is
            // cleared and EnableSaveDirty is set. The CanUndo check that follows then fails, so
            // the method returns false.
            if (design.ActionManager.CanUndo && !EnableAction(design))
            {

                design.EnableSaveDirty = true;
                design.ActionManager.Clear();

            }

            if (design.ActionManager.CanUndo == false) return false;

            // The figure count is taken before the undo and again after it. Example: 10 before and
            // 12 after gives a difference of 2, so the container is reordered. A count that falls
            // or stays the same skips the reorder.
            int TotalFigures1 = design.Presentor.FigureContainer.TotalFigures;

            // The order matters here. First begin the unbound load on both trees and set
            // HoldOnUpdate, then undo, then run the pending tree updates, then release the holds
            // and end the load. The holds keep the trees from refreshing while the undo changes
            // figures.
            BeginTreeListUnboundLoad(design.ObjectTree);
            if (design.Project != null && design.Project.ShareTree != null)
                BeginTreeListUnboundLoad(design.Project.ShareTree);

            if (design.ObjectTree != null) design.ObjectTree.HoldOnUpdate = true;
            if (design.Project != null)
            {
                if (design.Project.ShareTree != null) design.Project.ShareTree.HoldOnUpdate = true;
            }


            design.ActionManager.Undo();


            // Tree changes collected during the undo are applied here, while the trees are still
            // on hold.
            UpdateTreeExecutor(design);
            UpdateRequestTreeExecutor(design);
            if (design.ObjectTree != null) design.ObjectTree.HoldOnUpdate = false;
            if (design.Project != null)
            {
                if (design.Project.ShareTree != null) design.Project.ShareTree.HoldOnUpdate = false;
            }
            EndTreeListUnboundLoad(_activeDesign.ObjectTree);
            if (design.Project != null && design.Project.ShareTree != null) EndTreeListUnboundLoad(_activeDesign.Project.ShareTree);

            int TotalFigures2 = design.Presentor.FigureContainer.TotalFigures;

            int DiffTotalFigures = TotalFigures2 - TotalFigures1;

            if (DiffTotalFigures > 0)
            {
                // These checks run after the undo has already happened, so a false return here
                // still follows a completed undo.
                if (_activeDesign == null) return false;
                if (_activeDesign.Presentor == null) return false;
                IDisplayOrder figctn = _activeDesign.Presentor.FigureContainer as IDisplayOrder;
                if (figctn == null) return false;
                figctn.Reorder(true);
            }

            // Every live symbol design is re-rendered, not only the active one.
            foreach (var p in _symbolLiveDesigns)
            {
                ICircuitDesign symdesign = p.Value;
                symdesign.Presentor.View.RenderAll(true);
            }
            return true;
        }

        /// <summary>
        /// Same as Undo but for redo: the same controller guard, the same history clearing when
        /// EnableAction refuses, and the same hold, update and release order around
        /// ActionManager.Redo.
        /// </summary>
        private bool Redo()
        {
            var controller = _activeDesign.Presentor.Controller as ISelectionService;
            if (controller == null) return false;

            ICircuitDesign design = _activeDesign;

            // A refused design loses its whole history here, so the CanRedo check below returns
            // false.
            if (design.ActionManager.CanRedo && !EnableAction(design))
            {

                design.EnableSaveDirty = true;
                design.ActionManager.Clear();
            }

            if (design.ActionManager.CanRedo == false)
                return false;


            // Counts figures before and after the redo. Only a rise triggers
            // IDisplayOrder.Reorder(true).
            int TotalFigures1 = design.Presentor.FigureContainer.TotalFigures;

            BeginTreeListUnboundLoad(design.ObjectTree);
            if (design.Project != null && design.Project.ShareTree != null)
                BeginTreeListUnboundLoad(design.Project.ShareTree);

            if (design.ObjectTree != null) design.ObjectTree.HoldOnUpdate = true;
            if (design.Project != null)
            {
                if (design.Project.ShareTree != null) design.Project.ShareTree.HoldOnUpdate = true;
            }

            design.ActionManager.Redo();


            UpdateTreeExecutor(design);
            UpdateRequestTreeExecutor(design);
            if (design.ObjectTree != null) design.ObjectTree.HoldOnUpdate = false;
            if (design.Project != null)
            {
                if (design.Project.ShareTree != null) design.Project.ShareTree.HoldOnUpdate = false;
            }
            EndTreeListUnboundLoad(design.ObjectTree);
            if (design.Project != null && design.Project.ShareTree != null) EndTreeListUnboundLoad(design.Project.ShareTree);

            int TotalFigures2 = design.Presentor.FigureContainer.TotalFigures;

            int DiffTotalFigures = TotalFigures2 - TotalFigures1;

            if (DiffTotalFigures > 0)
            {
                if (_activeDesign == null) return false;
                if (_activeDesign.Presentor == null) return false;
                IDisplayOrder figctn = _activeDesign.Presentor.FigureContainer as IDisplayOrder;
                if (figctn == null) return false;
                figctn.Reorder(true);
            }

            // Re-renders every live symbol design after the redo.
            foreach (var p in _symbolLiveDesigns)
            {
                ICircuitDesign symdesign = p.Value;
                symdesign.Presentor.View.RenderAll(true);
            }
            return true;

        }

        #endregion

        #region

        /// <summary>
        /// Returns true and saves nothing when this panel is not the master. Otherwise it searches
        /// docked and floating documents for the one whose Tag equals the active design's id.
        /// </summary>
        public bool SaveDiagram()
        {
            if (_isMaster == false) return true;

            List<BaseDocument> lstDocs = new List<BaseDocument>();
            // Docked documents come first, then floating ones, so both kinds are searched.
            lstDocs.AddRange(tabbedView1.Documents);
            lstDocs.AddRange(tabbedView1.FloatDocuments);

            foreach (BaseDocument doc in lstDocs)
            {
                string docId = doc.Tag == null ? null : doc.Tag.ToString();
                if (docId == null)
                {

                    // 條鑑於沒有doc id, 故無資料可以存檔.
                    continue;
                }
                else if (_activeDesign.Id.Equals(docId))
                {

                    // Saves the matching design through the three-argument overload and stops at
                    // the first match. The save result goes to `_closeSuccess`; this method itself
                    // returns true either way.
                    _closeSuccess = SaveDiagram(_symbolLiveDesigns[_activeDesign.Id], false, true);
                    break;
                }

            }
            return true;
        }

        /// <summary>
        /// Returns DeleteSymbolFigure's result. Whether or not the delete succeeds, both trees are
        /// released from hold and their selections cleared afterwards.
        /// </summary>
        public bool DeleteFigure()
        {
            ICircuitDesign design = _activeDesign;
            if (design == null) return false;

            //2020.01.05 for 因為會連同要執行的IFiguire物件及tree node一扇給清掉, 所以要先將tree hold住, 以免造成後續error
            if (design.ObjectTree != null) design.ObjectTree.HoldOnUpdate = true;
            if (design.Project != null)
            {
                if (design.Project.ShareTree != null) design.Project.ShareTree.HoldOnUpdate = true;
            }
            //delete the figure
            bool val = DeleteSymbolFigure(_activeDesign);
            // Clearing tree selection after the delete keeps tree nodes of removed figures from
            // staying selected.
            if (design.ObjectTree != null)
            {
                design.ObjectTree.HoldOnUpdate = false;
                design.ObjectTree.ClearSelect();
            }
            if (design.Project != null)
            {
                if (design.Project.ShareTree != null)
                {
                    design.Project.ShareTree.HoldOnUpdate = false;
                    design.Project.ShareTree.ClearSelect();
                }
            }
            return val;

        }
        /// <summary>
        /// Needs a SymDocument and a non-empty selection, else returns false. SymbolDeletor turns
        /// the selection into a list of actions, and UpdateActionInfo executes them.
        /// </summary>
        public bool DeleteSymbolFigure(ICircuitDesign design)
        {
            if (design == null) return false;
            if (design.SymDocument == null) return false;
            else
            {

                IDictionary<string, IFigure> SelectionFigures = design.Presentor.SelectionService.SelectionFigures;

                if (SelectionFigures == null) return false;
                if (SelectionFigures.Count == 0) return false;

                SymbolDeletor delete = new SymbolDeletor(design, SelectionFigures);
                List<AbstractAction> aaList;

                aaList = delete.Delete();

                UpdateActionInfo update = new UpdateActionInfo(design, aaList);

                update.ExcuteActions();

                // Once the actions have run, the toolbars are updated, the property panel cleared
                // and the view redrawn. True is returned after these steps.
                IApp app = design.App;
                app.UpdateToolbarUIs(null);
                app.ClearPropertyPanel();
                design.Presentor.View.RenderAll(true);
                return true;

            }
        }

        /// <summary>
        /// Expects the presentor to be a CadControl. It selects every figure, passes the full
        /// selection to ClipSelController, runs it, then renders with false.
        /// </summary>
        public bool SelectAllFigure()
        {
            CadControl cad = _activeDesign.Presentor as CadControl;
            cad.SelectionService.SelectAll();

            ClipSelController controller = new ClipSelController(_app, new List<IFigure>(cad.SelectionService.SelectionFigures.Values));
            controller.Do();

            cad.RenderAll(false);

            return true;
        }

        /// <summary>
        /// Each copy replaces `_editCmds` with a new CopyPasteMgr built on the design active at
        /// copy time.
        /// </summary>
        public bool CopyFigure()
        {
            _editCmds = new CopyPasteMgr(_activeDesign);
            _editCmds.Copy();
            return true;
        }

        /// <summary>
        /// Pastes into whatever design is active now, which may differ from the copied one. A paste
        /// before any copy returns false.
        /// </summary>
        public bool PasteFigure()
        {
            if (_editCmds == null) return false;
            _editCmds.Paste(_activeDesign);
            return true;
        }


        #endregion

        #endregion

        #region ForCircuitDesignPackage
        
        /// <summary>
        /// Loads the stored symbol tree named "SymbolTree" from the CVTreeStructure collection.
        /// When it exists, node names are synced to part numbers and the tree control is rebuilt
        /// from it. When it does not exist, the tree is built from the project on a background
        /// thread.
        /// </summary>
        private void SymbolTreeBuilder()
        {

            CircuitDesignPackage.Misc.CVTreeStructure SymbolTreeStructure = CircuitDesignPresentor.Network.NetObjGetter.FindDocument<CircuitDesignPackage.Misc.CVTreeStructure>(_dbName, CollectionNames.CVTreeStructure, "SymbolTree");
            
            if (SymbolTreeStructure != null)
            {
                // Two lookup maps are built from level-4 nodes that carry a non-empty ID
                // attribute. One maps id to nodes, since one id can appear under several nodes.
                // The other maps category to ids, and may hold the same id more than once.
                Dictionary<int, List<string>> TreeCatgyToIds = new Dictionary<int, List<string>>();
                Dictionary<string, List<CircuitDesignPackage.Misc.CVTreeNode>> IdToTreeNodes = new Dictionary<string, List<CircuitDesignPackage.Misc.CVTreeNode>>();
                string IDAttrType = CircuitDesignPackage.Misc.CVTreeAttr.IDAttr.ToString();
                foreach (KeyValuePair<string, CircuitDesignPackage.Misc.CVTreeNode> CVTreeNodeKVP in SymbolTreeStructure.Nodes)
                {
                    CircuitDesignPackage.Misc.CVTreeNode CVTreeNode = CVTreeNodeKVP.Value;

                    // Only level-4 nodes take part in the renaming. All other levels are skipped.
                    if (CVTreeNode.Level != 4) continue;                    

                    string id = CVTreeNode.FindAttribute(IDAttrType);
                    if (string.IsNullOrEmpty(id)) continue;

                    if (!IdToTreeNodes.ContainsKey(id)) IdToTreeNodes.Add(id, new List<CircuitDesignPackage.Misc.CVTreeNode>() { CVTreeNode });
                    else IdToTreeNodes[id].Add(CVTreeNode);

                    if (!TreeCatgyToIds.ContainsKey(CVTreeNode.Catg)) TreeCatgyToIds.Add(CVTreeNode.Catg, new List<string>() { id });
                    else TreeCatgyToIds[CVTreeNode.Catg].Add(id);
                }

                bool isChanged = false;
                foreach (KeyValuePair<int, List<string>> TreeCatgyToId in TreeCatgyToIds)
                {
                    // The node category is cast straight to SymbolType. From that type the entity
                    // type is found, which picks the cached part table to search.
                    SymbolType partType = (SymbolType)TreeCatgyToId.Key;
                    // Distinct removes repeated ids, so each part row is looked up once per
                    // category.
                    IEnumerable<string> ids = TreeCatgyToId.Value.Distinct();
                    int entityType = TypeUtil.GetEntityTypeFromSymbolType(partType);
                    // A category whose entity type has no cached table is skipped, and its nodes
                    // keep their names.
                    DataTable tbl = CircuitDesignPresentor.MemCachedPartLib.LstDt(entityType);
                    if (tbl == null) continue;


                    foreach (string id in ids)
                    {
                        // Rows.Find looks the id up by the table's primary key. An id with no
                        // matching row is skipped.
                        DataRow drMainItem = tbl.Rows.Find(id);
                        if (drMainItem == null) continue;


                        //找出與symbol part number不同
                        if (IdToTreeNodes.ContainsKey(id) == false) continue;
                        var TreeNodes = IdToTreeNodes[id];
                        foreach (var TreeNode in TreeNodes)
                        {
                            // A node is renamed only when the row has a non-empty part number that
                            // differs from the node's name. Example: a node named "R-10" whose row
                            // reads "R-10K" becomes "R-10K" and sets isChanged.
                            string newName = MemCachedPartLib.CellValue<string>(tbl, drMainItem, CircuitDesignPackage.Data.CommonCol.PartNumber);
                            if (string.IsNullOrEmpty(newName)) continue;
                            if (!TreeNode.Name.Equals(newName))
                            {
                                isChanged = true;
                                TreeNode.Name = newName;
                            }
                        }

                    }
                }
                // The structure is saved only when at least one name changed. It is saved under
                // CollectionNames.SymbolTreeStructure with key "SymbolTree".
                if (isChanged)
                {
                    NetMessage msg = new NetMessage(AccessConfiguration.User);
                    NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Misc.CVTreeStructure>(msg, _dbName, CollectionNames.SymbolTreeStructure, SymbolTreeStructure, "CVTreeStructure", "SymbolTree");
                    MessageSender sender = new MessageSender(msg);
                    NetMessage rtnMsg = sender.Send(true);
                    // A null reply or a negative handshake returns at once, so the tree control is
                    // not rebuilt on a failed save.
                    if (rtnMsg == null) return;
                    if (rtnMsg.Handshake < 0) return;
                }

                TreeList symbolTree = SymbolMainTree;
                // Clears the tree control's existing nodes before CVTreeBuilder fills it from the
                // structure.
                symbolTree.Nodes.Clear();
                CVTreeBuilder builder = new CVTreeBuilder(SymbolTreeStructure, symbolTree, CVTreeBuilder.GetSymbolTreeNodeLevelToImgIdxMap(), new Action.SymbolTreeCompositor(symbolTree, true));
                builder.Build();
            }
            else
            {
                
                // IsBackground keeps this thread from holding the process open at exit.
                Thread bt = new Thread(BuildTree);
                bt.IsBackground = true;
                bt.Start();
            }

        }
        /// <summary>
        /// Thread body. It builds the symbol tree from the project through
        /// SymbolProjectTreeBuilder.
        /// </summary>
        private void BuildTree()
        {
            Action.SymbolProjectTreeBuilder builder = new Action.SymbolProjectTreeBuilder(_app, SymbolMainTree);
            builder.Do();

        }


        #endregion

        #region XtraUserControl Event
        /// <summary>
        /// Subscribes the dock panel's custom button handler and the tab view's activated, closing
        /// and closed handlers. Each call adds a further subscription, so a second call would make
        /// every handler run twice.
        /// </summary>
        void InitPnlEvent()
        {
            dockPanel2.CustomButtonClick += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(PnlNewSymbol_CustomButtonClick);

            tabbedView1.DocumentActivated += new DocumentEventHandler(TabbedView1_DocumentActivated);

            tabbedView1.DocumentClosing += new DocumentCancelEventHandler(TabbedView1_DocumentClosing);

            tabbedView1.DocumentClosed += new DocumentEventHandler(TabbedView1_DocumentClosed);
        }
        #endregion
    }
}

/*
 * Lets the user pick an inline node in the design and opens that node's connector dialog. While a
 * wait form is shown, the constructor collects inline node ids and finds their figures on the
 * splice-cluster layer. It builds enlarged ghost copies of those figures and hands the copies to a
 * collision checker, then creates the status note. Mouse moves run the checker at the cursor's CAD
 * position so Redraw can highlight the hovered ghost. A left click runs the same check and, for a
 * hit whose Category is -7000, shows FrmMFGInlineConnector modally for that node's unique name.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.GraphicsConfig;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraSplashScreen;
using ZenbeNex;
using ZenbeNex.Controller;
// using ZenbeNex.Contractors; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LocalizationPackage;

namespace CircuitDesignPresentor.Edit.MFG
{
    public class ViewInlineNodeTool : CreationTool.CreateHarnessTool, IController
    {
        private PointD _clickPoint = new PointD(0.0, 0.0);
        private PointD _movePt = new PointD();
        /// <summary>
        /// Distinct source node figures found on the layer; they are used only while the ghosts are
        /// built.
        /// </summary>
        private List<IFigure> _list = new List<IFigure>();
        private ICircuitDesign _design;
        private ICollisionChecker _collCheck;

        private Pen _hilightPen_target;
        private Pen _hilightPen_collision;
        List<NoteGraphics> _ngs;

        /// <summary>Ghosted nodes (for display and tracing)</summary>
        List<IFigure> _ghostNodeFs;

        /// <summary>sleecte figure when user'slecte</summary>
        IFigure _selectF;

        public ViewInlineNodeTool(ICircuitDesign design)
            : base(design)
        {
            _design = design;
            // Closing any open wait form before ShowForm leaves only this one on screen during the
            // inline search.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("searching inline...");

            this.InitCollision();
            this.InitPen();

            // The wait form covers only collision and pen setup; it is closed before the note is
            // built.
            SplashScreenManager.CloseForm();

            // Reads _design.Project.Setting directly, with no fallback, so a project must be
            // loaded when this tool is created.
            _ngs = NoteCreator.CreateSelection(_design.Project.Setting, MenuStrings.StatusBar_Load_Select_Button, "Node");
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            // Reset before the ref conversion so no coordinate from an earlier click carries into
            // this one.
            _clickPoint = new PointD(0.0, 0.0);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _clickPoint);

            // Hit-test info is prepared from the pixel location before Execute tests the CAD point
            // against the ghost figures.
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(_clickPoint);

            if (_collCheck.Success)
            {
                _selectF = _collCheck.CollisionFigure;
                // Ghost copies keep the source's UniqueName, so the dialog receives the real node
                // id.
                string nodeId = _collCheck.CollisionFigure.UniqueName;

                // Hits with any other Category only update _selectF and open nothing.
                if (_collCheck.CollisionFigure.Category == -7000)
                {
                    var f = new FrmMFGInlineConnector(_design, nodeId);
                    // ShowDialog is modal, so this handler returns only after the connector dialog
                    // closes.
                    f.ShowDialog();
                }
            }
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _movePt);

            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            // Hover state lives in the checker; Redraw reads its Success and CollisionFigure after
            // the view refresh requested below.
            _collCheck.Execute(_movePt);

            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            // ghost nodes
            foreach (var fig in _ghostNodeFs)
            {
                // The hovered ghost is skipped here and drawn once below with the collision pen
                // rather than in red as well.
                if (fig == _collCheck.CollisionFigure) continue;

                fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target);
            }

            // hilight the collision figure
            if (_collCheck.Success)
            {
                _collCheck.CollisionFigure.HighlightDraw(graphics,
                                                _design.Presentor.View.ViewHandler,
                                                _hilightPen_collision);
            }
        }

        public void Update()
        {
        }

        #region "Internal-Uses"

        private void InitCollision()
        {
            // Ids with no figure on the layer and figures already listed are dropped, so each node
            // is ghosted at most once.
            List<string> nodeIds = TopologyHelper.GetInlineNodeIds(_design);

            ILayer nodeLayer = CircuitDesignPackage.AppHelper.GetLayer(_design, CircuitDesignPackage.MfgLayerCategory.SpliceCluster);

            foreach (string nodeId in nodeIds)
            {
                var f = nodeLayer.FindFigure(nodeId);
                if (f != null && !_list.Contains(f))
                    _list.Add(f);
            }

            // Each ghost is its node scaled by 30 about the centre of its fit box. Copying
            // UniqueName, Tag and Category lets hit results and the -7000 check work on the
            // copies. SetBoundBoxes refreshes the copy's bounds after scaling.
            double scale = 30;
            _ghostNodeFs = new List<IFigure>();
            foreach (var item in _list)
            {
                var copy = item.ScaleAt(scale,
                                        new PointD(item.FitBox.CenterX, item.FitBox.CenterY));
                copy.UniqueName = item.UniqueName;
                copy.Tag = item.Tag;
                copy.Category = item.Category;
                copy.SetBoundBoxes();
                _ghostNodeFs.Add(copy);
            }

            // The checker gets its own list object holding the same ghost references, so later
            // additions to or removals from _ghostNodeFs do not change what it tests.
            List<IFigure> temp = new List<IFigure>();
            temp.AddRange(_ghostNodeFs);
            _collCheck = new CollisionChecker2(_design.Presentor.View,
                                                _design.Presentor.SelectionService,
                                                null,
                                                temp);
        }

        private void InitPen()
        {
            // Both pens are 10 wide with round caps and alpha 200 of 255: red for the ghost nodes,
            // yellow-green for the hovered one.
            _hilightPen_target = GraphicsFactory.GetPen("HilightPen_target1");
            _hilightPen_target.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_target.Width = 10.0f;
            _hilightPen_target.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_target.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _hilightPen_collision = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen_collision.Color = Color.FromArgb(200, Color.YellowGreen);
            _hilightPen_collision.Width = 10.0f;
            _hilightPen_collision.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_collision.EndCap = System.Drawing.Drawing2D.LineCap.Round;
        }

        #endregion
    }
}

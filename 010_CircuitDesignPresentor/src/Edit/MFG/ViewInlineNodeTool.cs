/*
 * Shows every inline connector node of the design as an enlarged highlighted ghost and opens the
 * inline connector dialog for a node the user left-clicks. The constructor collects the nodes and
 * builds a collision checker over the ghost copies while a progress splash form is shown, then
 * prepares the pens and help notes. OnMouseMove updates the checker's hit state and asks the view
 * for a dynamic redraw. Redraw then reads that same state to draw the hovered ghost in a different
 * color. InitCollision must run before Redraw or any mouse handler, because it creates both the
 * ghost list and the checker.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper.MFG;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Edit.MFG
{
    public class ViewInlineNodeTool : CreationTool.CreateHarnessTool, IController
    {
        private ICircuitDesign _design;
        private PointD _clickPoint = new PointD(0, 0);
        private PointD _movePt;
        private ICollisionChecker _collCheck;
        /// <summary>
        /// Original node figures found on the part component layer, each held once; the ghosts are
        /// built from these.
        /// </summary>
        private List<IFigure> _list = new List<IFigure>();
        private Pen _hilightPen_target;
        private Pen _hilightPen_collision;
        private List<NoteGraphics> _ngs;
        /// <summary>
        /// Scaled copies of the nodes; these, not the originals, are what the collision checker
        /// tests and what Redraw outlines.
        /// </summary>
        private List<IFigure> _ghostNodeFs;
        private IFigure _selectF;

        public ViewInlineNodeTool(ICircuitDesign design)
            : base(design)
        {
            _design = design;

            // Any splash form still open is closed first, so the progress form below is the one
            // that shows and is later closed.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(
                typeof(Gui.FrmProgressPnlLoading), true, true);

            DevExpress.XtraSplashScreen.SplashScreenManager.Default
                .SetWaitFormDescription("searching inline...");

            InitCollision();
            InitPen();

            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

            // Help Message
            _ngs = NoteCreator.CreateSelection(_design.Project.Setting,
                MenuStrings.Viewinlinenode, "Node");
        }

        public void OnKeyDown(KeyEventArgs e) {}

        public void OnMouseDoubleDown(MouseEventArgs e) { }

        public void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button selects; other buttons leave the hit state as the last mouse
            // move set it.
            if (e.Button != MouseButtons.Left) return;

            // The click point is reset before each conversion, so the ref argument never carries
            // the previous click's coordinates.
            _clickPoint = new PointD(0, 0);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View,
                e.Location, ref _clickPoint);

            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);

            // The hit test runs against the ghosts, so a click lands on a node anywhere inside its
            // enlarged outline.
            _collCheck.Execute(_clickPoint);
            if (_collCheck.Success)
            {
                _selectF = _collCheck.CollisionFigure;

                // The ghost carries the original's UniqueName, so this id names the real node that
                // the dialog opens.
                string id = _collCheck.CollisionFigure.UniqueName;

                // 마우스로 클릭한 대상이 MFG Inline Connector Component인가?
                if (_collCheck.CollisionFigure.Category == -7000)
                {
                    Gui.MFG.Component.FrmMFGInlineConnector frm =
                        new Gui.MFG.Component.FrmMFGInlineConnector(_design, id);
                    frm.ShowDialog();
                }
            }
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            ViewUtil.ConvertToCadCoord(_design.Presentor.View,
                e.Location, ref _movePt);
            _design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            _collCheck.Execute(_movePt);

            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e) { }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            // Ghosts are drawn with the red target pen except the one under the cursor, which the
            // block below draws once with the yellow-green pen.
            foreach (IFigure fig in _ghostNodeFs)
            {
                if (fig == _collCheck.CollisionFigure) { }
                else fig.HighlightDraw(graphics,
                    _design.Presentor.View.ViewHandler,
                    _hilightPen_target, null);
            }

            if (_collCheck.Success)
            {
                _collCheck.CollisionFigure.HighlightDraw(graphics,
                _design.Presentor.View.ViewHandler, _hilightPen_collision, null);
            }
        }

        public void Update() { }

        private void InitCollision()
        {
            // 모든 Inline Connector Component
            List<string> ids = TopologyHelper.GetInlineNodeIds(_design);

            var layer = AppHelper.GetLayer(_design, MfgLayerCategory.PartComponent);

            IFigure f;
            // Ids that have no figure on the layer are skipped, and a figure seen twice is added
            // only once, so each node gets one ghost.
            foreach (string id in ids)
            {
                f = layer.FindFigure(id);
                if(f != null && !_list.Contains(f)) _list.Add(f);
            }

            _ghostNodeFs = new List<IFigure>();

            double testScale;
            IFigure f1;
            foreach (IFigure fig in _list)
            {
                f = fig;
                testScale = 30;
                // Scaling by 30 about the fit-box center keeps the ghost centered on the node; for
                // example, a 2 by 2 box centered at (5, 5) becomes 60 by 60, still centered at (5,
                // 5).
                f1 = f.ScaleAt(testScale, new PointD(f.FitBox.CenterX, f.FitBox.CenterY));

                // Name, tag and category are copied so that a hit on the ghost reports the
                // original's identity, and the category test in OnMouseDown sees the node's value.
                f1.UniqueName = f.UniqueName;
                f1.Tag = f.Tag;
                f1.Category = f.Category;
                f1.SetBoundBoxes();
                _ghostNodeFs.Add(f1);
            }

            // The checker gets its own list object, so later changes to the ghost list itself do
            // not change the set it tests.
            List<IFigure> list = new List<IFigure>();
            list.AddRange(_ghostNodeFs);
            _collCheck = new CollisionChecker2(_design.Presentor.View,
                _design.Presentor.SelectionService, null, list);
        }

        private void InitPen()
        {
            _hilightPen_target = GraphicsFactory.GetPen("HilightPen_target1");
            // Alpha 200 of 255 makes the highlight partly transparent, and the 10-wide stroke with
            // round caps draws a thick outline around each node.
            _hilightPen_target.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_target.Width = 10;
            _hilightPen_target.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_target.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _hilightPen_collision = GraphicsFactory.GetPen("HilightPen_200Round");
            _hilightPen_collision.Color = Color.FromArgb(200, Color.YellowGreen);
            _hilightPen_collision.Width = 10;
            _hilightPen_collision.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_collision.EndCap = System.Drawing.Drawing2D.LineCap.Round;
        }
    }
}

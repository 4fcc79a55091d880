/*
 * Interactive tool that adds a grip to a conductor segment under the mouse. Each mouse move reruns
 * the wire hit test. When a Branchold or Wht segment is hit away from any pin, the tool stores the
 * hit point and previews the segment split into two ghost pieces there, along with grip ghosts for
 * every segment of the same wire. A left click does not run a new hit test; it reuses the last
 * move's result to run GripCreator, execute the creation action and keep a square marker at the
 * new grip.
 */
using CircuitDesignPackage;
using CircuitDesignPresentor.Collision;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    public class GripAddTool : CreateHarnessTool, IController
    {
        private WireCollisionChecker _wireCollFilter;
        private List<IFigure> _ghostFigs;
        private List<IFigure> _segments;
        private List<IGripPoint> _addGrips;
        private int _tag;
        private Lemonade.Mathmatics.PointD _cp;
        private Pen _gripPen;
        private SolidBrush _gripBrush;
        private List<Edit.NoteGraphics> _ngs;
        private List<int> _conductorTypes;

        public GripAddTool(CircuitDesignPackage.Document.ICircuitDesign design)
            : base(design)
        {
            _wireCollFilter = new WireCollisionChecker(design);
            _ghostFigs = new List<IFigure>();
            _segments = new List<IFigure>();
            _addGrips = new List<IGripPoint>();
            _tag = 0;
            _cp = Lemonade.Mathmatics.PointD.Empty;
            _gripPen = GraphicsFactory.GetPen("RectGripID");
            _gripBrush = GraphicsFactory.GetSolidBrush("RectGripID");
            _gripBrush.Color = GraphicsStyle.RectGripColor;
            // The design's Project must be non-null here, since its Setting is read without a
            // check.
            _ngs = Edit.NoteCreator.CreateGrip(_design.Project.Setting);
            _conductorTypes = new List<int>();
            // Only these two categories count as conductors for hit testing, preview drawing and
            // grip creation.
            _conductorTypes.Add((int)Category.Branchold);
            _conductorTypes.Add((int)Category.Wht);
        }

        // ITool Functions
        public void OnKeyDown(KeyEventArgs e) { }
        public void OnMouseDoubleDown(MouseEventArgs e) { }
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // The whole view is re-rendered only when a grip was actually created.
            if (CreateGrip())
                _design.Presentor.View.RenderAll(true);
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            MovingCheck(e.Location);

            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e) { }
        public void Redraw(Graphics graphics)
        {
            Edit.EditHelper.DrawNoteGraphics(graphics, _ngs);

            foreach (IGripPoint g in _addGrips)
            {
                g.Draw(graphics, CadView);
            }

            // Success reflects the last Execute call made in MovingCheck, so the preview tracks
            // the latest mouse position.
            if (_wireCollFilter.Success(_conductorTypes))
            {
                GhostGrips(graphics, CadView);
                foreach (IFigure f in _ghostFigs)
                    f.HighlightDraw(graphics, CadView, gw, null);
            }
        }

        public void Update() { }
        public override bool CanDraw
        {
            get { return true; }
        }
        protected override void Initialize() { }

        // User function
        private void MovingCheck(Point mouseLocation)
        {
            // The ghost list is replaced on every move, so a miss or a pin hit clears the preview
            // pieces.
            _ghostFigs = new List<IFigure>();
            _wireCollFilter.Execute(mouseLocation, true);
            if (_wireCollFilter.HitedPinFilter() != null)
                return;

            List<Lemonade.Pair<IFigure, Lemonade.Mathmatics.PointD>> result = _wireCollFilter.Filter(_conductorTypes);
            if (result.Count == 0)
                return;

            // Only the first filtered hit is used; its second item is the hit point on the
            // segment.
            var cwh = result[0];
            SegmentFigure hitedSeg = cwh.FirstItem as SegmentFigure;
            _cp = cwh.SecondItem;
            CircuitDesignPackage.Connectivity.SchmConn hitedSegSchmConn = FindQueries.Schm(_design, hitedSeg.UniqueName);            
            _segments = GetSegments(hitedSegSchmConn);
            _ghostFigs.Add(new SegmentFigure(hitedSeg.X1, hitedSeg.Y1, _cp.X, _cp.Y));
            _ghostFigs.Add(new SegmentFigure(_cp.X, _cp.Y, hitedSeg.X2, hitedSeg.Y2));
        }
        private void GhostGrips(Graphics graphics, IViewHandler viewHandler)
        {
            if (!_cp.IsEmpty)
            {
                float size = 12.0f;
                float halfSize = size * 0.5f;
                // The square is centered on the hit point in pixels: a point at pixel (100, 200)
                // gives a 12 by 12 square starting at (94, 194).
                float x = (float)viewHandler.XPositionToPixel(_cp.X);
                float y = (float)viewHandler.YPositionToPixel(_cp.Y);
                x -= halfSize;
                y -= halfSize;
                graphics.FillRectangle(_gripBrush, x, y, size, size);
                graphics.DrawRectangle(_gripPen, x, y, size, size);
            }
            
            var gwt = HitGripCategory.None;
            foreach (var figure in _segments)
            {
                GhostGripDrawer drawer = new LineSegmentGripGhostDrawer { Figure = figure };
                drawer.Draw(graphics, viewHandler, _gripPen, _gripBrush, true, 0, 0, out gwt);
            }
        }
        /// <summary>
        /// Finds the owning wire through ParentId and returns the Longitudinal figures of its child
        /// segments, skipping ids with no figure; a null connection gives an empty list.
        /// </summary>
        private List<IFigure> GetSegments(CircuitDesignPackage.Connectivity.SchmConn segSchm)
        {
            var segments = new List<IFigure>();
            if (segSchm == null)
                return segments;

            // WayPoint Segment가 포함되는 Wire segment Set
            CircuitDesignPackage.Connectivity.SchmConn wireSchm = FindQueries.Schm(_design, segSchm.ParentId);
            foreach (var id in wireSchm.ChildIds.Keys)
            {
                IFigure fig = Helper.CircuitFindHelper.FindFigure(_design, id, CircuitLayerCategory.Longitudinal);
                if (fig == null)
                {
                    continue;
                }
                segments.Add(fig);
            }
            return segments;
        }
        /// <summary>
        /// Returns false without executing any creation action when the last hit test failed, a pin
        /// was hit, no conductor hit remains or GripCreator returns null.
        /// </summary>
        private bool CreateGrip()
        {
            if (!_wireCollFilter.Success(_conductorTypes))
            {
                return false;
            }
            if (_wireCollFilter.HitedPinFilter() != null)
                return false;

            List<Lemonade.Pair<IFigure, Lemonade.Mathmatics.PointD>> result = _wireCollFilter.Filter(_conductorTypes);
            if (result.Count == 0)
                return false;
            
            var cwh = result[0];
            Create.GripCreator gripCreator = new Create.GripCreator(_design, cwh);
            EntityOperationInfo eoi = gripCreator.AdditionOperate();
            if (eoi == null)
                return false;

            CompositeAction.CircuitComponentCreation ccc = new CompositeAction.CircuitComponentCreation(_design, eoi);
            ccc.Execute();

            // The marker matches the 12-pixel ghost square, sits at the hit point and stays in
            // _addGrips, so Redraw keeps drawing it.
            RectGripPoint egp = new RectGripPoint(12, _tag + 1);
            egp.CenterPointX = cwh.SecondItem.X;
            egp.CenterPointY = cwh.SecondItem.Y;
            _addGrips.Add(egp);

            return true;
        }
    }
}

/*
 * Lets the user remove a bend point from a harness wire or wire by hovering over it and
 * left-clicking. On each mouse move the shared collision checker runs at the cursor and the first
 * conductor hit is kept. Every segment figure under that hit's parent connection is gathered, and
 * the hit point is kept only when it lies on a link point between segments. Redraw outlines that
 * point and paints grips on the gathered segments. A click does not test the cursor again: it
 * builds a deletion operation from the checker's latest hit, executes it, and re-renders the view
 * only when something was deleted.
 */
using ZenbeNex;
using CircuitDesignPackage.Document;
using System.Windows.Forms;
using System.Drawing;
using ZenbeNex.View;
using ZenbeNex.Controller;
using System.Collections.Generic;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Collision;
using CircuitDesignPackage;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.CompositeAction;
// using Lemonade.Utility; (no file declares this namespace)
using LocalizationPackage;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Boundary;
using CircuitDesignPresentor.Edit;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>Tool that deletes a grip point of a wire</summary>
    public class GripDelTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Shared by MovingCheck, Redraw and DeleteGrip, so whatever the last Execute call left in
        /// it is what both drawing and deletion act on.
        /// </summary>
        WireCollisionChecker _wireCollFilter;
        /// <summary>
        /// Segment figures of the connection under the cursor. A move that hits a pin or nothing
        /// leaves the list unchanged, so the previous grips stay drawn.
        /// </summary>
        List<IFigure> _segments;
        /// <summary>
        /// Hovered point in CAD coordinates, or empty when the hit is not a segment link point; the
        /// outline box is drawn only for a non-empty value.
        /// </summary>
        PointD _cp;

        Pen _gripPen;
        SolidBrush _gripBrush;
        List<NoteGraphics> _ngs;
        /// <summary>
        /// Layer categories, cast to int, that limit both the success test and the hit filter to
        /// harness wires and wires.
        /// </summary>
        List<int> _conductorTypes;
        /// <summary>Constructor of class</summary>
        /// <param name="design">It has document method</param>
        public GripDelTool(ICircuitDesign design)
            : base(design)
        {
            _wireCollFilter = new WireCollisionChecker(design);
            _segments = new List<IFigure>();
            _cp = PointD.Empty;

            _gripPen = GraphicsFactory.GetPen("RectGripID");
            _gripBrush = GraphicsFactory.GetSolidBrush("RectGripID");
            _gripBrush.Color = GraphicsStyle.RectGripColor;
            _ngs = NoteCreator.DeleteGrip(_design.Project.Setting);

            _conductorTypes = new List<int>();
            _conductorTypes.Add((int)LayerCategory.HarnessWire);
            _conductorTypes.Add((int)LayerCategory.Wire);
        }

        public void OnKeyDown(KeyEventArgs e)
        { }

        public void OnMouseDoubleDown(MouseEventArgs e)
        { }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // DeleteGrip works on the hits from the previous OnMouseMove rather than testing
            // e.Location.
            if (DeleteGrip())
                _design.Presentor.View.RenderAll(true);
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // MovingCheck must run before UpdateDynamicView so that Redraw sees the new hit.
            MovingCheck(e.Location);
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        { }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            //outline
            if (_wireCollFilter.Success(_conductorTypes)) GhostGrips(graphics, CadView);
        }

        /// <summary>Not used</summary>
        public void Update()
        { }

        public override bool CanDraw
        {
            get { return true; }
        }

        /// <summary>Initialize flag of draw</summary>
        protected override void Initialize()
        { }

        private void MovingCheck(Point mouseLocation)
        {
            _wireCollFilter.Execute(mouseLocation, false);
            // A pin under the cursor takes priority: the method returns before _cp or _segments
            // are touched.
            if (_wireCollFilter.HitedPinFilter() != null) return;
            var list = _wireCollFilter.Filter(_conductorTypes);
            if (list.Count == 0) return;

            var intrPoint = list[0];
            var f = intrPoint.FirstItem;
            _cp = intrPoint.SecondItem;

            var segSchm = FindQueries.Schm(_design, f.UniqueName);
            _segments = GetSegments(segSchm);

            // The tolerance is a tenth of the minimum grid; with a grid of 2.5 it is 0.25.
            double tol = CircuitAppSettings.MinGrid * 0.1;
            var pointType = _wireCollFilter.IsSegmentLinkPoint(intrPoint, tol, segSchm);
            // Only link points count as deletable grips, so any other hit clears _cp while the
            // segment grips are still drawn.
            if (pointType == PointType.None)
                _cp = PointD.Empty;
        }

        private void GhostGrips(Graphics graphics, ZenbeNex.View.IViewHandler viewHandler)
        {
            if (!_cp.IsEmpty)
            {
                // The box reaches hwidth pixels to each side of the point, so with 12 it is a
                // 24-pixel square centred on the hit.
                const float minPickBoxSize = 12.0f;

                float outerPickBoxSize = minPickBoxSize;
                float hwidth = outerPickBoxSize;

                float x = (float)viewHandler.XPositionToPixel(_cp.X);
                float y = (float)viewHandler.YPositionToPixel(_cp.Y);

                x -= hwidth;
                y -= hwidth;
                graphics.DrawRectangle(_errorPen, x, y, outerPickBoxSize * 2, outerPickBoxSize * 2);
            }

            // Both offsets are zero and each figure gets a fresh drawer; the grip category it
            // reports is not used.
            const int innerOffset = 0;
            const int outerOffset = 0;
            HitGripCategory category = HitGripCategory.None;
            foreach (var f in _segments)
            {
                var ghostDrawer = new LineSegmentGripGhostDrawer();
                ghostDrawer.Figure = f;
                ghostDrawer.Draw(graphics, viewHandler, _gripPen, _gripBrush, true, innerOffset, outerOffset, out category);
            }
        }

        private List<IFigure> GetSegments(SchmConn segSchm)
        {
            List<IFigure> figures = new List<IFigure>();
            // A null connection yields an empty list, which clears the drawn grips.
            if (segSchm == null) return figures;
            var schm = FindQueries.Schm(_design, segSchm.ParentId);

            // Walks the children of the parent connection and keeps only the ids that resolve to a
            // figure on the Segment layer.
            foreach (string id in schm.ChildIds.Keys)
            {
                var f = CircuitFindHelper.FindFigure(_design, id, CircuitLayerCategory.Segment);
                if(f==null)
                {
                    continue;
                } 
                figures.Add(f);
            }
            return figures;
        }

        private bool DeleteGrip()
        {
            // Uses the same guards as MovingCheck: a successful conductor hit that is not a pin.
            if (!_wireCollFilter.Success(_conductorTypes)) return false;
            if (_wireCollFilter.HitedPinFilter() != null) return false;

            var list = _wireCollFilter.Filter(_conductorTypes);
            if (list.Count == 0) return false;

            var intrPoint = list[0];
            GripCreator gp = new GripCreator(_design, intrPoint);
            // A null operation means no grip is deleted, and the caller then skips re-rendering.
            var jiaOperator = gp.DeletionOperate();

            if (jiaOperator == null) return false;
            CircuitComponentCreation execute = new CircuitComponentCreation(_design, jiaOperator);
            execute.Execute();
            return true;
        }
    }
}

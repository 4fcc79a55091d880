/*
 * Shows a selected line segment with two lengthen arrows and hands control to a length-changing
 * tool when one of them is clicked. Update builds the arrows only while exactly one figure is
 * selected. OnMouseDown hit-tests the click against the arrows in canvas coordinates and swaps in
 * the tool for the matching end. Redraw paints the segment and the arrows with one pen whose color
 * it restores afterwards.
 */
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Edit.MFG;
using Lemonade;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Data.Parameter; (no file declares this namespace)
// using CircuitDesignPackage.Data.Enumerate; (no file declares this namespace)
using CircuitDesignPackage.Data;

namespace CircuitDesignPresentor.Controller
{
    public class MFGSegmentController : BaseCircuitController
    {
        ILineSegment m_ghostEdge = null;
        Pen m_selPen = null;

        /// <summary>
        /// The lengthen arrows at the segment's ends. OnMouseDown ties _af1 to end one and _af2 to
        /// end two, and both stay null unless exactly one figure is selected.
        /// </summary>
        IFigure _af1;
        IFigure _af2;

        public MFGSegmentController(
            ICircuitDesign design,
            IFigure figure
        ) : base(design, figure)
        {
            m_ghostEdge = _ghostFigure as ILineSegment;

            // The pen is taken from the factory by name and restyled here: blue, width 2, with
            // round caps.
            m_selPen = GraphicsFactory.GetPen("SegmentControllerSelectPen");
            m_selPen.Color = Color.Blue;
            m_selPen.Width = 2.0f;
            m_selPen.StartCap = LineCap.Round;
            m_selPen.EndCap = LineCap.Round;
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        public override void Update()
        {
            int count = _design.Presentor.SelectionService.SelectionFigures.Count;
            // Arrows exist only for a single selection; otherwise both are cleared, so they are
            // neither drawn nor hit-tested.
            if (count == 1)
            {
                Pair<IFigure, IFigure> arrows = EditHelper.GetLengthenDirectionArrows(Figure as ILineSegment, 8.0);
                _af1 = arrows.FirstItem;
                _af2 = arrows.SecondItem;
            }
            else
            {
                _af1 = null; _af2 = null;
            }
        }
        public override void SetRelationControllers()
        {
        }
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();

            // Pixels are converted to canvas positions because the arrow polygons are expressed in
            // canvas coordinates.
            double xCanvas = _design.Presentor.View.ViewHandler.XPixelToPosition(e.X);
            double yCanvas = _design.Presentor.View.ViewHandler.YPixelToPosition(e.Y);
            bool isIn = false;
            PointType pointType = PointType.PointOne;
            if (_af1 != null)
                if (GeometryUtil.IsPointInPolygon(xCanvas, yCanvas, (_af1 as IPolyPoint).Points))
                {
                    isIn = true;
                    pointType = PointType.PointOne;
                }
            // This test runs after the first arrow's, so if both polygons contain the point, end
            // two wins.
            if (_af2 != null)
                if (GeometryUtil.IsPointInPolygon(xCanvas, yCanvas, (_af2 as IPolyPoint).Points))
                {
                    isIn = true;
                    pointType = PointType.PointTwo;
                }
            if(isIn)
            {
                // Replaces the presentor's active controller with the length tool for the end that
                // was hit, then redraws the dynamic view.
                _design.Presentor.Controller = new ChangeSegmentLengthTool(_design, Figure.UniqueName, pointType);
                _design.Presentor.View.UpdateDynamicView();
            }

        }

        public override void OnKeyDown(KeyEventArgs e) { }
        public override void OnMouseMove(MouseEventArgs e) { }
        public override void OnMouseUp(MouseEventArgs e) { }

        public override void Redraw(Graphics graphics)
        {
            // The arrows are drawn in the segment's stroke color, and the saved color is put back
            // afterwards so the next highlight uses it again.
            var originColor = m_selPen.Color;

            Figure.HighlightDraw(graphics, View.ViewHandler, m_selPen, _brush);

            m_selPen.Color = _figure.StrokeColor;
            if (_af1 != null) _af1.HighlightDraw(graphics, View.ViewHandler, m_selPen, _brush);
            if (_af2 != null) _af2.HighlightDraw(graphics, View.ViewHandler, m_selPen, _brush);

            m_selPen.Color = originColor;
        }
    }
}

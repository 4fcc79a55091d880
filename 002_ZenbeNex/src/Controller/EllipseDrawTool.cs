/*
 * Interactive tool that builds an ellipse from three left clicks: the first fixes the centre, the
 * second the major radius and rotation, and the third the minor radius. After the third click the
 * ellipse is handed to CreateFigureAction and the view returns to selection mode. The click
 * counter from BaseDrawTool drives every step; OnMouseDown increments it before testing, so the
 * counter values 0, 1 and 2 pick the branch. Mouse moves update the preview axes and the working
 * ellipse, and Redraw paints them according to the same counter.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using Cad = ZenbeNex;

namespace ZenbeNex.Controller
{
    public class EllipseDrawTool : BaseDrawTool, IController
    {
        /// <summary>
        /// Working geometry edited in place while drawing. Only a copy or a filled wrapper is
        /// committed, so these same instances serve every ellipse this tool draws.
        /// </summary>
        readonly EllipseFigure m_ellipse;
        readonly SegmentFigure m_majorAxis;
        readonly SegmentFigure m_minorAxis;

        readonly Pen m_crossPen;

        public EllipseDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view, Color strokeColor)
            : base(selSvc, ctner, view, strokeColor)
        {
            m_ellipse = new EllipseFigure(0, 0, 0, 0);
            m_majorAxis = new SegmentFigure(0, 0, 0, 0);
            m_minorAxis = new SegmentFigure(0, 0, 0, 0);

            // Pen for the centre cross, set to the cross colour and width 1.
            m_crossPen = GraphicsFactory.GetPen("CrossPenID");
            m_crossPen.Color = GraphicsStyle.CrossPenColor;
            m_crossPen.Width = 1f;

            DrawType = DrawType.None;
            FillColor = Color.SkyBlue;

            SetCursor("EllipseTool", Cad.Resource.EllipseTool);
        }

        /// <summary>
        /// The overloads without a colour use DrawUtil.ReverseColor of the view as the stroke
        /// colour.
        /// </summary>
        public EllipseDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view)
            : this(selSvc, ctner, view, DrawUtil.ReverseColor(view))
        {
        }


        public EllipseDrawTool(ICadPresentor cp, Color strokeColor)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor)
        {
        }

        public EllipseDrawTool(ICadPresentor cp)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, DrawUtil.ReverseColor(cp.View))
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button advances drawing; other buttons leave the counter unchanged.
            if (e.Button != MouseButtons.Left) return;

            IncreaseClickCounter();

            if (CompleteCenterPoint)
            {
                SnapUtil.SetPoint(m_view, e.Location, ref m_startPoint, true);
                m_ellipse.CenterX = m_startPoint.X;
                m_ellipse.CenterY = m_startPoint.Y;

                // Both axes start as zero-length segments at the centre, so their previews grow
                // out from it.
                InitAxis(m_majorAxis, m_startPoint);
                InitAxis(m_minorAxis, m_startPoint);
            }

            if (CompleteMajorAxis)
            {
                SnapUtil.SetPoint(m_view, e.Location, ref m_endPoint, true);
                // Radius, angle and axis end point all come from one call on the centre and the
                // clicked point, so Major and RotationAngle stay consistent with the drawn major
                // axis.
                RotateParameter rotParam
                    = GeometryUtil.GetUnitRotateAngleParam(m_ellipse.CenterX, m_ellipse.CenterY,
                                                           m_endPoint.X, m_endPoint.Y);
                m_ellipse.Major = rotParam.Radius;
                m_ellipse.RotationAngle = rotParam.Angle;
                UpdateAxisEndPoint(m_majorAxis, rotParam.Location);
            }

            if (CanAddFigure)
            {
                // The reset happens first; the remaining steps only read m_ellipse and the freshly
                // snapped m_endPoint.
                InitClickCounter();
                SnapUtil.SetPoint(m_view, e.Location, ref m_endPoint, true);
                m_ellipse.Minor = GeometryUtil.GetDistance(m_ellipse.CenterX, m_ellipse.CenterY, m_endPoint.X, m_endPoint.Y);

                IFigure fig = null;
                // DrawType None commits a plain copy. Any other value wraps the ellipse in a
                // FillEllipseFigure with FillColor and the same stroke colour.
                if (DrawType == DrawType.None)
                    fig = m_ellipse.Copy();
                else
                    fig = new FillEllipseFigure(m_ellipse, FillColor) { StrokeColor = m_ellipse.StrokeColor  };

                CreateFigureAction(fig);
                m_view.RestoreSelectionMode();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e) 
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            ProcessMove(e.Location);
        }

        protected override void PrepareGeomWhenMouseMove(Point p)
        {
            // The snapped cursor point feeds every preview branch below.
            SnapUtil.SetPoint(m_view, p, ref m_endPoint, false);

            if (CompleteCenterPoint)
            {
                RotateParameter rotParam
                    = GeometryUtil.GetUnitRotateAngleParam(m_ellipse.CenterX, m_ellipse.CenterY,
                                                           m_endPoint.X, m_endPoint.Y);
                UpdateAxisEndPoint(m_majorAxis, rotParam.Location);
            }

            // The minor axis end follows the cursor point itself, not a point projected onto a
            // perpendicular; Minor is then that point's distance from the centre.
            if (CompleteMajorAxis)
            {
                UpdateAxisEndPoint(m_minorAxis, m_endPoint);
            }

            // CanDraw holds at counter 1, the same state as CompleteMajorAxis, so the ellipse
            // previews the minor radius live.
            if (CanDraw)
            {
                double minorR = GeometryUtil.GetDistance(m_ellipse.CenterX, m_ellipse.CenterY, m_endPoint.X, m_endPoint.Y);
                m_ellipse.Minor = minorR;
            }
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void Update()
        {
        }

        public void Redraw(System.Drawing.Graphics graphics)
        {
            // The cross and axes show from the first click on; the ellipse shows only once a major
            // radius exists.
            if (m_clickCounter >= 0)
            {
                DrawUtil.DrawCenterCross(graphics, m_crossPen, m_view.ViewHandler,
                                         m_ellipse.CenterX, m_ellipse.CenterY);
                m_majorAxis.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
                m_minorAxis.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
            }
            
            if (CanDraw)
            {
                m_ellipse.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
            }
        }


        public Color FillColor { get; set; }
        public DrawType DrawType { get; set; }

        /// <summary>
        /// True from counter 1 onward, once the centre and major radius are set.
        /// </summary>
        public override bool CanDraw { get { return m_clickCounter >= 1; } }

        private void InitAxis(SegmentFigure axis, PointD initPoint)
        {
            axis.X1 = initPoint.X; axis.Y1 = initPoint.Y;
            axis.X2 = initPoint.X; axis.Y2 = initPoint.Y;
        }

        private void UpdateAxisEndPoint(SegmentFigure axis, PointD endPoint)
        {
            axis.X2 = endPoint.X; axis.Y2 = endPoint.Y;
        }

        /// <summary>
        /// Named after the step just completed: counter 0 means the centre was clicked, 1 the major
        /// axis, and 2 the last point.
        /// </summary>
        private bool CompleteCenterPoint { get { return m_clickCounter == 0; } }
        private bool CompleteMajorAxis { get { return m_clickCounter == 1; } }
        private bool CanAddFigure { get { return m_clickCounter == 2; } }
    }
}

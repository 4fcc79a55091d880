/*
 * Interactive tool that draws an arc around a centre through successive left clicks. A click
 * handled at counter value 0 fixes the snapped centre, one at 1 fixes the radius and start angle,
 * and one at 2 stores the arc. The click counter, shared with the base tool, selects the stage,
 * and mouse moves, redraws and clicks all read it. While the counter is 0, a rotation axis follows
 * the cursor from the centre. From 1 on, each move recomputes the end angle and the derived points
 * of the single preview ArcFigure. The finished arc is handed on as a copy, and the view returns
 * to selection mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
// using Lemonade.Utility.Logger; (no file declares this namespace)

namespace ZenbeNex.Controller
{
    public class CenterArcDrawTool : BaseDrawTool, IController
    {
        /// <summary>
        /// Click-counter values naming the three stages; CanDraw also counts ADD_FIGURE as a
        /// drawing stage.
        /// </summary>
        protected const int SET_START_POINT = 0;
        protected const int SET_END_POINT = 1;
        protected const int ADD_FIGURE = 2;

        /// <summary>描画図形  始点に中心 終点のみ制御【主にレイアウトで使用】  </summary>
        protected ArcFigure m_arc;
        protected ArcHighlightDrawer m_arcHighlightDrawer;

        /// <summary>
        /// Preview line from the centre towards the cursor, shown only while the centre is being
        /// chosen.
        /// </summary>
        protected SegmentFigure m_rotAxis;
        /// <summary> 十字線用ペン</summary>
        private readonly Pen m_crossPen;

        private PointD m_movePoint = PointD.Empty;

        // Constructors
        public CenterArcDrawTool(
            ISelectionService selSvc, IFigureContainer ctner, IView view, Color strokeColor)
            : base(selSvc, ctner, view, strokeColor)
        {

            this.m_arc = new ArcFigure(0, 0, 0, 0, 0);
            var color = DrawUtil.ReverseColor(view.SurfaceColor);
            this.m_arcHighlightDrawer = new ArcHighlightDrawer(this.m_arc, color);
            this.m_rotAxis = new SegmentFigure(0, 0, 0, 0);

            // マウスカーソルの設定
            m_crossPen = GraphicsFactory.GetPen("CrossPenID");
            m_crossPen.Color = GraphicsStyle.CrossPenColor;
            m_crossPen.Width = 1.0F;
            SetCursor("ArcTool", ZenbeNex.Resource.ArcTool);
        }
        public CenterArcDrawTool(
            ISelectionService selSvc, IFigureContainer ctner, IView view)
            : this(selSvc, ctner, view, DrawUtil.ReverseColor(view))
        {

        }
        public CenterArcDrawTool(ICadPresentor cp, Color strokeColor)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor)
        {

        }
        public CenterArcDrawTool(ICadPresentor cp)
            : this(cp.SelectionService, cp.FigureContainer, cp.View, DrawUtil.ReverseColor(cp.View))
        {

        }
        // IController interface
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // The counter is not changed again before the three stage checks, so each click runs
            // at most one of them.
            this.IncreaseClickCounter();

            if (this.CanSetStartPoint)
            {
                SnapUtil.SetPoint(this.m_view, e.Location, ref m_startPoint, true);

                this.m_arc.CenterX = this.m_startPoint.X;
                this.m_arc.CenterY = this.m_startPoint.Y;

                this.m_rotAxis.X1 = this.m_arc.CenterX;
                this.m_rotAxis.Y1 = this.m_arc.CenterY;
                this.m_rotAxis.X2 = this.m_arc.CenterX;
                this.m_rotAxis.Y2 = this.m_arc.CenterY;

                // Resets the angles and radius so that a previous arc does not carry over into the
                // new one.
                this.Initialize();
            }
            if (this.CanSetEndPoint)
            {
                SnapUtil.SetPoint(this.m_view, e.Location, ref m_endPoint, true);

                RotateParameter rotParm = GeometryUtil.GetUnitRotateAngleParam(
                    m_arc.CenterX, m_arc.CenterY,
                    m_endPoint.X, m_endPoint.Y);

                this.m_arc.Radius = rotParm.Radius;
                this.m_arc.StartAngle = rotParm.Angle;
                // End equals start, so the sweep is zero until a mouse move sets a new end angle.
                this.m_arc.EndAngle = this.m_arc.StartAngle;

            }
            if (this.CanAddFigure)
            {
                // The counter is reset before the size check, so a rejected arc still restarts the
                // stages, but the return below skips RestoreSelectionMode.
                this.InitClickCounter();

                // This check uses the radius and angles left by the last mouse move; MakeFigure
                // below then recomputes the end angle from the clicked point with decision set to
                // true.
                if (this.m_arc.Radius < 0.0001f || Math.Abs(m_arc.StartAngle - m_arc.EndAngle) < 0.0001f)
                    return;

                this.MakeFigure(e.Location, true);
                this.UpdateArcParameters();
                // A copy is stored because m_arc stays the tool's preview and is reset for the
                // next arc.
                IFigure figure = this.m_arc.Copy();
                this.CreateFigureAction(figure);

                // 通常モードに戻す
                this.m_view.RestoreSelectionMode();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            this.ProcessMove(e.Location);
        }

        protected override void PrepareGeomWhenMouseMove(Point p)
        {
            // ==================
            // 仮線データ作成
            // ==================                        

            if (CanSetStartPoint)
            {
                SnapUtil.SetPoint(this.m_view, p, ref this.m_movePoint, false);

                RotateParameter rotParm = GeometryUtil.GetUnitRotateAngleParam(
                    m_arc.CenterX, m_arc.CenterY,
                    m_movePoint.X, m_movePoint.Y);

                this.m_rotAxis.X2 = rotParm.LocationX;
                this.m_rotAxis.Y2 = rotParm.LocationY;
            }
            if (this.CanDraw)
            {
                // From the radius stage on, each move recomputes the end angle and then the
                // derived start point, end point and sweep.
                this.MakeFigure(p, false);
                this.UpdateArcParameters();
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

        /// <summary>
        /// 図形描画
        /// </summary>
        /// <param name="graphics"></param>
        public void Redraw(Graphics graphics)
        {
            // Stage 0 shows only the centre cross and the axis; later stages show the arc itself.
            if (CanSetStartPoint)
            {

                DrawUtil.DrawCenterCross(graphics, m_crossPen, m_view.ViewHandler,
                    this.m_arc.CenterX, this.m_arc.CenterY);

                this.m_rotAxis.HighlightDraw(graphics, this.m_view.ViewHandler,
                    this.m_defaultPen, null);               
            }
            
            if (this.CanDraw)
            {
                this.m_arc.HighlightDraw(graphics, this.m_view.ViewHandler,
                    this.m_defaultPen, null);

                this.m_arcHighlightDrawer.Draw(graphics, this.m_view.ViewHandler);
            }
        }

        // Implementation
        protected override void MakeFigure(Point mouseLocation, bool decision = false)
        {
            // Only the end angle changes here; the centre, radius and start angle come from the
            // earlier clicks.
            SnapUtil.SetPoint(this.m_view, mouseLocation, ref m_endPoint, decision);

            this.m_arc.EndAngle = GeometryUtil.GetCircularRotateAngle(
                m_arc.CenterX, m_arc.CenterY, m_arc.Radius, m_endPoint.X, m_endPoint.Y);

            this.MakeUnitSweepAngle();
        }
        /// <summary>
        /// 単位円弧角度に正規化した円弧を作成する
        /// </summary>
        protected void MakeUnitSweepAngle()
        {
            // When the snap controller has a snap point, the exact snapped angle is kept
            // unaltered.
            var sc = this.GetSnapController();
            if (sc != null && sc.ExistSnapPoint)
                return;

            double tmpA = GeometryUtil.GetSweepAngle(this.m_arc.StartAngle, m_arc.EndAngle);
            double tmpB = GeometryUtil.GetUnitAngle(tmpA);

            // The end angle is rewritten only when the unit sweep differs from the raw sweep by
            // more than 0.0001, and the start angle stays fixed.
            if (Math.Abs(tmpB - tmpA) > 0.0001f)
            {
                double newEndAngle = GeometryUtil.GetEndRotateAngle(m_arc.StartAngle, tmpB);
                m_arc.EndAngle = newEndAngle;
            }
        }
        protected override void Initialize()
        {
            m_arc.StartAngle = 0.0;
            m_arc.EndAngle = 0.0;
            m_arc.Radius = 0.0;
        }
        protected void UpdateArcParameters()
        {
            // Angles are stored in degrees and converted to radians for the point rotation; call
            // this after any change to an angle or the radius so the points match.
            this.m_arc.StartPoint = GeometryUtil.GetRotatePoint(
                m_arc.CenterX, m_arc.CenterY,
                m_arc.Radius, MathUtil.DegreeToRadian(m_arc.StartAngle));
            this.m_arc.EndPoint = GeometryUtil.GetRotatePoint(
                m_arc.CenterX, m_arc.CenterY,
                m_arc.Radius, MathUtil.DegreeToRadian(m_arc.EndAngle));
            this.m_arc.SweepAngle = GeometryUtil.GetSweepAngle(m_arc.StartAngle, m_arc.EndAngle);
        }

        // Properties
        protected bool CanSetStartPoint
        {
            get { return (m_clickCounter == SET_START_POINT); }
        }
        protected bool CanSetEndPoint
        {
            get { return (m_clickCounter == SET_END_POINT); }
        }
        protected bool CanAddFigure
        {
            get { return (m_clickCounter == ADD_FIGURE); }
        }

        /// <summary>
        /// True in stages 1 and 2, so redraws and moves keep updating the arc until the final
        /// click.
        /// </summary>
        public override bool CanDraw
        {
            get { return m_clickCounter >= SET_END_POINT; }
        }

    }
}

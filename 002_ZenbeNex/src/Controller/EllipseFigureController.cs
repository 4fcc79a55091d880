/*
 * Handles mouse and key input for one selected ellipse: it places four axis grips, a center grip
 * and a rotate grip on the ellipse, and on a press decides whether a grip drag or a body move
 * starts. Drags change only the ghost ellipse held by the base controller, and the release applies
 * the last snapped point and calls AddAction. Grip positions come from the real ellipse through
 * UpdateLocations, which must run before hit-testing or drawing so the grips match the current
 * geometry. Redraw paints the rotate axis, center cross and grips, and the ghost only while a drag
 * is active.
 */
using System.Collections.Generic;
using Mathmatics = Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
  public class EllipseFigureController : BaseFigureController
  {
    /// <summary>
    /// The rotate grip sits at this fraction of the way from the center to the right grip: with the
    /// right grip 10 units from the center, it sits 7.5 units out.
    /// </summary>
    protected const double AXIS_LENGTH_RATIO = 0.75;
    protected ZenbeNex.EllipseFigure m_ellipse = null;
    protected ZenbeNex.EllipseFigure m_ghostEllipse = null;
    protected List<IGripPoint> m_grips = null;
    protected IGripPoint m_centerGrip = null;
    protected IGripPoint m_rotateGrip = null;
    protected Mathmatics.Vector2D m_vecAxis = null;
    protected ZenbeNex.SegmentFigure m_rotateAxisSegment = null;
    protected System.Drawing.Pen m_crossPen = null;
    protected System.Drawing.Pen m_axisPen = null;
    protected double m_rotAngle = 0.0;
    /// <summary>
    /// Radius of the circle the rotate grip moves on; UpdateLocations sets it and the rotate drag
    /// reads it, and it stays -1 until the first relocation.
    /// </summary>
    protected double m_rotateRadius = -1.0;
    public EllipseFigureController(
      ZenbeNex.View.IView view, ZenbeNex.IFigureContainer ctner,
      ISelectionService selSvc, ZenbeNex.IFigure figure)
      : base(view, ctner, selSvc, figure)
    {
      m_ellipse = m_figure as ZenbeNex.EllipseFigure;
      m_ghostEllipse = m_ghostFigure as ZenbeNex.EllipseFigure;
      var gripCreator = new EllipseGripCreator(12f);
      m_grips = gripCreator.ControlGrips;
      // Grip outlines use the reversed surface color so they stand out, with the window color as
      // fallback when the controller is built without a view.
      var color = ZenbeNex.View.DrawUtil.ReverseColor(view != null ? view.SurfaceColor : System.Drawing.SystemColors.Window);
      m_rotateGrip = new CircleGripPoint(12f, (int)(EllipseControlCategory.Rotate), color, ZenbeNex.View.GraphicsStyle.CircleGripColor);
      m_centerGrip = new CircleGripPoint(12f, (int)(EllipseControlCategory.Center), color, ZenbeNex.View.GraphicsStyle.CircleGripColor);
      m_crossPen = ZenbeNex.View.GraphicsFactory.GetPen("CrossPenID");
      m_crossPen.Color = ZenbeNex.View.GraphicsStyle.CrossPenColor;
      m_crossPen.Width = 1.0f;
      m_axisPen = ZenbeNex.View.GraphicsFactory.GetPen("RotateAxisID");
      m_axisPen.Color = ZenbeNex.View.GraphicsStyle.RotateAxisPenColor;
      m_axisPen.Width = 1.0f;
      m_vecAxis = new Mathmatics.Vector2D();
      m_rotateAxisSegment = new SegmentFigure(0.0, 0.0, 0.0, 0.0);
    }
    public EllipseFigureController(ICadPresentor cp, ZenbeNex.IFigure figure)
      : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
    {
    }
    public EllipseFigureController(ZenbeNex.IFigure figure)
      : this(null, null, null, figure)
    {
    }
    public override void OnMouseDown(System.Windows.Forms.MouseEventArgs e, ZenbeNex.View.IHitTestInfo hitInfo)
    {
      // Initialize runs before grip detection so the ghost starts from the figure's rotation and
      // the previous drag angle is cleared.
      Initialize();
      SetSizeControlCategory(e.Location);
      // With no grip under the cursor, a press on the ellipse body starts a move; a grip hit
      // starts a resize, recenter or rotate instead.
      if (IsNotSizeControlling)
      {
        if (m_ellipse.HitTest(hitInfo, m_view.ViewHandler)) CanBodyMove = true;
      }
      else
      {
        OnSizeControlTriggered();
      }
    }
    public override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
    {
    }
    public override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
    {
      if (IsNotControllingTriggered) return;
      if (CanBodyMove)
      {
        MoveGhost();
      }
      else UpdateGeometry(e);
    }
    public override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
    {
      // The release passes endAction so the final snapped point is applied before AddAction
      // records the change.
      UpdateGeometry(e, true);
      AddAction();
    }
    public override void Update()
    {
      // The typed references are read again from the base fields so they follow whatever figure
      // the base now holds before the grips are relocated.
      m_ellipse = m_figure as ZenbeNex.EllipseFigure;
      m_ghostEllipse = m_ghostFigure as ZenbeNex.EllipseFigure;
      UpdateLocations();
    }
    public override void Initialize()
    {
      base.Initialize();
      m_ghostEllipse.RotationAngle = m_ellipse.RotationAngle;
      m_rotAngle = 0.0;
    }
    public override void Redraw(System.Drawing.Graphics graphics)
    {
      SetDefaultPenColor();
      m_axisPen.Color = m_defaultPen.Color;
      m_rotateAxisSegment.HighlightDraw(graphics, m_view.ViewHandler, m_axisPen);
      ZenbeNex.View.DrawUtil.DrawCenterCross(graphics, m_crossPen, m_view.ViewHandler, m_ellipse.CenterX, m_ellipse.CenterY);
      m_rotateGrip.Draw(graphics, m_view.ViewHandler);
      m_centerGrip.Draw(graphics, m_view.ViewHandler);
      foreach (var grip in m_grips) grip.Draw(graphics, m_view.ViewHandler);
      if (IsControllingTriggered) m_ghostEllipse.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
    }
    private void SetSizeControlCategory(System.Drawing.Point mouseClickPoint)
    {
      // Grips are relocated from the real ellipse first. Axis grips are tested before the rotate
      // grip and that before the center grip, so where they overlap the earlier one wins; a miss
      // leaves SizeCatagory as it was.
      UpdateLocations();
      foreach (var grip in m_grips)
      {
        if (grip.Contains(m_view.ViewHandler, mouseClickPoint.X, mouseClickPoint.Y))
        {
          SizeCatagory = grip.TagIndex;
          return;
        }
      }
      if (m_rotateGrip.Contains(m_view.ViewHandler, mouseClickPoint.X, mouseClickPoint.Y))
      {
        SizeCatagory = m_rotateGrip.TagIndex;
      }
      else if (m_centerGrip.Contains(m_view.ViewHandler, mouseClickPoint.X, mouseClickPoint.Y))
        SizeCatagory = m_centerGrip.TagIndex;
    }
    private void UpdateLocations()
    {
      double cx = m_ellipse.CenterX;
      double cy = m_ellipse.CenterY;
      double a = m_ellipse.Major;
      double b = m_ellipse.Minor;
      double rad = Mathmatics.MathUtil.DegreeToRadian(m_ellipse.RotationAngle);
      double ang = UnitAngle.Degree0ToRadian;
      double px = 0.0;
      double py = 0.0;
      m_centerGrip.CenterPointX = cx;
      m_centerGrip.CenterPointY = cy;
      // Right
      ZenbeNex.Util.GeometryUtil.GetEllipsePoint(cx, cy, a, b, rad, ang, ref px, ref py);
      m_grips[0].CenterPointX = px;
      m_grips[0].CenterPointY = py;
      // Top
      ang = UnitAngle.Degree90ToRadian;
      Util.GeometryUtil.GetEllipsePoint(cx, cy, a, b, rad, ang, ref px, ref py);
      m_grips[1].CenterPointX = px;
      m_grips[1].CenterPointY = py;
      // Left
      ang = UnitAngle.Degree180ToRadian;
      Util.GeometryUtil.GetEllipsePoint(cx, cy, a, b, rad, ang, ref px, ref py);
      m_grips[2].CenterPointX = px;
      m_grips[2].CenterPointY = py;
      // Bottom
      ang = UnitAngle.Degree270ToRadian;
      Util.GeometryUtil.GetEllipsePoint(cx, cy, a, b, rad, ang, ref px, ref py);
      m_grips[3].CenterPointX = px;
      m_grips[3].CenterPointY = py;
      // The axis vector runs from the center to the right grip, so the rotate grip follows the
      // ellipse's rotation.
      m_vecAxis.X = m_grips[0].CenterPointX - cx;
      m_vecAxis.Y = m_grips[0].CenterPointY - cy;
      m_vecAxis.X *= AXIS_LENGTH_RATIO;
      m_vecAxis.Y *= AXIS_LENGTH_RATIO;
      double vx = cx + m_vecAxis.X;
      double vy = cy + m_vecAxis.Y;
      m_rotateAxisSegment.X1 = cx;
      m_rotateAxisSegment.Y1 = cy;
      m_rotateAxisSegment.X2 = vx;
      m_rotateAxisSegment.Y2 = vy;
      // Rotate Grip
      m_rotateGrip.CenterPointX = vx;
      m_rotateGrip.CenterPointY = vy;
      // The radius is taken from the grip's own position, so it tracks the current size of the
      // ellipse.
      m_rotateRadius = ZenbeNex.Util.GeometryUtil.GetDistance(cx, cy, vx, vy);
    }
    private void UpdateGeometry(System.Windows.Forms.MouseEventArgs e, bool endAction = false)
    {
      SetSnapPoint(e.Location, endAction);
      var x = m_snapMovePoint.X;
      var y = m_snapMovePoint.Y;
      double vx = m_ghostEllipse.CenterX;
      double vy = m_ghostEllipse.CenterY;
      // The new value is the distance from the ghost center to the snapped point: with the center
      // at (0,0) and the point at (3,4), a major or minor grip sets that axis to 5.
      double dist = ZenbeNex.Util.GeometryUtil.GetDistance(vx, vy, x, y);
      switch ((EllipseControlCategory)(SizeCatagory))
      {
        case EllipseControlCategory.MajorLeft:
        case EllipseControlCategory.MajorRight:
          m_ghostEllipse.Major = dist;
          break;
        case EllipseControlCategory.MinorTop:
        case EllipseControlCategory.MinorBottom:
          m_ghostEllipse.Minor = dist;
          break;
        case EllipseControlCategory.Center:
          m_ghostEllipse.CenterX = x;
          m_ghostEllipse.CenterY = y;
          break;
        case EllipseControlCategory.Rotate:
          // The angle comes from the snapped point around the ghost center, on the circle of the
          // radius stored at the last relocation.
          m_rotAngle = Util.GeometryUtil.GetCircularRotateAngle(vx, vy, m_rotateRadius, x, y);
          m_ghostEllipse.RotationAngle = m_rotAngle;
          break;
      }
    }
  }
}

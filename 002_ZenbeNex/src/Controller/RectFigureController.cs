/*
 * Lets the user move, resize and rotate one rectangle figure by dragging its body, four corner
 * grips or a rotate handle, changing only the base controller's ghost until the release, which
 * calls AddAction. Rotated rectangles are resized in an unrotated frame: the mouse point is turned
 * back about the rectangle's first corner, the ghost is spanned from the held corner, and the
 * result is moved so the held corner stays where it was. The rotate handle is rebuilt from the
 * figure on every redraw so it keeps the same pixel length at any zoom. Grip positions, the
 * held-corner index, the reverse angle and the rotate center are shared state that OnMouseDown
 * sets up before OnMouseMove uses it.
 */
using System;
using System.Collections.Generic;

namespace ZenbeNex.Controller
{
  public class RectFigureController : BaseFigureController
  {
    protected Mathmatics.PointD m_startPoint = Mathmatics.PointD.Empty;
    protected Mathmatics.PointD m_holdPoint = Mathmatics.PointD.Empty;
    protected Mathmatics.PointD m_movePoint = Mathmatics.PointD.Empty;
    protected Kernel.IRect m_rect;
    protected Kernel.IRect m_ghostRect;
    protected List<IGripPoint> m_grips = new List<IGripPoint>();
    /// <summary>
    /// Corner positions in the order (X1,Y2), (X2,Y2), (X2,Y1), (X1,Y1), taken from the boundary
    /// polygon instead when the figure is rotated; the four corner grips use the same indices.
    /// </summary>
    protected Mathmatics.PointD[] m_rect4Points = { Mathmatics.PointD.Empty, Mathmatics.PointD.Empty, Mathmatics.PointD.Empty, Mathmatics.PointD.Empty };
    /// <summary>
    /// The figure's rotation negated, in radians, used to turn mouse points back into the
    /// rectangle's unrotated frame.
    /// </summary>
    protected double m_revRad;
    protected RectangleFigure m_dbgRect;
    /// <summary>
    /// Index into the four corners of the corner held fixed during a resize, always opposite the
    /// grabbed corner.
    /// </summary>
    protected int m_holdIdx;
    protected SegmentFigure m_rotSegment;
    protected Mathmatics.PointD m_rotCenter = Mathmatics.PointD.Empty;
    protected Mathmatics.PointD m_rotGripPoint = Mathmatics.PointD.Empty;
    protected IGripPoint m_rotGrip;
    /// <summary>
    /// Radius used for the rotate drag, taken from the handle length at the press.
    /// </summary>
    protected double m_rotDistance;
    protected double m_rotAngle;
    protected RectangleFigure m_dgbOrgRect;
    public RectFigureController(
      View.IView view,
      IFigureContainer ctner,
      ISelectionService selSvc,
      IFigure figure) : base(view, ctner, selSvc, figure)
    {
      m_rect = m_figure as Kernel.IRect;
      m_ghostRect = m_ghostFigure as Kernel.IRect;
      IGripCreator gripCreator = new RectGripCreator(12f);
      m_grips = gripCreator.ControlGrips;
      // Only angles above zero count as rotated anywhere in this class; zero and negative angles
      // take the axis-aligned path.
      m_revRad = Mathmatics.MathUtil.DegreeToRadian(-m_figure.RotationAngle);
      m_dbgRect = new RectangleFigure(m_rect);
      m_rotSegment = new SegmentFigure(0.0, 0.0, 0.0, 0.0);
      var rotColor = View.DrawUtil.ReverseColor(view != null ? view.SurfaceColor : System.Drawing.SystemColors.Window);
      m_rotGrip = new CircleGripPoint(12f, 1, rotColor, View.GraphicsStyle.CircleGripColor);
      m_dgbOrgRect = new RectangleFigure(m_rect.X1, m_rect.Y1, m_rect.X2, m_rect.Y2);
      SetRotateHandlerGeometry(m_figure);
      SetRotGrip();
      SetRotateCenter(m_figure);
    }
    public RectFigureController(ICadPresentor cp, IFigure figure)
      : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
    {
    }
    public RectFigureController(IFigure figure) : this(null, null, null, figure)
    {
    }

    public override void OnMouseDown(System.Windows.Forms.MouseEventArgs e, View.IHitTestInfo hitInfo)
    {
      // The press order matters: corner positions and category come first, then the held corner
      // from that category, then the rotate radius, which is only refreshed for a rotate press.
      Initialize();
      SetSizeControlCategory(e.Location);
      SetRectGripPivotLocation();
      UpdateRotDistance();
      if (IsNotSizeControlling)
      {
        if (HitTest(hitInfo, e.X, e.Y)) CanBodyMove = true;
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
      UpdateGeometry(e);
    }
    public override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
    {
      UpdateGeometry(e, true);
      if (IsControllingTriggered)
      {
        // After a drag the handle, its grip and the rotate center are rebuilt from the ghost, and
        // a rotation also refreshes the reverse angle so later resizes unrotate by the new angle.
        SetRotateHandlerGeometry(m_ghostFigure);
        SetRotGrip();
        SetRotateCenter(m_ghostFigure);
        if ((RectControlCategory)(SizeCatagory) == RectControlCategory.Rotate)
          UpdateReverseRotationAngle(m_ghostFigure.RotationAngle);
      }
      AddAction();
    }
    public override void Update()
    {
      m_rect = m_figure as Kernel.IRect;
      m_ghostRect = m_ghostFigure as Kernel.IRect;
      // The rotate handle and center follow the ghost, while the corners and reverse angle follow
      // the real figure.
      SetRotateHandlerGeometry(m_ghostFigure);
      SetRotGrip();
      SetRotateCenter(m_ghostFigure);
      UpdateRotDistance();
      SetRectangle4PointsLocation();
      m_revRad = Mathmatics.MathUtil.DegreeToRadian(-m_figure.RotationAngle);
      m_grips[0].SetCenterPoint(ref m_rect4Points[0]);
      m_grips[1].SetCenterPoint(ref m_rect4Points[1]);
      m_grips[2].SetCenterPoint(ref m_rect4Points[2]);
      m_grips[3].SetCenterPoint(ref m_rect4Points[3]);
    }
    public override void Redraw(System.Drawing.Graphics graphics)
    {
      SetDefaultPenColor();
      var prevColor = m_defaultPen.Color;
      // The ghost is drawn only during a drag, in the default color, under the figure drawn in
      // CadetBlue; the pen color is restored at the end.
      if (IsControllingTriggered)
      {
        var f = m_ghostRect as BaseFigure;
        f.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
      }
      m_defaultPen.Color = System.Drawing.Color.CadetBlue;
      m_figure.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
      // Rebuilding the handle here keeps it at a fixed pixel length after zooming.
      SetRotateHandlerGeometry(m_figure);
      SetRotGrip();
      m_defaultPen.Color = System.Drawing.Color.SlateGray;
      m_rotSegment.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
      m_rotGrip.Draw(graphics, m_view.ViewHandler);
      foreach (var grip in m_grips) grip.Draw(graphics, m_view.ViewHandler);
      m_defaultPen.Color = prevColor;
    }
    private void SetRotateCenter(IFigure figure)
    {
      m_rotCenter = CenterPoint(figure);
    }
    private void SetRotateHandlerGeometry(IFigure figure)
    {
      // The handle starts at the middle of the top edge and points at right angles to it. For a
      // rotated rectangle the top edge is polygon point 0 to point 1, and (-height, width) is that
      // edge turned a quarter turn counterclockwise; unrotated, height stays 0, so the handle
      // points straight along +Y from Y2.
      double width = 0.0, height = 0.0;
      double cx = 0.0, cy = 0.0;
      if (figure.RotationAngle > 0)
      {
        var f = figure as RectangleFigure;
        if (f != null)
        {
          width = f.BoundaryPolygon.Points[1].X - f.BoundaryPolygon.Points[0].X;
          height = f.BoundaryPolygon.Points[1].Y - f.BoundaryPolygon.Points[0].Y;
          cx = f.BoundaryPolygon.Points[0].X + (width * 0.5);
          cy = f.BoundaryPolygon.Points[0].Y + (height * 0.5);
        }
      }
      else
      {
        var f = figure as Kernel.IRect;
        if (f != null)
        {
          width = f.X2 - f.X1;
          cx = f.X1 + (width * 0.5);
          cy = f.Y2;
        }
      }
      // Rotate vector calculation.
      double sx = -height;
      double sy = width;
      m_rotSegment.X1 = cx;
      m_rotSegment.Y1 = cy;
      m_rotSegment.X2 = cx + sx;
      m_rotSegment.Y2 = cy + sy;
      RotSegmentToPixelLenBase();
    }
    private void RotSegmentToPixelLenBase()
    {
      // Converts 20 pixels into world units from the X scale: if one world unit spans 4 pixels,
      // the handle becomes 5 units long, keeping its direction.
      double py = 20.0;
      double x1 = m_view.ViewHandler.XPositionToPixel(0.0);
      double x2 = m_view.ViewHandler.XPositionToPixel(1.0);
      double unitX = Math.Abs(x2 - x1);
      double unitLength = 1.0 / unitX;
      double xLen = unitLength * py;
      Mathmatics.Vector2D v = new Mathmatics.Vector2D(m_rotSegment.X2 - m_rotSegment.X1, m_rotSegment.Y2 - m_rotSegment.Y1);
      v.ToNormalize();
      v.X = v.X * xLen;
      v.Y = v.Y * xLen;
      m_rotSegment.X2 = m_rotSegment.X1 + v.X;
      m_rotSegment.Y2 = m_rotSegment.Y1 + v.Y;
    }
    private void SetRotGrip()
    {
      m_rotGripPoint.X = m_rotSegment.X2;
      m_rotGripPoint.Y = m_rotSegment.Y2;
      m_rotGrip.SetCenterPoint(ref m_rotGripPoint);
    }
    private void SetSizeControlCategory(System.Drawing.Point mouseClickPoint)
    {
      SetRectangle4PointsLocation();
      m_grips[0].SetCenterPoint(ref m_rect4Points[0]);
      m_grips[1].SetCenterPoint(ref m_rect4Points[1]);
      m_grips[2].SetCenterPoint(ref m_rect4Points[2]);
      m_grips[3].SetCenterPoint(ref m_rect4Points[3]);
      // The rotate grip is tested before the corners, so it wins where they overlap; among the
      // corners the first match wins, and a miss leaves SizeCatagory as it was.
      if (m_rotGrip.Contains(m_view.ViewHandler, mouseClickPoint.X, mouseClickPoint.Y))
      {
        SizeCatagory = (int)(RectControlCategory.Rotate);
      }
      else
      {
        foreach (var grip in m_grips)
        {
          if (grip.Contains(m_view.ViewHandler, mouseClickPoint.X, mouseClickPoint.Y))
          {
            SizeCatagory = grip.TagIndex;
            break;
          }
        }
      }
    }
    private void SetRectangle4PointsLocation()
    {
      var f = m_figure as RectangleFigure;
      if (f != null)
      {
        // A rotated rectangle uses its boundary polygon corners as they are, so the grips sit on
        // the drawn, rotated corners.
        if (f.RotationAngle > 0)
        {
          var p = f.BoundaryPolygon.Points;
          for (int i = 0; i < 4; i++)
          {
            m_rect4Points[i].X = p[i].X;
            m_rect4Points[i].Y = p[i].Y;
          }
          return;
        }
      }
      double x1 = m_rect.X1;
      double x2 = m_rect.X2;
      double y2 = m_rect.Y2;
      double y1 = m_rect.Y1;
      m_rect4Points[0].X = x1; m_rect4Points[0].Y = y2;
      m_rect4Points[1].X = x2; m_rect4Points[1].Y = y2;
      m_rect4Points[2].X = x2; m_rect4Points[2].Y = y1;
      m_rect4Points[3].X = x1; m_rect4Points[3].Y = y1;
    }
    private void SetRectGripPivotLocation()
    {
      // None and Rotate return early and leave the held index from the previous press.
      var category = (RectControlCategory)(SizeCatagory);
      if (category == RectControlCategory.None) return;
      if (category == RectControlCategory.Rotate) return;
      // hold point is opposite points in rect 
      if (category == RectControlCategory.TopLeft) m_holdIdx = 2;
      else if (category == RectControlCategory.TopRight) m_holdIdx = 3;
      else if (category == RectControlCategory.BottomRight) m_holdIdx = 0;
      else if (category == RectControlCategory.BottomLeft) m_holdIdx = 1;
      m_startPoint.X = m_rect4Points[m_holdIdx].X;
      m_startPoint.Y = m_rect4Points[m_holdIdx].Y;
      m_holdPoint.X = m_startPoint.X;
      m_holdPoint.Y = m_startPoint.Y;
      // For a rotated figure the anchor is turned back about (X1,Y1) by the reverse angle, so it
      // sits in the same unrotated frame as the unrotated mouse points.
      if (m_figure.RotationAngle > 0)
      {
        m_startPoint = Util.GeometryUtil.GetRotatePointByRadian(new Mathmatics.PointD(m_rect.X1, m_rect.Y1), m_startPoint, m_revRad);
      }
    }
    private void UpdateRotDistance()
    {
      if ((RectControlCategory)(SizeCatagory) != RectControlCategory.Rotate) return;
      m_rotDistance = m_rotSegment.Length;
    }
    private void UpdateRotation(double mx, double my)
    {
      // A raw angle of 0 becomes 360 and then 270, the same result the wrap gives -90. The 90 is
      // taken off because the handle points along +Y at rest; a raw 30 gives -60, which wraps to
      // 300.
      double ang = Util.GeometryUtil.GetCircularRotateAngle(m_rotSegment.X1, m_rotSegment.Y1, m_rotDistance, mx, my);
      if (ang == 0.0) ang = 360.0;
      ang = ang - 90.0;
      if (ang < 0.0)
      {
        // Negative results wrap by 360 into the 0..360 range.
        ang = ang + 360.0;
      }
      if (Double.IsNaN(ang)) return;
      m_rotAngle = ang;
      double rad = Mathmatics.MathUtil.DegreeToRadian(m_rotAngle);
      // 선분 회전
      double x1 = m_ghostRect.X1; double y1 = m_ghostRect.Y1;
      double x2 = m_ghostRect.X2; double y2 = m_ghostRect.Y2;
      Mathmatics.PointD src = new Mathmatics.PointD(x1, y1);
      src = Util.GeometryUtil.GetRotatePointByRadian(m_rotCenter, src, rad);
      double dvx = src.X - x1;
      double dvy = src.Y - y1;
      m_ghostRect.X1 = src.X;
      m_ghostRect.Y1 = src.Y;
      m_ghostRect.X2 = x2 + dvx;
      m_ghostRect.Y2 = y2 + dvy;
      m_ghostFigure.RotationAngle = m_rotAngle;
      // After the angle is set the bounds are rebuilt, then the ghost is moved so its center lands
      // back on the rotate center.
      m_ghostFigure.SetBoundBoxes();
      var cp = CenterPoint(m_ghostFigure);
      double mdx = m_rotCenter.X - cp.X;
      double mdy = m_rotCenter.Y - cp.Y;
      m_ghostFigure.Move(new Mathmatics.Vector2D(mdx, mdy));
    }
    /// <summary>
    /// Returns the midpoint of the diagonal: polygon points 0 and 2 when rotated, otherwise (X1,Y1)
    /// and (X2,Y2); for (0,0) and (4,2) it gives (2,1). A figure matching neither cast gives (0,0).
    /// </summary>
    private Mathmatics.PointD CenterPoint(IFigure f)
    {
      double x1 = 0.0, y1 = 0.0, x2 = 0.0, y2 = 0.0;
      if (f.RotationAngle > 0)
      {
        var rectFigure = f as RectangleFigure;
        if (rectFigure != null)
        {
          x1 = rectFigure.BoundaryPolygon.Points[0].X;
          y1 = rectFigure.BoundaryPolygon.Points[0].Y;
          x2 = rectFigure.BoundaryPolygon.Points[2].X;
          y2 = rectFigure.BoundaryPolygon.Points[2].Y;
        }
      }
      else
      {
        var rect = f as Kernel.IRect;
        if (rect != null)
        {
          x1 = rect.X1;
          y1 = rect.Y1;
          x2 = rect.X2;
          y2 = rect.Y2;
        }
      }
      Kernel.LineSegment l = new Kernel.LineSegment(x1, y1, x2, y2);
      double cx = l.CenterX;
      double cy = l.CenterY;
      return new Mathmatics.PointD(cx, cy);
    }

    private void UpdateReverseRotationAngle(double angle)
    {
      m_revRad = Mathmatics.MathUtil.DegreeToRadian(-angle);
    }
    #region Mirror
    /// <summary>
    /// Tells which axes flip relative to the held corner: index 3 passes the flags through, 2
    /// inverts X, 1 inverts both, 0 inverts Y, and any other index passes them through.
    /// </summary>
    private Pair<bool, bool> MirrorableXY(bool nx, bool ny, int holdIdx)
    {
      if (holdIdx == 3)
      {
        return new Pair<bool, bool>(nx, ny);
      }
      else if (holdIdx == 2)
      {
        return new Pair<bool, bool>(!nx, ny);
      }
      else if (holdIdx == 1)
      {
        return new Pair<bool, bool>(!nx, !ny);
      }
      else if (holdIdx == 0)
      {
        return new Pair<bool, bool>(nx, !ny);
      }
      else
      {
        return new Pair<bool, bool>(nx, ny);
      }
    }
    #endregion
    private void UpdateGeometry(System.Windows.Forms.MouseEventArgs e, bool endAction = false)
    {
      if (IsNotControllingTriggered) return;
      if (CanBodyMove)
      {
        MoveGhost();
      }
      else
      {
        SetSnapPoint(e.Location, endAction);
        var x = m_snapMovePoint.X;
        var y = m_snapMovePoint.Y;
        Mathmatics.PointD pt;
        if ((RectControlCategory)(SizeCatagory) == RectControlCategory.Rotate)
        {
          UpdateRotation(x, y);
        }
        else
        {
          if (m_figure.RotationAngle > 0)
          {
            // The mouse point is turned back about (X1,Y1) so the resize works in the unrotated
            // frame.
            pt = Util.GeometryUtil.GetRotatePointByRadian(new Mathmatics.PointD(m_rect.X1, m_rect.Y1), new Mathmatics.PointD(x, y), m_revRad);
            x = pt.X;
            y = pt.Y;
            m_movePoint = pt;
          }
          // The ghost spans the anchor to the mouse and is then ordered so X1<=X2 and Y1<=Y2. With
          // the anchor at (10,0) and the mouse at (4,6), X runs 4..10 and Y 0..6, and nx records
          // that the mouse crossed the anchor on X.
          m_ghostRect.X1 = m_startPoint.X;
          m_ghostRect.Y1 = m_startPoint.Y;
          m_ghostRect.X2 = x;
          m_ghostRect.Y2 = y;
          bool nx = false;
          if (m_startPoint.X > x)
          {
            nx = true;
            m_ghostRect.X1 = x;
            m_ghostRect.X2 = m_startPoint.X;
          }
          bool ny = false;
          if (m_startPoint.Y > y)
          {
            ny = true;
            m_ghostRect.Y1 = y;
            m_ghostRect.Y2 = m_startPoint.Y;
          }
          m_dbgRect.X1 = m_ghostRect.X1; m_dbgRect.Y1 = m_ghostRect.Y1;
          m_dbgRect.X2 = m_ghostRect.X2; m_dbgRect.Y2 = m_ghostRect.Y2;
          if (m_figure.RotationAngle > 0)
          {
            var gf = m_ghostFigure;
            // The ghost polygon is rebuilt, then the ghost is moved so its held polygon corner
            // sits on the figure's held corner, pinning that corner in the rotated frame.
            gf.SetBoundBoxes();
            var rgf = m_ghostFigure as RectangleFigure;
            var rf = m_figure as RectangleFigure;
            if (rgf != null && rf != null)
            {
              var srcPoint = rf.BoundaryPolygon.Points[m_holdIdx];
              var dstPoint = rgf.BoundaryPolygon.Points[m_holdIdx];
              double dx = srcPoint.X - dstPoint.X;
              double dy = srcPoint.Y - dstPoint.Y;
              var v = new Mathmatics.Vector2D(dx, dy);
              gf.Move(v);
              dstPoint = rgf.BoundaryPolygon.Points[m_holdIdx];
              Mathmatics.Vector2D dir1 = null;
              Mathmatics.Vector2D dir2 = null;
              // When a flip is reported, the ghost is shifted by one edge vector so it lies on the
              // far side of the held corner: X flips use the neighbor pairs 3-2 and 1-0, Y flips
              // use 3-0, 2-1, 1-2 and 0-3.
              var d = MirrorableXY(nx, ny, m_holdIdx);
              if (d.FirstItem)
              {
                Mathmatics.PointD diag = Mathmatics.PointD.Empty;
                if (m_holdIdx == 3)
                {
                  diag = rgf.BoundaryPolygon.Points[m_holdIdx - 1];
                }
                else if (m_holdIdx == 2)
                {
                  diag = rgf.BoundaryPolygon.Points[m_holdIdx + 1];
                }
                else if (m_holdIdx == 1)
                {
                  diag = rgf.BoundaryPolygon.Points[m_holdIdx - 1];
                }
                else if (m_holdIdx == 0)
                {
                  diag = rgf.BoundaryPolygon.Points[m_holdIdx + 1];
                }
                dx = diag.X - dstPoint.X;
                dy = diag.Y - dstPoint.Y;
                dir2 = new Mathmatics.Vector2D(-dx, -dy);
              }
              if (d.SecondItem)
              {
                Mathmatics.PointD vert = Mathmatics.PointD.Empty;
                if (m_holdIdx == 3)
                {
                  vert = rgf.BoundaryPolygon.Points[0];
                }
                else if (m_holdIdx == 2)
                {
                  vert = rgf.BoundaryPolygon.Points[1];
                }
                else if (m_holdIdx == 1)
                {
                  vert = rgf.BoundaryPolygon.Points[2];
                }
                else if (m_holdIdx == 0)
                {
                  vert = rgf.BoundaryPolygon.Points[3];
                }
                dx = vert.X - dstPoint.X;
                dy = vert.Y - dstPoint.Y;
                dir1 = new Mathmatics.Vector2D(-dx, -dy);
              }
              if (d.FirstItem) gf.Move(dir2);
              if (d.SecondItem) gf.Move(dir1);
            }
          }
        }
      }
    }
  }
}

/*
 * Lets the user reshape a selected arc by dragging grips while a ghost copy shows the result. One
 * flag, toggled by ChangeSizeMethod, chooses between two pairings: the rectangle grips with the
 * center-point strategy, or the circle grips with the three-point strategy. Mouse down places the
 * grips on the ghost's start, middle and end points and finds which grip was hit. Mouse move feeds
 * snapped positions to the chosen strategy. Mouse up applies the last position, rebuilds the
 * ghost's derived geometry and records the action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace ZenbeNex.Controller
{
  public class ArcFigureController : BaseFigureController
  {
    #region Private Field

    /// <summary>
    /// Indexes of the start, middle and end grips, used in both grip lists and in m_orgPoints.
    /// </summary>
    private const int FIR = 0;
    private const int MID = 1;
    private const int LST = 2;

    private ArcFigure m_arc;
    private ArcFigure m_ghostArc;

    private PointD m_startPoint;
    private PointD m_middlePoint;
    private PointD m_endPoint;

    /// <summary>
    /// Holds the committed arc's start, middle and end points. Initialize and Update write its
    /// elements in place rather than replacing the array, so the array given to the three-point
    /// strategy is the one they refresh.
    /// </summary>
    protected PointD[] m_orgPoints = new PointD[] {PointD.Empty,PointD.Empty, PointD.Empty};

    private readonly List<IGripPoint> m_rectGrips = new List<IGripPoint>();
    private readonly List<IGripPoint> m_circleGrips = new List<IGripPoint>();

    private ISizeStrategy m_centerPointSizeStgy;
    private ISizeStrategy m_point3SizeStgy;

    /// <summary>
    /// False by default, so the circle grips and the three-point strategy are active until
    /// ChangeSizeMethod flips it.
    /// </summary>
    private bool m_isRectGripControl;

    private readonly Pen m_crossPen;
    #endregion

    #region Constructor

    public ArcFigureController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
      : base(view, ctner, selSvc, figure)
    {
      m_arc = m_figure as ArcFigure;
      m_ghostArc = m_ghostFigure as ArcFigure;

      m_startPoint = PointD.Empty;
      m_middlePoint = PointD.Empty;
      m_endPoint = PointD.Empty;

      IGripCreator gripCreator = new ArcRectGripCreator(12);
      m_rectGrips = gripCreator.ControlGrips;

      // Circle grips use the reverse of the view's surface color; with no view, Color.Empty is
      // reversed instead.
      var surfaceColor = DrawUtil.ReverseColor(view != null ? view.SurfaceColor : Color.Empty);

      gripCreator = new ArcCircleGripCreator(12, surfaceColor, GraphicsStyle.CircleGripColor);
      m_circleGrips = gripCreator.ControlGrips;

      // Both strategies act on the ghost arc, so dragging changes only the preview until the
      // action is added.
      m_centerPointSizeStgy = new CenterPointArcSizeStrategy(m_ghostArc);
      m_point3SizeStgy = new Point3ArcSizeStrategy(m_ghostArc, ref m_orgPoints);

      m_crossPen = GraphicsFactory.GetPen("CrossPenID");
      m_crossPen.Color = GraphicsStyle.CrossPenColor;
      m_crossPen.Width = 1;

      // Initialize runs last because it reads m_arc and fills m_orgPoints, both set up above.
      Initialize();
    }

    public ArcFigureController(ICadPresentor cp, IFigure figure)
      : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
    {
    }

    public ArcFigureController(IFigure figure)
      : this(null,null,null,figure)
    {
    }

    #endregion

    #region Abstract Implementation

    public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
    {
      // Control points are taken from the ghost after Initialize, so the grips sit on the current
      // preview before the hit test runs.
      Initialize();
      SetArcControlPoints(m_ghostArc, ref m_startPoint, ref m_middlePoint, ref m_endPoint);

      var gripPoints = GetGripPoints();
      gripPoints[FIR].SetCenterPoint(ref m_startPoint);
      gripPoints[MID].SetCenterPoint(ref m_middlePoint);
      gripPoints[LST].SetCenterPoint(ref m_endPoint);

      // A click inside a grip sets SizeCatagory to that grip's tag. The arc body is hit-tested for
      // moving only when no size control is active.
      SetSizeCategory(gripPoints, e.Location);
      
      if (IsNotSizeControlling)
      {
        if (m_arc.HitTest(hitInfo, m_view.ViewHandler))
        {
          CanBodyMove = true;
        }
      }
      else
      {
        OnSizeControlTriggered();
      }
    }

    public override void OnKeyDown(KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Space)
      {
        if (IsNotControllingTriggered) return;
        if (CanBodyMove) return;

        // Space swaps the ghost's start and end angles and redraws. This happens only while sizing
        // with category 1 or 3, never while the body is moving.
        if (SizeCatagory == 1 || SizeCatagory == 3)
        {
          var orgStAngle = m_ghostArc.StartAngle;
          var orgEdAngle = m_ghostArc.EndAngle;

          m_ghostArc.StartAngle = orgEdAngle;
          m_ghostArc.EndAngle = orgStAngle;

          m_view.UpdateDynamicView();
        }
      }
    }

    public override void OnMouseMove(MouseEventArgs e)
    {
      if (IsNotControllingTriggered) return;

      if (CanBodyMove)
      {
        MoveGhost();
      }
      else
      {
        SetSnapPoint(e.Location);
        var x = m_snapMovePoint.X;
        var y = m_snapMovePoint.Y;

        var sizeStgy = GetSizeStrategy();
        sizeStgy.DoControl(SizeCatagory, x, y);
      }
    }

    public override void OnMouseUp(MouseEventArgs e)
    {
      if (CanAddAction)
      {
        if (!CanBodyMove)
        {
          // The final position is snapped with the commit flag set and applied once more. The
          // ghost's start point, end point and sweep are then rebuilt so they agree with its
          // center, radius and angles.
          SetSnapPoint(e.Location, true);
          double x = m_snapMovePoint.X;
          double y = m_snapMovePoint.Y;

          ISizeStrategy sizeStgy = GetSizeStrategy();
          sizeStgy.DoControl(SizeCatagory, x, y);

          UpdateGhostArcGeometry();
        }
      }

      // AddAction runs even when CanAddAction is false; in that case only the final strategy step
      // is skipped.
      AddAction();
    }

    public override void Update()
    {
      // Re-reading keeps m_arc and m_ghostArc in step with the base class's current figures. The
      // strategies are rebuilt at the end for the same reason, since each one is built around a
      // ghost instance.
      m_arc = m_figure as ArcFigure;
      m_ghostArc = m_ghostFigure as ArcFigure;

      // Here both the grips and m_orgPoints come from the committed arc, whereas OnMouseDown
      // places the grips from the ghost.
      SetArcControlPoints(m_arc, ref m_startPoint, ref m_middlePoint, ref m_endPoint);
      SetArcControlPoints(m_arc, ref m_orgPoints[FIR], ref m_orgPoints[MID], ref m_orgPoints[LST]);

      var gripPoints = GetGripPoints();
      gripPoints[FIR].SetCenterPoint(ref m_startPoint);
      gripPoints[MID].SetCenterPoint(ref m_middlePoint);
      gripPoints[LST].SetCenterPoint(ref m_endPoint);

      m_centerPointSizeStgy = new CenterPointArcSizeStrategy(m_ghostArc);
      m_point3SizeStgy = new Point3ArcSizeStrategy(m_ghostArc, ref m_orgPoints);
    }

    public override void Redraw(Graphics graphics)
    {
      SetDefaultPenColor();

      // The center cross follows the committed arc; the highlighted ghost is drawn only while a
      // control is in progress.
      DrawUtil.DrawCenterCross(graphics,m_crossPen, m_view.ViewHandler, m_arc.CenterX,m_arc.CenterY);

      var gripPoints = GetGripPoints();
      foreach (IGripPoint p in gripPoints)
      {
        p.Draw(graphics, m_view.ViewHandler);
      }

      if (IsControllingTriggered)
      {
        m_ghostArc.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
      }
    }

    #endregion

    #region Override Implementation

    public sealed override void Initialize()
    {
      base.Initialize();

      SetArcControlPoints(m_arc, ref m_orgPoints[FIR], ref m_orgPoints[MID], ref m_orgPoints[LST]);
    }

    public override void ChangeSizeMethod()
    {
      m_isRectGripControl = !m_isRectGripControl;
    }

    #endregion

    #region Private Method

    /// <summary>
    /// The first grip containing the click wins; if none does, SizeCatagory keeps its previous
    /// value.
    /// </summary>
    private void SetSizeCategory(IEnumerable<IGripPoint> gripPoints, Point clickPoint)
    {
      foreach (IGripPoint p in gripPoints)
      {
        if (p.Contains(m_view.ViewHandler, clickPoint.X, clickPoint.Y))
        {
          SizeCatagory = p.TagIndex;
          break;
        }
      }
    }

    private ISizeStrategy GetSizeStrategy()
    {
      ISizeStrategy ret = m_isRectGripControl ? m_centerPointSizeStgy : m_point3SizeStgy;
      return ret;
    }

    private List<IGripPoint> GetGripPoints()
    {
      if (m_isRectGripControl) return m_rectGrips;
      return m_circleGrips;
    }

    /// <summary>
    /// Start and end come from rotating the radius about the center by each angle, converted from
    /// degrees. The middle lies half the sweep past the start. Example: a start of 300 with a sweep
    /// of 120 gives 360, which the single subtraction wraps to 0.
    /// </summary>
    private void SetArcControlPoints(ArcFigure arc, ref PointD s, ref PointD m, ref PointD e)
    {
      double x = arc.CenterX;
      double y = arc.CenterY;
      double r = arc.Radius;
      double stAngle = arc.StartAngle;
      double edAngle = arc.EndAngle;

      s = GeometryUtil.GetRotatePoint(x, y, r, MathUtil.DegreeToRadian(stAngle));
      e = GeometryUtil.GetRotatePoint(x, y, r, MathUtil.DegreeToRadian(edAngle));

      var sweepAngle = GeometryUtil.GetSweepAngle(arc.StartAngle, arc.EndAngle);
      var midAngle = stAngle + sweepAngle * 0.5;
      if (midAngle >= 360)
        midAngle -= 360;

      m = GeometryUtil.GetRotatePoint(x, y, r, MathUtil.DegreeToRadian(midAngle));
    }

    void UpdateGhostArcGeometry()
    {
      m_ghostArc.StartPoint = GeometryUtil.GetRotatePoint(
        m_ghostArc.CenterX,m_ghostArc.CenterY,m_ghostArc.Radius,MathUtil.DegreeToRadian(m_ghostArc.StartAngle));
      m_ghostArc.EndPoint = GeometryUtil.GetRotatePoint(
        m_ghostArc.CenterX, m_ghostArc.CenterY, m_ghostArc.Radius, MathUtil.DegreeToRadian(m_ghostArc.EndAngle));
      m_ghostArc.SweepAngle = GeometryUtil.GetSweepAngle(
        m_ghostArc.StartAngle, m_ghostArc.EndAngle);
    }

    #endregion
  }
}

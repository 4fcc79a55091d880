/*
 * Lets the user draw an ellipse with three left clicks: a snapped center, a major-axis end that
 * sets the axis length and rotation, and a point whose distance from the center sets the minor
 * radius. m_clickCounter, moved by the base class's IncreaseClickCounter and InitClickCounter,
 * selects the step through CompleteCenterPoint, CompleteMajorAxis and CanAddFigure.
 * PrepareGeomWhenMouseMove keeps both axis segments and the minor radius following the cursor.
 * Redraw previews them together with a center cross. On the third click, a plain copy or,
 * depending on DrawType, a filled ellipse is added and selection mode is restored.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
  public class EllipseDrawTool : BaseDrawTool, IController
  {
    public EllipseDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view            //!< 특정 생성자에서 다른 생성자를 부를때 사용하는 문법.
      , Color strokeColor) : base(selSvc, ctner, view, strokeColor)
    {
      // The axes start as zero-length segments and are reset to the center on each first click.
      m_ellipse = new EllipseFigure(0, 0, 0, 0);
      m_majorAxis = new SegmentFigure(0, 0, 0, 0);
      m_minorAxis = new SegmentFigure(0, 0, 0, 0);
      // The cross pen taken from the factory gets its color and a width of 1 set here.
      m_crossPen = GraphicsFactory.GetPen("CrossPenID");    //!< 특별한 객체이므로 따로 펜을 하나 부여함.
      m_crossPen.Color = GraphicsStyle.CrossPenColor;
      m_crossPen.Width = 1.0f;

      DrawType = Controller.DrawType.None;
      FillColor = Color.SkyBlue;

      SetCursor("EllipseTool", Resource.EllipseTool);
    }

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

    #region IController Implement
    public void OnMouseDown(MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
        return;

      IncreaseClickCounter();

      // First click: the snapped center goes into m_ellipse and both axes collapse onto it.
      if (CompleteCenterPoint)
      {
        SnapUtil.SetPoint(m_view, e.Location, ref m_startPoint, true);

        m_ellipse.CenterX = m_startPoint.X;             //!< EllipseFigure의 중심점을 보관한다.
        m_ellipse.CenterY = m_startPoint.Y;

        InitAxis(m_majorAxis, m_startPoint);            //!< 처음클릭시 XAxis를 0값을 초기화 한다.
        InitAxis(m_minorAxis, m_startPoint);            //!< 처음클릭시 YAxis를 0값을 초기화 한다.
      }

      // Second click: GetUnitRotateAngleParam turns the center-to-point vector into a radius, an
      // angle and an end location. These become the major radius, the ellipse rotation and the
      // major-axis end.
      if (CompleteMajorAxis)
      {
        SnapUtil.SetPoint(m_view, e.Location, ref m_endPoint, true);

        RotateParameter param = GeometryUtil.GetUnitRotateAngleParam(m_ellipse.CenterX, m_ellipse.CenterY, m_endPoint.X, m_endPoint.Y);

        m_ellipse.Major = param.Radius;
        m_ellipse.RotationAngle = param.Angle;

        UpdateAxisEndPoint(m_majorAxis, param.Location);//!< XAxis의 그리기 완료.
      }

      // Third click: the counter is reset first. The minor radius is then the plain distance from
      // the center to the freshly snapped point, whatever the major axis direction.
      if (CanAddFigure)
      {
        InitClickCounter();
        SnapUtil.SetPoint(m_view, e.Location, ref m_endPoint, true); //!< OnMouseMove에서 사용된 m_endPoint에는 BaselineRotate가 임시로 적용되어 있으므로 한번 더 하여 확정한다.

        m_ellipse.Minor = GeometryUtil.GetDistance(m_ellipse.CenterX, m_ellipse.CenterY, m_endPoint.X, m_endPoint.Y);

        IFigure figure = null;
        if (DrawType == Controller.DrawType.None)
          figure = m_ellipse.Copy();
        else
          figure = new FillEllipseFigure(m_ellipse, FillColor) { StrokeColor = m_ellipse.StrokeColor };

        CreateFigureAction(figure);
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
      // Snapped without the decision flag, since this point is only a preview.
      SnapUtil.SetPoint(m_view, p, ref m_endPoint);             //!< 스냅객체를 가짐.

      // Before the major axis is fixed, its preview end follows the rotated location, the same one
      // the second click will use.
      if (CompleteCenterPoint)
      {
        // 스냅값을 BaselineRotate를 수행
        RotateParameter param = GeometryUtil.GetUnitRotateAngleParam(m_ellipse.CenterX, m_ellipse.CenterY, m_endPoint.X, m_endPoint.Y);

        UpdateAxisEndPoint(m_majorAxis, param.Location);
      }

      // After the major axis is fixed, the minor-axis preview ends at the raw snapped point.
      if (CompleteMajorAxis)
      {
        UpdateAxisEndPoint(m_minorAxis, m_endPoint);
      }

      // From the second click on (counter 1 or more), the minor radius follows the cursor.
      if (CanDraw)
      {
        double minor = GeometryUtil.GetDistance(m_ellipse.CenterX, m_ellipse.CenterY, m_endPoint.X, m_endPoint.Y);
        m_ellipse.Minor = minor;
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

    public void Redraw(Graphics graphics)
    {
      // The center cross and axes appear once a center exists; the ellipse itself appears only
      // after the major axis is fixed (CanDraw).
      if (m_clickCounter >= 0)
      {
        DrawUtil.DrawCenterCross(graphics, m_crossPen, m_view.ViewHandler, m_ellipse.CenterX, m_ellipse.CenterY);

        m_majorAxis.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
        m_minorAxis.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
      }

      if (CanDraw)
      {
        m_ellipse.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
      }
    }

    #endregion



    #region public Properties
    public Color FillColor       //!< 도형을 채워서 생성할 것인지에 대한 설정.
    {
      get;
      set;
    }

    public DrawType DrawType     //!< 도형을 채워서 생성할 수 있도록 설정.
    {
      get;
      set;
    }
    #endregion

    #region implement: BaseDrawTool
    public override bool CanDraw
    {
      get { return m_clickCounter >= 1; }
    }
    #endregion


    #region private Method
    /// <summary>
    /// Collapses a segment onto a single point so it draws with zero length.
    /// </summary>
    private void InitAxis(SegmentFigure axis, PointD initPoint)
    {
      axis.X1 = initPoint.X;
      axis.Y1 = initPoint.Y;
      axis.X2 = initPoint.X;
      axis.Y2 = initPoint.Y;
    }

    private void UpdateAxisEndPoint(SegmentFigure axis, PointD endPoint)
    {
      axis.X2 = endPoint.X;
      axis.Y2 = endPoint.Y;
    }
    #endregion

    #region private Values
    private readonly EllipseFigure m_ellipse;   //!< 계산된 결과를 담기위해 사용한다.
    private readonly SegmentFigure m_majorAxis;
    private readonly SegmentFigure m_minorAxis;
    private readonly Pen m_crossPen;            //!< 교차 직선을 표시할 펜

    /// <summary>
    /// Each step flag is checked after IncreaseClickCounter, so 0, 1 and 2 mean the first, second
    /// and third click.
    /// </summary>
    private bool CompleteCenterPoint
    {
      get { return m_clickCounter == 0; }
    }

    private bool CompleteMajorAxis
    {
      get { return m_clickCounter == 1; }
    }

    private bool CanAddFigure
    {
      get { return m_clickCounter == 2; }
    }
    #endregion

    
  }
}

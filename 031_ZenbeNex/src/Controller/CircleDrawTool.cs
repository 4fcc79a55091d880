/*
 * Lets the user draw a circle with two left clicks. The first click fixes a snapped center and
 * opens a small text box; the second fixes the radius and adds the circle. Between clicks,
 * MakeFigure, the BaseDrawTool override, keeps m_circle, a center-to-cursor segment and a radius
 * label current for Redraw. CreateFigure runs from the second click or from Enter in the text box.
 * Without an active snap point it takes the radius from the typed text, or else from the label.
 * DrawType chooses between adding a plain copy of m_circle and a filled circle in FillColor.
 */
namespace ZenbeNex.Controller
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using ZenbeNex.Kernel;
  using ZenbeNex.Util;
  using ZenbeNex.View;
  // using Lemonade.Geometry; (no file declares this namespace)
  using Lemonade.Mathmatics;

  public class CircleDrawTool : BaseDrawTool, IController
  {
    #region 생성 & 소멸자

    /// <summary>
    /// Builds the preview state: a zero circle and a view info holding the preview pen for the
    /// radius segment. The label and segment stay null until the first MakeFigure.
    /// </summary>
    public CircleDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view, Color strokeColor)
      : base(selSvc, ctner, view, strokeColor)
    {
      m_circle = new CircleFigure(0.0d, 0.0d, 0.0d);
      m_viewInfo = new ViewInfo
      {
        Stroke = GraphicsFactory.GetPen("PreViewPenID")
      };

      m_font = new Font("Arial", 15f, FontStyle.Regular);
      m_radiusTxtFigure = null;
      m_segmentFigure = null;

      SetCursor("CircleTool", Resource.CircleTool);

      FillColor = Color.SkyBlue;

      DrawType = CircleDrawType.None;
    }

    public CircleDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view)
      : this(selSvc, ctner, view, DrawUtil.ReverseColor(view))
    {
    }

    public CircleDrawTool(ICadPresentor cp, Color strokeColor)
      : this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor)
    {
    }

    public CircleDrawTool(ICadPresentor cp)
      : this(cp.SelectionService, cp.FigureContainer, cp.View, DrawUtil.ReverseColor(cp.View))
    {
    }

    #endregion

    #region public Properties
    public Color FillColor
    {
      get;
      set;
    }

    public CircleDrawType DrawType
    {
      get;
      set;
    }
    #endregion

    #region IController Implementation

    public void OnMouseDown(MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
        return;

      IncreaseClickCounter();

      // After the increment, a counter of 0 marks the first click. The point snapped with decision
      // true becomes the center, and a tiny non-zero radius gives the circle a drawable size
      // before the mouse moves.
      if (m_clickCounter == 0)
      {
        SnapUtil.SetPoint(m_view, e.Location, ref m_startPoint, true);
        m_circle.CenterX = m_startPoint.X;
        m_circle.CenterY = m_startPoint.Y;
        m_circle.Radius = 0.000001f;

        // A new text box is made on each first click for typing an exact radius. It is only shown
        // when an active CAD control exists, but CreateFigure reads it either way.
        m_textBox = new TextBox();
        m_textBox.Size = new System.Drawing.Size(70, 30);
        m_textBox.KeyDown += m_textBox_KeyDown;

        if(m_activeCadcontrol != null)
          m_activeCadcontrol.Controls.Add(m_textBox);
      }

      // Any later click resets the counter, fixes the end point with decision true and hands over
      // to CreateFigure.
      if (m_clickCounter > 0)
      {
        InitClickCounter();
        MakeFigure(e.Location, true);
        CreateFigure();
      }
    }

    /// <summary>
    /// Enter finishes the circle through the same CreateFigure path as the second click. Escape
    /// drops the text box and returns to selection mode without adding anything.
    /// </summary>
    private void m_textBox_KeyDown(object sender, KeyEventArgs e)
    {
      //엔터를 누르면 해당 마법사 종료
      if (e.KeyCode == Keys.Return)
      {
        CreateFigure();
      }
      else if (e.KeyCode == Keys.Escape)
      {
        if (m_textBox != null)
          m_textBox.Dispose();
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
      // A negative counter means no center has been placed, so nothing is previewed; this matches
      // CanDraw.
      if (m_clickCounter < 0)
        return;

      // The segment is drawn through m_viewInfo, so it must carry the current Graphics before that
      // Draw call.
      m_viewInfo.RenderGraphics = graphics;

      if (m_circle != null)
        m_circle.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);

      if (m_segmentFigure != null)
        m_segmentFigure.Draw(m_viewInfo, m_view.ViewHandler);

      if (m_radiusTxtFigure != null)
      {
        if (string.IsNullOrEmpty(m_radiusTxtFigure.Text) == false)
        {
          // The label height is recomputed on every redraw rather than kept from MakeFigure.
          double showTxtHeight = GetShowTxtHeight();
          m_radiusTxtFigure.Height = showTxtHeight;
          m_radiusTxtFigure.HighlightDraw(graphics, m_view.ViewHandler, m_textPen, m_textBrush);
        }
      }
    }
    #endregion //IController Implementation

    #region implement: BaseDrawTool
    protected override void MakeFigure(System.Drawing.Point mouseLocation, bool decision = false)
    {
      // Snaps the cursor into m_endPoint; decision is true only for the final click.
      SnapUtil.SetPoint(m_view, mouseLocation, ref m_endPoint, decision);

      PointD centerPoint = new PointD(m_circle.CenterX, m_circle.CenterY);
      PointD endPoint = new PointD(m_endPoint.X, m_endPoint.Y);

      // The label always shows the distance rounded to one decimal, but the radius keeps the exact
      // distance only when a snap point is active. For example, a distance of 12.347 shows "12.3";
      // the radius is 12.347 with a snap point and 12.3 without one.
      double distance = GeometryUtil.GetDistance(endPoint, centerPoint);
      double truncate = Math.Round(distance, 1);

      ISnapController snapCtn = GetSnapController();
      if (!snapCtn.ExistSnapPoint)
        distance = truncate;

      // The label sits halfway along the radius in x from the center, at the cursor's y.
      PointD textPoint = new PointD(centerPoint.X + (distance / 2), endPoint.Y);
      m_segmentFigure = new SegmentFigure(centerPoint, endPoint);
      m_segmentFigure.StrokeColor = DrawUtil.ReverseColor(m_view.SurfaceColor);

      m_radiusTxtFigure = new TextFigure(truncate.ToString(), textPoint, 5);
      m_circle.Radius = distance;
    }

    public override bool CanDraw
    {
      // True once a center has been placed, that is, when the counter is 0 or more.
      get { return m_clickCounter >= 0; }
    }


    #endregion
    private void CreateFigure()
    {
      ISnapController snapCtn = GetSnapController();

      // With an active snap point, the circle is added as it stands and the text box is ignored.
      if (snapCtn.ExistSnapPoint)
      {
        IFigure figure = null;
        if (this.DrawType == CircleDrawType.None)
          figure = m_circle.Copy();
        else
          figure = new FillCircleFigure(m_circle, FillColor);

        CreateFigureAction(figure);

        if (m_textBox != null)
          m_textBox.Dispose();
        m_view.RestoreSelectionMode();
      }
      else
      {
        double radiusValue = 0;
        bool success = false;

        // Typed text wins over the label. Empty text falls back to the label value from
        // MakeFigure, which is treated as a successful parse.
        if (string.IsNullOrEmpty(m_textBox.Text) == false)
        {
          success = double.TryParse(m_textBox.Text, out radiusValue);
        }
        else
        {
          radiusValue = Convert.ToDouble(m_radiusTxtFigure.Text);
          success = true;
        }

        if (success)
        {
          IFigure figure = null;
          // The entered radius is laid along the center-to-cursor direction. The stored radius
          // then becomes the distance from the center to that rotated point, rounded to one
          // decimal.
          double angle = GeometryUtil.GetAngle(m_circle.CenterX, m_circle.CenterY, m_endPoint.X, m_endPoint.Y);
          PointD center = new PointD(m_circle.CenterX, m_circle.CenterY);
          PointD rotatePoint = GeometryUtil.GetRotatePoint(center, radiusValue, MathUtil.DegreeToRadian(angle));
          radiusValue = Math.Round(GeometryUtil.GetDistance(rotatePoint, center), 1);
          m_circle.Radius = radiusValue;

          if (this.DrawType == CircleDrawType.None)
            figure = m_circle.Copy();
          else
            figure = new FillCircleFigure(m_circle, FillColor);

          CreateFigureAction(figure);

          if (m_textBox != null)
            m_textBox.Dispose();
          m_view.RestoreSelectionMode();
        }
        else
        {
          // Text that is not a number leaves the tool and the text box open and shows a prompt
          // asking for a number.
          MessageBox.Show("숫자를 입력하십시오.");
        }
      }
    }

    private readonly ViewInfo m_viewInfo;                     //!< FigureView에서 선넓이에 관계없이 그려준느 옵션이 있는 객체
    private readonly CircleFigure m_circle;                   //!< 계산된 결과를 담기위해 사용한다.
    /// <summary>
    /// The radius label and the segment are null until the first MakeFigure, and Redraw checks
    /// both.
    /// </summary>
    private TextFigure m_radiusTxtFigure;
    private IFigure m_segmentFigure;
    private Font m_font;
  }
}

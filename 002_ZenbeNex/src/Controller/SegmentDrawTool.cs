/*
 * Draws a straight segment in two left clicks. The first click fixes the start point and opens a
 * small text box for a typed length. Each mouse move then runs ProcessMove, which calls MakeFigure
 * to update the shared preview segment and its rounded distance label. The second click, or Enter
 * in the box, commits a copy whose length comes from the snap point, the typed text or the label.
 * Right clicks switch the snap controller's parallel and perpendicular modes; Escape clears both
 * and returns the view to selection mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using ZenbeNex;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using Lemonade;

namespace ZenbeNex.Controller
{
  public class SegmentDrawTool : BaseDrawTool, IController
  {
    /// <summary>
    /// One preview segment is reused for every line; committed figures are copies of it.
    /// </summary>
    private readonly SegmentFigure m_segment;
    /// <summary>
    /// Dashed guide shown through the segment when a parallel snap end point is found.
    /// </summary>
    private readonly SegmentFigure m_parallelLine;

    private bool m_canOrthogonalMode = true;
    /// <summary>
    /// Set by MakeFigure on each move and read by Redraw to decide whether to draw the guide and
    /// the end marker.
    /// </summary>
    private bool m_existParallelIntersectPoint = false;

    private Point m_clickLocation;
    private Font m_font;

    #region Constructor
    
    public SegmentDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view, Color strokeColor)
      : base(selSvc, ctner, view, strokeColor)
    {
      m_segment = new SegmentFigure(new PointD(0, 0), new PointD(0, 0));
      m_parallelLine = new SegmentFigure(new PointD(0, 0), new PointD(0, 0));
      m_clickLocation = Point.Empty;
      m_font = new Font("Arial", 15, FontStyle.Regular);
      SetCursor("LineSegmentTool", Resource.LineSegmentTool);
    }

    public SegmentDrawTool(ISelectionService selSvc, IFigureContainer ctner, IView view)
      : this(selSvc, ctner, view,DrawUtil.ReverseColor(view))
    {
    }

    public SegmentDrawTool(ICadPresentor cp, Color strokeColor)
      : this(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor)
    {
    }

    public SegmentDrawTool(ICadPresentor cp)
      : this(cp.SelectionService, cp.FigureContainer, cp.View, DrawUtil.ReverseColor(cp.View))
    {
    }

    #endregion

    #region  IController Implementation

    public void OnMouseDown(MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        TriggerSnapMode();
      }
      else if (e.Button == MouseButtons.Left)
      {
        // The first left click moves the counter from -1 to 0 and sets the start point; the second
        // makes it 1 and commits. For any one counter value only one of the two checks below
        // holds.
        IncreaseClickCounter();

        if (CanSetStartPoint)
        {
          SnapUtil.SetPoint(m_view, e.Location, ref m_startPoint, true);

          // The segment collapses onto the start point so the preview grows from zero length.
          m_segment.X1 = m_startPoint.X;
          m_segment.Y1 = m_startPoint.Y;
          m_segment.X2 = m_startPoint.X;
          m_segment.Y2 = m_startPoint.Y;

          // The box takes a typed length; pressing Enter in it commits a segment of that length.
          m_textBox = new TextBox();
          m_textBox.Size = new System.Drawing.Size(70, 30);
          m_textBox.KeyDown += new KeyEventHandler(m_textBox_KeyDown);

          if (m_activeCadcontrol!=null)
          m_activeCadcontrol.Controls.Add(m_textBox);
        }
        if (CanCreateSegment)
        {
          // The counter is reset before committing so the next click starts a new line.
          InitClickCounter();

          MakeFigure(e.Location, true);
          CreateFigure(true);
        }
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
      if (e.KeyCode == Keys.Escape)
      {
        var snapCtler = GetSnapController();
        if (snapCtler != null)
        {
          // Both snap modes are cleared so they do not carry over after leaving the tool.
          snapCtler.OnParallelSnap = false;
          snapCtler.OnPostponementPerpendicularSnap = false;
        }

        if (m_textBox != null) m_textBox.Dispose();
        m_view.RestoreSelectionMode();
      }
    }

    public void Update()
    {
     
    }

    public void Redraw(Graphics graphics)
    {
      if (m_existParallelIntersectPoint)
      {
        // m_defaultPen is shared, so its color and dash style change only for the guide and the
        // red end marker and are then restored.
        var orgColor = m_defaultPen.Color;
        var compColor = GraphicsHelper.GetComplementaryColor(m_view as ICadPresentor);

        var orgStyle = m_defaultPen.DashStyle;
        m_defaultPen.Color = compColor;
        m_defaultPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

        m_parallelLine.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);

        m_defaultPen.DashStyle = orgStyle;
        m_defaultPen.Color = Color.Red;
        DrawUtil.DrawX(graphics, m_defaultPen, m_view.ViewHandler, m_segment.X2, m_segment.Y2);

        m_defaultPen.Color = orgColor;
      }

      if (m_segment != null) m_segment.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);

      // The label height is recomputed on every redraw from the current zoom; an empty label is
      // not drawn.
      if (m_distanceTxtFigure != null)
      {
        if (string.IsNullOrEmpty(m_distanceTxtFigure.Text))
        {
          return;
        }

        double height = GetShowTxtHeight();
        m_distanceTxtFigure.Height = height;
        m_distanceTxtFigure.HighlightDraw(graphics, m_view.ViewHandler, m_textPen, m_textBrush);
      }
    }

    #endregion

    #region Process Move

    protected void TriggerSnapMode()
    {
      bool shift = KeyHelper.IsShiftKeyDown();

      ISnapController snapCtler = GetSnapController();
      if (snapCtler == null) return;

      // Shift with a right click toggles perpendicular mode; a plain right click toggles parallel
      // mode. Turning one on turns the other off, and both can end up off.
      if (shift)
      {
        snapCtler.OnPostponementPerpendicularSnap = !snapCtler.OnPostponementPerpendicularSnap;
        if(snapCtler.OnPostponementPerpendicularSnap) snapCtler.OnParallelSnap = false;
      }
      else
      {
        snapCtler.OnParallelSnap = !snapCtler.OnParallelSnap;
        if (snapCtler.OnParallelSnap) snapCtler.OnPostponementPerpendicularSnap = false;
      }

      snapCtler.Init(int.MinValue, int.MinValue);
      m_view.UpdateDynamicView();
    }

    protected override void MakeFigure(Point mouseLocation, bool decision = false)
    {
      // Reset on each call so a stale parallel result never draws the guide.
      m_existParallelIntersectPoint = false;
      var snapCtler = GetSnapController();
      if (snapCtler != null)
      {
        // Three ways of placing the end are tried in order. First comes a parallel snap end point
        // measured from the start. Next is a perpendicular snap that moves the start point itself.
        // Last is the ordinary snapped point with the orthogonal constraint.
        PointD logicalPoint = new PointD(0, 0);

        //평행일 때
        if(snapCtler.GetParallelSnapEndPoint(m_segment.X1,m_segment.Y1,out logicalPoint))
        {
          m_existParallelIntersectPoint = true;

          m_segment.X2 = logicalPoint.X;
          m_segment.Y2 = logicalPoint.Y;

          SetParallelLine(m_segment);
          UpdateDistanceText(m_segment);
          return;
        }

        //수선일때
        double moveX = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
        double moveY = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);

        // In the perpendicular case the start point changes on every move, and the end is the
        // unsnapped pointer position in logical units.
        if (snapCtler.GetPerpendicularSnapStartPoint(moveX, moveY, out logicalPoint))
        {
          m_segment.X1 = logicalPoint.X;
          m_segment.Y1 = logicalPoint.Y;

          m_segment.X2 = moveX;
          m_segment.Y2 = moveY;

          UpdateDistanceText(m_segment);
          return;
        }
      }

      // decision is passed through to SnapUtil and is true only from the committing click.
      SnapUtil.SetPoint(m_view, mouseLocation, ref m_endPoint, decision);

      m_segment.X2 = m_endPoint.X;
      m_segment.Y2 = m_endPoint.Y;

      MakeOrthogonal(ref mouseLocation);
      UpdateDistanceText(m_segment);
    }

    /// <summary>
    /// The guide passes through the segment's center along its direction and reaches gab each way,
    /// where gab is the diagonal of the visible area in logical units. Example: segment (0,0)-(3,4)
    /// has center (1.5,2) and normalized direction (0.6,0.8); with gab 10 the guide runs from
    /// (-4.5,-6) to (7.5,10).
    /// </summary>
    protected void SetParallelLine(ILineSegment ls)
    {
      var view_width = m_view.SurfaceWidth;
      var view_height = m_view.SurfaceHeight;

      double stX = m_view.ViewHandler.XPixelToPosition(0);
      double stY = m_view.ViewHandler.YPixelToPosition(0);

      double edX = m_view.ViewHandler.XPixelToPosition(view_width);
      double edY = m_view.ViewHandler.YPixelToPosition(view_height);

      var gab = GeometryUtil.GetDistance(stX, stY, edX, edY);

      var m_X = ls.CenterX;
      var m_Y = ls.CenterY;

      var main_vec = new Vector2D(ls.X2 - ls.X1, ls.Y2 - ls.Y1);
      // orth_vec is main_vec reversed, so the guide extends both backwards and forwards from the
      // center.
      var orth_vec = new Vector2D(ls.X1 - ls.X2, ls.Y1 - ls.Y2);
      main_vec.ToNormalize();
      orth_vec.ToNormalize();

      double orthX1 = m_X + gab * orth_vec.X;
      double orthY1 = m_Y + gab * orth_vec.Y;

      double mainX2 = m_X + gab * main_vec.X;
      double mainY2 = m_Y + gab * main_vec.Y;

      m_parallelLine.X1 = orthX1;
      m_parallelLine.Y1 = orthY1;
      m_parallelLine.X2 = mainX2;
      m_parallelLine.Y2 = mainY2;
    }

    protected void MakeOrthogonal(ref Point mouseMoveLocation)
    {
      if (!m_canOrthogonalMode) return;

      // The start point in pixels serves as the anchor, passed with the pointer's pixel position
      // and the logical start and end. The end that comes back replaces the segment's end.
      m_clickLocation.X = (int)m_view.ViewHandler.XPositionToPixel(m_segment.X1);
      m_clickLocation.Y = (int)m_view.ViewHandler.YPositionToPixel(m_segment.Y1);

      PointD startPoint = new PointD(m_segment.X1, m_segment.Y1);
      PointD endPoint = new PointD(m_segment.X2, m_segment.Y2);

      GeometryUtil.SetOrthogonalEndPoint(m_clickLocation, mouseMoveLocation, startPoint, ref endPoint);

      m_segment.X2 = endPoint.X;
      m_segment.Y2 = endPoint.Y;
    }

    protected void UpdateDistanceText(ILineSegment ls)
    {
      // The length is rounded to one decimal, and CreateFigure later reuses this label as the
      // length when the box is empty. Example: (0,0) to (3,4.05) measures about 5.04, which is
      // shown as 5 and committed as 5.
      var gab = GeometryUtil.GetDistance(ls.X1,ls.Y1,ls.X2,ls.Y2);
      var scaledOff = Math.Round(gab, 1);

      PointD point = new PointD((m_segment.X1 + m_segment.X2) / 2, (m_segment.Y1 + m_segment.Y2) / 2);
      m_distanceTxtFigure = new TextFigure(scaledOff.ToString(), point, 5);
      m_distanceTxtFigure.StrokeColor = m_strokeColor;
      m_distanceTxtFigure.FillColor = m_strokeColor;
    }

    #endregion

    #region Property

    public override bool CanDraw
    {
      // True from the first click until the commit resets the counter to -1.
      get { return m_clickCounter >= 0; }
    }

    private bool CanSetStartPoint
    {
      get { return m_clickCounter == 0; }
    }

    private bool CanCreateSegment
    {
      get { return m_clickCounter > 0; }
    }

    #endregion

    #region UI's event

    private void m_textBox_KeyDown(object sender, KeyEventArgs e)
    {
      // Enter commits using the typed length; Escape drops the box and leaves the tool.
      if (e.KeyCode == Keys.Return)
      {
        CreateFigure();
      }
      else if (e.KeyCode == Keys.Escape)
      {
        DestroyBasicFollowText();
        m_view.RestoreSelectionMode();
      }
    }

    private void CreateFigure(bool mouseDown= false)
    {
      ISnapController snapCtler = GetSnapController();

      //스냅 상태에서 마우스 다운 클릭에 의해 CreateFigure 불러졌을 때.
      if (snapCtler != null && mouseDown)
      {
        // A click that lands on a snap point commits the segment exactly as previewed, skipping
        // the typed or rounded length.
        if (snapCtler.ExistSnapPoint)
        {
          snapCtler.OnParallelSnap = false;
          snapCtler.OnPostponementPerpendicularSnap = false;

          CreateFigureAction(m_segment.Copy());
          DestroyBasicFollowText();
          m_view.RestoreSelectionMode();

          return;
        }
      }

      // Otherwise the length comes from the typed text, or from the rounded distance label when
      // the box is empty. The end is then rebuilt at that distance from the start along the
      // current angle. A non-numeric entry shows a message and keeps the tool active.
      double value = 0;
      bool convertTxtToDbl = false;
      if (!string.IsNullOrEmpty(m_textBox.Text))
      {
        convertTxtToDbl = double.TryParse(m_textBox.Text, out value);
      }
      else
      {
        value = Convert.ToDouble(m_distanceTxtFigure.Text);
        convertTxtToDbl = true;
      }

      if (convertTxtToDbl)
      {
        double angle = GeometryUtil.GetAngle(m_segment.X1, m_segment.Y1, m_segment.X2, m_segment.Y2);
        PointD logicalPoint = GeometryUtil.GetRotatePoint(new PointD(m_segment.X1, m_segment.Y1), value, MathUtil.DegreeToRadian(angle));

        m_segment.X2 = logicalPoint.X;
        m_segment.Y2 = logicalPoint.Y;

        // A copy is committed so m_segment stays free for the next preview.
        IFigure newFigure = m_segment.Copy();

        CreateFigureAction(newFigure);

        if (snapCtler != null)
        {
          snapCtler.OnParallelSnap = false;
          snapCtler.OnPostponementPerpendicularSnap = false;
        }

        DestroyBasicFollowText();
        m_view.RestoreSelectionMode();
      }
      else
      {
        MessageBox.Show("숫자를 입력하십시오.");
      }
    }

    #endregion
  }
}

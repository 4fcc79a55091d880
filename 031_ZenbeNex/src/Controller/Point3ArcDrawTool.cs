/*
 * Builds a circular arc from three left clicks. ArcCreationType decides whether the second click
 * is the end point (StartEndMiddle) or a middle point (StartMiddleEnd), and the third click
 * supplies the remaining point. After the first click a line follows the cursor. After the second,
 * MakeArc recomputes the arc from the cursor on every move for Redraw. On the third click, MakeArc
 * runs with arcChk set and adds a copy of the arc.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
  public class Point3ArcDrawTool : BaseDrawTool, IController
  {
    #region 생성 & 소멸자

    public Point3ArcDrawTool(ICadPresentor cp, Color strokeColor, ArcCreationType arcCreationType) : base(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor)
    {
      // The arc and the preview line both take the stroke color.
      m_arc = new ArcFigure(0, 0, 0, 0, 0)
      {
        StrokeColor = strokeColor
      };
      m_line = new SegmentFigure(0, 0, 0, 0)
      {
        StrokeColor = strokeColor
      };
      m_s = new PointD(0.0f, 0.0f);
      m_m = new PointD(0.0f, 0.0f);
      m_e = new PointD(0.0f, 0.0f);
      m_c = new PointD(0.0f, 0.0f);
      m_clickCount = 0;
      m_creationType = arcCreationType;
    }

    #endregion

    #region Interface 구현

    public void OnMouseDown(MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left) return;
      m_clickCount++;

      // Each click is snapped with decision true before it is stored.
      SnapUtil.SetPoint(m_view, e.Location, ref m_movePoint, true);
      double x = m_movePoint.X;
      double y = m_movePoint.Y;
      // First click: it sets the start point, and the preview line collapses onto it.
      if (m_clickCount == 1)
      {
        m_s.X = x;
        m_s.Y = y;
        m_line.X1 = x;
        m_line.Y1 = y;
        m_line.X2 = x;
        m_line.Y2 = y;
      }
      else
      {
        if (m_clickCount == 2)
        {
          if (m_creationType == ArcCreationType.StartEndMiddle)
          {
            m_e.X = x;
            m_e.Y = y;
          }
          else if (m_creationType == ArcCreationType.StartMiddleEnd)
          {
            m_m.X = x;
            m_m.Y = y;
          }
        }
        else
        {
          // Third click: arcChk switches MakeArc from previewing to creating the figure.
          if (m_clickCount == 3)
          {
            arcChk = true;
            m_movePoint.X = x;
            m_movePoint.Y = y;
            MakeArc();
          }
        }
      }
    }

    public void OnMouseMove(MouseEventArgs e)
    {
      ProcessMove(e.Location);

      // Once a start exists, the line's free end follows the snapped cursor.
      if (m_clickCount > 0)
      {
        SnapUtil.SetPoint(m_view, e.Location, ref m_movePoint, true);
        m_line.X2 = m_movePoint.X;
        m_line.Y2 = m_movePoint.Y;
      }

      if(m_clickCount == 2)
        MakeArc();

      m_view.UpdateDynamicView();
    }

    public void OnMouseUp(MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
        return;

      // After the creating click, the arc's angles and radius are zeroed.
      if (m_clickCount == 3)
      {
        m_arc.StartAngle = 0;
        m_arc.EndAngle = 0;
        m_arc.Radius = 0;
      }
    }

    public void Redraw(Graphics graphics)
    {
      // The line is drawn only after one click and the arc only after two; nothing is drawn at
      // other counts.
      if(m_clickCount == 1)
        m_line.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
      else
        if(m_clickCount == 2)
          m_arc.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen);
    }

    public void OnKeyDown(KeyEventArgs e)
    {
    }

    public void OnMouseDoubleDown(MouseEventArgs e)
    {
    }
    public void Update()
    {
    }
    #endregion
    #region 내부 메서드

    public void MakeArc()
    {
      // mPt is the point the arc must pass through: the cursor in StartEndMiddle, or the stored
      // middle in StartMiddleEnd. In StartMiddleEnd the cursor also becomes the end point.
      var mPt = new PointD(0, 0);
      if (m_creationType == ArcCreationType.StartEndMiddle)
      {
        mPt.X = m_movePoint.X;
        mPt.Y = m_movePoint.Y;

        m_c = GeometryUtil.GetCenterPointFrom3Points(m_s, m_movePoint, m_e);
      }
      else if(m_creationType == ArcCreationType.StartMiddleEnd)
      {
        mPt.X = m_m.X;
        mPt.Y = m_m.Y;

        m_c = GeometryUtil.GetCenterPointFrom3Points(m_s, m_m, m_movePoint);
        m_e.X = m_movePoint.X;
        m_e.Y = m_movePoint.Y;
      }

      // A NaN center leaves the arc as it was and creates nothing.
      if (double.IsNaN(m_c.X) || double.IsNaN(m_c.Y)) return;

      m_arc.CenterX = m_c.X;
      m_arc.CenterY = m_c.Y;
      // The radius is measured from the start point, so the start lies exactly on the arc.
      m_arc.Radius = GeometryUtil.GetDistance(m_s, m_c);
      double ps = GeometryUtil.CircularRotateAngle(m_c.X, m_c.Y, m_arc.Radius, m_s.X, m_s.Y);
      double pe = GeometryUtil.CircularRotateAngle(m_c.X, m_c.Y, m_arc.Radius, m_e.X, m_e.Y);

      // ps and pe are the start and end angles. If the middle point does not lie on the arc from
      // ps to pe, swapping them selects the other arc between the same endpoints, the one that
      // passes through it.
      if (!GeometryUtil.IsPointOnArc(mPt.X, mPt.Y, m_c.X, m_c.Y, m_arc.Radius, ps, pe))
      {
        GeometryUtil.Swap(ref ps, ref pe);
      }

      m_arc.StartAngle = ps;
      m_arc.EndAngle = pe;

      // Only on the third click is a copy recorded and selection mode restored.
      if (arcChk)
      {
        var newFigure = (FigureBase)m_arc.Copy();
        CreateFigureAction(newFigure);
        m_view.RestoreSelectionMode();
      }
    }
    #endregion

    #region private 변수
    private ArcFigure m_arc;
    private SegmentFigure m_line;

    private PointD m_s;
    private PointD m_m;
    private PointD m_e;
    private PointD m_c;
    private PointD m_movePoint;

    private int m_clickCount;
    private ArcCreationType m_creationType;
    /// <summary>
    /// Set by the third click so that MakeArc creates the figure.
    /// </summary>
    private bool arcChk = false;
    #endregion

  }
}

/*
 * Moves a figure once, in its constructor, so that the point given as its center lands on the
 * given specific point. MovePoint keeps a separate copy of that target.
 */
using System.Diagnostics;
using System.Drawing;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
  public class FixPointFigureMover : IFigureMover
  {
    private readonly PointD m_movePoint;
    private PointD m_specificPoint;
    private PointD m_centerPoint;

    public FixPointFigureMover(IFigure figure, PointD figureCenterPoint, PointD specificPoint)
    {
      Debug.Assert(figure != null);
      Figure = figure;
      m_movePoint = new PointD(0, 0);
      m_movePoint.X = specificPoint.X;
      m_movePoint.Y = specificPoint.Y;
      m_centerPoint = figureCenterPoint;
      m_specificPoint = specificPoint;

      InitSetup(figure);
    }

    public void Move(Point mouseLocation)
    {
    }

    public PointD MovePoint
    {
      get { return m_movePoint; }
    }

    public IFigure Figure { get; set; }

    private void InitSetup(IFigure figure)
    {
      // The offset is the target minus the center: a center of (2, 3) and a target of (10, 5) move
      // the figure by (8, 2).
      Vector2D offset = new Vector2D(m_specificPoint.X - m_centerPoint.X, m_specificPoint.Y - m_centerPoint.Y);
      figure.Move(offset);
    }
  }
}

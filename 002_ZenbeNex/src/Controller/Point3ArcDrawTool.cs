/*
 * Draws an arc through three clicked points that are snapped to the view. The first click fixes
 * the start, and a rubber line then follows the pointer. The second click fixes either the end or
 * a point on the arc, depending on the creation type. After that, each move rebuilds a preview arc
 * that uses the pointer as the remaining point. The third click builds the arc once more and adds
 * a copy through CreateFigureAction.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenbeNex.Controller
{
	public class Point3ArcDrawTool : BaseDrawTool, IController
	{
		#region Fields

		private ArcFigure m_arc;
		private SegmentFigure m_line;
		/// <summary>
		/// Start, arc point, end and computed center, all in world coordinates.
		/// </summary>
		private PointD m_s;
		private PointD m_m;
		private PointD m_e;
		private PointD m_c;
		/// <summary>
		/// Latest snapped pointer position, used as the missing third point while previewing.
		/// </summary>
		private PointD m_movePoint;
		private int m_clickCount;
        private ArcCreationType m_creationType;

		#endregion

        public Point3ArcDrawTool(ICadPresentor cp, Color strokeColor, ArcCreationType arcCreationType)
			: base(cp.SelectionService, cp.FigureContainer, cp.View, strokeColor)
		{
            m_arc = new ArcFigure(0, 0, 0, 0, 0) { StrokeColor = strokeColor };
			m_line = new SegmentFigure(0, 0, 0, 0) { StrokeColor = strokeColor };
			m_s = new PointD(0, 0);
			m_m = new PointD(0, 0);
			m_e = new PointD(0, 0);
			m_c = new PointD(0, 0);
			m_clickCount = 0;
            m_creationType = arcCreationType;
		}

		#region IController 멤버
        /// <summary>
        /// Set by the third click so the following MakeArc call commits the arc instead of only
        /// previewing it.
        /// </summary>
        bool arcChk = false;
		public void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) return;
			m_clickCount++;
			SnapUtil.SetPoint(m_view, e.Location, ref m_movePoint, true);

			double x = m_movePoint.X;
			double y = m_movePoint.Y;

			if (m_clickCount == 1)
			{
				m_s.X = x;
				m_s.Y = y;

				m_line.X1 = x;
				m_line.Y1 = y;
				m_line.X2 = x;
				m_line.Y2 = y;
			}
			else if (m_clickCount == 2)
			{
                // StartEndMiddle takes the end now and the arc point last; StartMiddleEnd takes
                // the arc point now and the end last.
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
			else if (m_clickCount == 3)
			{
                arcChk = true;
				m_movePoint.X = x;
				m_movePoint.Y = y;

				MakeArc();
			}
		}

		public void OnMouseMove(MouseEventArgs e)
		{
			ProcessMove(e.Location);

			if (m_clickCount >= 1)
			{
				SnapUtil.SetPoint(m_view, e.Location, ref m_movePoint, true);
				m_line.X2 = m_movePoint.X;
				m_line.Y2 = m_movePoint.Y;
			}

			// Between the second and third clicks, each move recomputes the preview arc.
			if (m_clickCount == 2) MakeArc();

			m_view.UpdateDynamicView();
		}

		public void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) return;

			if (m_clickCount == 3)
			{
				// Clears the working arc once the third press has committed its copy.
				m_arc.StartAngle = 0;
				m_arc.EndAngle = 0;
				m_arc.Radius = 0;
			}
		}

		public void Redraw(Graphics graphics)
		{
			if (m_clickCount == 1)
			{
				m_line.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
			}
			else if (m_clickCount == 2)
			{
				m_arc.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, null);
			}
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

		#region Method

		public void MakeArc()
		{
			// p1 is the point the arc must pass through: the pointer for StartEndMiddle, m_m for
			// StartMiddleEnd.
			PointD p1 = new PointD(0, 0);

            if (m_creationType == ArcCreationType.StartEndMiddle)
            {
                p1.X = m_movePoint.X;
                p1.Y = m_movePoint.Y;
                m_c = GeometryUtil.GetCenterPointFrom3Points(m_s, m_movePoint, m_e);
            }
            else if (m_creationType == ArcCreationType.StartMiddleEnd)
            {
                p1.X = m_m.X;
                p1.Y = m_m.Y;
                m_c = GeometryUtil.GetCenterPointFrom3Points(m_s, m_m, m_movePoint);
                m_e.X = m_movePoint.X;
                m_e.Y = m_movePoint.Y;
            }
			// A NaN center from the three-point helper returns early, keeping the previous
			// preview; on the third click nothing is added then.
			if (Double.IsNaN(m_c.X) || Double.IsNaN(m_c.Y)) return;
			m_arc.CenterX = m_c.X;
			m_arc.CenterY = m_c.Y;
			// The radius is the start point's distance from the center; the helper's center is
			// shared by all three points.
			m_arc.Radius = GeometryUtil.GetDistance(m_s, m_c);

			double angle1 = GeometryUtil.CircularRotateAngle(m_c.X, m_c.Y, m_arc.Radius, m_s.X, m_s.Y);
			double angle2 = GeometryUtil.CircularRotateAngle(m_c.X, m_c.Y, m_arc.Radius, m_e.X, m_e.Y);

			// When the helper reports the arc point outside the sweep from angle1 to angle2,
			// swapping the angles selects the other part of the circle, which passes through it.
			if (!GeometryUtil.IsPointOnArc(p1.X, p1.Y, m_c.X, m_c.Y, m_arc.Radius, angle1, angle2))
			{
				GeometryUtil.Swap<double>(ref angle1, ref angle2);
			}

			m_arc.StartAngle = angle1;
			m_arc.EndAngle = angle2;
			
			if(arcChk)
			{
				// A copy is committed so that m_arc can go on serving as the reusable preview.
				IFigure temp = m_arc.Copy();
            
				CreateFigureAction(temp);
				m_view.RestoreSelectionMode();
			}
		}

		#endregion
	}
}

/*
 * Draws a list of grip points on a view, letting each grip draw itself with the view's handler.
 * The drawer keeps a reference to the caller's list rather than a copy, so grips added or removed
 * later appear on the next Draw.
 */
using System.Collections.Generic;
using System.Drawing;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
	public class PolylineRectGripsDrawer : IDrawer
	{
		readonly IView    	m_view;
		readonly  IList<IGripPoint>   	m_grips;
		readonly Pen 					m_pen;

		public PolylineRectGripsDrawer(IView view, IList<IGripPoint> grips ) : 
		this(view, grips, GraphicsStyle.PolylineControlPenColor )
		{
		}

		PolylineRectGripsDrawer(IView view, IList<IGripPoint> grips, Color penColor)
		{
			m_view = view;
			m_grips = grips;
			m_pen = GraphicsFactory.GetPen("PolylineGripPenID" );
			m_pen.Width = 1;
			m_pen.Color = penColor;
		}

		#region IDrawer Members

		public void Draw(Graphics graphics)
		{
			foreach (IGripPoint gripPoint in m_grips)
			{
				gripPoint.Draw(graphics, m_view.ViewHandler);
			}
		}

		#endregion
	}
}

/*
 * Draws a square size grip on each vertex of a figure's point list, using the figure itself when
 * it exposes points and otherwise the base polyline of a RichPolylineFigure. It then reports the
 * grip category that the base drawing routine leaves in m_hgc.
 */
using System.Drawing;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
	public class PolyPointGhostGripDrawer : GhostGripDrawer
	{
		#region Public Methods

		public override void Draw(Graphics gfx, IViewHandler vh, Pen pen, Brush brush, bool draw, float tx, float ty, out HitGripCategory hgc)
		{
			hgc = HitGripCategory.None;
			// Reset so that a category left by an earlier call isn't returned, e.g. when Figure is
			// null.
			m_hgc = HitGripCategory.None;
			if (Figure == null)
				return;
			IPolyPoint pp = Figure as IPolyPoint;
			if( pp == null )
			{
				RichPolylineFigure rpf = Figure as RichPolylineFigure;
				if( rpf != null )
					pp = rpf.BasePolyline;
			}
			if( pp == null )
				return;

			for (int i = 0, iEnd = pp.NumOfPoints; i < iEnd; i++)
			{
				double x = pp.GetPointX(i);
				double y = pp.GetPointY(i);				
				DrawRectangleGrip(gfx, vh, pen, brush, draw, x, y, tx, ty, HitGripCategory.Size);
			}
			hgc = m_hgc;
		}

		#endregion                       
	}
}

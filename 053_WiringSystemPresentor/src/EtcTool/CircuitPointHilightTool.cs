/*
 * Passive view controller that draws a red ellipse around one figure. It ignores all mouse and key
 * input, paints only in Redraw, and CanDraw is always true.
 */
using System.Drawing;
using ZenbeNex.View;
using ZenbeNex;
using ZenbeNex.Command;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.Command; (no file declares this namespace)
using ZenbeNex.Controller;
using System.Windows.Forms;
// using ZenbeNex.Entities; (no file declares this namespace)
 
using ZenbeNex.Kernel;

namespace WiringSystem.Presentor.EtcTool
{
	public class CircuitPointHilightTool : IController
	{
		private readonly IHarnessDesign m_design;
		private readonly Pen m_hilightPen;
		private readonly IFigure m_hilightFigure;
		/// <summary>
		/// Computed once in the constructor, so the ellipse does not follow the figure if it later
		/// moves or resizes.
		/// </summary>
		private Rectangle2D m_drawRect;
		public CircuitPointHilightTool(IHarnessDesign design, IFigure hilightFigure)
		{
                       
			m_design = design;
			m_hilightFigure = hilightFigure;
			m_hilightPen = PenSettingHelper.HilightPen_200Red5Round();
			m_drawRect = new Rectangle2D(hilightFigure.VisibleBox);
			// Scale(1.2) enlarges the box, and the next line multiplies the height by another 1.2.
			// If Scale grows both sides, a 10 by 10 box ends up 12 by 14.4.
			m_drawRect.Scale(1.2);
			m_drawRect.Height = m_drawRect.Height * 1.2;
		}

		#region IController 멤버

		public void OnMouseDown(MouseEventArgs e)
		{
		}

		public void OnMouseDoubleDown(MouseEventArgs e)
		{
		}

		public void OnMouseMove(MouseEventArgs e)
		{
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
            
            DrawUtil.DrawEllipse(graphics, m_hilightPen, m_design.Presentor.View.ViewHandler, m_drawRect);
		}

		public bool CanDraw
		{
			get { return true; }
		}

		#endregion
	}
}

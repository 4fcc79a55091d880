/*
 * View controller that outlines one figure with a box, using the pen from
 * HilightPen_200Red10Round. It handles no input and always reports that it can draw.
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

namespace WiringSystem.Presentor.EtcTool
{
	public class FigureHilightTool : IController
	{
		private readonly IHarnessDesign m_design;
		private readonly Pen m_hilightPen;
		private readonly IFigure m_hilightFigure;

		public FigureHilightTool(IHarnessDesign design, IFigure hilightFigure)
		{
			m_design = design;
			m_hilightFigure = hilightFigure;
			m_hilightPen = PenSettingHelper.HilightPen_200Red10Round();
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
			// VisibleBox is read on every redraw, so the outline follows the figure if it moves or
			// resizes.
			DrawUtil.DrawBox(graphics, m_hilightPen, m_design.Presentor.View.ViewHandler, m_hilightFigure.VisibleBox);

		}

		public bool CanDraw
		{
			get { return true; }
		}
		#endregion
	}
}

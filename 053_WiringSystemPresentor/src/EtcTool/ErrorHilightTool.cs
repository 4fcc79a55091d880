/*
 * View controller that highlights one figure by asking the figure to draw itself with a red pen.
 * Its input handlers do nothing and CanDraw is always true.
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
	public class ErrorHilightTool : IController
	{
		private readonly IHarnessDesign m_design;
		private readonly Pen m_hilightPen;
		private readonly IFigure m_hilightFigure;

		public ErrorHilightTool(IHarnessDesign design, IFigure hilightFigure)
		{
			m_design = design;
			m_hilightFigure = hilightFigure;
			m_hilightPen = PenSettingHelper.HilightPen_200Red5Round();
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
            // The figure draws its own highlight from its current geometry on every redraw, so the
            // highlight tracks later changes to the figure. The last argument is passed as null.
            m_hilightFigure.HighlightDraw(
                graphics,
                m_design.Presentor.View.ViewHandler,
                m_hilightPen, null);

		}

		public bool CanDraw
		{
			get { return true; }
		}
		#endregion
	}
}

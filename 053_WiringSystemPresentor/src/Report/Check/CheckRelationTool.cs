/*
 * Paints a check overlay and ignores every mouse and key event. Each figure in the supplied list
 * is drawn highlighted with a yellow pen, then two lines of white text are drawn at the top-left
 * corner. It gets the view handler from the design it inherits from CreateHarnessTool.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Lemonade;
using ZenbeNex.Controller;
// using ZenbeNex.Figures; (no file declares this namespace)
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;

using ZenbeNex.View;
using WiringSystem.Presentor.CreationTool;
using WiringSystem.Presentor;
// using ZenbeNex.Figures.Wires; (no file declares this namespace)

namespace WiringSystem.Presentor.Report.Check
{
	public class CheckRelationTool : CreateHarnessTool, IController
	{
        #region Fields
        /// <summary>
        /// Only the second item of each pair is used here, and the bool first item is ignored. The
        /// list is stored, not copied, so the caller's later changes show on the next redraw.
        /// </summary>
        private List<Pair<bool, ZenbeNex.IFigure>> _figs;

        private Pen _pen;

		#endregion

        #region Constructors

        public CheckRelationTool(IHarnessDesign design,
            List<Pair<bool, IFigure>> figs)
            : base(design)
		{
            _figs = figs;
            _pen = Helper.PenSettingHelper.HilightPen_255Yellow10Round();
		}

		#endregion

        #region IController Method

        /// <summary>
        /// The input handlers are empty, so this tool does nothing with clicks or keys while it is
        /// active.
        /// </summary>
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
            foreach (var fig in _figs)
            {
                fig.SecondItem.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, _pen, null);
            }

            string line1 = "Cancel : ESC";
            string line2 = "연결관계를 확인해주세요.";
            Font f = GraphicsFactory.GetFont("Arial");
            
            // A scale of 15 sizes the font and turns the text offsets into scaled units, so the
            // second line at y 1.2 sits 18 units below the first. ResetTransform then stops the
            // scale from affecting later drawing.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString(line1, f, Brushes.White, 0, 0);
            graphics.DrawString(line2, f, Brushes.White, 0, 1.2f);
            graphics.ResetTransform();
        }

        #endregion
    }
}

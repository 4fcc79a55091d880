/*
 * Lets the user place copies of a list of figures with the mouse. While the mouse moves, a figures
 * mover shifts the listed figures to the pointer and the dynamic view refreshes. Redraw highlights
 * those figures. A left click copies each of them and records one create action per copy inside a
 * single transaction on the container's action manager, then renders the whole view.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GuiLabs.Undo;
using ZenbeNex.Command;
using System.Linq;
using System.Drawing;

namespace ZenbeNex.Controller
{
    public class PasteDrawTool : BaseDrawTool, IController
    {
        private readonly IList<IFigure>   m_copyFigures     = null;
        private readonly IFiguresMover    m_figuresMover    = null;

        public PasteDrawTool(ISelectionService selSvc, IFigureContainer ctner, View.IView view, IList<IFigure> copyFigures) 
            : base(selSvc, ctner, view)
        {
            m_copyFigures = copyFigures;
            // The first two constructors move the figures with a CenterPointFiguresMover over the
            // same list; the third takes any mover.
            m_figuresMover = new CenterPointFiguresMover(view, copyFigures);
        }

        public PasteDrawTool(ICadPresentor cp, IList<IFigure> copyFigures) 
            :this (cp.SelectionService, cp.FigureContainer, cp.View, copyFigures)
        {
        }

        public PasteDrawTool(ICadPresentor cp, IList<IFigure> copyFigures, IFiguresMover fm)
            : base(cp.SelectionService, cp.FigureContainer, cp.View)
        {
            m_copyFigures = copyFigures;
            m_figuresMover = fm;
        }

        #region IController 成员

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Paste();
                m_view.RenderAll(true);
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            m_figuresMover.Move(e.Location);
            m_view.UpdateDynamicView();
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
            foreach (IFigure figure in m_copyFigures)
            {
                figure.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, Brushes.IndianRed);
            }
        }

		#endregion

		public virtual void Paste()
		{
			// Copies are made at click time, so the listed figures keep following the pointer and
			// each further left click pastes another set.
			IList<IFigure> newFigures = m_copyFigures.Select(copyFigure => copyFigure.Copy()).ToList();

			ActionManager action = m_figureCtner.ActionManager;
			// All create actions go in one transaction, so one paste forms a single step in the
			// action manager.
			using (Transaction trans = Transaction.Create(action))
			{
				foreach (IFigure figure in newFigures)
				{
					m_figureCtner.ActionManager.RecordAction(
						new CreateFigureAction(figure, m_figureCtner, m_selService));
				}
			}
		}
    }
}

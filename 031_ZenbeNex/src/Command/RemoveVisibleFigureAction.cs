/*
 * Undoable removal of a figure from a view's visible set. Undo adds the same figure back, and both
 * calls pass the same second argument, 0.
 */
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Command
{
    public class RemoveVisibleFigureAction : AbstractAction
    {
        private readonly IView m_cadView;
        private readonly IFigure m_figure;

        public RemoveVisibleFigureAction(IView cadView, IFigure figure)
        {
            m_cadView = cadView;
            m_figure = figure;
            Name = "AddVisibleFigureAction";
        }

        /// <summary>
        /// The figure passed to the constructor, returned as is; the view is not consulted.
        /// </summary>
        public IFigure Figure
        {
            get { return m_figure; }
        }

        protected override void ExecuteCore()
        {
            m_cadView.RemoveVisibleFigure(m_figure, 0);
        }

        protected override void UnExecuteCore()
        {
            m_cadView.AddVisibleFigure(m_figure, 0);
        }
    }
}

/*
 * Undoable deletion of a figure from a container, the reverse of a creation. Execute deletes and
 * undo adds the figure back, both through one BaseFigureAction that also receives the selection
 * service and indexAt, which defaults to -1.
 */
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;

namespace ZenbeNex.Command
{
    public class DeleteFigureAction : AbstractAction
    {
        private readonly BaseFigureAction m_action;
        private readonly IFigure m_figure;

        public DeleteFigureAction(IFigure figure, IFigureContainer ctner, ISelectionService selSvc, int indexAt=-1)
        {
            m_figure = figure;
            m_action = new BaseFigureAction(figure, ctner, selSvc, indexAt);
        }

        public IFigure Figure
        {
            get { return m_figure; }
        }

        protected override void ExecuteCore()
        {
            m_action.DeleteFigure();
        }

        protected override void UnExecuteCore()
        {
            m_action.AddFigure();
        }
    }
}

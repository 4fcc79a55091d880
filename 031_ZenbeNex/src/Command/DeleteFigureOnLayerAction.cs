/*
 * Undoable deletion of a figure from a layer, the mirror of CreateFigureOnLayerAction. Execute
 * deletes and undo adds the figure back through one BaseLayerFigureAction built from the same
 * figure, layer and selection service.
 */
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;

namespace ZenbeNex.Command
{
    public class DeleteFigureOnLayerAction : AbstractAction
    {
        private readonly BaseLayerFigureAction m_action;
        private readonly IFigure m_figure;

        public DeleteFigureOnLayerAction(IFigure figure, ILayer layer, ISelectionService selSvc)
        {
            m_figure = figure;
            Name = "CreateFigureAction";
            m_action = new BaseLayerFigureAction(figure, layer, selSvc);
        }

        /// <summary>
        /// The figure passed to the constructor, returned as is.
        /// </summary>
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

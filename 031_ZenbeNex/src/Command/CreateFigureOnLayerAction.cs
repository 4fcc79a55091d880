/*
 * Undoable creation of a figure on a layer. Execute adds the figure and undo deletes it, both
 * through one BaseLayerFigureAction that holds the figure, the layer and the selection service.
 */
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;

namespace ZenbeNex.Command
{
    public class CreateFigureOnLayerAction : AbstractAction
    {
        private readonly BaseLayerFigureAction m_action;
        private readonly IFigure m_figure;

        public CreateFigureOnLayerAction(IFigure figure, ILayer layer, ISelectionService selSvc)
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
            m_action.AddFigure();
        }

        protected override void UnExecuteCore()
        {
            m_action.DeleteFigure();
        }
    }
}

/*
 * Undoable command that removes a figure from a layer on execute and adds it back on undo. Both
 * steps go to one BaseLayerFigureAction, which is built from the figure, the layer and the
 * selection service.
 */
using GuiLabs.Undo;
using ZenbeNex.Common;
using ZenbeNex.Controller;

namespace ZenbeNex.Command
{
    /// <summary>
    /// Layer에 있는 figure를 삭제하는 커맨드
    /// </summary>
    public class DeleteFigureOnLayerAction : AbstractAction
    {
        #region Member Vars

        readonly BaseLayerFigureAction m_action;

        #endregion

        #region Constructor

        public DeleteFigureOnLayerAction(IFigure figure, ILayer layer, ISelectionService selSvc)
        {
            base.Name = "CreateFigureAction";
            m_action = new BaseLayerFigureAction(figure, layer, selSvc);
        }

        #endregion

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

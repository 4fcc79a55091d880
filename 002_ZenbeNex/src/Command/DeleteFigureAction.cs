/*
 * Deleting a figure as an undoable step: executing removes it through a BaseFigureAction built
 * from the same figure, container, selection service and index, and undoing adds it back through
 * that helper.
 */
namespace ZenbeNex.Command
{
    using GuiLabs.Undo;
    using ZenbeNex.Controller;


    /// <summary>
    /// Undo/Redo 지원을 위한 클래스
    /// <para>도형 삭제에 대한 Undo/Redo 를 지원함</para>
    /// </summary>
    public class DeleteFigureAction : AbstractAction
    {
        private readonly BaseFigureAction m_action;
        public DeleteFigureAction(IFigure figure, IFigureContainer ctner, ISelectionService selSvc, int indexAt = -1)
        {
            this.m_action = new BaseFigureAction(figure, ctner, selSvc, indexAt);
        }

        protected override void ExecuteCore()
        {
            this.m_action.DeleteFigure();
        }

        protected override void UnExecuteCore()
        {
            this.m_action.AddFigure();
        }
    }
}

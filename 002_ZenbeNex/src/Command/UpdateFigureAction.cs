/*
 * Undoable replacement of one figure by another in a container. Each figure gets its own
 * BaseFigureAction sharing the container, selection service and index; execute deletes the old
 * figure and adds the new one.
 */
namespace ZenbeNex.Command
{
	/// <summary>
	/// 更新图形的图形命令。
	/// </summary>
	public class UpdateFigureAction : GuiLabs.Undo.AbstractAction
	{
        private readonly BaseFigureAction m_delA;
        private readonly BaseFigureAction m_creA;

        public UpdateFigureAction(IFigure oldF, IFigure uptF, IFigureContainer ctner, 
			Controller.ISelectionService selSvc, int indexAt = -1)
        {
            Name = "UpdateFigureAction";
            m_delA = new BaseFigureAction(oldF, ctner, selSvc, indexAt);
            m_creA = new BaseFigureAction(uptF, ctner, selSvc, indexAt);
        }

        protected override void ExecuteCore()
        {
            m_delA.DeleteFigure();
            m_creA.AddFigure();
        }

        protected override void UnExecuteCore()
        {
            // Undo mirrors execute: the updated figure is removed before the old one is added
            // back.
            m_creA.DeleteFigure();
            m_delA.AddFigure();
        }
	}
}

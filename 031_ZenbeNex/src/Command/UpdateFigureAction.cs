/*
 * Undoable replacement of one figure by another in a container. Two BaseFigureAction objects, one
 * per figure, share the container, the selection service and indexAt. Execute deletes the old
 * figure and then adds the updated one. Undo deletes the updated figure and then re-adds the old
 * one, so each direction removes before it adds.
 */
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;

namespace ZenbeNex.Command
{
    public class UpdateFigureAction : AbstractAction
    {
        private readonly BaseFigureAction m_delA;
        private readonly BaseFigureAction m_creA;

        private IFigure _oldFigure;
        private IFigure _uptFigure;

        public UpdateFigureAction(IFigure oldF,
            IFigure uptF,
            IFigureContainer ctner,
            ISelectionService selSvc,
            int indexAt=-1)
        {
            _oldFigure = oldF;
            _uptFigure = uptF;
            Name = "UpdateFigureAction";            
            m_delA = new BaseFigureAction(oldF, ctner, selSvc, indexAt);
            m_creA = new BaseFigureAction(uptF, ctner, selSvc, indexAt);
        }

        public IFigure OldFigure
        {
            get { return _oldFigure; }
        }

        public IFigure UptFigure
        {
            get { return _uptFigure; }
        }

        protected override void ExecuteCore()
        {
            m_delA.DeleteFigure();
            m_creA.AddFigure();
        }

        protected override void UnExecuteCore()
        {
            m_creA.DeleteFigure();
            m_delA.AddFigure();
        }
    }
}

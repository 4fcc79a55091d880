/*
 * Undoable action that shows a figure in a view: execute adds the figure to the view's visible
 * figures, and undo removes that same figure instance from them again.
 */
using GuiLabs.Undo;

namespace ZenbeNex.Command
{
    public class AddVisibleFigureAction : AbstractAction
    {
        private readonly View.IView m_cadView;
        private readonly IFigure m_figure;
        public AddVisibleFigureAction(View.IView cadView, IFigure figure)
        {
            m_cadView = cadView;
            m_figure = figure;
            this.Name = "AddVisibleFigureAction";
        }
        protected override void ExecuteCore()
        {
            m_cadView.AddVisibleFigure(m_figure);
        }

        protected override void UnExecuteCore()
        {
            m_cadView.RemoveVisibleFigure(m_figure);
        }
    }
}

/*
 * Wraps a batch of figures into one undoable step that either adds all of them to the figure
 * container or removes all of them, chosen by a flag given at construction. Each figure gets its
 * own create or delete action, in list order, with -1 as the index argument.
 */
using GuiLabs.Undo;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Command;

namespace WiringSystem.Presentor.CompositeAction
{
    public class LineConnectionAction:CompositeAction
    {
        #region Private Fields
        List<IFigure> _figures;
        /// <summary>
        /// True means every figure is created; false means every figure is deleted.
        /// </summary>
        bool _status;
        #endregion
        #region Public Constructor
        public LineConnectionAction(IHarnessDesign design,List<IFigure>figures,bool status)
            :base(design)
        {
            _figures = figures;
            _status = status;
        }
        #endregion
        #region Public Properties
        public override IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
        {
            get
            {
                // A fresh list is built on each read. An empty figure list yields a composite with
                // no steps.
                List<AbstractAction> actions = new List<AbstractAction>();
                if(_status)
                {
                  foreach (IFigure figure in _figures)
                    {
                        CreateFigureAction createFigure = new CreateFigureAction( figure, m_design.Presentor.FigureContainer, m_design.Presentor.SelectionService,-1);
                        actions.Add(createFigure);
                    }
                }
                else
                {
                    foreach (IFigure figure in _figures)
                    {
                        DeleteFigureAction deleteFigure = new DeleteFigureAction( figure, m_design.Presentor.FigureContainer, m_design.Presentor.SelectionService,-1);
                        actions.Add(deleteFigure);
                    }
                }
                
                return actions;
            }
        }
        #endregion
    }
}

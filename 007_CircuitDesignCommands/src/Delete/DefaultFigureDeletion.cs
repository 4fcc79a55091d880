/*
 * Builds an undoable deletion of one figure, either taken directly or looked up by its UniqueName
 * in the presentor's figure container. Each read of ExecutionItems creates a new list holding one
 * DeleteFigureAction, tied to the current figure container and selection service.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignCommands.Command;
using CircuitDesignPresentor.CompositeAction;
using GuiLabs.Undo;
using CircuitDesignCommands.DrawingCommand;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;


namespace CircuitDesignCommands.Delete
{
    public class DefaultFigureDeletion : CompositeAction
    {

        private IFigure m_figure;

        /// <summary>
        /// Runs the name-based constructor first, which looks the figure up by UniqueName, and then
        /// replaces m_figure with the object that was passed in.
        /// </summary>
        public DefaultFigureDeletion(ICircuitDesign design, IFigure figure)
            : this(design, figure.UniqueName)
        {
            m_figure = figure;    	
        }

        public DefaultFigureDeletion(ICircuitDesign design, string figureUniqueName)
            : base(design)
        {
            m_figure = _design.Presentor.FigureContainer.FindFigure(figureUniqueName);
        }

        /// <summary>
        /// The list and the action are built on every get, so each enumeration yields new action
        /// instances rather than cached ones.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> executionItems = new List<AbstractAction>();                
                
                this.DeleteFigure(executionItems, m_figure);
               	
                return executionItems;
            }
        }

    	private void DeleteFigure(List<AbstractAction> executionItems, IFigure figure)
        {
            ISelectionService selectionCtrl = _design.Presentor.SelectionService;
            IFigureContainer figContainer = _design.Presentor.FigureContainer;            
            executionItems.Add(new DeleteFigureAction(figure, figContainer, selectionCtrl, -1));
        }
    }
}

/*
 * Deletes a single figure as a composite action. Either constructor settles which figure is meant.
 * Each read of ExecutionItems builds a new one-item list holding a DeleteFigureAction, bound to
 * the figure container and selection service the presentor has at that moment. SymbolDeleteCommand
 * builds one of these for each primitive figure it deletes and groups them under one
 * CollectedCompositeAction.
 */
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Command;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Annotation; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Logical; (no file declares this namespace)
// using CircuitDesignPackage.Physical; (no file declares this namespace)
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;


namespace CircuitDesignCommands.Delete
{
    /// <summary>
    /// 피규어 삭제 처리를 위한 클래스
    /// </summary>
    public class DefaultFigureDeletion : CompositeAction
    {
        /// <summary>
        /// Figure to delete. After the name-based constructor this is whatever FindFigure returned
        /// for the name, and it is passed on to DeleteFigureAction as is.
        /// </summary>
        private IFigure m_figure;

        /// <summary>
        /// Chains to the name-based constructor first, which looks the figure up by UniqueName. It
        /// then overwrites that result with the given instance, so the exact object passed in is
        /// the one deleted.
        /// </summary>
        public DefaultFigureDeletion(ICircuitDesign design,
            IFigure figure)
            : this(design, figure.UniqueName)
        {
            m_figure = figure;
        }

                                     
        public DefaultFigureDeletion(ICircuitDesign design,
            string figureUniqueName)
            : base(design)
        {
            // _design is already set here because base(design) runs before this body.
            m_figure = _design.Presentor.FigureContainer.FindFigure(figureUniqueName);
        }

        /// <summary>
        /// The list is rebuilt on every read, so each enumeration yields fresh action objects
        /// rather than a cached list.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                var executionItems = new List<AbstractAction>();
                DeleteFigure(executionItems, m_figure);
                return executionItems;
            }
        }

        private void DeleteFigure(List<AbstractAction> executionItems,
            IFigure figure)
        {
            // Container and selection service are fetched when ExecutionItems is read, not when
            // this object is constructed.
            ISelectionService selectionService = _design.Presentor.SelectionService;
            IFigureContainer container = _design.Presentor.FigureContainer;

            executionItems.Add(new DeleteFigureAction(figure, container, selectionService, -1));
        }
    }
}

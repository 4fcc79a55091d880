/*
 * Deletes the primitive figures from a snapshot of the selection taken at construction. Run wraps
 * one DefaultFigureDeletion per primitive figure into a single CollectedCompositeAction. It
 * executes that group and redraws only when at least one deletion was added.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.CompositeAction;
using System.Collections.Generic;

namespace CircuitDesignCommands.Delete
{
    public class SymbolDeleteCommand : CircuitCommand
    {
        /// <summary>
        /// Live reference to the selection dictionary, kept alongside the snapshot.
        /// </summary>
        private IDictionary<string, IFigure> m_selectionFigures;
        private IList<IFigure> m_copySelectionFigures;

        public SymbolDeleteCommand(ICircuitDesign design) : base(design)
        {
            _design = design;
            m_selectionFigures = _design.Presentor.SelectionService.SelectionFigures;
            // The snapshot of values means Run iterates a list that is independent of later
            // changes to the selection dictionary.
            m_copySelectionFigures = new List<IFigure>(m_selectionFigures.Values);
            _design.Presentor.View.RenderAll(true);
        }

        public override bool Run()
        {
            // Returns false only when the snapshot is empty. A snapshot with no primitive figures
            // still returns true without doing anything.
            if (m_copySelectionFigures.Count == 0) return false;
            var componentCreation = new CollectedCompositeAction(_design);
            foreach (IFigure figure in m_copySelectionFigures)
            {
                // Figures that AppHelper does not treat as primitive are left in place.
                if (AppHelper.IsPrimitiveFigure(figure))
                {
                    var csa = new DefaultFigureDeletion(_design, figure);
                    componentCreation.AddCompositeAction(csa);
                }
            }

            if (componentCreation.NumberOfCompositeActions > 0)
            {
                componentCreation.Execute();
                _design.Presentor.View.RenderAll(true);
            }

            return true;
        }
    }
}

/*
 * Builds the undoable deletion of one topology item as a composite whose only step is a
 * DeleteFigureActionSample. The item comes either straight from the caller or, when a figure is
 * given, from the design's topologies at construction time. Each read of ExecutionItems returns a
 * new one-element list.
 */
using GuiLabs.Undo;
using WiringSystem.Model;

using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    public class DeleteFigure : CompositeAction
    {
        private readonly ZenbeNex.IFigure m_figure;
        private BaseItem m_assignment;
        public DeleteFigure(IHarnessDesign design, ZenbeNex.IFigure figure)
            : base(design)
        {
            m_figure = figure;
            // The lookup runs once here, so a figure whose item is missing or renamed later still
            // yields whatever was found now, possibly null.
            m_assignment = design.Document.Topologies.FindItem(figure.UniqueName, figure.Category);
        }

        public DeleteFigure(IHarnessDesign design, BaseItem assignment)
            : base(design)
        {
            m_assignment = assignment;
        }

        public override System.Collections.Generic.IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                System.Collections.Generic.List<AbstractAction> actions = new System.Collections.Generic.List<AbstractAction>();

                // Only the assignment is passed on; when built from a figure, it is the topology
                // item found by the figure's unique name and category.
                DeleteFigureActionSample deleteItem = new DeleteFigureActionSample(m_design, m_assignment);
                actions.Add(deleteItem);

                return actions;
            }
        }

    }
}

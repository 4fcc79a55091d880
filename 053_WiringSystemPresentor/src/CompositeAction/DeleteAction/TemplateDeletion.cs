/*
 * Deletes a template part: the TemplateAssignment whose id equals the figure's unique name is
 * removed from the part assignments, then the figure itself is removed from the figure container,
 * both as undoable actions.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Core;
using System.Collections.Generic;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction
{
    public class TemplateDeletion : CompositeAction
    {
        private readonly IFigure m_figure;

        public TemplateDeletion(IHarnessDesign design, IFigure templateFigure)
            : base(design)
        {
            m_figure = templateFigure;
        }
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> retList = new List<AbstractAction>();
                // All the work is done by DeleteOnlyFigure, which appends its actions to this list
                // in order.
                DeleteOnlyFigure(retList);

                return retList;
            }
        }
        private void DeleteOnlyFigure(List<AbstractAction> executionItems)
        {
            // The figure's unique name is used as the assignment id, which is how the drawn
            // template is tied to its model record.
            TemplateAssignment assignment = m_design.Document.PartAssignments.FindItem<TemplateAssignment>(m_figure.UniqueName);
            IFigureContainer figureContainer = m_design.Presentor.FigureContainer;
            ISelectionService selectionService = m_design.Presentor.SelectionService;
            executionItems.Add(new DeletePartAssignmentAction(m_design, assignment));
            executionItems.Add(new DeleteFigureAction(m_figure, figureContainer, selectionService, -1));
        }

    }
}

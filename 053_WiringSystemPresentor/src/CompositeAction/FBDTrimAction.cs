/*
 * Replaces one figure with the pieces a trim produced, as one composite. Each new piece gets a
 * white stroke and is added straight to the presenter's figure container; then the original figure
 * is deleted from it, with no layer involved. A null or empty piece list skips the additions, and
 * a null figure to delete skips the deletion.
 */
using System.Collections.Generic;
using ZenbeNex;
using GuiLabs.Undo;
using ZenbeNex.Command;
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CompositeAction
{
    public class FBDTrimAction : CompositeAction
    {
        private List<IFigure> m_createFigures;
        private IFigure m_deleteFigure;

        public FBDTrimAction(IHarnessDesign design, List<IFigure> createFigures, IFigure deleteFigure)
            : base(design)
        {
            m_createFigures = createFigures;
            m_deleteFigure = deleteFigure;
        }
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();
                IFigureContainer container = this.m_design.Presentor.FigureContainer;
                ZenbeNex.Controller.ISelectionService selection = m_design.Presentor.SelectionService;
                
                if (m_createFigures != null && m_createFigures.Count != 0)
                {
                    foreach (var item in m_createFigures)
                    {
                        // The colour is set on the figure object itself while the list is built,
                        // not through an undoable step.
                        item.StrokeColor = System.Drawing.Color.White;
                        actions.Add(new CreateFigureAction(item, container, selection, -1));
                    }
                }



                if (m_deleteFigure != null)
                {
                    // The deletion follows all creations in the list, so the pieces exist before
                    // the original is removed.
                    actions.Add(new DeleteFigureAction(m_deleteFigure, container, selection, -1));
                }

                return actions;
            }
        }

    }
}

/*
 * Queues the removal of a cavity: first its part assignment in the document model, then its figure
 * on the annotation layer. Every constructor reduces its input to one id. That id is used both as
 * the figure's unique name and as the CavityAssignment id, so the two must match. The lookups run
 * when ExecutionItems is read, not at construction, so they reflect the design's state at that
 * moment.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Model.Topology;
using WiringSystem.Model.Connectivity;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Command;
using Lemonade.Core;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction {
    public class CavityDeletion : CompositeAction {
        private string m_cavityId;

        /// <summary>
        /// The figure and assignment overloads only pass their id on; nothing else from them is
        /// kept.
        /// </summary>
        public CavityDeletion(IHarnessDesign design, IFigure cavityFigure)
            : this(design, cavityFigure.UniqueName) { }
        public CavityDeletion(IHarnessDesign design, WiringSystem.Model.BaseItem cavityAssignment)
            : this(design, cavityAssignment.Id) { }
        public CavityDeletion(IHarnessDesign design, string cavityId)
            : base(design) {
            m_cavityId = cavityId;
        }
       
        public override IEnumerable<AbstractAction> ExecutionItems {
            get {
                var executionItems = new List<AbstractAction>();
                this.DeleteFigureAndModel(executionItems);
                return executionItems;
            }
        }

        private void DeleteFigureAndModel(List<AbstractAction> executionItems) {
            var lyr = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            var cavityfig = lyr.FindFigure(m_cavityId);
            var cavityAssign = m_design.Document.PartAssignments.FindItem<CavityAssignment>(m_cavityId);
            var selSvc = m_design.Presentor.SelectionService;
            //delete cavity assignment
            executionItems.Add(new DeletePartAssignmentAction(m_design, cavityAssign));
            //delete cavity figure
            executionItems.Add(new DeleteFigureOnLayerAction(cavityfig, lyr, selSvc));

        }
    }

}

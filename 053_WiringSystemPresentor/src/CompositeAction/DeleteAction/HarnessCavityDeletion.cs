/*
 * Builds the undoable steps that remove a harness cavity: the cavity assignment found under the
 * cavity figure's name, the contact point that assignment refers to, the figure on the annotation
 * layer, and the one-to-one relation keyed by that name. The name is captured at construction, but
 * the model lookups run each time ExecutionItems is read, so they see the document as it is at
 * that moment.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
// using ZenbeNex.Resource; (no file declares this namespace)
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;
// using Lemonade.Model.FigureTools.Tools; (no file declares this namespace)
// using WiringSystem.Model.BaseModel; (no file declares this namespace)
using WiringSystem.Model.Connectivity;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;
using System.Collections.Generic;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using Position = WiringSystem.Model.Topology.Position;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction
{
    public class HarnessCavityDeletion : CompositeAction
    {
        private IFigure m_f;
        private string m_cavityId;

        public HarnessCavityDeletion(IHarnessDesign design, IFigure cavityFigure)
        {
            m_design = design;
            m_f = cavityFigure;
            // The cavity figure's unique name is used both as the id of its CavityAssignment and
            // as the key of its relation, so it is stored once here.
            m_cavityId = cavityFigure.UniqueName;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> retList = new List<AbstractAction>();
                ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                ISelectionService selectionService = m_design.Presentor.SelectionService;
                CavityAssignment assignment = m_design.Document.Connectivities.FindItem<CavityAssignment>(m_cavityId);
                // The contact point is reached through the assignment's ContactPoint id, so the
                // assignment has to exist in the connectivities when this runs.
                ContactPoint point = m_design.Document.Connectivities.FindItem<ContactPoint>(assignment.ContactPoint);
                IRelationContainer container = m_design.RelationContainer;

                retList.Add(new DeleteConnectivityModelAction(m_design, assignment));
                retList.Add(new DeleteConnectivityModelAction(m_design, point));
                retList.Add(new DeleteFigureOnLayerAction(m_f, layer, selectionService));
                retList.Add(new DeleteOneToOneRelation(container, m_cavityId));

                return retList;
            }
        }
    }
}

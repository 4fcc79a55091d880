/*
 * Removes a tape figure in FBD designs. It looks up the tape's one-to-one relation to find its
 * parent segment and resets the TappingMethod on every property of that segment to a new Method.
 * Then it returns actions that delete the relation and remove the figure from the Others layer.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Core;
using Lemonade.Core.Action;
using System.Collections.Generic;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.SingleAction;
using ZenbeNex.Command;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction
{
    public class FBDTapeDeletion : CompositeAction
    {
        /// <summary>
        /// Tape figure whose unique name keys its relation to the parent segment.
        /// </summary>
        private IFigure m_tapeFigure;

        public FBDTapeDeletion(IHarnessDesign design, IFigure tapeFigure)
            : base(design)
        {
            m_tapeFigure = tapeFigure;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                var executionItems = new List<AbstractAction>();
                ILayer segmentLayer = m_design.GetLayer(HarnessLayerType.Segment);

                ILayer annotationLayer = m_design.GetLayer(HarnessLayerType.Annotation);

                ILayer othersLayer = m_design.GetLayer(HarnessLayerType.Others);

                // Indexed directly, so the tape figure must be registered in the relation
                // container.
                IOneToOneRelation relation = m_design.RelationContainer.OneToOneRelations[m_tapeFigure.UniqueName];

                IRelationContainer relationContainer = m_design.RelationContainer;

                ISelectionService selectionService = m_design.Presentor.SelectionService;

                if (relation != null)
                {
                    Segment oSegment = m_design.Document.Topologies.FindItem<Segment>(relation.ParentRelationId);
                    // The segment's taping methods are overwritten right here, while the list is
                    // built, and not through any returned action. Reading ExecutionItems therefore
                    // changes the model immediately.
                    foreach (var oTapingSegment in oSegment.Properties)
                    {
                        oTapingSegment.TappingMethod = new WiringSystem.Model.Foundation.Method();
                    }
                }

                // The relation step is queued before the figure deletion.
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, relation));
                executionItems.Add(new DeleteFigureOnLayerAction(m_tapeFigure, othersLayer, selectionService));
                return executionItems;
            }
        }
    }
}

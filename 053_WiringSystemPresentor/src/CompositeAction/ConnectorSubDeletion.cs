/*
 * Builds the actions that remove one sub-part attached to a connector. The id is resolved to a
 * DefaultAssignment, and its parent ConnectorAssignment is found through the one-to-one relation
 * keyed by that id. The association, Others-layer figure, assignment, relation and annotation
 * texts are then queued in that order. Each read of ExecutionItems only collects actions into a
 * new list.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Core;
using Lemonade.Core.Action;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// Composite action for a single sub-part, keyed by the id captured at construction.
    /// </summary>
    public class ConnectorSubDeletion : CompositeAction
    {
        private readonly string m_connectorSubId;

        /// <summary>
        /// The figure and assignment overloads reduce to the id through UniqueName or Id.
        /// </summary>
        public ConnectorSubDeletion(IHarnessDesign design, IFigure SubFigure)
            : this(design, SubFigure.UniqueName)
        {
            
        }

        public ConnectorSubDeletion(IHarnessDesign design, BaseItem SubAssignment)
            : this(design, SubAssignment.Id)
        {
            
        }

        public ConnectorSubDeletion(IHarnessDesign design, string SubId)
            : base(design)
        {
            m_connectorSubId = SubId;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> executionItems = new List<AbstractAction>();
				DefaultAssignment defaultAssignment = m_design.Document.PartAssignments.FindItem<DefaultAssignment>(m_connectorSubId);
				DeleteSubAssignment(executionItems, defaultAssignment);
                return executionItems;
            }
        }

        /// <summary>
        /// The caller's id must have a one-to-one relation whose parent is a ConnectorAssignment
        /// holding that id among its associated parts; the lookups here index directly into those
        /// dictionaries.
        /// </summary>
        private void DeleteSubAssignment(List<AbstractAction> executionItems, DefaultAssignment da)
        {
            ILayer othersLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            ILayer annotationLayer=AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
             IRelationContainer rc = m_design.RelationContainer;
            ISelectionService ss = m_design.Presentor.SelectionService;

            AssignmentInfo assign=null;
            BaseItem ba=null;
           string itemId = null;
            IFigure baseFigure=null;
            ConnectorAssignment pa =
                    m_design.Document.PartAssignments.FindItem<ConnectorAssignment>(
                        rc.OneToOneRelations[da.Id].ParentRelationId);
            
            assign =pa.AssociatedPartAssignments[da.Id];
            ba = pa.AssociatedPartAssignments[da.Id].AssignmentItem;
            // itemId is taken from the AssignmentInfo, and the figure and relation lookups below
            // use it rather than da.Id.
            itemId =pa.AssociatedPartAssignments[da.Id].Id;
            baseFigure = othersLayer.FindFigure(itemId);

            executionItems.Add(new DeleteAssociatePartAction(pa, assign));
            executionItems.Add(new DeleteFigureOnLayerAction(baseFigure, othersLayer, ss));
                        
            executionItems.Add(new DeletePartAssignmentAction(m_design, ba));
            if (rc.OneToOneRelations.ContainsKey(itemId))
            {
                IOneToOneRelation otoRelation = rc.OneToOneRelations[itemId];
                executionItems.Add(new DeleteOneToOneRelation(rc, otoRelation));

                // Texts are handled inline here, with no SubMaterial child pass like
                // ConnectorDeletion's text helper has.
                foreach (string connectTextId in otoRelation.AnnotationTextIds)
                {
                    IFigure out_baseFigure = annotationLayer.FindFigure(connectTextId);
                    executionItems.Add(new DeleteFigureOnLayerAction(out_baseFigure, annotationLayer, ss));
                    executionItems.Add(new DeleteOneToOneRelation(rc, connectTextId));
                }
            }
        }
    }
}

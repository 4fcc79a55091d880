/*
 * Collects the ids of figures and parts for a batch delete. DelMaster holds a
 * RemoveFigureContainer and a RemovePartIdContainer passed in by the caller, and DelNode and
 * DelCircuits add ids to them: figures are keyed by layer, and parts by id with a Type. Nothing
 * here removes a figure; ids are only added, and duplicates are skipped, so repeated calls add
 * nothing new.
 */
using System.Collections.Generic;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model;
using WiringSystem.Presentor.Management;
using System;
using Lemonade.Core;
using WiringSystem.Presentor.Bom;

namespace WiringSystem.Presentor.Linq
{
    public class BatchNodeResult
    {
        /// <summary>
        /// nodeId starts as an empty string rather than null, so it can be compared or concatenated
        /// before it is set.
        /// </summary>
        public BatchNodeResult()
        { 
            nodeId="";
        }
        public string nodeId { get; set; }
    }
    public class DelMaster
    {
        protected RemoveFigureContainer rmFigureContainer;
        protected RemovePartIdContainer rmPartIdContainer;

        public DelMaster(RemoveFigureContainer rfc, RemovePartIdContainer rpc)
        { 
            rmFigureContainer = rfc;
            rmPartIdContainer = rpc;
        }
        /// <summary>
        /// Queues the text children of one item on the Annotation layer: the AnnotationTextIds of
        /// its one-to-one relation and the ConnectionIds of its one-to-many relation. The two
        /// lookups are independent, so an item may contribute from either, both or neither.
        /// </summary>
        protected void DeleteChildTextFigures2(IRelationContainer rc, string id, RemoveFigureContainer rmFigureContainer)
        {
            if (rc.OneToOneRelations.ContainsKey(id))
            {
                IOneToOneRelation oneone = rc.OneToOneRelations[id];
                foreach (string figureId in oneone.AnnotationTextIds)
                {
                    RemoveFigureIds2(HarnessLayerType.Annotation, figureId, rmFigureContainer);
                }
            }
            if (rc.OneToManyRelations.ContainsKey(id))
            {
                IOneToManyRelation onemany = rc.OneToManyRelations[id];
                foreach (string figureId in onemany.ConnectionIds)
                {
                    RemoveFigureIds2(HarnessLayerType.Annotation, figureId, rmFigureContainer);
                }
            }
        }
        /// <summary>
        /// Each layer's remover map uses the figure id as both key and value. The ContainsKey check
        /// stops a second request for the same id from adding it again.
        /// </summary>
        protected void RemoveFigureIds2(HarnessLayerType lyrType, string figureId, RemoveFigureContainer rmFigureContainer)
        {
            var removes = rmFigureContainer.Removers[lyrType];
            if (!removes.ContainsKey(figureId))
                removes.Add(figureId, figureId);
        }
    }

    public class DelNode : DelMaster
    {
        public DelNode(RemoveFigureContainer rfc, RemovePartIdContainer rpc) : base(rfc, rpc) 
        {
        }
        /// <summary>
        /// Public entry for queuing any single figure id on any layer into the shared container.
        /// </summary>
        public void DeleteFigureIds2(HarnessLayerType lyrType, string figureId)
        {
            RemoveFigureIds2(lyrType, figureId, rmFigureContainer);
        }
    }

    public class DelCircuits : DelMaster
    {
        public DelCircuits(RemoveFigureContainer rfc, RemovePartIdContainer rpc) : base(rfc, rpc)
        {
        }
        /// <summary>
        /// Queues a connector and what is drawn for it. Its own id and each associated part id go
        /// on the Others layer, each with its text children. Then every cavity assignment id of
        /// every slot goes on the Annotation layer. Each slot assignment id must resolve in
        /// Design.Document.Connectivities.
        /// </summary>
        public void DeleteConnectors2(IHarnessDesign Design, IRelationContainer rc, ConnectorAssignment connectorAssignment)
        {
            RemoveFigureIds2(HarnessLayerType.Others, connectorAssignment.Id, rmFigureContainer);
            
            DeleteChildTextFigures2(rc, connectorAssignment.Id, rmFigureContainer);
            
            foreach (var associated in connectorAssignment.AssociatedPartAssignments)
            {
                RemoveFigureIds2(HarnessLayerType.Others, associated.Key, rmFigureContainer);
                
                DeleteChildTextFigures2(rc, associated.Key, rmFigureContainer);
            }
            
            foreach (string slotAssignmentId in connectorAssignment.SlotAssignments)
            {
                SlotAssignment slotAssignment = Design.Document.Connectivities.FindItem<SlotAssignment>(slotAssignmentId);
                foreach (string cavityAssignmentId in slotAssignment.CavityAssignments)
                {
                    RemoveFigureIds2(HarnessLayerType.Annotation, cavityAssignmentId, rmFigureContainer);
                    
                }
            }
            
        }
        /// <summary>
        /// Queues figure ids only: each reference's own annotation and, when its option expression
        /// names one, that annotation too. RemoveCircuitRefs2 separately records the part ids.
        /// </summary>
        public void DeleteCircuitRefs2(List<CircuitReference> delCircuitRefs)
        {
            foreach (CircuitReference parentCircuitRef in delCircuitRefs)
            {

                RemoveFigureIds2(HarnessLayerType.Annotation, parentCircuitRef.Id, rmFigureContainer);
                if (!string.IsNullOrEmpty(parentCircuitRef.OptionExpression.AnnotationId))
                {
                    RemoveFigureIds2(HarnessLayerType.Annotation, parentCircuitRef.OptionExpression.AnnotationId, rmFigureContainer);
                }
            }
            
        }
        public void RemoveCircuitRefs2(List<CircuitReference> delCircuitRefs)
        {
            foreach (CircuitReference parentCircuitRef in delCircuitRefs)
            {
                // Skipping known ids lets the same reference appear in several lists without being
                // recorded twice.
                if (!rmPartIdContainer.RemoveIds.ContainsKey(parentCircuitRef.Id))
                {
                    Type tp = WiringSystem.Model.ItemCategoryConverter.ToType(ItemCategory.CircuitReference);
                    rmPartIdContainer.RemoveIds.Add(parentCircuitRef.Id,tp );
                }
            }
        }
    }
}

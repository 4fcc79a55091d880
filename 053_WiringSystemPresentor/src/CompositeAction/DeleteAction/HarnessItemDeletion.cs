/*
 * Builds the whole cascade of undoable steps that removes one harness item. It is generic over the
 * item type T and a parent assignment type P. One id serves as the figure name, the topology and
 * part-assignment id, and the relation key. ExecutionItems queues, in order: the topology model;
 * the part assignment with any FBD images; the figure, plus a fixing removal for tapping material;
 * the one-to-one relation with its annotations and parent links; associated grommet or protection
 * models; and last, primitive figures parented to the figure. Each private helper appends to the
 * list it is given.
 */
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Model.Topology;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Command;
using Lemonade.Core;
using Lemonade.Core.Action;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction {
    /// <summary>
    /// T is searched for in both the topology and the part-assignment containers. P is used only to
    /// find a parent part assignment when the parent is neither a Node nor a Segment.
    /// </summary>
    public class HarnessItemDeletion<T, P> : CompositeAction where T : BaseItem where P : BaseItem {
        private readonly ILayer m_layer;
        private readonly IRelationContainer m_rc;
        private readonly ISelectionService m_selSvc;
        /// <summary>
        /// Not readonly: when it is null, the first read of ExecutionItems fills it from m_layer.
        /// </summary>
        private IFigure m_figure;
        private readonly string m_modelId;
        /// <summary>
        /// Passes figure.UniqueName on as the model id; the body assigns the same values the
        /// four-argument constructor already set.
        /// </summary>
        public HarnessItemDeletion(IHarnessDesign design, ILayer lyr, IFigure figure)
            : this(design, lyr, figure, figure.UniqueName) {
            m_layer = lyr;
            m_rc = design.RelationContainer;
            m_selSvc = design.Presentor.SelectionService;
            m_figure = figure;
        }
        /// <summary>
        /// With only an id, the figure is looked up on lyr when ExecutionItems is read.
        /// </summary>
        public HarnessItemDeletion(IHarnessDesign design, ILayer lyr, string figureId)
            : this(design, lyr, null, figureId) {
        }
        public HarnessItemDeletion(IHarnessDesign design, ILayer lyr, IFigure figure, string figureId)
            : base(design) {
            m_layer = lyr;
            m_rc = design.RelationContainer;
            m_selSvc = design.Presentor.SelectionService;
            m_figure = figure;
            m_modelId = figureId;
        }

        public override IEnumerable<AbstractAction> ExecutionItems {
            get {
                var executionItems = new List<AbstractAction>();
                var annoLyr = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                var otherLyr = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                if (m_figure == null) m_figure = m_layer.FindFigure(m_modelId);
                // T in the topologies and T in the part assignments are each deleted when found; a
                // type found in neither yields no model step.
                var model = m_design.Document.Topologies.FindItem<T>(m_modelId);
                var modelAssgn = m_design.Document.PartAssignments.FindItem<T>(m_modelId);
                if (model != null) {
                    executionItems.Add(new DeleteTopologyModelAction(m_design, model));
                }
                if (modelAssgn != null) {
                    executionItems.Add(new DeletePartAssignmentAction(m_design, modelAssgn));
                    // Images are removed only together with an assignment; AddImageDeletion limits
                    // this further to FBD designs.
                    this.AddImageDeletion(executionItems, otherLyr, modelAssgn);
                }
                if (m_figure != null) {
                    if (m_figure.Tag != null) {
                        // Tapping material is fixed on a segment. Its relation's parent id names
                        // that segment, and the fixing entry for this id is removed from it before
                        // the figure itself is deleted.
                        if (m_figure.Tag.Equals(WiringSystem.Presentor.Helper.HarnessTags.TappingMaterial)) {
                            if (m_rc.OneToOneRelations.ContainsKey(m_modelId)) {
                                var otr = m_rc.OneToOneRelations[m_modelId];
                                var segment = m_design.Document.Topologies.FindItem<Segment>(otr.ParentRelationId);
                                if (segment != null) executionItems.Add(new RemoveFixingOnTopologyAction(segment, m_modelId));
                            }
                        }
                    }

                    executionItems.Add(new DeleteFigureOnLayerAction(m_figure, m_layer, m_selSvc));
                    
                }
                // The relation deletion is queued before its annotation texts and parent links,
                // which are read from the relation object captured here.
                if (m_rc.OneToOneRelations.ContainsKey(m_modelId)) {
                    if (m_rc.OneToOneRelations.ContainsKey(m_modelId)) {
                        var otr = m_rc.OneToOneRelations[m_modelId];
                        executionItems.Add(
                            new Lemonade.Core.Action.DeleteOneToOneRelation(m_rc, otr));
                        this.AddAnnotationDeletions(executionItems, annoLyr, otr);
                        this.DeletePartAssociatedModels(executionItems, modelAssgn, otr);
                    }
                }
                //delete relation model
                var gmta = m_design.Document.PartAssignments.FindItem<GrommetAssignment>(m_modelId);
                // Either lookup that returns an item triggers DeleteRelationModels for that item.
                if (gmta != null) this.DeleteRelationModels(executionItems, gmta);
                //delete relation model
                var pta = m_design.Document.PartAssignments.FindItem<ProtectionAssignment>(m_modelId);
                if (pta != null) this.DeleteRelationModels(executionItems, pta);
                // Primitive figures parented to this figure are removed last, except when the
                // figure's Category is 1027.
                if (m_figure != null && m_figure.Category != 1027)
                {
                    DeleteRelationPrimitiveFigure(executionItems, m_figure);
                }


                return executionItems;
            }
        }
        /// <summary>
        /// Works only for designs whose Category is "FBD". It scans all one-to-one relations whose
        /// parent is this assignment. Each matching Others-layer figure whose tag text contains
        /// "ConnectorImage" or the ClipImage tag gets a figure deletion and a relation deletion.
        /// </summary>
        private void AddImageDeletion(List<AbstractAction> executionItems, ILayer otherLyr, BaseItem assignmentItem) {
            if (!m_design.Category.Equals("FBD")) return;
            var lyr = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            var selSvc = m_design.Presentor.SelectionService;
            var rc = m_design.RelationContainer;
            foreach (var pair in rc.OneToOneRelations) {
                if (object.Equals(pair.Value.ParentRelationId, assignmentItem.Id)) {
                    var fig = lyr.FindFigure(pair.Value.Id);
                    if (fig == null) {
                        continue;
                    }

                    if (fig.Tag == null) {
                        continue;
                    }
                    if (string.IsNullOrEmpty(fig.Tag.ToString())) 
                        continue; 
                    if (fig.Tag.ToString().Contains("ConnectorImage") || fig.Tag.ToString().Contains(WiringSystem.Presentor.Helper.HarnessTags.ClipImage)) {
                        executionItems.Add(new DeleteFigureOnLayerAction(fig, lyr, selSvc));
                        executionItems.Add(new Lemonade.Core.Action.DeleteOneToOneRelation(rc, fig.UniqueName));
                    }
                }
            }
        }
        private void AddAnnotationDeletions(List<AbstractAction> executionItems, ILayer annoLyr, IOneToOneRelation otr) {
            foreach (var txtId in otr.AnnotationTextIds) {
                this.AddAnnotationDeletion(executionItems, annoLyr, txtId);
            }
        }
        /// <summary>
        /// A text id that is absent from the annotation layer queues nothing. A present one queues
        /// its figure deletion and, when its relation is still registered, that relation's
        /// deletion.
        /// </summary>
        private void AddAnnotationDeletion(List<AbstractAction> executionItems, ILayer annoLyr, string txtId) {
            var txtFig = annoLyr.FindFigure(txtId);
            if (txtFig != null) {
                executionItems.Add(new DeleteFigureOnLayerAction(txtFig, annoLyr, m_selSvc));
                //the relation may already have been removed.
                if (m_rc.OneToOneRelations.ContainsKey(txtId))
                    executionItems.Add(new Lemonade.Core.Action.DeleteOneToOneRelation(m_rc, txtId));
            }
        }
        /// <summary>
        /// Unlinks the item from the parent named by the relation's ParentRelationId. A Node or
        /// Segment parent has its fixing for this id removed. If neither exists, a part assignment
        /// of type P with that id has this item removed from its associated parts. Child
        /// assignments on referenced segments are then cleared when the item is a multi-segment
        /// location assignment. With no part assignment, or an empty parent id, nothing is queued.
        /// </summary>
        private void DeletePartAssociatedModels(List<AbstractAction> exeItems, T partAssgModel, IOneToOneRelation otr) {
            if (partAssgModel == null) return;
            if (string.IsNullOrEmpty(otr.ParentRelationId)) return;
            var node = m_design.Document.Topologies.FindItem<Node>(otr.ParentRelationId);
            if (node != null) exeItems.Add(new RemoveFixingOnTopologyAction(node, m_modelId));
            var segment = m_design.Document.Topologies.FindItem<Segment>(otr.ParentRelationId);
            if (segment != null) exeItems.Add(new RemoveFixingOnTopologyAction(segment, m_modelId));

            if (node == null && segment == null) {
                // Example: for a parent id that matches no node or segment but does match a P
                // assignment, one DeleteAssociatePartAction is queued. It carries this id, the
                // item's category and the item itself.
                var item = m_design.Document.PartAssignments.FindItem<P>(otr.ParentRelationId) as PartAssignment;
                if (item != null) {
                    exeItems.Add(new DeleteAssociatePartAction(item, new AssignmentInfo() { Id = m_modelId, Category = partAssgModel.Category, AssignmentItem = partAssgModel }));
                }
            }
            var mspa = partAssgModel as MultiSegmentLocationAssignment;
            this.DeleteMultiSegmentAssociateModels(exeItems, mspa);
        }
        /// <summary>
        /// Goes through each segment the assignment references. Every child grommet, child
        /// multi-segment location or child protection assignment in that segment's assignment map
        /// is deleted from the part assignments, and its fixing is removed from the segment. Other
        /// categories are passed over.
        /// </summary>
        private void DeleteMultiSegmentAssociateModels(List<AbstractAction> exeItems, MultiSegmentLocationAssignment msla) {
            if (msla == null) return;
            foreach (var segId in msla.ReferenceSegments) {
                var segmentTopo = m_design.Document.Topologies.FindItem<Segment>(segId);
                // A segment id no longer in the topology is skipped.
                if (segmentTopo == null) continue;
                BaseItem item = null;
                foreach (var assg in segmentTopo.AssignmentMap) {
                    if (assg.Value.Category == (int)ItemCategory.ChildGrommetAssignment) {
                        item = m_design.Document.PartAssignments.FindItem<ChildGrommetAssignment>(assg.Key);
                    }
                    else if (assg.Value.Category == (int)ItemCategory.ChildMultiSegmentLocationAssignment) {
                        item = m_design.Document.PartAssignments.FindItem<ChildMultiSegmentLocationAssignment>(assg.Key);
                    }
                    else if (assg.Value.Category == (int)ItemCategory.ChildProtectionAssignment) {
                        item = m_design.Document.PartAssignments.FindItem<ChildProtectionAssignment>(assg.Key);
                    }
                    else {
                        continue;
                    }

                    if (item != null) {
                        exeItems.Add(new DeletePartAssignmentAction(m_design, item));
                        exeItems.Add(new RemoveFixingOnTopologyAction(segmentTopo, item.Id));

                    }
                }

            }
        }
        /// <summary>
        /// Handles each part associated with a grommet or protection assignment. It unlinks the
        /// part from pa, deletes its Others-layer figure and deletes its part assignment. It also
        /// removes the part's one-to-one and one-to-many relations together with their text
        /// figures.
        /// </summary>
        private void DeleteRelationModels(List<AbstractAction> executionItems, PartAssignment pa) {
            var otherLyr = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            var selSvc = m_design.Presentor.SelectionService;
            var rc = m_design.RelationContainer;
            foreach (var pair in pa.AssociatedPartAssignments) {
                var assignmentInfo = pair.Value;
                var assignmentItem = pair.Value.AssignmentItem;
                var fId = pair.Value.Id;
                var fig = otherLyr.FindFigure(fId);
                executionItems.Add(new DeleteAssociatePartAction(pa, assignmentInfo));
                executionItems.Add(new DeleteFigureOnLayerAction(fig, otherLyr, selSvc));
                // When the info carries no item object, the item is fetched by id from the
                // container for the info's category and deleted through that container instead.
                if (assignmentItem != null) {
                    executionItems.Add(new DeletePartAssignmentAction(m_design, assignmentItem));
                }
                else {
                    var assgItemContainer = m_design.Document.PartAssignments.GetItemContainer(pair.Value.Category);
                    if (assgItemContainer != null) {
                        assignmentItem = assgItemContainer[fId];
                        executionItems.Add(new DeletePartAssignmentAction(assgItemContainer,assignmentItem));
                    }
                }
                if (rc.OneToOneRelations.ContainsKey(fId)) {
                    var otr = rc.OneToOneRelations[fId];
                    executionItems.Add(new DeleteOneToOneRelation(rc, otr));
                    this.DeleteChildTextFigures(executionItems, otr.AnnotationTextIds);
                }
                if (rc.OneToManyRelations.ContainsKey(fId)) {
                    var otm = rc.OneToManyRelations[fId];
                    executionItems.Add(new DeleteOneToManyRelation(rc, otm));
                    this.DeleteChildTextFigures(executionItems, otm.ConnectionIds);
                }
            }
        }
        /// <summary>
        /// Unlike AddAnnotationDeletion, every id queues both steps, whether or not a figure or a
        /// relation was found for it.
        /// </summary>
        private void DeleteChildTextFigures(List<AbstractAction> executionItems, IEnumerable<string> connectTextIds) {
            var lyr = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            var selSvc = m_design.Presentor.SelectionService;
            var rc = m_design.RelationContainer;
            foreach (var txtId in connectTextIds) {
                var fig = lyr.FindFigure(txtId);
                executionItems.Add(new DeleteFigureOnLayerAction(fig, lyr, selSvc));
                executionItems.Add(new DeleteOneToOneRelation(rc, txtId));
            }
        }
        /// <summary>
        /// Searches the whole figure container, not one layer, for figures whose relation parent is
        /// f. Those in the Primitive category lose their relation and are deleted with
        /// DeleteFigureAction, passing -1 as the last argument.
        /// </summary>
        private void DeleteRelationPrimitiveFigure(List<AbstractAction> executionItems, IFigure f)
        {
            var otr = m_design.RelationContainer.OneToOneRelations;
            foreach (var pair in otr)
            {
                if (pair.Value.ParentRelationId == f.UniqueName)
                {
                    var allFigContainer = m_design.Presentor.FigureContainer;
                    var pFig = allFigContainer.FindFigure(pair.Key);
                    if (pFig == null)
                        continue;
                    if (pFig.Category == HarnessCategory.Primitive)
                    {
                        var selSvc = m_design.Presentor.SelectionService;
                        var rc = m_design.RelationContainer;
                        var oRelation = rc.OneToOneRelations[pFig.UniqueName];
                        executionItems.Add(new Lemonade.Core.Action.DeleteOneToOneRelation(rc, oRelation));
                        executionItems.Add(new ZenbeNex.Command.DeleteFigureAction(pFig, allFigContainer, selSvc, -1));
                    }
                }
            }
        }
    }
}

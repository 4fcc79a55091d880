/*
 * Builds the undoable sequence of actions that removes a connector and everything attached to it
 * from a harness design. This covers its slots and cavities, the contact points and the circuit
 * references running through them, associated sub-parts, connector images and primitive figures,
 * its own figure, assignment and relations, and its table rows. Reading ExecutionItems resolves
 * the stored id to a connector-like assignment, then calls the Delete helpers in a fixed order;
 * each helper appends actions to one shared list instead of changing the design. Figures are found
 * on the Others and Annotation layers, relations in the design's relation container by id, and
 * several helpers share DeleteChildTextFigures for attached text figures.
 */
using DevExpress.XtraTreeList;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using WiringSystem.Presentor.SingleAction;
using Lemonade.Core;
using Lemonade.Core.Action;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using System.Collections.Generic;
using WiringSystem.Presentor.CompositeAction.DeleteAction;

namespace WiringSystem.Presentor.CompositeAction
{
   /// <summary>
   /// Composite action whose items are recomputed from the design's current state on every read of
   /// ExecutionItems, keyed only by the connector id captured at construction.
   /// </summary>
   public class ConnectorDeletion : CompositeAction
   {
       /// <summary>
       /// Connector id, used as the key for the assignment lookups, the connector's own figure and
       /// its one-to-one and one-to-many relation entries.
       /// </summary>
       private readonly string m_connectorId;
       /// <summary>
       /// Circuit tree list handed to each CircuitReferenceDeletion created for the connector's
       /// contact points.
       /// </summary>
       private TreeList m_tlcircuit;
       /// <summary>
       /// Produces the table-row deletion actions that ExecutionItems appends last; built per
       /// instance from the same design.
       /// </summary>
       private WiringSystem.Presentor.Helper.TableProcessor m_tableProcessor;

       /// <summary>
       /// Takes the figure's UniqueName as the connector id, so the figure name must match the
       /// assignment and relation keys.
       /// </summary>
       public ConnectorDeletion(IHarnessDesign design, IFigure connectorFigure,TreeList tl_Circuit)
           : this(design, connectorFigure.UniqueName, tl_Circuit)
       {
           m_tlcircuit = tl_Circuit;
       }

       /// <summary>
       /// Takes the assignment's Id as the connector id.
       /// </summary>
       public ConnectorDeletion(IHarnessDesign design, BaseItem connectorAssignment,TreeList tl_Circuit)
           : this(design, connectorAssignment.Id, tl_Circuit)
       {
           m_tlcircuit = tl_Circuit;
       }

       /// <summary>
       /// Target of the other two constructors; it stores the id without looking anything up, so
       /// resolution happens only when ExecutionItems is read.
       /// </summary>
       public ConnectorDeletion(IHarnessDesign design, string connectorId,TreeList tl_Circuit) : base(design)
       {
           m_connectorId = connectorId;
           m_tlcircuit = tl_Circuit;
           m_tableProcessor = new WiringSystem.Presentor.Helper.TableProcessor(design);
       }

        /// <summary>
        /// A new list is built on each read, so the actions reflect relations and figures as they
        /// exist at that moment, and two reads give two independent lists.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> executionItems = new List<AbstractAction>();
                ConnectorAssignment cta = null;

                // The same id is tried as a plain connector, a StripSplitJointAssignment and an
                // UltraSonicAssignment; the first non-null result, in that order, becomes cta.
                ConnectorAssignment cta1 = m_design.Document.PartAssignments.FindItem<ConnectorAssignment>(m_connectorId);
                StripSplitJointAssignment ssja = m_design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(m_connectorId);
                UltraSonicAssignment usa = m_design.Document.PartAssignments.FindItem<UltraSonicAssignment>(m_connectorId);
                // When all three lookups miss, cta is null: the contained, sub-material, image and
                // primitive helpers then queue nothing, while DeleteDirectComponents still runs on
                // the id.
                cta = cta1 ?? (ConnectorAssignment)ssja??(ConnectorAssignment)usa;
                
                // Children (slots, cavities, sub-parts, images, primitive figures) are queued
                // ahead of the connector's own figure, assignment and relations from
                // DeleteDirectComponents; the list order is the order the actions appear in.
                DeleteContainsComponents(executionItems, cta);
                DeleteSubMaterialComponents(executionItems, cta);
                DeleteImage(executionItems, cta);
                DeletePrimitiveFigure(executionItems, cta);
                DeleteDirectComponents(executionItems, cta);
                // The table helper receives cta1, the result of the ConnectorAssignment lookup
                // alone, not the combined cta.
                m_tableProcessor.DeleteTable(executionItems, cta1,false);
                return executionItems;
            }
        }

        /// <summary>
        /// Queues the connector's own figure and assignment, then its one-to-one relation with that
        /// relation's annotation texts, its one-to-many relation with the texts named by its
        /// connection ids, and last the fixing of this connector on the node or segment named as
        /// the relation's parent.
        /// </summary>
        private void DeleteDirectComponents(List<AbstractAction> executionItems, PartAssignment cta)
        {
            // Despite the variable name, the connector figure is looked up on the Others layer.
            ILayer annotationLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            IFigure baseFigure = annotationLayer.FindFigure(m_connectorId);
            // ContainsKey guards the indexer; rel stays null when the connector has no one-to-one
            // relation, and that skips the text, relation and topology steps below.
            IOneToOneRelation rel = m_design.RelationContainer.OneToOneRelations.ContainsKey(m_connectorId) ? m_design.RelationContainer.OneToOneRelations[m_connectorId] : null;
 
            IRelationContainer rc = m_design.RelationContainer;
            ISelectionService ss = m_design.Presentor.SelectionService;
 
            executionItems.Add(new DeleteFigureOnLayerAction(baseFigure, annotationLayer, ss));
            executionItems.Add(new DeletePartAssignmentAction(m_design, cta));
            if (rel != null) DeleteChildTextFigures(executionItems, rel.AnnotationTextIds);
            if (rel != null) executionItems.Add(new DeleteOneToOneRelation(rc, rel));
            
            // For the one-to-many relation, the relation is queued before its connection-id texts,
            // the reverse of the one-to-one order just above.
            if (rc.OneToManyRelations.ContainsKey(m_connectorId))
            {
                IOneToManyRelation oneToManyRelation = rc.OneToManyRelations[m_connectorId];
                executionItems.Add(new DeleteOneToManyRelation(rc, oneToManyRelation));
                DeleteChildTextFigures(executionItems, oneToManyRelation.ConnectionIds);
            }
            // Without a one-to-one relation there is no parent id, so there is no topology fixing
            // to remove.
            if(rel == null)return;

            // ParentRelationId is tried as both a Node and a Segment; each hit queues its own
            // RemoveFixingOnTopologyAction, so an id found in both collections yields two actions.
            Node tp = m_design.Document.Topologies.FindItem<Node>(rel.ParentRelationId);
            if (tp != null)
            {
                executionItems.Add(new RemoveFixingOnTopologyAction(tp, m_connectorId));
            }

            Segment seg = m_design.Document.Topologies.FindItem<Segment>(rel.ParentRelationId);
            if (seg != null)
            {
                executionItems.Add(new RemoveFixingOnTopologyAction(seg, m_connectorId));
            }
        }

        /// <summary>
        /// For each slot id of the connector, this queues three things in turn. First come the part
        /// assignments whose one-to-one relation has that slot as parent, with their Others-layer
        /// figures, texts and relations. Then, for each cavity of the slot, come the circuit
        /// references on its contact point, the cavity and contact point models, and the cavity's
        /// annotation figure and relation. Last comes the slot model itself.
        /// </summary>
        private void DeleteContainsComponents(List<AbstractAction> executionItems, ConnectorAssignment cta)
        {
            if (cta != null)
            {
                ILayer annotationLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                ILayer othrsLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

                ISelectionService ss = m_design.Presentor.SelectionService;
                IRelationContainer rc = m_design.RelationContainer;
                // A connector with no slot ids adds nothing here.
                foreach (string slotId in cta.SlotAssignments)
                {
                    SlotAssignment sla = m_design.Document.Connectivities.FindItem<SlotAssignment>(slotId);

                    // Every one-to-one relation is scanned once per slot, so the work grows with
                    // slots times relations; a relation matches when its parent id equals the slot
                    // id.
                    foreach (IOneToOneRelation oorSla in rc.OneToOneRelations.Values)
                    {
                        if (object.Equals(oorSla.ParentRelationId, slotId))
                        {
                            // The part assignment is queued before the figure check below, so it
                            // is deleted even when no figure exists for it.
                            BaseItem paSla = m_design.Document.PartAssignments.FindItem(oorSla.Id, -9974);
                            executionItems.Add(new DeletePartAssignmentAction(m_design, paSla));

                            IFigure baseFigureSla = othrsLayer.FindFigure(oorSla.Id);
                            // A child without a figure on the Others layer skips its figure, text
                            // and relation removal; only its already queued assignment deletion
                            // remains.
                            if (baseFigureSla == null)
                                continue;
                            executionItems.Add(new DeleteFigureOnLayerAction(baseFigureSla, othrsLayer, ss));

                            // Annotation texts come from the child's own relation entry, looked up
                            // by the child's id rather than the slot id.
                            if (rc.OneToOneRelations.ContainsKey(oorSla.Id))
                            {
                                IOneToOneRelation relImg = rc.OneToOneRelations[oorSla.Id];
                                DeleteChildTextFigures(executionItems, relImg.AnnotationTextIds);
                            }

                            executionItems.Add(new DeleteOneToOneRelation(rc, oorSla.Id));
                        }
                    }
                    // Each cavity resolves to its contact point, and the circuit references on
                    // that contact point are queued first, ahead of the cavity and contact point
                    // models.
                    foreach (string cavityId in sla.CavityAssignments)
                    {
                        CavityAssignment cva = m_design.Document.Connectivities.FindItem<CavityAssignment>(cavityId);
                        ContactPoint cp = m_design.Document.Connectivities.FindItem<ContactPoint>(cva.ContactPoint);
                        foreach (string circuitRefId in cp.CircuitReferencesID)
                        {
                            // The nested deletion's items are read once and inlined, so they run
                            // at this position within the connector's sequence rather than as a
                            // separate action.
                            CircuitReferenceDeletion csd = new CircuitReferenceDeletion(m_design, circuitRefId,m_tlcircuit);
                            executionItems.AddRange(csd.ExecutionItems);
                        } 
                        executionItems.Add(new DeleteConnectivityModelAction(m_design, cva));
                        executionItems.Add(new DeleteConnectivityModelAction(m_design, cp));

                        IFigure baseFigureCava = annotationLayer.FindFigure(cavityId);
                        // The cavity relation is removed only together with its annotation figure;
                        // a cavity without a figure keeps its relation.
                        if (baseFigureCava != null)
                        {
                            executionItems.Add(new DeleteFigureOnLayerAction(baseFigureCava, annotationLayer, ss));

                            executionItems.Add(new DeleteOneToOneRelation(rc, cavityId));
                        }
                    }

                    // The slot model is queued after all of its cavities and their contact points.
                    executionItems.Add( new DeleteConnectivityModelAction(m_design, sla));
                }
            }
        }

        /// <summary>
        /// Removes each associated part of the given assignment. For the "FBD" category the
        /// AssignmentInfo and assignment item are removed when non-null, and the Others-layer
        /// figure is removed with its relation. In other categories the figure is taken from Others
        /// or else Annotation, a missing assignment item is fetched from its category container,
        /// and one-to-one and one-to-many relations are removed with their texts.
        /// </summary>
        private void DeleteSubMaterialComponents(List<AbstractAction> executionItems, PartAssignment pa)
        {
            if (pa != null)
            {
                ILayer othersLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                ILayer annotationLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);

                ISelectionService ss = m_design.Presentor.SelectionService;
                IRelationContainer rc = m_design.RelationContainer;

                // Design category "FBD" selects the branch with null checks on the info and item
                // and without any text figure handling.
                if (m_design.Category.Equals("FBD"))
                {
                    foreach (var associatedPartAssign in pa.AssociatedPartAssignments)
                    {
                        AssignmentInfo assign = associatedPartAssign.Value;
                        BaseItem ba = associatedPartAssign.Value.AssignmentItem;
                        string itemId = associatedPartAssign.Value.Id;

                        IFigure baseFigure = annotationLayer.FindFigure(itemId);
                        IFigure baseFigure1 = othersLayer.FindFigure(itemId);

                        if (assign != null)
                            executionItems.Add(new DeleteAssociatePartAction(pa, assign));
                        if (ba != null) 
                            executionItems.Add(new DeletePartAssignmentAction(m_design, ba));
                        if (baseFigure1 != null)
                        {
                            executionItems.Add(new DeleteFigureOnLayerAction(baseFigure1, othersLayer, ss));
                            // In this branch the part's relation is removed only when an
                            // Others-layer figure was found.
                            executionItems.Add(new DeleteOneToOneRelation(rc, itemId));
                        }
                    }
                }
                else
                {
                    foreach (var associatedPartAssign in pa.AssociatedPartAssignments)
                    {
                        AssignmentInfo assign = associatedPartAssign.Value;
                        BaseItem ba = associatedPartAssign.Value.AssignmentItem;
                        string itemId = associatedPartAssign.Value.Id;

                        IFigure baseFigure = othersLayer.FindFigure(itemId);

                        // Here the association is queued for every entry, without the null check
                        // used in the FBD branch.
                        executionItems.Add(new DeleteAssociatePartAction(pa, assign));
                        if (baseFigure != null)
                            executionItems.Add(new DeleteFigureOnLayerAction(baseFigure, othersLayer, ss));
                        // The Annotation layer is searched only when the Others layer has no
                        // figure for this id, so at most one figure is queued per part.
                        if (baseFigure == null)
                        {
                            IFigure baseFigure1 = annotationLayer.FindFigure(itemId);
                            if (baseFigure1 != null)
                                executionItems.Add(new DeleteFigureOnLayerAction(baseFigure1, annotationLayer, ss));
                        }
                        // When the AssignmentInfo has no item, the item is read by id from the
                        // part-assignment container for the info's Category, and deletion goes
                        // through the container overload instead of the design.
                        if (ba != null)
                        {
                            executionItems.Add(new DeletePartAssignmentAction(m_design, ba));
                        }
                        else
                        {
                            IDictionary<string, BaseItem> itemContainer = m_design.Document.PartAssignments.GetItemContainer(associatedPartAssign.Value.Category);

                            ba = itemContainer[itemId];
                            executionItems.Add(new DeletePartAssignmentAction(itemContainer, ba));
                        }
                        // Both relation kinds are checked independently, so a part keyed in both
                        // dictionaries has both relations and both sets of texts removed.
                        if (rc.OneToOneRelations.ContainsKey(itemId))
                        {
                            IOneToOneRelation otoRelation = rc.OneToOneRelations[itemId];
                            executionItems.Add(new DeleteOneToOneRelation(rc, otoRelation));

                            DeleteChildTextFigures(executionItems, otoRelation.AnnotationTextIds);
                        }
                        if (rc.OneToManyRelations.ContainsKey(itemId))
                        {
                            IOneToManyRelation otoRelation = rc.OneToManyRelations[itemId];
                            executionItems.Add(new DeleteOneToManyRelation(rc, otoRelation));

                            DeleteChildTextFigures(executionItems, otoRelation.ConnectionIds);
                        }
                    }
                }
            }
        }

        private void DeleteFuseRelayDiodeComponents(List<AbstractAction> executionItems, ConnectorAssignment cta)
		{
			if (cta != null)
			{
				ILayer othersLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

				ISelectionService ss = m_design.Presentor.SelectionService;
				IRelationContainer rc = m_design.RelationContainer;

				if (cta.SlotAssignments.Count > 0)
				{
					IList<FuseAssignment> fas = m_design.Document.PartAssignments.GetItems<FuseAssignment>();
					IList<RelayAssignment> ras = m_design.Document.PartAssignments.GetItems<RelayAssignment>();
					IList<DiodeAssignment> dias = m_design.Document.PartAssignments.GetItems<DiodeAssignment>();
					IList<EtcAssignment> etcas = m_design.Document.PartAssignments.GetItems<EtcAssignment>();
					IList<DefaultAssignment> dfas = m_design.Document.PartAssignments.GetItems<DefaultAssignment>();
					foreach (string parentSlotId in cta.SlotAssignments)
					{
						if (fas != null)
						{
							foreach (FuseAssignment fa in fas)
							{
								if (fa.ParentSlotId == parentSlotId)
								{
									executionItems.Add(new DeletePartAssignmentAction(m_design, fa));

									IFigure faFigure = othersLayer.FindFigure(fa.Id);
									if (faFigure != null)
									{
										executionItems.Add(new DeleteFigureOnLayerAction(faFigure, othersLayer, ss));
										executionItems.Add(new DeleteOneToOneRelation(rc, fa.Id));
									}

									var textIds = m_design.RelationContainer.OneToOneRelations[faFigure.UniqueName].AnnotationTextIds;
									if (textIds != null)
									{
										DeleteChildTextFigures(executionItems, textIds);
									}
									if (fa.OptionExpressionId != null)
									{
									    var strTextId = (string) fa.OptionExpressionId;
										DeleteTextFigures(executionItems, strTextId);
									}
								}
							}
						}
						if (ras != null)
						{
							foreach (RelayAssignment ra in ras)
							{
								if (ra.ParentSlotId == parentSlotId)
								{
									executionItems.Add(new DeletePartAssignmentAction(m_design, ra));

									IFigure raFigure = othersLayer.FindFigure(ra.Id);
									if (raFigure != null)
									{
										executionItems.Add(new DeleteFigureOnLayerAction(raFigure, othersLayer, ss));
										executionItems.Add(new DeleteOneToOneRelation(rc, ra.Id));
									}
									var textIds = m_design.RelationContainer.OneToOneRelations[raFigure.UniqueName].AnnotationTextIds;
									if (textIds != null)
									{
										DeleteChildTextFigures(executionItems, textIds);
									}
                                    if (ra.OptionExpressionId != null)
                                    {
                                        var strTextId = (string)ra.OptionExpressionId;
                                        DeleteTextFigures(executionItems, strTextId);
                                    }
								}
							}
						}
						if (dias != null)
						{
							foreach (DiodeAssignment dia in dias)
							{
								if (dia.ParentSlotId == parentSlotId)
								{
									executionItems.Add(new DeletePartAssignmentAction(m_design, dia));

									IFigure diaFigure = othersLayer.FindFigure(dia.Id);
									if (diaFigure != null)
									{
										executionItems.Add(new DeleteFigureOnLayerAction(diaFigure, othersLayer, ss));
										executionItems.Add(new DeleteOneToOneRelation(rc, dia.Id));
									}
									var textIds = m_design.RelationContainer.OneToOneRelations[diaFigure.UniqueName].AnnotationTextIds;
									if (textIds != null)
									{
										DeleteChildTextFigures(executionItems, textIds);
									}
                                    if (dia.OptionExpressionId != null)
                                    {
                                        var strTextId = (string)dia.OptionExpressionId;
                                        DeleteTextFigures(executionItems, strTextId);
                                    }
								}
							}
						}
						if (dfas != null)
						{
							foreach (DefaultAssignment dfa in dfas)
							{
								if (dfa.ParentId == parentSlotId)
								{
									executionItems.Add(new DeletePartAssignmentAction(m_design, dfa));

									IFigure dfaFigure = othersLayer.FindFigure(dfa.Id);
									if (dfaFigure != null)
									{
										executionItems.Add(new DeleteFigureOnLayerAction(dfaFigure, othersLayer, ss));
										executionItems.Add(new DeleteOneToOneRelation(rc, dfa.Id));
									}
									var textIds = m_design.RelationContainer.OneToOneRelations[dfaFigure.UniqueName].AnnotationTextIds;
									if (textIds != null)
									{
										DeleteChildTextFigures(executionItems, textIds);
									}
                                    if (dfa.OptionExpressionId != null)
                                    {
                                        string strTextId = (string)dfa.OptionExpressionId;
                                        DeleteTextFigures(executionItems, strTextId);
                                    }
								}
							}
						}
						
					}
				}
			}
		
		}

        /// <summary>
        /// Only for "FBD" designs, queues removal of each Others-layer figure whose one-to-one
        /// relation has the connector as parent and whose Tag text contains "ConnectorImage",
        /// together with that relation.
        /// </summary>
        private void DeleteImage(List<AbstractAction> executionItems, ConnectorAssignment cta)
        {
            if(cta==null)
                return;

            if (!m_design.Category.Equals("FBD"))
                return;

            // Despite the variable name, images are searched on the Others layer.
            ILayer annotationLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

            ISelectionService ss = m_design.Presentor.SelectionService;
            IRelationContainer rc = m_design.RelationContainer;
            foreach (KeyValuePair<string, IOneToOneRelation> oneToOneRelationPair in rc.OneToOneRelations)
            {
                if (object.Equals(oneToOneRelationPair.Value.ParentRelationId, cta.Id))
                {
                    IFigure image = annotationLayer.FindFigure(oneToOneRelationPair.Value.Id);
                    // Children with no figure, a null tag or an empty tag string are not images
                    // and are skipped.
                    if(image == null)
                        continue;
                    if(image.Tag==null)
                        continue;
                    if (string.IsNullOrEmpty(image.Tag.ToString()))
                        continue;
                    if (image.Tag.ToString().Contains("ConnectorImage"))
                    {
                        executionItems.Add(new DeleteFigureOnLayerAction(image, annotationLayer, ss));
                        executionItems.Add(new DeleteOneToOneRelation(rc, image.UniqueName));
                    }

                }
            }
        }

        /// <summary>
        /// Queues removal of the figures, found through one-to-one relations whose parent is the
        /// connector, that sit in the presenter's figure container with Category -89. These are
        /// removed through DeleteFigureAction on the container instead of a layer, with the
        /// relation queued before the figure.
        /// </summary>
        private void DeletePrimitiveFigure(List<AbstractAction> executionItems, ConnectorAssignment cta)
        {
            if (cta == null)
                return;

            ISelectionService ss = m_design.Presentor.SelectionService;
            IRelationContainer rc = m_design.RelationContainer;

            foreach (KeyValuePair<string, IOneToOneRelation> oneToOneRelationPair in rc.OneToOneRelations)
            {
                if (object.Equals(oneToOneRelationPair.Value.ParentRelationId, cta.Id))
                {
                    IFigureContainer figureContainer = m_design.Presentor.FigureContainer;
                    IFigure figure = figureContainer.FindFigure(oneToOneRelationPair.Value.Id);
                    // Relation children with no figure in the container are skipped.
                    if(figure == null)
                        continue;

                    if (figure.Category == -89)
                    {
                        IRelationContainer relaContainer = m_design.RelationContainer;
                        IOneToOneRelation relaFigure = relaContainer.OneToOneRelations[figure.UniqueName];
                        executionItems.Add(new DeleteOneToOneRelation(relaContainer, relaFigure));
                        executionItems.Add(new DeleteFigureAction(figure, figureContainer, ss, -1));
                    }
                }
            }
        }

        /// <summary>
        /// For each id, queues removal of the matching Annotation-layer figure and its relation;
        /// ids with no figure are skipped and an empty sequence adds nothing. A figure tagged as
        /// SubMaterial first has its direct children (one level only) queued with their relations,
        /// so those children come ahead of their parent.
        /// </summary>
        private void DeleteChildTextFigures(List<AbstractAction> executionItems, IEnumerable<string> connectTextIds)
        {
            ILayer annotationLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            ISelectionService ss = m_design.Presentor.SelectionService;
        IRelationContainer rc = m_design.RelationContainer;
            
		foreach (string connectTextId in connectTextIds)
		{
		    IFigure baseFigure = annotationLayer.FindFigure(connectTextId);
            if (baseFigure != null)
            {
                // The tag is compared as text with HarnessTags.SubMaterial's string form.
                if (baseFigure.Tag != null && baseFigure.Tag.ToString() == HarnessTags.SubMaterial.ToString())
                {
                    List<IFigure> maleOneChlidFigures =FindHelper.GetOneLevelChildFigureListByParentId(m_design, baseFigure.UniqueName);
                    if (maleOneChlidFigures.Count > 0)
                    {
                        foreach (IFigure maleOneChlidFigure in maleOneChlidFigures)
                        {
                            {
                                executionItems.Add(new DeleteFigureOnLayerAction(maleOneChlidFigure, annotationLayer, ss));
                                executionItems.Add(new DeleteOneToOneRelation(rc, maleOneChlidFigure.UniqueName));
                            }
                        }

                    }

                }

                executionItems.Add(new DeleteFigureOnLayerAction(baseFigure, annotationLayer, ss));
                executionItems.Add(new DeleteOneToOneRelation(rc, connectTextId));
            }

		}
        }

        /// <summary>
        /// Queues removal of one annotation figure and its relation by id; an empty id adds
        /// nothing.
        /// </summary>
        private void DeleteTextFigures(List<AbstractAction> executionItems, string TextIds)
        {
            if (TextIds == "")
                return;

            ILayer annotationLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            ISelectionService ss = m_design.Presentor.SelectionService;
            IRelationContainer rc = m_design.RelationContainer;


            IFigure baseFigure = annotationLayer.FindFigure(TextIds);
            executionItems.Add(new DeleteFigureOnLayerAction(baseFigure, annotationLayer, ss));
            executionItems.Add(new DeleteOneToOneRelation(rc, TextIds));
            
        }
    }
}

/*
 * Gathers, for one circuit reference id, the ordered actions that delete it. These cover the
 * connectivity model item, its annotation figure and relation, its id inside the contact point of
 * its cavity assignment, and every annotation or Others-layer figure whose one-to-one relation
 * names it as parent. When a circuit tree list is supplied, a tree update step is queued both
 * first and last. All three constructors reduce their input to an id, so the lookup happens on
 * each read of ExecutionItems, and each read builds a fresh list.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Controller;
using GuiLabs.Undo;
using Lemonade.Core;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.SingleAction;
using Lemonade.Core.Action;
using WiringSystem.Presentor.Helper;
using ZenbeNex.Command;
using DevExpress.XtraTreeList;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction
{
    public class CircuitReferenceDeletion : CompositeAction
    {
        /// <summary>
        /// Id of the circuit reference in the Connectivities collection; figures and relations are
        /// matched against this same string.
        /// </summary>
        private readonly string m_circuitReferenceId;
        /// <summary>
        /// Optional tree list; when it is null both tree update steps are left out of the list.
        /// </summary>
        private TreeList m_tlcircuit;

        /// <summary>
        /// Uses the figure's unique name as the circuit reference id; the chained constructor has
        /// already stored the tree list, so the repeated assignment changes nothing.
        /// </summary>
        public CircuitReferenceDeletion(IHarnessDesign design, IFigure circuitFigure, TreeList tl_Circuit)
            : this(design, circuitFigure.UniqueName, tl_Circuit)
        {
            m_tlcircuit = tl_Circuit;
        }

        public CircuitReferenceDeletion(IHarnessDesign design, BaseItem circuitReference, TreeList tl_Circuit)
            : this(design, circuitReference.Id, tl_Circuit)
        {
            m_tlcircuit = tl_Circuit;
        }

        public CircuitReferenceDeletion(IHarnessDesign design, string circuitReferenceId, TreeList tl_Circuit)
            : base(design)
        {
            m_circuitReferenceId = circuitReferenceId;
            m_tlcircuit = tl_Circuit;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                var executionItems = new List<AbstractAction>();
                // An id that matches no circuit reference gives an empty list rather than an
                // error.
                CircuitReference cr = m_design.Document.Connectivities.FindItem<CircuitReference>(m_circuitReferenceId);

                if (cr != null)
                {
                    DeleteCircuitReference(executionItems, cr);
                }

                return executionItems;
            }
        }

        /// <summary>
        /// Steps are appended in the order they should run: tree update, model deletion, annotation
        /// figure and relation, contact point entry, child figures, then a second tree update.
        /// </summary>
        private void DeleteCircuitReference(List<AbstractAction> executionItems, CircuitReference cr)
        {
            if (m_tlcircuit != null)
            {
                UpdateCircuitTreeByAddCircuitAction updatecicuitTreebyadd = new UpdateCircuitTreeByAddCircuitAction(m_design, m_tlcircuit, cr.CircuitName);
                executionItems.Add(updatecicuitTreebyadd);
            }
            ILayer annotationLayer = m_design.GetLayer(HarnessLayerType.Annotation);
            ILayer othersLayer = m_design.GetLayer(HarnessLayerType.Others);

            ISelectionService selectionService = m_design.Presentor.SelectionService;
            IRelationContainer relationContainer = m_design.RelationContainer;

            executionItems.Add(new DeleteConnectivityModelAction(m_design, cr));

            // The circuit's own annotation figure is keyed by the circuit reference id, so its
            // unique name is also the key of the relation removed next.
            IFigure figure = annotationLayer.FindFigure(cr.Id);
            if (figure != null)
            {
                executionItems.Add(new DeleteFigureOnLayerAction(figure, annotationLayer, selectionService));
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, figure.UniqueName));
            }

            // A circuit reference without a cavity assignment or contact point skips the contact
            // point step.
            CavityAssignment ca = FindHelper.GetCavityModelByCircuitModel(m_design, cr);
            ContactPoint cp = m_design.Document.Connectivities.FindItem<ContactPoint>(ca.ContactPoint);
            if (cp != null)
            {
                // Each entry of CircuitReferencesID that equals the id gets its own removal
                // action, so an id stored twice produces two actions.
                foreach (var item in cp.CircuitReferencesID)
                {
                    if (item == cr.Id)
                    {
                        RemoveCircuitIdInContactPointAction rc = new RemoveCircuitIdInContactPointAction(cp, item);
                        executionItems.Add(rc);
                    }
                }
            }

            var oneToOneRelations = m_design.RelationContainer.OneToOneRelations;
            // Every one-to-one relation is scanned; the ones whose parent is this circuit
            // reference mark figures that belong to it.
            foreach (var relation in oneToOneRelations)
            {
                if (object.Equals(relation.Value.ParentRelationId, cr.Id))
                {
                    IFigure fgText = annotationLayer.FindFigure(relation.Key);
                    if (fgText != null)
                    {
                        // The child's own deletion steps are copied inline into this list instead
                        // of being nested as a composite.
                        AnnotationDeletion temp = new AnnotationDeletion(m_design, fgText);
                        executionItems.AddRange(temp.ExecutionItems);
                    }

                    // The same relation key is also looked up on the Others layer, so a child is
                    // handled on whichever of the two layers holds it.
                    IFigure fgPat = othersLayer.FindFigure(relation.Key);
                    if (fgPat != null)
                    {
                        IRelationContainer rel = m_design.RelationContainer;
                        executionItems.Add(new DeleteFigureOnLayerAction(fgPat, othersLayer, selectionService));
                        executionItems.Add(new DeleteOneToOneRelation(rel, fgPat.UniqueName));
                    }
                }

            }
            // A second tree update is queued after all deletions, with the same circuit name as
            // the first.
            if (m_tlcircuit != null)
            {
                UpdateCircuitTreeByAddCircuitAction updatecicuitTreebyadd = new UpdateCircuitTreeByAddCircuitAction(m_design, m_tlcircuit, cr.CircuitName);
                executionItems.Add(updatecicuitTreebyadd);

            }
        }
    }
}

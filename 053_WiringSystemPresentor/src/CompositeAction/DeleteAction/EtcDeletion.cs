/*
 * Queues the removal of an etc item: the annotation text figures tied to it, its one-to-one
 * relation, its EtcAssignment in the model and its figure on the Others layer. One id serves as
 * the figure name, the assignment id and the relation key. Text ids come from two places, the
 * one-to-one relation's annotation text ids and the one-to-many relation's connection ids. Both
 * sets are looked up on the annotation layer.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Core;
using Lemonade.Core.Action;
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction {
    public class EtcDeletion : CompositeAction {
        private string m_etcId;
        public EtcDeletion(IHarnessDesign design, IFigure etcFigure)
            : this(design, etcFigure.UniqueName) { }
        public EtcDeletion(IHarnessDesign design, WiringSystem.Model.BaseItem etcAssignment)
            : this(design, etcAssignment.Id) { }
        public EtcDeletion(IHarnessDesign design, string etcId)
            : base(design) {
            m_etcId = etcId;
        }
      
        public override IEnumerable<AbstractAction> ExecutionItems {
            get {
                var executionItems = new List<AbstractAction>();
                this.DeleteFigureAndModel(executionItems);
                return executionItems;
            }
        }
        private void DeleteFigureAndModel(List<AbstractAction> executionItems) {
            var lyr = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            var etcFig = lyr.FindFigure(m_etcId);
            var etcAssign = m_design.Document.PartAssignments.FindItem<EtcAssignment>(m_etcId);
            var rc = m_design.RelationContainer;
            var selSvc = m_design.Presentor.SelectionService;
            var o2rs = m_design.RelationContainer.OneToOneRelations;
            var o2ms = m_design.RelationContainer.OneToManyRelations;
            // The annotation texts are queued before the relation that lists them. The one-to-many
            // relation contributes texts only and is not itself deleted here.
            if (o2rs.ContainsKey(m_etcId)) {
                this.DeleteConnectionAnnotation(executionItems, o2rs[m_etcId].AnnotationTextIds);
                executionItems.Add(new DeleteOneToOneRelation(rc, o2rs[m_etcId]));
            }
            if (o2ms.ContainsKey(m_etcId)) {
                this.DeleteConnectionAnnotation(executionItems, o2ms[m_etcId].ConnectionIds);
            }
            executionItems.Add(new DeletePartAssignmentAction(m_design, etcAssign));
            // The figure is optional; when it is missing, the model and relation steps still run.
            if (etcFig != null) executionItems.Add(new DeleteFigureOnLayerAction(etcFig, lyr, selSvc));
        }
        private void DeleteConnectionAnnotation(List<AbstractAction> executionItems, IEnumerable<string> TextIds)
        {
            var lyr = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            var selSvc = m_design.Presentor.SelectionService;
            var rc = m_design.RelationContainer;
            foreach (var txtId in TextIds)
            {
                var fig = lyr.FindFigure(txtId);
                // Ids with no figure on the annotation layer are skipped, and so is their relation
                // deletion.
                if (fig != null)
                {
                    executionItems.Add(new DeleteFigureOnLayerAction(fig, lyr, selSvc));
                    executionItems.Add(new DeleteOneToOneRelation(rc, txtId));
                }
            }
        }

    }
}

/*
 * Deletes every circuit square-colour figure that shares a parent with the given one. The given id
 * is looked up in the one-to-one relations to get its parent id. Every relation with that same
 * parent is then scanned. Each key that names an annotation-layer figure tagged CircuitSqColor
 * gets a figure deletion and a relation deletion. The given figure is removed through this same
 * scan, provided it carries that tag.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Core;
using Lemonade.Core.Action;
// using Lemonade.Geometry; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;


namespace WiringSystem.Presentor.CompositeAction.DeleteAction
{
    public class CircuitSqColorDeletion : CompositeAction
    {
        private readonly string m_sqColorFigureId;
        public CircuitSqColorDeletion(IHarnessDesign design, IFigure sqColorFigure)
            : this(design, sqColorFigure.UniqueName) {
            m_design = design;
        }
        public CircuitSqColorDeletion(IHarnessDesign design, string sqColorFigureId)
            : base(design) {
                this.m_design = design;
                this.m_sqColorFigureId = sqColorFigureId;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get {
                var executionItems = new List<AbstractAction>();
                var annotationLayer = WiringSystem.Presentor.Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                var oneToOneRelation = m_design.RelationContainer.OneToOneRelations;
                var selectionService = m_design.Presentor.SelectionService;
                var relationContainer = m_design.RelationContainer;
                // The given id must have a one-to-one relation; its parent id is the key that
                // groups the sibling figures.
                var parentId = oneToOneRelation[m_sqColorFigureId].ParentRelationId;
                foreach (var pair in oneToOneRelation)
                {
                    if (pair.Value.ParentRelationId.Equals(parentId))
                    {
                        var fig = annotationLayer.FindFigure(pair.Key);
                        if (fig == null)
                        {
                            continue;
                        }

                        if (fig.Tag == null)
                        {
                            continue;
                        }

                        // Tags are compared by their string form, so any tag object whose ToString
                        // text matches the CircuitSqColor tag's text qualifies.
                        if (fig.Tag.ToString() == WiringSystem.Presentor.Helper.HarnessTags.CircuitSqColor.ToString())
                        {
                            executionItems.Add(new DeleteFigureOnLayerAction(fig, annotationLayer, selectionService));
                            executionItems.Add(new Lemonade.Core.Action.DeleteOneToOneRelation(relationContainer, fig.UniqueName));
                        }
                    }
                }
                return executionItems;
            }
        }
    }
}

/*
 * Adds a tape part as undoable steps: the part assignment, a figure scaled by three on the Others
 * layer and named with the assignment id, a relation tying that figure to its owner, and a fixing
 * entry on the owner node. If the assignment has option-expression content, a text for it is
 * placed at the figure's top-right corner on the annotation layer. That text is linked both to the
 * figure's relation and, through a relation of its own, to the assignment.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;
// using WiringSystem.Model.BaseModel; (no file declares this namespace)
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;
using System.Collections.Generic;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Topology;


namespace WiringSystem.Presentor.CompositeAction
{
    public class TapeCreation : CompositeAction
    {
        private PartAdditionInfo m_Pai;
        public TapeCreation(IHarnessDesign design,PartAdditionInfo pai) : base(design)
        {
            m_design = design;
            m_Pai = pai;
        }
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> executionItems = new List<AbstractAction>();
                ILayer editLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                ILayer otherLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

                var baseModel = m_Pai.AssignmentItem;
                executionItems.Add(new CreatePartAssignmentAction(m_design, baseModel));
                IFigure figure = m_Pai.AssignmentFigure;
                // Scales by 3 about the centre of the fit box, so the figure grows in place; with
                // a fit box centred at (10, 20), that point stays where it is.
                figure = figure.ScaleAt(3, new PointD(figure.FitBox.CenterX, figure.FitBox.CenterY));
                // Naming the figure with the assignment id lets the relations below refer to it by
                // that same id.
                figure.UniqueName = m_Pai.AssignmentItem.Id;
                CreateFigureOnLayerAction command = new CreateFigureOnLayerAction(figure, otherLayer,
                                                                                  m_design.Presentor.SelectionService);
                executionItems.Add(command);

                IRelationContainer container = m_design.RelationContainer;
                string ownerId = m_Pai.OwnerId;
                OneToOneRelation relation = new OneToOneRelation(figure.UniqueName) { ParentRelationId = ownerId };
                executionItems.Add(new CreateOneToOneRelation(container, relation));

                // The owner id is used both as the relation parent and as the id of the Node that
                // receives the fixing record, which holds the assignment id and category.
                var fixingNode = m_design.Document.Topologies.FindItem<Node>(ownerId);
                var fixingAction = new AddFixingOnTopologyAction(fixingNode,
                                                                 new AssignmentInfo(baseModel.Id,
                                                                                    baseModel.Category));
                executionItems.Add(fixingAction);

                if (!string.IsNullOrEmpty(m_Pai.AssignmentItem.OptionExpression.Content))
                {
                    PointD topRight = new PointD(figure.FitBox.Right, figure.FitBox.Top);
                    TextFigure textFigure = AnnoTextCreator.Option(m_design, topRight, m_Pai.AssignmentItem.OptionExpression.Content);
                    // The text's name is stored in the model so the option value is linked to the
                    // figure that displays it.
                    m_Pai.AssignmentItem.OptionExpression.AnnotationId = textFigure.UniqueName;
                    executionItems.Add(new  CreateFigureOnLayerAction(textFigure, editLayer, m_design.Presentor.SelectionService));
                    // The text is recorded as an annotation of the figure's relation, and it also
                    // gets its own relation whose parent is the assignment id, which is also the
                    // figure's name.
                    relation.AddAnnotation(textFigure.UniqueName);

                    var tRelation = new OneToOneRelation(textFigure.UniqueName)
                        {ParentRelationId = m_Pai.AssignmentItem.Id};
                    tRelation.AddAnnotation(textFigure.UniqueName);
                    executionItems.Add(new CreateOneToOneRelation(container, tRelation));
                }

                return executionItems;
            }
        }
    }
}

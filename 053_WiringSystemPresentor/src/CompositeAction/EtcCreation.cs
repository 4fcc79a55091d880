/*
 * Adds an ETC part assignment to the design together with its figure and up to three text
 * annotations, all as one list of undoable actions. The assignment model comes first, then its
 * figure on the Others layer, then a one-to-one relation tying it to its owner. Part number,
 * option and quantity texts are then each created at the origin, shifted next to the assignment
 * figure's fit box, placed on the Annotation layer, and given their own relation whose parent is
 * the assignment. Each annotation's unique name is also added to the assignment's relation. Every
 * read of ExecutionItems builds new text figures and relations.
 */
using Lemonade.Core;
using ZenbeNex;
using ZenbeNex.Kernel;
using WiringSystem.Presentor.Helper;
using WiringSystem.Model.PartAssignments;
using ZenbeNex.Command;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using System;

namespace WiringSystem.Presentor.CompositeAction
{
    public class EtcCreation : CompositeAction
    {
        private readonly PartAdditionInfo m_partaddtioninfo;

        public EtcCreation(IHarnessDesign design, PartAdditionInfo pai) : base(design)
        {
            m_partaddtioninfo = pai;
        }

        public override System.Collections.Generic.IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                System.Collections.Generic.List<AbstractAction> actions = new System.Collections.Generic.List<AbstractAction>()
                {
                    new SingleAction.CreatePartAssignmentAction(base.m_design, m_partaddtioninfo.AssignmentItem),
                };
                // The annotation steps below read etc directly, so they rely on AssignmentItem
                // being an EtcAssignment.
                EtcAssignment etc = m_partaddtioninfo.AssignmentItem as EtcAssignment;

                // An empty OwnerId means the assignment has no owner, and the relation is parented
                // to the assignment's own Id instead.
                string ownerAssginmentId = m_partaddtioninfo.OwnerId == "" ? m_partaddtioninfo.AssignmentItem.Id : m_partaddtioninfo.OwnerId;

                ILayer otherLayer = m_design.GetLayer(HarnessLayerType.Others);
                CreateFigureOnLayerAction assignmentFigureCreate = new CreateFigureOnLayerAction(m_partaddtioninfo.AssignmentFigure, otherLayer, m_design.Presentor.SelectionService);
                actions.Add(assignmentFigureCreate);

                OneToOneRelation assignmentRelation = new OneToOneRelation(m_partaddtioninfo.AssignmentItem.Id) { ParentRelationId = ownerAssginmentId };
                actions.Add(new Lemonade.Core.Action.CreateOneToOneRelation(base.m_design.RelationContainer, assignmentRelation));

                ILayer parentlayer = m_design.GetLayer(HarnessLayerType.Annotation);


                // All annotation offsets are measured from this fit box, taken before any text is
                // moved.
                IRectangle2D parentRect = m_partaddtioninfo.AssignmentFigure.FitBox;

                //Part Number
                TextFigure ETCNumText = AnnoTextCreator.PartNumber(m_design, new PointD(0, 0), etc.PartNumber);
                if (ETCNumText != null)
                {
                    // Puts the text's left edge on the parent's left edge and its top edge on the
                    // parent's bottom edge; e.g. parent Left 10, Bottom 50 and text Left 0, Top 3
                    // give an offset of (10, 47).
                    Vector2D offset_ETCNum = new Vector2D(parentRect.Left - ETCNumText.FitBox.Left, parentRect.Bottom - ETCNumText.FitBox.Top);
                    ETCNumText.Move(offset_ETCNum);
                    actions.Add(new CreateFigureOnLayerAction(ETCNumText, parentlayer, m_design.Presentor.SelectionService));
                    
                    OneToOneRelation wirenoRelation = new OneToOneRelation(ETCNumText.UniqueName) { ParentRelationId = m_partaddtioninfo.AssignmentItem.Id };
                    actions.Add(new Lemonade.Core.Action.CreateOneToOneRelation(base.m_design.RelationContainer, wirenoRelation));
                    assignmentRelation.AddAnnotation(ETCNumText.UniqueName);
                }

                //Option
                if (!string.IsNullOrEmpty(etc.OptionExpression.Content))
                {
                    TextFigure optionText = AnnoTextCreator.Option(m_design, new PointD(0, 0), etc.OptionExpression.Content);
                    if (optionText != null)
                    {
                        // Puts the text's left edge 2 units inside the parent's right edge and its
                        // bottom edge on the parent's top edge.
                        Vector2D offset_length = new Vector2D(parentRect.Right - (optionText.FitBox.Left + 2), parentRect.Top - optionText.FitBox.Bottom);
                        optionText.Move(offset_length);
                        actions.Add(new CreateFigureOnLayerAction(optionText, parentlayer, m_design.Presentor.SelectionService));
                        OneToOneRelation optionRelation = new OneToOneRelation(optionText.UniqueName) { ParentRelationId = m_partaddtioninfo.AssignmentItem.Id };
                        actions.Add(new Lemonade.Core.Action.CreateOneToOneRelation(base.m_design.RelationContainer, optionRelation));
                        assignmentRelation.AddAnnotation(optionText.UniqueName);
                    }
                }



                //Unit
                if (!string.IsNullOrEmpty(etc.Unit))
                {
                    // Only process "B" is shown in the label; e.g. Qty 2 and Unit "M" give "2M
                    // (B)" for process "B" and "2M" otherwise.
                    string lengthstring = etc.Process=="B" ? (etc.Qty + etc.Unit + " (" + etc.Process + ")") : (etc.Qty + etc.Unit) ;
                    TextFigure unitText = AnnoTextCreator.QTY(m_design, new PointD(0, 0), lengthstring);
                    if (unitText != null)
                    {
                        Vector2D offset_unit ;
                        // With a part number label, the quantity sits just right of it on the same
                        // bottom line; without one it starts at the parent's right edge, level
                        // with the parent's bottom.
                        if (ETCNumText != null)
                        {
                            offset_unit = new Vector2D(ETCNumText.FitBox.Right - unitText.FitBox.Left, ETCNumText.FitBox.Bottom - unitText.FitBox.Bottom);
                        }
                        else
                        {
                            offset_unit = new Vector2D(parentRect.Right - unitText.FitBox.Left, parentRect.Bottom - unitText.FitBox.Bottom);
                        }
                        unitText.Move(offset_unit);
                        actions.Add(new CreateFigureOnLayerAction(unitText, parentlayer, m_design.Presentor.SelectionService));
                        OneToOneRelation unitRelation = new OneToOneRelation(unitText.UniqueName) { ParentRelationId = m_partaddtioninfo.AssignmentItem.Id };
                        actions.Add(new Lemonade.Core.Action.CreateOneToOneRelation(base.m_design.RelationContainer, unitRelation));
                        assignmentRelation.AddAnnotation(unitText.UniqueName);
                    }
                }
                return actions;
            }
        }
    }
}

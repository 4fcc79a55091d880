/*
 * Swaps jig figures for a jig of another name as one composite command. Each given figure needs a
 * JigAssignment and a one-to-one relation to a node figure on the node layer. For each such figure
 * a new jig figure pair is fetched by name, the old jig is deleted, and the new one is created at
 * the old figure's pivot with its rotation angle and the Manual tag. The deletion actions for a
 * jig come before its creation actions.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using Lemonade.Mathmatics;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.CompositeAction.DeleteAction;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CompositeAction
{
    public class FBDJigChangeAction : CompositeAction
    {
        private List<IFigure> _jigFigures;
        private string _changejigName;

        public FBDJigChangeAction(IHarnessDesign design, List<IFigure> jigFigures, string changejigName)
            : base(design)
        {
            _jigFigures = jigFigures;
            _changejigName = changejigName;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                // An empty list returns null rather than an empty list, so callers must handle
                // null.
                if (_jigFigures.Count==0) return null;
                List<AbstractAction> actions = new List<AbstractAction>();
                ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                ILayer nodeLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
                var oneToOneRelations = m_design.RelationContainer.OneToOneRelations;
                foreach (var jigFigure in _jigFigures)
                {
                    JigAssignment jigAssignment = m_design.Document.PartAssignments.FindItem<JigAssignment>(jigFigure.UniqueName);
                    if (jigAssignment == null) continue;
                    if (oneToOneRelations.ContainsKey(jigFigure.UniqueName))
                    {
                        var relation = oneToOneRelations[jigFigure.UniqueName];
                        
                        // The relation's parent id is looked up only on the node layer; a jig
                        // whose node figure is not there is left unchanged.
                        IFigure nodeFigure = nodeLayer.FindFigure(relation.ParentRelationId);
                        if (nodeFigure == null) continue;
                        // A fresh figure pair is fetched for each jig, so every replacement gets
                        // its own figures; when none exists for the name, the old jig is kept.
                        var jigCompoundFigure = FBDHelper.GetJigFigureByJigName(m_design, _changejigName,false);
                        if (jigCompoundFigure == null) continue;
                        // The old jig is deleted by its assignment id against the Others layer.
                        HarnessItemDeletion<JigAssignment, Node> collection =
                            new HarnessItemDeletion<JigAssignment, Node>(m_design, layer, jigAssignment.Id);
                        actions.AddRange(collection.ExecutionItems);
                        if (jigCompoundFigure != null)
                        {
                            // The old figure must be a CompoundFigure; its pivot coordinates
                            // become the shift applied to the new figure, whose bound boxes are
                            // then recomputed.
                            Vector2D v = new Vector2D((jigFigure as CompoundFigure).PivotX, (jigFigure as CompoundFigure).PivotY);
                            jigCompoundFigure.SecondItem.Move(v);
                            jigCompoundFigure.SecondItem.SetBoundBoxes();
                            // The new jig takes over the old one's rotation angle and is attached
                            // to the same node figure.
                            FBDJigCreation jigAction = new FBDJigCreation(m_design, jigCompoundFigure.FirstItem, jigCompoundFigure.SecondItem, nodeFigure,
                            jigFigure.RotationAngle,HarnessTags.Manual);
                            actions.AddRange(jigAction.ExecutionItems);
                        }
                    }
                }
                return actions;
            }
        }
    }
}

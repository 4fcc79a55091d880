/*
 * Builds the undoable steps that attach a jig to a harness node. The getter turns the jig record
 * into a jig assignment and places the jig figure on the Others layer under the assignment's id,
 * rotating it first when an angle is given. It then relates that figure to the node figure and
 * registers a fixing on the matching topology node. All steps are appended to the list the caller
 * passed in, and the getter also returns that list.
 */
using WiringSystem.Model;
using System.Collections.Generic;
using WiringSystem.Model.Parts;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using WiringSystem.Presentor.SingleAction;
using Lemonade.Core;
using Lemonade.Core.Action;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Model.PartAssignments;
using Lemonade.Mathmatics;

namespace WiringSystem.Presentor.CompositeAction
{
    public class JigCreation : CompositeAction
    {
        /// <summary>
        /// This list belongs to the caller; the getter adds to it instead of building a new one.
        /// </summary>
        List<AbstractAction> _executionItems;

        Jig _jigDB;
        IFigure _jigF;
        Node _nodeM;
        IFigure _nodeF;
        private double _rotAngle;
        private PointD _rotatePt;
        public JigCreation(IHarnessDesign design, Jig jigDB, IFigure jigF, double rotAngle, Node nodeM, IFigure nodeF, PointD rotatePt,ref List<AbstractAction> executionItems)
            : base(design)
        {
            _executionItems = executionItems;
            _jigDB = jigDB;
            _jigF = jigF;
            _nodeM = nodeM;
            _nodeF = nodeF;
            _rotAngle = rotAngle;
            _rotatePt = rotatePt;
        }
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get {
                var otherLayer = m_design.GetLayer(HarnessLayerType.Others);
                var annoLayer = m_design.GetLayer(HarnessLayerType.Annotation);
                var oneToOneRelations = m_design.RelationContainer.OneToOneRelations;
                // Without a node figure nothing is added, and the caller's list is returned as it
                // was.
                if (_nodeF != null)
                {
                    var n = m_design.Document.Topologies.FindItem<Node>(_nodeF.UniqueName);
                    var jigAssignment = new JigAssignment() { Category = (int)ItemCategory.JigAssignment, JigSeries = _jigDB.Series, JigName = _jigDB.Name, ParentNodeid = _nodeF.UniqueName};

                    // Only a positive angle rotates the figure, about a copy of the given pivot.
                    // The angle is recorded on the figure either way.
                    if (_rotAngle > 0d)
                        _jigF = _jigF.RotateAt(_rotAngle, new PointD(_rotatePt.X, _rotatePt.Y));
                    _jigF.SetBoundBoxes();

                    _jigF.Category = (int)ItemCategory.JigAssignment;
                    _jigF.Tag = _jigDB.Name;
                    _jigF.RotationAngle = _rotAngle;

                    // The figure takes the assignment's id, so the relation and the fixing below
                    // refer to the jig by that same id.
                    _jigF.UniqueName = jigAssignment.Id;
                    _executionItems.Add(new CreatePartAssignmentAction(m_design, jigAssignment));

                    var jigF2 = _jigF;
                    CreateFigureOnLayerAction cf = new CreateFigureOnLayerAction(jigF2, otherLayer, m_design.Presentor.SelectionService);
                    _executionItems.Add(cf);

                    OneToOneRelation rel = new OneToOneRelation(jigF2.UniqueName, _nodeF.UniqueName, "");
                    _executionItems.Add(new CreateOneToOneRelation(m_design.RelationContainer, rel));

                    // The fixing is skipped when the node figure's name matches no topology node;
                    // the assignment, figure and relation are still queued.
                    if (n != null)
                    {
                        AddFixingOnTopologyAction act = new AddFixingOnTopologyAction(n, new AssignmentInfo(_jigF.UniqueName, _jigF.Category));
                        _executionItems.Add(act);
                    }
                }
                return _executionItems;
            }
        }
    }
}

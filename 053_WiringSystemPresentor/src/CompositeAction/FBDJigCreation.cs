/*
 * Builds the undoable steps that create a jig. The steps are a jig part assignment and the jig
 * figure on the Others layer. When a target node figure is given, the jig is also rotated about
 * that node, related to the node figure and recorded as a fixing on the matching topology node.
 * ExecutionItems only returns the list for the CompositeAction base to run, but while building it
 * the getter writes back to m_jigF and m_rotAngle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using ZenbeNex;
using Lemonade.Mathmatics;
using ZenbeNex.Command;
// using ZenbeNex.Command.Policy; (no file declares this namespace)
using ZenbeNex.CompoundCommand;
// using ZenbeNex.CompoundCommand.Policy; (no file declares this namespace)
using Lemonade.Core;
using Lemonade.Core.Action;
// using ZenbeNex.Figures.Splines; (no file declares this namespace)
// using ZenbeNex.Figures.Geometries; (no file declares this namespace)
using System.Windows.Forms;
// using ZenbeNex.Detail; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Model.Parts;
using WiringSystem.Model;
using WiringSystem.Model.Topology;
// using WiringSystem.Model.Circuits; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Presentor.Serialize; (no file declares this namespace)
using WiringSystem.Presentor.SingleAction;
// using WiringSystem.Presentor.Details; (no file declares this namespace)
// using WiringSystem.Presentor.Models; (no file declares this namespace)

namespace WiringSystem.Presentor.CompositeAction
{
    public class FBDJigCreation : CompositeAction
    {
        private Jig m_jigDB = new Jig();
        /// <summary>
        /// Jig figure. In the placed branch it is replaced by the rotated copy that RotateAt
        /// returns.
        /// </summary>
        private CompoundFigure m_jigF;
        /// <summary>
        /// Node figure the jig is placed on. Null means an unplaced jig, which gets no rotation, no
        /// relation and no fixing entry.
        /// </summary>
        private IFigure m_nodeF;
        /// <summary>
        /// Rotation in degrees. Before the SG step only values above zero are applied, and the
        /// final value is stored on the figure.
        /// </summary>
        private double m_rotAngle;
        /// <summary>
        /// Copied to the assignment's Alias only in the placed branch, and only when it is neither
        /// null nor empty.
        /// </summary>
        private string _inserttype;

        public FBDJigCreation(IHarnessDesign design, Jig jigDB, CompoundFigure jigF, IFigure nodeF, double rotAngle, string inserttype)
            : base(design)
        {
            m_jigDB = jigDB;
            m_jigF = jigF;
            m_nodeF = nodeF;
            m_rotAngle = rotAngle;
            _inserttype = inserttype;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                ILayer layerOthers = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                ILayer layerAnnotation = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);

                List<AbstractAction> actionList = new List<AbstractAction>();

                //jig의 위치가 결정된 경우
                if (m_nodeF != null)
                {
                    // Topology node whose name matches the node figure. It may be null, and then
                    // the fixing step is left out.
                    Node pn = m_design.Document.Topologies.FindItem<Node>(m_nodeF.UniqueName) as Node;

                    JigAssignment ja = new JigAssignment
                    {
                        Category = (int)ItemCategory.JigAssignment,
                        JigSeries = m_jigDB.Series,
                        JigName = m_jigDB.Name,
                        ParentNodeid = m_nodeF.UniqueName
                    };

                    if (!string.IsNullOrEmpty(_inserttype))
                        ja.Alias = _inserttype;

                    // Example: an angle of 0 with a name containing FSU becomes 90, so the next
                    // step rotates the figure by 90 degrees about the node's centre.
                    if (ja.JigName.Contains("FSU"))
                    {
                        m_rotAngle += 90;
                    }

                    if (m_rotAngle > 0)
                        m_jigF = m_jigF.RotateAt(m_rotAngle, new PointD(m_nodeF.FitBox.CenterX, m_nodeF.FitBox.CenterY)) as CompoundFigure;

                    // SG jigs are turned a further 180 degrees on top of any earlier rotation, and
                    // the stored angle is increased by the same amount.
                    if (ja.JigName.Contains("SG"))
                    {
                        m_jigF = m_jigF.RotateAt(180, new PointD(m_nodeF.FitBox.CenterX, m_nodeF.FitBox.CenterY)) as CompoundFigure;
                        // Math.Max stops a negative input from lowering the SG result. An input of
                        // -30 with no FSU skips the first rotation and stores 180, while 90 from
                        // an FSU name stores 270.
                        m_rotAngle = Math.Max(m_rotAngle, 0) + 180;
                    }

                    m_jigF.SetBoundBoxes();
                    m_jigF.Category = (int)ItemCategory.JigAssignment;
                    m_jigF.Tag = m_jigDB.Name;
                    m_jigF.RotationAngle = m_rotAngle;
                    // The figure shares the assignment's Id, which ties the figure, the relation
                    // and the fixing entry to the assignment.
                    m_jigF.UniqueName = ja.Id;

                    // The list runs in this order: assignment, figure, figure-to-node relation,
                    // then the fixing entry.
                    actionList.Add(new CreatePartAssignmentAction(m_design, ja));

                    CreateFigureOnLayerAction cof = new CreateFigureOnLayerAction(m_jigF, layerOthers, m_design.Presentor.SelectionService);
                    actionList.Add(cof);

                    OneToOneRelation OTOr = new OneToOneRelation(m_jigF.UniqueName, m_nodeF.UniqueName, "");
                    actionList.Add(new CreateOneToOneRelation(m_design.RelationContainer, OTOr));

                    //Fixing assignment information related to Node
                    if (pn != null)
                    {
                        // The fixing entry records the jig figure's name and category on the node.
                        AddFixingOnTopologyAction addFAction = new AddFixingOnTopologyAction(pn, new AssignmentInfo(m_jigF.UniqueName, m_jigF.Category));
                        actionList.Add(addFAction);
                    }
                }
                //jig의 위치가 결정되지 않은경우
                else if (m_nodeF == null)
                {
                    // Unplaced jig: ParentNodeid is empty, no Alias is set, and the figure keeps
                    // its current orientation, Tag and RotationAngle.
                    JigAssignment ja = new JigAssignment
                    {
                        Category = (int)ItemCategory.JigAssignment,
                        JigSeries = m_jigDB.Series,
                        JigName = m_jigDB.Name,
                        ParentNodeid = ""
                    };

                    m_jigF.SetBoundBoxes();
                    m_jigF.Category = (int)ItemCategory.JigAssignment;
                    m_jigF.UniqueName = ja.Id;

                    actionList.Add(new CreatePartAssignmentAction(m_design, ja));

                    CreateFigureOnLayerAction cof = new CreateFigureOnLayerAction(m_jigF, layerOthers, m_design.Presentor.SelectionService);
                    actionList.Add(cof);
                }
                return actionList;
            }
        }
    }
}

/*
 * Builds the undoable steps that add a part assignment to a topology item of type T and show its
 * figure at a selected node. The getter queues, in order, the assignment model, a one-to-one
 * relation whose parent is the owner id, the fixing entry on the topology item found by that owner
 * id, and creation of a copy of the assignment figure on the Others layer. In FBD designs the copy
 * is centred on the node by its insert point and turned to the segment's direction; otherwise it
 * is shifted by the distance between the original and the selected node. The figure is also added
 * to the view directly while the list is built, before any queued action runs.
 */
using System;
using System.Collections.Generic;
using ZenbeNex.Kernel;
using WiringSystem.Presentor.CreationTool;
using ZenbeNex.Command;
using ZenbeNex;
// using Lemonade.CategoryHelper; (no file declares this namespace)
using Lemonade.Core;
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Presentor.Helper;
// using WiringSystem.LayoutDesign.ViewUI.ItemList; (no file declares this namespace)
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Topology;
using WiringSystem.Model.PartAssignments;
using GuiLabs.Undo;
// using WiringSystem.Model.Acronym; (no file declares this namespace)
// using WiringSystem.Model.Cores; (no file declares this namespace)
using WiringSystem.Model;
using WiringSystem.Presentor.Controller;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.CompositeAction;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
// using Lemonade.Relation; (no file declares this namespace)
// using WiringSystem.Presentor.MultiAction; (no file declares this namespace)


namespace WiringSystem.Presentor.Controller.CompositeAction
{
    public class PartAdditionOnMarkingtape<T> : WiringSystem.Presentor.CompositeAction.CompositeAction where T : TopologyItem
    {
        #region Property

        private readonly PartAdditionInfo _mPai;
        private readonly IFigure _mSelNodeFigure;
        private readonly IFigure _mOrgNodeFigure;
        /// <summary>
        /// Read only in the FBD branch; if it is not a line segment the angle stays 0 and the part
        /// is not rotated.
        /// </summary>
        private IFigure _segF;

        #endregion

        #region constructor

        public PartAdditionOnMarkingtape(IHarnessDesign design, PartAdditionInfo pai, IFigure selNodeFigure, IFigure orgNodeFigure, IFigure segF)
            : base(design)
        {
            _mPai = pai;
            _mSelNodeFigure = selNodeFigure;
            _mOrgNodeFigure = orgNodeFigure;
            _segF = segF;
        }

        #endregion

        #region Override

        public override IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
        {
            get
            {
                List<GuiLabs.Undo.AbstractAction> acts = new List<GuiLabs.Undo.AbstractAction>();
                BaseItem ai = _mPai.AssignmentItem;
                acts.Add(new CreatePartAssignmentAction(m_design, ai));
                // The relation names only the assignment id and hangs under the owner through its
                // parent relation id.
                var addRelAction = new global::Lemonade.Core.Action.CreateOneToOneRelation(m_design.RelationContainer
                                                                                , new OneToOneRelation(ai.Id)
                                                                                    {
                                                                                        ParentRelationId = _mPai.OwnerId
                                                                                    });
                acts.Add(addRelAction);

                var category = _mPai.AssignmentItem.Category;
                // Found by the owner id with the type argument T, so T must match the owner's
                // topology type.
                var topology = m_design.Document.Topologies.FindItem<T>(_mPai.OwnerId);
                var act4 =
                    new AddFixingOnTopologyAction(topology
                                                  ,
                                                  new AssignmentInfo(ai.Id, category));
                acts.Add(act4);

                var g = _mPai.AssignmentFigure as CompoundFigure;
                // The moves and rotation below act on the figure returned by Copy, which takes the
                // assignment id and category.
                var f = _mPai.AssignmentFigure.Copy();
                f.UniqueName = ai.Id;
                f.Category = category;
                if (m_design.Category.Equals("FBD"))
                {
                    var angle = 0.0;

                    if (_segF is ILineSegment)
                    {
                        var  ls = _segF as ILineSegment;
                        // Direction from the first end point to the second, e.g. from (0, 0) to
                        // (0, 5).
                        angle = GeometryUtil.GetAngle(ls.X1, ls.Y1, ls.X2, ls.Y2);
                    }

                    var center = FBDHelper.GetInsertPoint(g);

                    // Brings the insert point onto the node centre: node centre (50, 30) and
                    // insert point (10, 5) give a move of (40, 25).
                    f.Move(new Vector2D(_mSelNodeFigure.FitBox.CenterX - center.X, _mSelNodeFigure.FitBox.CenterY - center.Y));
                    // The rotation pivots on the node centre, and f is replaced by the figure
                    // RotateAt returns.
                    f = f.RotateAt(angle, new PointD(_mSelNodeFigure.FitBox.CenterX, _mSelNodeFigure.FitBox.CenterY));

                    f.SetBoundBoxes();
                }
                else
                {
                    // Keeps the figure's offset from the original node: original centre (20, 20)
                    // and selected centre (35, 10) give a move of (15, -10).
                    f.Move(new Vector2D(_mSelNodeFigure.FitBox.CenterX - _mOrgNodeFigure.FitBox.CenterX, _mSelNodeFigure.FitBox.CenterY - _mOrgNodeFigure.FitBox.CenterY));
                }
                
                // Set again because the FBD branch may have replaced f with the rotated figure.
                f.UniqueName = ai.Id;
                var layer = (AppHelper.GetLayer(m_design, HarnessLayerType.Others));
                var act5 = new CreateFigureOnLayerAction(f, layer, m_design.Presentor.SelectionService);
                acts.Add(act5);
                // Runs during the read of ExecutionItems rather than when the queued creation
                // executes, and each read adds the figure again.
                m_design.Presentor.View.AddVisibleFigure(f, 3);

                return acts;
            }
        }

        #endregion Override
    }
}

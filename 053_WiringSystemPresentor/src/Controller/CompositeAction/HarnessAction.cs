/*
 * Holds undoable editing actions and small value holders for harness drawings. ChangeFigureAction
 * swaps one figure for another under the same unique name and category. It works on a layer when
 * one is given, and on a figure container otherwise; undo reverses the swap.
 * PartAdditionOnCrosstape builds an ordered list of sub-actions that attach a part assignment to a
 * topology item. It creates the assignment, relates it to its host, registers it as a fixing on
 * the host, and then places a copy of its figure at the selected node on the Others layer.
 * FBDTubeCreationInfo and PartOnMultiSegmentInfo only hold values set by their callers.
 */
using System.Collections.Generic;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.Controller.CompositeAction
{
    public class PartOnMultiSegmentInfo
    {
        public MultiSegmentLocationAssignment PartAssignment { get; set; }
        public ISegmentAttacher SegmentAttacherChecker { get; set; }
    }

    /// <summary>
    /// Replaces a figure with another one under the same identity, so anything that looks the
    /// figure up by unique name finds the replacement.
    /// </summary>
    public class ChangeFigureAction : GuiLabs.Undo.AbstractAction
    {
        private BaseLayerFigureAction _oldBaseAction;
        private BaseLayerFigureAction _newBaseAction;

        private BaseFigureAction _oldA;
        private BaseFigureAction _newA;
        private readonly ISelectionService _selSvc;
        private readonly string _id;
        private bool _existController;

        /// <summary>
        /// The new figure takes the original's unique name and category before either wrapper is
        /// built, so both wrappers address the same id. A non-null lyr selects the layer-based
        /// pair; otherwise the container-based pair is built with fc, which defaults to null.
        /// </summary>
        public ChangeFigureAction(IFigure originFigure, IFigure newFigure, ILayer lyr, ISelectionService selSvc,IFigureContainer fc = null)
        {
            _selSvc = selSvc;
            // Save figure name and category
            _id = originFigure.UniqueName;
            newFigure.UniqueName = originFigure.UniqueName;
            newFigure.Category = originFigure.Category;

            if (lyr != null) _oldBaseAction = new BaseLayerFigureAction(originFigure, lyr, selSvc);
            else _oldA = new BaseFigureAction(originFigure,fc,selSvc);

            if(lyr !=null) _newBaseAction = new BaseLayerFigureAction(newFigure, lyr, selSvc);
            else _newA= new BaseFigureAction(newFigure, fc, selSvc);
        }

        protected override void ExecuteCore()
        {
            _existController = _selSvc.FigureControllers.ContainsKey(_id);
            // The constructor fills only one of the two pairs, so only one branch runs. The old
            // figure is deleted before the new one is added because both share the same unique
            // name.
            if (_oldBaseAction != null)
            {
                _oldBaseAction.DeleteFigure();
                _newBaseAction.AddFigure();
            }
            if(_oldA != null)
            {
                _oldA.DeleteFigure();
                _newA.AddFigure();
            }
        }

        protected override void UnExecuteCore()
        {
            _existController = _selSvc.FigureControllers.ContainsKey(_id);
            // Mirrors ExecuteCore in reverse: the replacement is removed and the original is
            // restored.
            if (_newBaseAction != null)
            {
                _newBaseAction.DeleteFigure();
                _oldBaseAction.AddFigure();
            }
            if(_newA != null)
            {
                _newA.DeleteFigure();
                _oldA.AddFigure();
            }
        }

    }

    public class FBDTubeCreationInfo
    {
        /// <summary>
        /// Only the points are kept from the pairs; their figure items are dropped.
        /// </summary>
        public FBDTubeCreationInfo(Pair<PointD, IFigure> from, Pair<PointD, IFigure> to, LayoutUIInfo layoutinfo)
        {
            LayoutInfo = layoutinfo;
            FPoint = from.FirstItem;
            TPoint = to.FirstItem;
        }
        public FBDTubeCreationInfo(PointD fromP, PointD toP, LayoutUIInfo layoutinfo)
        {
            LayoutInfo = layoutinfo;
            FPoint = fromP;
            TPoint = toP;
        }
        /// <summary>
        /// Neither constructor sets these two properties; callers fill them in later.
        /// </summary>
        public Segment Segment { get; set; }
        public IFigure SegmentFigure { get; set; }

        public LayoutUIInfo LayoutInfo { get; set; }
        public PointD FPoint { get; set; }
        public PointD TPoint { get; set; }
    }

    /// <summary>
    /// T is the topology type of the host item, which is looked up by the assignment's OwnerId.
    /// </summary>
    public class PartAdditionOnCrosstape<T> : WiringSystem.Presentor.CompositeAction.CompositeAction
    where T : WiringSystem.Model.Topology.TopologyItem
    {
        private readonly WiringSystem.Presentor.CompositeAction.PartAdditionInfo _mPai;
        private readonly IFigure _mSelNodeFigure;
        private IFigure _segF;

        public PartAdditionOnCrosstape(IHarnessDesign design, WiringSystem.Presentor.CompositeAction.PartAdditionInfo pai) : base(design)
        {
            _mPai = pai;
        }
        /// <summary>
        /// This overload also supplies the selected node figure and the segment figure that
        /// ExecutionItems uses to place the part.
        /// </summary>
        public PartAdditionOnCrosstape(IHarnessDesign design, WiringSystem.Presentor.CompositeAction.PartAdditionInfo pai,IFigure selNodeFigure,IFigure segF)
            : base(design)
        {
            _mPai = pai;
            _mSelNodeFigure = selNodeFigure;
            _segF= segF;
        }

        public override IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
        {
            get
            {
                // The list is rebuilt on every read. The assignment comes first because the
                // relation, the fixing and the figure name all refer to its Id.
                var items = new List<GuiLabs.Undo.AbstractAction>();
                var partAssignment = _mPai.AssignmentItem;
                items.Add(new CreatePartAssignmentAction(m_design, partAssignment));

                var cR = m_design.RelationContainer;
                var hostId = _mPai.OwnerId;
                // The assignment is the child in the relation, and the host item is its parent.
                var rel = new OneToOneRelation(partAssignment.Id) { ParentRelationId = hostId };
                items.Add(new CreateOneToOneRelation(cR, rel));

                int cat = _mPai.AssignmentItem.Category;
                var owner = m_design.Document.Topologies.FindItem<T>(hostId);

                var fixingTopologyAct = new AddFixingOnTopologyAction(owner, new Model.PartAssignments.AssignmentInfo(partAssignment.Id, cat));
                items.Add(fixingTopologyAct);

                var cf = this._mPai.AssignmentFigure as CompoundFigure;
                var cfg = this._mPai.AssignmentFigure.Copy();
                cfg.Category = cat;
                if (m_design.Category.Equals("FBD"))
                {
                    // The rotation angle comes from the segment figure's endpoints when it is a
                    // line; otherwise it stays 0.
                    double angle = 0;
                    var _ole = _segF as ILineSegment;
                    if (_ole != null)
                        angle = GeometryUtil.GetAngle(_ole.X1, _ole.Y1, _ole.X2, _ole.Y2);

                    // The copy is first moved so that its insert point lands on the node centre,
                    // then rotated about that centre. Example: a node centre of (10,5) and an
                    // insert point of (2,1) give a move of (8,4).
                    PointD insertPoint = FBDHelper.GetInsertPoint(cf);
                    cfg.Move(new Vector2D(_mSelNodeFigure.FitBox.CenterX-insertPoint.X,_mSelNodeFigure.FitBox.CenterY-insertPoint.Y));
                    cfg = cfg.RotateAt(angle, new PointD(_mSelNodeFigure.FitBox.CenterX, _mSelNodeFigure.FitBox.CenterY));
                    cfg.SetBoundBoxes();
                }
                else
                {
                    // Outside FBD there is no rotation, and the offset centres the original
                    // figure's fit box on the node.
                    cfg.Move(new Vector2D(_mSelNodeFigure.FitBox.CenterX - this._mPai.AssignmentFigure.FitBox.CenterX,
                    _mSelNodeFigure.FitBox.CenterY - this._mPai.AssignmentFigure.FitBox.CenterY));                
                }              
                // The figure is named after the assignment Id so it matches the relation and the
                // fixing.
                cfg.UniqueName = partAssignment.Id;
                var lyr = Helper.AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                var createcf = new CreateFigureOnLayerAction(cfg, lyr, this.m_design.Presentor.SelectionService);
                items.Add(createcf);

                // This runs immediately on each read of the property and is not one of the
                // returned actions.
                m_design.Presentor.View.AddVisibleFigure(cfg,3);

                return items;
            }
        }
    }
}

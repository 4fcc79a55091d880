using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using DevExpress.XtraTreeList;
using Lemonade;
using ZenbeNex.Kernel;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Util;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Controller;
using WiringSystem.Presentor.Symbol;
// using WiringSystem.Presentor.ViewCreator; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// center strip split joint of dragging action. Part for concrete dragging action
    /// </summary>
    class JointMoveStrategy : IStrategy
    {
        #region Fields

        /// <summary>
        /// the harness design
        /// </summary>
        private readonly IHarnessDesign m_design;

        /// <summary>
        /// the segment service used to get all segment data
        /// </summary>
        private readonly ISegmentController m_segmentController;

        /// <summary>
        /// the controller of figure
        /// </summary>
        private readonly IFigureController m_controller;

        /// <summary>
        /// original line segment
        /// </summary>
        private ILineSegment m_ols;

        /// <summary>
        /// Goal line segment
        /// </summary>
        private ILineSegment m_gls;

        /// <summary>
        /// the move vector
        /// </summary>
        private readonly Vector2D m_mv;

        /// <summary>
        /// the segment figure
        /// </summary>
        private IFigure m_segFigure;

        /// <summary>
        /// the joint figure
        /// </summary>
        private IFigure m_jntFigure;

        /// <summary>
        /// the gearstep figure
        /// </summary>
        private IFigure m_gstFigure;
        #endregion

        #region Constructor
        /// <summary>
        /// the constructor of JointMoveStrategy
        /// </summary>
        /// <param name="design">the harness design object</param>
        /// <param name="mv">the move vector of dragging action</param>
        /// <param name="jntFigure">the joint figure</param>
        /// <param name="gstFigure">the gearstep figure</param>
        /// <param name="segFigure">the segment figure</param>
        /// <param name="ols">the original line segment</param>
        /// <param name="gls">the goal line segment</param>
        public JointMoveStrategy(IHarnessDesign design, Vector2D mv, IFigure jntFigure,
            IFigure gstFigure, IFigure segFigure, ILineSegment ols, ILineSegment gls)
        {
            // Only the design, move vector, figures and the two segments are stored; the segment
            // controller and figure controller are never assigned here, so they stay null.
            m_design = design;
            m_mv = mv;
            m_segFigure = segFigure;
            m_jntFigure = jntFigure;
            m_gstFigure = gstFigure;

            m_ols = ols;
            m_gls = gls;
        }
        #endregion

        #region IStrategy Members

        /// <summary>
        /// 打jiont实体
        /// </summary>
        public void Run()
        {
            // m_controller is never assigned, so the joint figure passed to the constructor is
            // always the one used.
            if(m_controller!=null) m_jntFigure = m_controller.Figure;

            ILayer annoLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            Segment seg = m_design.Document.Topologies.FindItem<Segment>(m_segFigure.UniqueName);

            // Dropping onto the same line segment is a no-op, so no deletion or re-creation is
            // queued.
            if (GeometryUtil.AreEqual(m_ols, m_gls))
            {
                return;
            }
            ISelectionService selService = m_design.Presentor.SelectionService;
            // The creator is built before a missing goal segment is filled in below, so it
            // receives a null goal segment in that case.
            SegmentOnPartFigureCreator creator = new SegmentOnPartFigureCreator(m_design, m_ols, m_gls, m_jntFigure as CompoundFigure,
                HarnessSymbolFactory.Create(m_segFigure.Category));
            // A null goal segment falls back to the segment line nearest the virtual length text;
            // the begin coordinates it returns are not used.
            if (m_gls == null)
            {
                int beginX = 0, beginY = 0;
                m_gls = AppHelper.GetLineSegmentNearVirtualLengthTxt(m_design, m_segFigure, seg, ref beginX, ref beginY);
            }
            double rotation = SegmentOnTextCreator.GetTextRotationAngleOnSegment(m_gls);

            var jnt = m_design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(m_jntFigure.UniqueName);
            // Without a strip split joint assignment under the figure's name nothing is queued, so
            // the old joint is left untouched.
            if (jnt == null) return;
            var newjnt = new StripSplitJointAssignment()
            {
                MainCircuit = jnt.MainCircuit,
                IsUltraSonicMelting = jnt.IsUltraSonicMelting,
                Name = jnt.Name,
                OptionExpression = jnt.OptionExpression,
                ShrinkTubeCode=jnt.ShrinkTubeCode,
                MaterialList = jnt.MaterialList,
                LeftJointInfo = jnt.LeftJointInfo,
                RightJointInfo=jnt.RightJointInfo,
            };
            //To support switching the arrow of SplitJoint
            if (isJointSwitching(m_segFigure, m_ols, m_gls))
            {
                // The joint sides follow the segment's point order, so moving against that order
                // swaps left and right to keep each circuit on its side.
                newjnt.LeftJointInfo = jnt.RightJointInfo;
                newjnt.RightJointInfo = jnt.LeftJointInfo;
            }

            // Deletion actions are queued before creation actions, so on mouse up the old joint is
            // removed before the copy is added, and both run as undoable steps.
            var del = new ConnectorDeletion(m_design, m_jntFigure.UniqueName, null);
            foreach (AbstractAction action in del.ExecutionItems)
            {
                selService.AfterMouseUpActions.Add(action);
            }

            var names = new List<string>();
            // Left and right circuit names are read from the old joint and are unaffected by the
            // swap above.
            names.AddRange(jnt.LeftJointInfo.CircuitNames);
            names.AddRange(jnt.RightJointInfo.CircuitNames);
            // Circuits come from the old joint's connector model because the new assignment is not
            // yet in the document.
            var circuits = FindHelper.GetCircuitModelMapByConnectorModel(m_design, jnt).Values.ToList<CircuitReference>();

            var mapInfo = creator.GetRotateInfo();
            var circleGpFig = m_gstFigure as CompoundFigure;
            PointD refPoint = new PointD();
            // The first polyline in the gearstep group supplies the reference point; if there is
            // none, the symbol is placed at the default PointD.
            foreach (var figure in circleGpFig.Figures)
            {
                PolylineFigure polyline = figure as PolylineFigure;
                if (polyline == null) continue;
                refPoint = polyline.GetPointAt(0);
                break;
            }
            // The symbol is sized by one grid step in X and Y of the sheet.
            PointD size = new PointD(m_design.SheetInformation.GridStepX, m_design.SheetInformation.GridStepY);
            SymbolCreationInfo info = new SymbolCreationInfo(refPoint, size);
            var MainSymbol = new CenterStripJointSymbol(info);

            PartAdditionInfo par = new PartAdditionInfo(m_segFigure.UniqueName, newjnt, null);
            CenterStripJointCreator<Segment> cr = new CenterStripJointCreator<Segment>(m_design, par,  MainSymbol, 
                circuits,m_gls, refPoint);
            // Creation actions run after the deletion actions queued above.
            foreach (AbstractAction action in cr.ExecutionItems)
            {
                selService.AfterMouseUpActions.Add(action);
            }
        }


        /// <summary>
        /// To check whether we need to switch the joint model data information.
        /// If the selected segment switches, then left Joint and right joint information should switch.
        /// </summary>
        /// <param name="segFig">segment figure before/after changing</param>
        /// <param name="ols">origin segment </param>
        /// <param name="gls">goal segmnet</param>
        /// <returns></returns>
        private bool isJointSwitching(IFigure segFig,ILineSegment ols,ILineSegment gls)
        {
            // Returns true when the origin and goal segments run in opposite directions relative
            // to the segment's point order.
            IPolyPoint polyPoint = AppHelper.GetPolyPoint(segFig);
            bool isOls = isSameArrow(polyPoint, ols);
            bool isGls = isSameArrow(polyPoint, gls);

            // Equal results mean both segments point the same way along the polyline, so no swap
            // is needed.
            return !(isOls == isGls);
        }

        /// <summary>
        /// To judge the lineSegment whether is equal to normal symbol arrow begins.
        /// </summary>
        /// <param name="pp">polyPoint of segment figure</param>
        /// <param name="seg">line segment to compare</param>
        /// <returns></returns>
        private bool isSameArrow(IPolyPoint pp, ILineSegment seg)
        {
            int indexFirst = 0;
            int indexSecond = 0;
            // The endpoints are first put in a fixed left-to-right order, so the segment's own
            // stored direction does not affect the result.
            PointD ps = new PointD(seg.X1, seg.Y1);
            PointD pe = new PointD(seg.X2, seg.Y2);
            PointD p1 = (isFirstIsLeft(ps, pe) ? ps : pe);
            PointD p2 = (isFirstIsLeft(ps, pe) ? pe : ps);

            // Points match within a tolerance of 0.0001. If the same point appears more than once,
            // the last matching index wins.
            for (int i = 0; i < pp.NumOfPoints; i++)
            {
                if (GeometryUtil.AreEqual(pp.Points[i], p1, 0.0001))
                    indexFirst = i;
                if (GeometryUtil.AreEqual(pp.Points[i], p2, 0.0001))
                    indexSecond = i;
            }
            // If neither endpoint is found, both indexes stay 0 and the result is false.
            return (indexFirst < indexSecond);
        }

        /// <summary>
        /// To judge whether the first line is left, and the second is right
        /// </summary>
        /// <param name="p_1">first end point</param>
        /// <param name="p_2">second end point</param>
        /// <returns></returns>
        private bool isFirstIsLeft(PointD p_1,PointD p_2)
        {
            // Vertical lines are ordered by Y instead of X. For example, (2,5) and (2,1) put (2,1)
            // first.
            if (p_1.X == p_2.X)
            {
                return p_1.Y < p_2.Y;
            }
            else
            {
                return p_1.X < p_2.X;
            }
        }
        #endregion

    }
}

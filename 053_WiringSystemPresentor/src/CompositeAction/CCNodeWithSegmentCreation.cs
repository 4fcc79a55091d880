/*
 * Builds the undoable steps that place a figure at a chosen node, turned to follow a segment, and
 * link it to that node. The ExecutionItems getter looks up the segment model by the segment
 * figure's unique name and finds both of its node figures on the node layer. It then moves and
 * rotates _figure, replacing the field with the rotated result, and queues a figure creation plus
 * a one-to-one relation to the node. When the second constructor supplies a list, the actions are
 * appended to that caller's list instead of a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex;
using WiringSystem.Presentor.Helper;
using GuiLabs.Undo;
using ZenbeNex.Command;
using Lemonade.Core.Action;
using ZenbeNex.Kernel;
using WiringSystem.Model.Topology;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
// using Lemonade.CategoryHelper; (no file declares this namespace)
// using WiringSystem.Presentor.MultiAction; (no file declares this namespace)
using WiringSystem.Model;
using Lemonade.Core;
using Lemonade;
using WiringSystem.Presentor.CreationTool;
using ZenbeNex.Controller;

namespace WiringSystem.Presentor.CompositeAction
{
    public class CCNodeWithSegmentCreation : CompositeAction
    {
        #region Property

        private IFigure _nodeF;
        private IFigure _segmentF;
        private  IFigure _figure;
        private double _angleGap;
        private double _yGap;
        /// <summary>
        /// When set, the getter adds to this same list object and returns it, so the caller's list
        /// grows with each read.
        /// </summary>
        private List<AbstractAction> _executionItems = null;

        #endregion Property

        #region Constructor

        public CCNodeWithSegmentCreation(IHarnessDesign design, IFigure figure, IFigure nodeF, IFigure segmentF, double angleGap, double yGap)
            : base(design)
        {
            _nodeF = nodeF;
            _segmentF = segmentF;
            _figure = figure;
            _angleGap = angleGap;
            _yGap = yGap; 
        }

        public CCNodeWithSegmentCreation(IHarnessDesign design, IFigure figure, IFigure nodeF, IFigure segmentF, double angleGap, double yGap, ref List<AbstractAction> executionItems)
            : base(design)
        {
            _nodeF = nodeF;
            _segmentF = segmentF;
            _figure = figure;
            _angleGap = angleGap;
            _yGap = yGap;
            _executionItems = executionItems;
        }

        #endregion Constructor

        #region Override

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                // Read before the move and rotation so it can be set again on the figure that
                // RotateAt returns.
                var tag = _figure.Tag;
                List<AbstractAction> exeActions = new List<AbstractAction>();
                if(_executionItems != null)
                    exeActions = _executionItems;
                var layer = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
                var sg = m_design.Document.Topologies.FindItem<Segment>(_segmentF.UniqueName);
                var startNodeF = layer.FindFigure(sg.StartNodeId);
                var endNodeF = layer.FindFigure(sg.EndNodeId);
                // After the swap, endNodeF is the chosen node and startNodeF the far one, so the
                // angle runs from the far node toward the chosen node; if the chosen node matches
                // neither end, the order stays as stored.
                if(_nodeF.UniqueName.Equals(startNodeF.UniqueName))
                {
                     UsefulUtil.Swap(ref startNodeF, ref endNodeF);
                }
                // The segment direction minus the gap, e.g. a direction of 90 with _angleGap 10
                // gives 80.
                var angle = GeometryUtil.GetAngle(startNodeF.FitBox.CenterX, startNodeF.FitBox.CenterY, endNodeF.FitBox.CenterX, endNodeF.FitBox.CenterY) - _angleGap;
                // Centres the figure horizontally on the node and drops its bottom edge to _yGap
                // below the node centre: node centre (10, 20), figure centre X 4, bottom 5, _yGap
                // 2 gives vector (6, 13), so the bottom ends at 18.
                var vector = new Vector2D(_nodeF.FitBox.CenterX - _figure.FitBox.CenterX, (_nodeF.FitBox.CenterY - _figure.FitBox.Bottom) - _yGap);
                //moving figure from orginal position to node position
                _figure.Move(vector);
                // Rotation pivots on the node centre, so the offset set by the move turns with the
                // segment.
                _figure = _figure.RotateAt(angle, new PointD(_nodeF.FitBox.CenterX, _nodeF.FitBox.CenterY));
                _figure.Tag = tag;
                CreateFigureAction createColorCap = new CreateFigureAction(_figure, m_design.Presentor.FigureContainer, m_design.Presentor.SelectionService, -1);
                exeActions.Add(createColorCap);
                OneToOneRelation oneToOne = new OneToOneRelation((_figure).UniqueName, _nodeF.UniqueName, "");
                exeActions.Add(new CreateOneToOneRelation(m_design.RelationContainer, oneToOne));
                // Each read moves and rotates _figure again and adds a further pair of actions.
                return exeActions;
            }
        }


        #endregion Override
    }
}

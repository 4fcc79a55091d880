/*
 * Controls a node circle in the MFG topology and hands most editing to specialised topology tools.
 * With exactly one figure selected, Update builds a rotation arrow for each segment glued to the
 * node, keyed by segment id. Mouse down either enables a node move or, on an arrow, swaps the
 * presentor's controller to RotateTopologyTool. Pressing M or J switches to the move or merge
 * tool. A drag on a movable node switches to ChangeSegmentLengthTool. Replacing
 * Presentor.Controller passes all later events to the new tool.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using System.Drawing;

using GuiLabs.Undo;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.View;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;

using CommPackage;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Update;

using Connectivity = CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Controller
{
    public class MFGNodeController : BaseCircuitController, ISegmentConstraint
    {
        /// <summary>
        /// The constructor asserts that the figure is an ICircle; Redraw reads this circle's
        /// centre.
        /// </summary>
        private readonly ICircle m_orgNodeCircle;
        private readonly CircleFigure m_selectNodeFigure;
        private readonly Pen m_selectPen;

        private bool _canControlNode = false;

        /// <summary>
        /// Arrow figures keyed by schematic segment id; a segment glued more than once keeps only
        /// its last arrow.
        /// </summary>
        Dictionary<string, IFigure> _connectedSegmentRotateArrows = new Dictionary<string, IFigure>();

        public MFGNodeController(ICircuitDesign design, IFigure figure) : base(design, figure)
        {
            m_orgNodeCircle = figure as ICircle;

            Debug.Assert(m_orgNodeCircle != null);
            // The highlight ring's radius is 1.2 times the node's, for example 5 gives 6. Its
            // centre is set again on each Redraw.
            m_selectNodeFigure = new CircleFigure(0, 0, m_orgNodeCircle.Radius * 1.2f);
            m_selectPen = GraphicsFactory.GetPen("Node");
            m_selectPen.Color = Color.Red;
            m_selectPen.Width = 2;
        }


        #region For Design

        public override void SetRelationControllers()
        {

        }
        #endregion

        public override void Initialize()
        {
            base.Initialize();

            _canControlNode = false;
        }

        public override void Update()
        {
            // Cleared first, so arrows from an earlier selection never stay on screen.
            _connectedSegmentRotateArrows.Clear();

            int count = _design.Presentor.SelectionService.SelectionFigures.Count;

            if (count == 1)
            {
                //SchmConnectivity만 사용한다.
                Connectivity.SchmConn schmconn = FindQueries.Schm(_design, Figure);

                if (schmconn == null)
                {
                    MessageBox.Show("node error");
                }
                else
                {
                    ILayer topologyLayer = AppHelper.GetLayer(_design, MfgLayerCategory.Segment.ToString());

                    ICircle circle = Figure as ICircle;
                    double circleSize = 1.0;

                    if (circle != null)
                    {
                        circleSize = circle.Radius;
                    }

                    // The arrow size is the node radius times 4.5, for example radius 2 gives 9. A
                    // non-circle figure uses 4.5.
                    circleSize *= 4.5;

                    //선택된 Node와 연결된 Glue들 --> find Link topologyElement
                    foreach (GluePoint gluepoint in schmconn.GluePoints)
                    {
                        foreach (GlueElement glueElement in gluepoint.Glueiers)
                        {
                            string schmSegmentId = glueElement.SchemSegmentId;

                            // MfgTopology에 Node에 연결된 Figure를 찾아서 회전 방향 arrow를 그릴 준비를 한다.
                            PointType pointType = glueElement.GluePointType;
                            // The segment is looked up in the MFG Segment layer by its schematic
                            // id.
                            ILineSegment lineSegment = topologyLayer.FindFigure(schmSegmentId) as ILineSegment;

                            IFigure rotationArrow = EditHelper.GetRotationDirectionArrow(pointType, lineSegment, circleSize, 8);

                            if (_connectedSegmentRotateArrows.ContainsKey(schmSegmentId))
                            {
                                _connectedSegmentRotateArrows[schmSegmentId] = rotationArrow;
                            }
                            else
                            {
                                _connectedSegmentRotateArrows.Add(schmSegmentId, rotationArrow);
                            }
                        }
                    }
                }
            }
            else
            {
                _connectedSegmentRotateArrows.Clear();
            }
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            this.Initialize();

            if (IsNotSizeControlling)
            {
                //마우스가 NODE위에 있을 경우
                if (Figure.HitTest(hitInfo, View.ViewHandler))
                {
                    Connectivity.SchmConn schmConn = FindQueries.Schm(_design, Figure.UniqueName);

                    //단일선택이고 중복된 MFG가 아닌 경우에만 이동하도록 한다.
                    if (_design.Presentor.SelectionService.SelectionFigures.Count == 1
                        && schmConn.OnlyOneGlueElement)
                    {
                        _canControlNode = true;
                        CanBodyMove = true;
                    }
                    else
                    {
                        CanBodyMove = false;
                    }
                }
                else  // arrow를 눌렀는지 확인한다.
                {

                    bool selectedArrow = false;
                    string selectedItemId = "";

                    // selectedItemId holds the key of the last arrow examined, so after the break
                    // it names the arrow that was hit.
                    foreach (KeyValuePair<string, IFigure> keyValue in _connectedSegmentRotateArrows)
                    {
                        selectedItemId = keyValue.Key;
                        IFigure figure = keyValue.Value;

                        // The pixel point is converted to logical coordinates so it can be
                        // compared with the arrow's polygon points.
                        double xPosition = _design.Presentor.View.ViewHandler.XPixelToPosition(e.X);
                        double yPosition = _design.Presentor.View.ViewHandler.YPixelToPosition(e.Y);

                        if (GeometryUtil.IsPointInPolygon(xPosition, yPosition, (figure as IPolyPoint).Points))
                        {
                            selectedArrow = true;
                            break;
                        }
                    }

                    if (selectedArrow == true)          // controller 변경
                    {
                        Connectivity.SchmConn selectedSchm = FindQueries.Schm(_design, this.Figure);
                        Connectivity.SchmConn selectedSegmentSchm = FindQueries.Schm(_design, selectedItemId);

                        _design.Presentor.Controller = new Edit.MFG.RotateTopologyTool(_design, selectedSchm, selectedSegmentSchm);
                        //마우스 오버 효과가 바로 나타나도록 하기 위해 DynamicView를 업데이트합니다. cur -> dynamic
                        _design.Presentor.View.UpdateDynamicView();
                    }
                }
            }
        }
        public override void OnKeyDown(KeyEventArgs e)
        {
            // select node 의 갯수가 5개를 초과할 경우 현재의 keyDown은 실행하지 않는다.
            int selectCount = _design.Presentor.SelectionService.SelectionFigures.Count;
            // Six or more selected figures ignore the key; five still work.
            if (5 < selectCount) return;

            if (e.KeyCode == Keys.M)
            {
                _design.Presentor.Controller = new Edit.MFG.MoveTopologyTool(_design, Figure);
                _design.Presentor.View.UpdateDynamicView();
            }
            if (e.KeyCode == Keys.J)
            {
                _design.Presentor.Controller = new Edit.MFG.MergeTopologyTool(_design, Figure);
                _design.Presentor.View.UpdateDynamicView();
            }
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered) return;
            if (CircuitControlAgent.FreezeSegmentConstraint) return;

            if (CanBodyMove)
            {
                Connectivity.SchmConn schmConn = FindQueries.Schm(_design, Figure.UniqueName);

                //단일선택이고 중복된 MFG가 아닌 경우에만 이동하도록 한다.
                bool canMove = false;

                // The same single-selection and one-glue-element conditions as mouse down are
                // checked again before the tool switch.
                if (_design.Presentor.SelectionService.SelectionFigures.Count == 1
                    && schmConn.OnlyOneGlueElement)
                    canMove = true;

                if (!canMove) return;

                //하나만 있는 Glueier를 찾는다.
                GlueElement glueElement = null;

                // The result comes from the last glue point: counts [2,1] give that point's
                // element, [1,2] give null, and a last point with zero glueiers keeps the earlier
                // value.
                foreach (GluePoint gluepoint in schmConn.GluePoints)
                {
                    if (gluepoint.Glueiers.Count == 1)
                        glueElement = gluepoint.Glueiers[0];

                    if (gluepoint.Glueiers.Count > 1)
                        glueElement = null;
                }

                if (glueElement == null) return;

                var schmSegmentId = glueElement.SchemSegmentId;
                PointType pointType = glueElement.GluePointType;

                _design.Presentor.Controller =
                        new Edit.MFG.ChangeSegmentLengthTool(_design, schmSegmentId, pointType);

                _design.Presentor.View.UpdateDynamicView();
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // Node actions are only added when the press on the node allowed control.
            if (_canControlNode) AddNodeActions();
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString()) MigrateNodeAction();
        }

        public override void Redraw(Graphics graphics)
        {
            // The centre is re-synced on each redraw, so the ring follows the node as it moves.
            m_selectNodeFigure.CenterX = m_orgNodeCircle.CenterX;
            m_selectNodeFigure.CenterY = m_orgNodeCircle.CenterY;

            m_selectNodeFigure.HighlightDraw(graphics, this.View.ViewHandler, m_selectPen, _brush);

            // A copy is scaled three times about the same centre, so a second, larger ring is
            // drawn without changing the highlight figure.
            IFigure figure = m_selectNodeFigure.Copy().ScaleAt(3, new PointD(m_selectNodeFigure.CenterX, m_selectNodeFigure.CenterY));
            figure.HighlightDraw(graphics, this.View.ViewHandler, m_selectPen, _brush);

            //node 등을 graphics를 이용하여 그린다.
            foreach (IFigure arrow in _connectedSegmentRotateArrows.Values)
            {
                arrow.HighlightDraw(graphics, this.View.ViewHandler, m_selectPen, _brush);
            }

            if (IsControllingTriggered)
            {
                _ghostFigure.HighlightDraw(graphics, this.View.ViewHandler, _ghostPen, _brush);
            }
        }

        /// <summary>
        /// Always reports true for ISegmentConstraint.
        /// </summary>
        public bool Triggered
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Tests the ghost centre plus the one-tick offset, for example ghost (10,10) with offset
        /// (1,0) tests (11,10). It returns false as soon as any segment controller can update
        /// neither its start nor its end point, and controllers that are not segment controllers
        /// are skipped.
        /// </summary>
        private bool CanMoveNode(IEnumerable<IFigureController> segmentControllers)
        {
            IFigureMoveOffset offset = _selService.FigureMoveOffset;
            double xOffset = offset.OneTickGridLogicalMovementX;
            double yOffset = offset.OneTickGridLogicalMovementY;

            ICircle node = _ghostFigure as ICircle;
            double testX = node.CenterX + xOffset;
            double testY = node.CenterY + yOffset;

            PointD node_moved_point = new PointD(testX, testY);
            bool canMove = true;

            foreach (IFigureController controller in segmentControllers)
            {
                ISegmentController subController = controller as ISegmentController;
                if (subController != null)
                {
                    if (!subController.CanUpdateStartPointByNode(node_moved_point) &&
                         !subController.CanUpdateEndPointByNode(node_moved_point))
                    {
                        canMove = false;
                        break;
                    }
                }
            }

            return canMove;
        }

        /// <summary>
        /// A grid action is added only when actions are allowed and the body was moving.
        /// </summary>
        private void AddNodeActions()
        {
            if (CanAddAction)
            {
                if (CanBodyMove)
                {
                    // 시작 라인 반드시 있어야 함!!!
                    AddGridAction();
                }
            }
        }

        private void MigrateNodeAction()
        {
        }
    }
}

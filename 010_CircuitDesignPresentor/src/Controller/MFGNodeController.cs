/*
 * Controls a selected node circle: it draws a red highlight, shows rotation arrows for the
 * segments glued to the node, and passes input on to other topology tools. Update rebuilds the
 * arrow map from the node's glue points, but only while exactly one figure is selected. Redraw and
 * OnMouseDown both read that map. A press on an arrow switches to RotateTopologyTool. A press on
 * the node itself sets the flags that let OnMouseMove switch to ChangeSegmentLengthTool and let
 * OnMouseUp record a grid action. The M and J keys switch to the move and merge tools.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using ZenbeNex;
using ZenbeNex.BaseKernel;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Edit.MFG;
using System.Collections;
using System.Xml.Linq;
using CircuitDesignPackage.Entity.Factory;
using CircuitDesignPackage.Document.XmlModel.Action.Figure;

namespace CircuitDesignPresentor.Controller
{
    public class MFGNodeController : BaseCircuitController, ISegmentConstraint
    {
        /// <summary>
        /// The node figure this controller was built for. Redraw copies its centre into the
        /// highlight circle on every draw.
        /// </summary>
        readonly ICircle m_orgNodeCircle;
        /// <summary>
        /// A highlight circle 1.2 times the node radius. It is created at the origin and moved onto
        /// the node in Redraw.
        /// </summary>
        readonly CircleFigure m_selectNodeFigure;
        /// <summary>
        /// Pen used for the highlight rings and arrows. The pen returned by GraphicsFactory is
        /// recoloured to red and widened to 2 in place.
        /// </summary>
        readonly Pen m_selectPen;

        /// <summary>
        /// Set only by a press on the node while the node qualifies for length control. OnMouseUp
        /// reads it, and Initialize clears it.
        /// </summary>
        bool _canControlNode = false;
        /// <summary>
        /// Rotation arrow figures keyed by glued segment id. Update fills the map, and Redraw and
        /// the arrow hit test in OnMouseDown read it.
        /// </summary>
        Dictionary<string, IFigure> _connectedSegmentRotateArrows = new Dictionary<string, IFigure>();

        public MFGNodeController(ICircuitDesign design, IFigure figure) : base(design, figure)
        {
            m_orgNodeCircle = figure as ICircle;
            Debug.Assert(m_orgNodeCircle != null);
            m_selectNodeFigure = new CircleFigure(0, 0, m_orgNodeCircle.Radius * 1.2f);
            m_selectPen = GraphicsFactory.GetPen("Node");
            m_selectPen.Color = Color.Red;
            m_selectPen.Width = 2;
        }
        
        public override void SetRelationControllers()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // OnMouseDown calls Initialize first, so every press starts without node control until
            // the hit test grants it again.
            _canControlNode = false;
        }

        public override void Update()
        {
            int count = _design.Presentor.SelectionService.SelectionFigures.Count;

            // Arrows are shown for a single selection only. With any other count the map is
            // emptied, so Redraw draws no arrows and a press cannot hit one.
            if (count == 1)
            {
                var node = FindQueries.Schm(_design, Figure);
                if (node == null)
                {
                    // If no node matches the figure, the user sees a message box and the arrows
                    // from the previous update stay as they were.
                    MessageBox.Show("node error");
                    return;
                }

                var glueLayer = AppHelper.GetLayer(_design, MfgLayerCategory.GluePoints.ToString());
                var circle = Figure as ICircle;
                double radius = 1;
                if (circle != null)
                {
                    radius = circle.Radius;
                }

                // The arrow distance scales with the node radius. For example, a radius of 2 gives
                // 9. A figure that is not a circle uses 1, which gives 4.5.
                radius *= 4.5;
                foreach (var gluePoint in node.GluePoints)
                {
                    foreach (GlueElement element in gluePoint.Glueiers)
                    {
                        var id = element.SchemSegmentId;
                        var type = element.GluePointType;

                        var segmentSchm = glueLayer.FindFigure(id) as ILineSegment;

                        var arrows = EditHelper.GetRotationDirectionArrow(type, segmentSchm, radius, 8);
                        // A segment glued at more than one glue point is keyed once, so the last
                        // arrow computed for it replaces the earlier ones.
                        if (_connectedSegmentRotateArrows.ContainsKey(id))
                        {
                            _connectedSegmentRotateArrows[id] = arrows;
                        }
                        else
                        {
                            _connectedSegmentRotateArrows.Add(id, arrows);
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
            Initialize();

            // While a size change is being controlled, the press is ignored apart from the reset
            // done by Initialize.
            if (IsNotSizeControlling == false)
                return;

            if (Figure.HitTest(hitInfo, View.ViewHandler))
            {
                var node = FindQueries.Schm(_design, Figure.UniqueName);
                // Body movement needs a single selection and a node with only one glue element.
                // Otherwise body movement is switched off for this press.
                if (_design.Presentor.SelectionService.SelectionFigures.Count == 1 && node.OnlyOneGlueElement)
                {
                    _canControlNode = true;
                    CanBodyMove = true;
                }
                else
                {
                    CanBodyMove = false;
                }
            }
            else
            {
                bool isArrowHit = false;
                string firstSchmId = "";

                // Arrows are tested in dictionary order and the first hit wins. firstSchmId holds
                // the key of the arrow that was hit, and it is only used when isArrowHit is true.
                foreach (var pair in _connectedSegmentRotateArrows)
                {
                    firstSchmId = pair.Key;
                    var arrow = pair.Value;
                    double hitX = _design.Presentor.View.ViewHandler.XPixelToPosition(e.X);
                    double hitY = _design.Presentor.View.ViewHandler.YPixelToPosition(e.Y);
                    if (GeometryUtil.IsPointInPolygon(hitX, hitY, (arrow as IPolyPoint).Points))
                    {
                        isArrowHit = true;
                        break;
                    }
                }

                if (isArrowHit)
                {
                    var node = FindQueries.Schm(_design, Figure);
                    var firstSchm = FindQueries.Schm(_design, firstSchmId);
                    // Assigning a new presenter controller passes all further input to the rotate
                    // tool.
                    _design.Presentor.Controller = new RotateTopologyTool(_design, node, firstSchm);
                    _design.Presentor.View.UpdateDynamicView();
                }
            }
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            // Each key is checked on its own. One key event has one KeyCode, so at most one tool
            // replaces this controller.
            if (e.KeyCode == Keys.M)
            {
                _design.Presentor.Controller = new MoveTopologyTool(_design, Figure);
                _design.Presentor.View.UpdateDynamicView();
            }

            if (e.KeyCode == Keys.J)
            {
                _design.Presentor.Controller = new MergeTopologyTool(_design, Figure);
                _design.Presentor.View.UpdateDynamicView();
            }
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered)
                return;

            if (CircuitControlAgent.FreezeSegmentConstraint)
                return;

            // CanBodyMove is decided on mouse down. The single-selection and one-glue-element test
            // is repeated here against the current selection.
            if (CanBodyMove)
            {
                var node = FindQueries.Schm(_design, Figure.UniqueName);
                bool isChangeSegmentLengthEnabled = false;
                if (_design.Presentor.SelectionService.SelectionFigures.Count == 1 && node.OnlyOneGlueElement)
                    isChangeSegmentLengthEnabled = true;

                if (isChangeSegmentLengthEnabled == false)
                    return;

                // element ends as the only glue element of the last glue point that has exactly
                // one. A later glue point with more than one resets it to null, and an empty glue
                // point leaves it unchanged. For counts [1, 2] the result is null. For [2, 1] it
                // is the second point's element.
                GlueElement element = null;
                foreach (var gluePoint in node.GluePoints)
                {
                    if (gluePoint.Glueiers.Count == 1)
                        element = gluePoint.Glueiers[0];
                    if (gluePoint.Glueiers.Count > 1)
                        element = null;
                }

                if (element == null) return;
                var id = element.SchemSegmentId;
                var type = element.GluePointType;
                // Drag handling passes to the length tool for the found segment and glue point
                // type.
                _design.Presentor.Controller = new ChangeSegmentLengthTool(_design, id, type);
                _design.Presentor.View.UpdateDynamicView();
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
           // A grid action is recorded only when the press granted node control.
           if(_canControlNode) AddNodeActions();

           if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.MFGroup.ToString()) 
               MigrateNodeAction();
        }

        public override void Redraw(Graphics graphics)
        {
            m_selectNodeFigure.CenterX = m_orgNodeCircle.CenterX;
            m_selectNodeFigure.CenterY = m_orgNodeCircle.CenterY;
            ((BaseFigure)m_selectNodeFigure).HighlightDraw(graphics, View.ViewHandler, m_selectPen, _brush);
            // A copy scaled 3 times about the same centre gives an outer ring of 3.6 times the
            // node radius. The highlight circle itself is left unchanged.
            IFigure selectNodeBigFigure = ((BaseFigure)m_selectNodeFigure).Copy().ScaleAt(3,
                new PointD(m_selectNodeFigure.CenterX, m_selectNodeFigure.CenterY));
            selectNodeBigFigure.HighlightDraw(graphics, View.ViewHandler, m_selectPen, _brush);

            foreach (var arrow in _connectedSegmentRotateArrows.Values)
            {
                arrow.HighlightDraw(graphics, View.ViewHandler, m_selectPen, _brush);
            }

            // The ghost figure is drawn only while a control operation is in progress.
            if (IsControllingTriggered)
            {
                _ghostFigure.HighlightDraw(graphics, View.ViewHandler, _ghostPen, _brush);
            }
        }

        /// <summary>
        /// Always reports true for ISegmentConstraint.
        /// </summary>
        public bool Triggered
        {
            get { return true; }
        }

        /// <summary>
        /// Tests the ghost centre moved by one grid tick. The result is false at the first segment
        /// controller that can move neither its start point nor its end point to that spot.
        /// Controllers that are not segment controllers are skipped, and an empty sequence gives
        /// true.
        /// </summary>
        private bool CanMoveNode(IEnumerable<IFigureController> segmentControllers)
        {
            IFigureMoveOffset offset = _selService.FigureMoveOffset;
            double ofsX = offset.OneTickGridLogicalMovementX;
            double ofsY = offset.OneTickGridLogicalMovementY;

            var circle = _ghostFigure as ICircle;
            double newCenterX = circle.CenterX + ofsX;
            double newCenterY = circle.CenterY + ofsY;
            var newNode = new PointD(newCenterX, newCenterY);

            bool result = true;
            foreach (var figureCtl in segmentControllers)
            {
                ISegmentController segmentCtl = figureCtl as ISegmentController;
                if (segmentCtl != null)
                {
                    if (segmentCtl.CanUpdateStartPointByNode(newNode) ||
                        segmentCtl.CanUpdateEndPointByNode(newNode)) continue;
                    result = false;
                    break;
                }
            }

            return result;
        }

        private void AddNodeActions()
        {
            if (CanAddAction)
            {
                // Both conditions must hold before AddGridAction records the move.
                if (CanBodyMove)
                {
                    AddGridAction();
                }
            }
        }

        private void MigrateNodeAction()
        {
            
        }
    }
}

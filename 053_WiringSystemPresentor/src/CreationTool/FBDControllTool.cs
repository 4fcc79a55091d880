/*
 * Rotates a branch of the harness drawing about a pivot node as the mouse moves, then commits the
 * new geometry as one undoable transaction. The constructor takes the pivot node and segment and
 * walks the topology from the segment's far end. It collects the reachable nodes and segments plus
 * their fixed connectors, and makes working copies of their figures. Each mouse move turns the
 * pointer's travel around a circle centered on the pivot into an angle step, rotates the copies by
 * it and redraws them highlighted, leaving the originals untouched. A left click applies one last
 * step and records original-to-copy geometry changes, together with the queued label and
 * protection mark moves.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using WiringSystem.Model.Task; (no file declares this namespace)
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using GuiLabs.Undo;
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Presentor.AnnotationHelper; (no file declares this namespace)

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// Interactive rotate tool. All work is done on copied figures held in the copy maps; the
    /// document only changes inside the transaction built in OnMouseDown.
    /// </summary>
    public class FBDControllTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Highlight pens, set up once in the constructor and used only by Redraw: yellow-green for
        /// the copies, red for the ghost circle and a wider red pen for segments with more than one
        /// property.
        /// </summary>
        private readonly Pen m_HilightPen;
        private readonly Pen m_HilightCirclePen;
        private readonly Pen m_HilightVirtualLengthPen;
        /// <summary>
        /// Angle step for the current event only, not the total rotation since the tool started.
        /// MoveBranch rotates the copies by it, and the copies keep what earlier steps did.
        /// </summary>
        private double m_angle;
        /// <summary>
        /// Pivot point (with nodePtX), the fit box center of the original pivot node. It is set
        /// only by CreateCircle, so it stays at zero unless exactly one node and one segment were
        /// passed in.
        /// </summary>
        private double nodePtY;
        private double nodePtX;
        /// <summary>
        /// Pointer position in CAD coordinates for this event; m_oldMovePoint holds the one the
        /// previous angle step was measured from.
        /// </summary>
        private PointD m_movePoint = new PointD();
        private PointD m_oldMovePoint = new PointD();
        /// <summary>
        /// Radius of the rotation circle, the length of the pivot segment as computed in
        /// CreateCircle.
        /// </summary>
        private double m_distance;
        /// <summary>
        /// Model nodes and segments of the branch, keyed by id. The keys are also the figure names
        /// looked up in the layers.
        /// </summary>
        private Dictionary<string, Node> m_nodeMap;
        private Dictionary<string, Segment> m_segmentMap;
        /// <summary>
        /// Connector figures fixed to branch nodes, keyed by assignment id. They are rotated
        /// together with the nodes.
        /// </summary>
        private Dictionary<string, IFigure> m_connectorMap;
        /// <summary>
        /// Working copies of the original figures, using the same keys as m_nodeMap, m_segmentMap
        /// and m_connectorMap. MoveBranch moves only these.
        /// </summary>
        private Dictionary<string, IFigure> m_copyNodeFigureMap;
        private Dictionary<string, IFigure> m_copySegmentFigureMap;
        private Dictionary<string, IFigure> m_copyConnectorFigureMap;
        /// <summary>
        /// Guide circle drawn around the pivot. It stays null when CreateCircle finds no single
        /// node and segment, and Redraw checks for that.
        /// </summary>
        private ICircle m_ghostCircle;
        private Dictionary<string, Segment> m_segmentCopyModelMap;
        /// <summary>
        /// Label and protection mark moves from the latest MoveBranch. Each call replaces the list,
        /// so only the last step's moves are committed.
        /// </summary>
        private List<AbstractAction> m_afterActions = new List<AbstractAction>();

        #region Constructor

        /// <summary>
        /// The order matters: the pivot comes first, SearchAllBranchNodesSegments fills the model
        /// maps that CopyNodesAndSegments iterates, and MoveBranch needs the copies, the pivot and
        /// m_angle to be set.
        /// </summary>
        public FBDControllTool(IHarnessDesign design, IDictionary<string, IFigure> nodeFigures, IDictionary<string, IFigure> segmentFigures)
            : base(design)
        {
            // Sets the pivot, the radius and the ghost circle, but only when exactly one node and
            // one segment are given.
            CreateCircle(nodeFigures, segmentFigures);
            // Uses the first entry of each dictionary, so both must hold at least one figure.
            SearchAllBranchNodesSegments(nodeFigures, segmentFigures);
            CopyNodesAndSegments();
            // Seeds m_oldMovePoint with the far end of the pivot segment, so the first mouse move
            // measures its angle from there.
            SetInitialAngleAndPoints(nodeFigures, segmentFigures);
            // SetInitialAngleAndPoints leaves m_angle at zero, so this call moves no node. It only
            // rebuilds the copied segments from the copied node centers and prepares the label
            // and protection mark moves.
            MoveBranch();

            // Each pen is fetched by name and then given a semi-transparent color (alpha 80) and a
            // width; the line pens also get round caps.
            m_HilightPen = GraphicsFactory.GetPen("SegmentHilightPen");
            m_HilightPen.Color = Color.FromArgb(80, Color.YellowGreen);
            m_HilightPen.Width = 5;
            m_HilightPen.StartCap = LineCap.Round;
            m_HilightPen.EndCap = LineCap.Round;

            m_HilightCirclePen = GraphicsFactory.GetPen("CircleHilightPen");
            m_HilightCirclePen.Color = Color.FromArgb(80, Color.Red);
            m_HilightCirclePen.Width = 5;

            m_HilightVirtualLengthPen = GraphicsFactory.GetPen("VirtualLengthHilightPen");
            m_HilightVirtualLengthPen.Color = Color.FromArgb(80, Color.Red);
            m_HilightVirtualLengthPen.Width = 10;
            m_HilightVirtualLengthPen.StartCap = LineCap.Round;
            m_HilightVirtualLengthPen.EndCap = LineCap.Round;

            // Draws the dynamic layer once, so the highlighted copies and the ghost circle show
            // before the mouse moves.
            Design.Presentor.View.UpdateDynamicView();
        }
        #endregion

        #region IController

        /// <summary>
        /// Commit step. It takes one more angle step up to the click point and then records one
        /// geometry change per copied figure. The recorded actions are the label and protection
        /// moves queued by that last MoveBranch and original-to-copy changes for every node,
        /// connector and segment.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            // A right click does nothing, and the tool stays active.
            if (e.Button == MouseButtons.Right)
            {

            }
            else
            {
                ViewUtil.ConvertToCadCoord(Design.Presentor.View, e.Location, ref m_movePoint);

                // Both pointer positions are turned into angles on the pivot circle. The
                // difference is the rotation since the last event: for example 0.80 now and 0.50
                // before gives m_angle 0.30.
                double angle = GeometryUtil.GetCircularRotateAngle(nodePtX, nodePtY, m_distance, m_movePoint.X, m_movePoint.Y);
                double oldAngle = GeometryUtil.GetCircularRotateAngle(nodePtX, nodePtY, m_distance, m_oldMovePoint.X, m_oldMovePoint.Y);
                m_angle = angle - oldAngle;

                // The click point becomes the base for any later step.
                m_oldMovePoint.X = m_movePoint.X;
                m_oldMovePoint.Y = m_movePoint.Y;

                // Brings the copies up to the click position and rebuilds m_afterActions for this
                // final geometry.
                MoveBranch();

                List<IAction> actionList = new List<IAction>();

                foreach (KeyValuePair<string, Node> pair in m_nodeMap)
                {
                    // The node layer is looked up on each pass. The original figure is found by
                    // the same id used as the key in the copy map.
                    ILayer layer = AppHelper.GetLayer(Design, HarnessLayerType.Node);
                    IFigure orignalNode = layer.FindFigure(pair.Key);

                    // Walks the copy map to match keys. Because both maps were filled from
                    // m_nodeMap, each node gets exactly one action.
                    foreach (KeyValuePair<string, IFigure> pair2 in m_copyNodeFigureMap)
                    {
                        if (pair.Key == pair2.Key)
                        {
                            IFigure copyNode = pair2.Value;
                            ChangeGeometryAction act = new ChangeGeometryAction(orignalNode, copyNode);
                            actionList.Add(act);
                        }

                    }
                }

                // Connectors use the Others layer, the same layer FindAllNodesAndSegments searched
                // to collect them.
                foreach (KeyValuePair<string, IFigure> pair in m_connectorMap)
                {
                    ILayer layer = AppHelper.GetLayer(Design, HarnessLayerType.Others);
                    IFigure orignalNode = layer.FindFigure(pair.Key);

                    foreach (KeyValuePair<string, IFigure> pair2 in m_copyConnectorFigureMap)
                    {
                        if (pair.Key == pair2.Key)
                        {
                            IFigure copyNode = pair2.Value;
                            ChangeGeometryAction act = new ChangeGeometryAction(orignalNode, copyNode);
                            actionList.Add(act);
                        }

                    }
                }

                // Segments use their copies as MoveBranch last rebuilt them from the end node
                // centers.
                foreach (KeyValuePair<string, Segment> pair in m_segmentMap)
                {
                    ILayer layer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);
                    IFigure orignalSegment = layer.FindFigure(pair.Key);

                    foreach (KeyValuePair<string, IFigure> pair2 in m_copySegmentFigureMap)
                    {
                        if (pair.Key == pair2.Key)
                        {
                            IFigure copySegment = pair2.Value;
                            ChangeGeometryAction act = new ChangeGeometryAction(orignalSegment, copySegment);
                            actionList.Add(act);
                        }

                    }
                }

                // Label and protection mark moves go last, after the figures they belong to.
                actionList.AddRange(m_afterActions);

                // Records every action inside one transaction, so a single undo reverts the whole
                // rotation.
                using (Transaction.Create(Design.ActionManager))
                {
                    foreach (IAction act in actionList)
                    {
                        Design.ActionManager.RecordAction(act);
                    }
                }

                // Repaints with the committed geometry and hands control back to selection mode,
                // which ends this tool.
                Design.Presentor.View.RenderAll(true);
                Design.Presentor.View.RestoreSelectionMode();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Live preview. It measures the angle step since the last event, rotates the copies by it
        /// and refreshes the dynamic view. The document is not touched.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            Debug.WriteLine("Move on FBDControllerTool");

            ViewUtil.ConvertToCadCoord(Design.Presentor.View, e.Location, ref m_movePoint);

            double angle = GeometryUtil.GetCircularRotateAngle(nodePtX, nodePtY, m_distance, m_movePoint.X, m_movePoint.Y);
            double oldAngle = GeometryUtil.GetCircularRotateAngle(nodePtX, nodePtY, m_distance, m_oldMovePoint.X, m_oldMovePoint.Y);

            // For example, a pointer angle going from 1.20 to 1.10 gives a step of -0.10, which
            // turns the branch back by that much.
            m_angle = angle - oldAngle;

            Debug.WriteLine("Rot angle : " + m_angle);

            // Stores the point the next step is measured from. Without it each move would repeat
            // the rotation from the previous base.
            m_oldMovePoint.X = m_movePoint.X;
            m_oldMovePoint.Y = m_movePoint.Y;
            MoveBranch();

            Design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void Update()
        {
        }

        /// <summary>
        /// Paints the preview: the copied nodes, segments and connectors, then the ghost circle,
        /// then the original segments that carry more than one property.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            foreach (IFigure figure in m_copyNodeFigureMap.Values)
            {
                figure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_HilightPen, null);
            }
            foreach (IFigure figure in m_copySegmentFigureMap.Values)
            {
                figure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_HilightPen, null);
            }
            foreach (IFigure figure in m_copyConnectorFigureMap.Values)
            {
                figure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_HilightPen, null);
            }


            // Casting a null reference gives null, which the next check handles.
            IFigure ghostBranchFigure = (IFigure)m_ghostCircle;
            if (ghostBranchFigure != null)
                ghostBranchFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_HilightCirclePen, null);

            // These highlights use the original figures' positions, not the rotated copies, and
            // are drawn with the wide red pen.
            foreach (Segment segment in m_segmentMap.Values)
            {
                Segment targetSegment = Design.Document.Topologies.FindItem<Segment>(segment.Id);
                ILayer layer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);
                IFigure orignalSegment = layer.FindFigure(segment.Id);
                IFigure highlightSegment = orignalSegment.Copy();
                // Only segments whose model has more than one property are marked.
                if (targetSegment.Properties.Count > 1)
                {
                    highlightSegment.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_HilightVirtualLengthPen, null);
                }
            }
        }
        #endregion

        #region private function

        /// <summary>
        /// Sets the base point for angle measurement to the far end of the first segment figure,
        /// measured from the first node figure's center. The two angles are computed the same way,
        /// so m_angle ends up zero.
        /// </summary>
        private void SetInitialAngleAndPoints(IDictionary<string, IFigure> nodeFigures, IDictionary<string, IFigure> segmentFigures)
        {
            List<IFigure> copyNodes = new List<IFigure>(nodeFigures.Values);
            List<IFigure> copySegments = new List<IFigure>(segmentFigures.Values);

            PointD gcenterPoint = new PointD(0, 0);
            PointD movePointD = new PointD(0, 0);

            // If the first node figure is not a circle, the center stays at (0, 0).
            ICircle circle = copyNodes[0] as ICircle;
            if (circle != null)
            {
                gcenterPoint.X = circle.CenterX;
                gcenterPoint.Y = circle.CenterY;
            }

            // If the first segment figure is not a line segment, the base point stays at (0, 0).
            ILineSegment lineSegment = copySegments[0] as ILineSegment;
            if (lineSegment != null)
            {
                movePointD.X = lineSegment.X1;
                movePointD.Y = lineSegment.Y1;
                // If the start point lies at the node center within tolerance, the end point is
                // taken instead. Either way the base point is the end away from the pivot.
                if (GeometryUtil.CloseToTolerance(lineSegment.X1 - gcenterPoint.X) && GeometryUtil.CloseToTolerance(lineSegment.Y1 - gcenterPoint.Y))
                {
                    movePointD.X = lineSegment.X2;
                    movePointD.Y = lineSegment.Y2;
                }
            }

            double angle = GeometryUtil.GetAngle(gcenterPoint.X, gcenterPoint.Y, movePointD.X, movePointD.Y);
            double oldAngle = GeometryUtil.GetAngle(gcenterPoint.X, gcenterPoint.Y, movePointD.X, movePointD.Y);
            m_angle = angle - oldAngle;
            // Setting both points to the same far end means the first OnMouseMove measures only
            // the pointer's travel from it.
            m_oldMovePoint.X = movePointD.X;
            m_oldMovePoint.Y = movePointD.Y;
            m_movePoint.X = movePointD.X;
            m_movePoint.Y = movePointD.Y;
        }

        /// <summary>
        /// Rotates every copied node and connector about the pivot by m_angle, then rebuilds each
        /// copied segment between its copied end nodes. It re-places the segment's on-line labels
        /// and protection marks as it goes. Only copies change here; the label and protection
        /// moves are kept as actions and recorded on commit.
        /// </summary>
        private void MoveBranch()
        {
            // Rotation center, the pivot from CreateCircle. The pivot node itself is in m_nodeMap,
            // but its center sits on this point, so its move vector is zero.
            PointD centerPt = new PointD(nodePtX, nodePtY);

            ILayer layer = AppHelper.GetLayer(Design, HarnessLayerType.Node);

            // Each copied node is translated so that its fit box center lands on the center
            // rotated about the pivot. The figure is moved by that offset, not turned.
            foreach (Node node in m_nodeMap.Values)
            {
                IFigure copyNodeFigure = m_copyNodeFigureMap[node.Id];
                IFigure nodeFigure = copyNodeFigure;

                // A null copy ends the whole pass. Connectors and segments are then not updated,
                // and m_afterActions keeps the previous list.
                if (nodeFigure == null) return;
                double nodeCx = nodeFigure.FitBox.CenterX;
                double nodeCy = nodeFigure.FitBox.CenterY;

                double distanceBetweenPoints = GeometryUtil.GetDistance(centerPt, new PointD(nodeCx, nodeCy));
                Debug.WriteLine("Distance : " + distanceBetweenPoints);

                // Example: with the pivot at (0, 0), a center at (2, 0) and a step of a quarter
                // turn, the rotated point is (0, 2) and the move vector is (-2, 2).
                PointD rotatePoint = GeometryUtil.GetRotatePointByAngle(centerPt, new PointD(nodeCx, nodeCy), m_angle);

                double mtx = rotatePoint.X - nodeCx;
                double mty = rotatePoint.Y - nodeCy;

                Vector2D vec2 = new Vector2D(mtx, mty);

                IFigure figure = m_copyNodeFigureMap[node.Id];
                figure.Move(vec2);
            }


            // Connector copies are rotated the same way as the nodes, about the same pivot and by
            // the same step.
            foreach (string connectorId in m_connectorMap.Keys)
            {
                IFigure copyConnectorFigure = m_copyConnectorFigureMap[connectorId];
                IFigure nodeFigure = copyConnectorFigure;

                if (nodeFigure == null) return;
                double nodeCx = nodeFigure.FitBox.CenterX;
                double nodeCy = nodeFigure.FitBox.CenterY;

                double distanceBetweenPoints = GeometryUtil.GetDistance(centerPt, new PointD(nodeCx, nodeCy));


                PointD rotatePoint = GeometryUtil.GetRotatePointByAngle(centerPt, new PointD(nodeCx, nodeCy), m_angle);

                double mtx = rotatePoint.X - nodeCx;
                double mty = rotatePoint.Y - nodeCy;

                Vector2D vec2 = new Vector2D(mtx, mty);

                IFigure figure = m_copyConnectorFigureMap[connectorId];
                figure.Move(vec2);
            }



            ILayer segmentLayer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);
            ILayer annotationLayer = AppHelper.GetLayer(Design, HarnessLayerType.Annotation);

            // A fresh list for each pass. Moves queued by earlier steps are dropped because their
            // positions are out of date.
            List<AbstractAction> afterActions = new List<AbstractAction>();
            m_afterActions = afterActions;


            // For each branch segment, the on-line labels and protection marks are rebuilt along
            // the copied line ls. The copy's geometry is then replaced with a line between its
            // copied end nodes.
            foreach (Segment segment in m_segmentMap.Values)
            {
                Segment targetSegment = Design.Document.Topologies.FindItem<Segment>(segment.Id);
                IFigure copySegmentFigure = m_copySegmentFigureMap[segment.Id];
                ILineSegment ls = copySegmentFigure as ILineSegment;
                if (ls == null) return;
                PointD startPt = new PointD(0, 0);
                PointD endPt = new PointD(0, 0);

                // 설비에 붙은 경우
                ICircle startCircled = m_copyNodeFigureMap[targetSegment.StartNodeId] as ICircle;
                ICircle endCircled = m_copyNodeFigureMap[targetSegment.EndNodeId] as ICircle;
                // The new ends are taken from the centers of the copied end nodes. If either end
                // is not a circle, the fit box centers of the copied end nodes are used.
                if (startCircled != null && endCircled != null)
                {
                    startPt.X = startCircled.CenterX;
                    startPt.Y = startCircled.CenterY;
                    endPt.X = endCircled.CenterX;
                    endPt.Y = endCircled.CenterY;
                }
                else
                {
                    startPt.X = m_copyNodeFigureMap[targetSegment.StartNodeId].FitBox.CenterX;
                    startPt.Y = m_copyNodeFigureMap[targetSegment.StartNodeId].FitBox.CenterY;
                    endPt.X = m_copyNodeFigureMap[targetSegment.EndNodeId].FitBox.CenterX;
                    endPt.Y = m_copyNodeFigureMap[targetSegment.EndNodeId].FitBox.CenterY;
                }



                Segment originalSegment = Design.Document.Topologies.FindItem<Segment>(segment.Id);
                // Counts the properties seen so far, so each property's labels sit 0.15 further
                // along the second offset component.
                int OnLineTextCount = 0;
                foreach (var figure_ in originalSegment.Properties)
                {
                    ILayer _annotationLayer = AppHelper.GetLayer(Design, HarnessLayerType.Annotation);
                    IFigure annotationFigure_;
                    //  OnLineText : 규격 자재 설치방법 옵션
                    //  Virtual Length

                    annotationFigure_ = annotationLayer.FindFigure(figure_.VirtualLength.AnnotationId);

                    // Labels the user has selected are left where they are; only unselected text
                    // annotations get a new position.
                    if (AppHelper.NotSelected(Design.Presentor.SelectionService, figure_.VirtualLength.AnnotationId))
                    {
                        IText textFigure_ = annotationFigure_ as IText;
                        if (textFigure_ != null)
                        {
                            // The first offset component separates the four labels of one
                            // property: 0 for the virtual length, -0.15, 0.15 and 0.35 for the
                            // other three. The third property, with a count of 2, gets the offsets
                            // (0, 0.30), (-0.15, 0.30), (0.15, 0.30) and (0.35, 0.30).
                            SegmentOnTextCreator segmentOnTextCreator = new SegmentOnTextCreator(Design, ls, textFigure_.Text, annotationFigure_.Tag as string, new PointD(0, OnLineTextCount * 0.15));
                            TextFigure onLineTextFigure = segmentOnTextCreator.Create("");
                            Rectangle2D annotationBoundRect = FigureItemUtil.GetTextBoundBox(onLineTextFigure, Design.Presentor.View.ViewHandler);
                            onLineTextFigure.SetBoundBoxes(annotationBoundRect);
                            ChangeGeometryAction act = new ChangeGeometryAction(annotationFigure_, onLineTextFigure);
                            // This is queued for the transaction instead of running straight away,
                            // so the label move is part of the undo step.
                            afterActions.Add(act);
                        }
                    }

                    #region  OnLineText : 재료
                    // The remaining three labels are optional; a null annotation id skips that
                    // label.
                    if (figure_.TappingMaterial.AnnotationId != null)
                    {
                        annotationFigure_ = annotationLayer.FindFigure(figure_.TappingMaterial.AnnotationId);

                        if (AppHelper.NotSelected(Design.Presentor.SelectionService, figure_.TappingMaterial.AnnotationId))
                        {
                            IText textFigure_ = annotationFigure_ as IText;
                            if (textFigure_ != null)
                            {
                                SegmentOnTextCreator segmentOnTextCreator = new SegmentOnTextCreator(Design, ls, textFigure_.Text, annotationFigure_.Tag as string, new PointD(-0.15, OnLineTextCount * 0.15));
                                TextFigure onLineTextFigure = segmentOnTextCreator.Create("");
                                Rectangle2D annotationBoundRect = FigureItemUtil.GetTextBoundBox(onLineTextFigure, Design.Presentor.View.ViewHandler);
                                onLineTextFigure.SetBoundBoxes(annotationBoundRect);
                                ChangeGeometryAction act = new ChangeGeometryAction(annotationFigure_, onLineTextFigure);
                                afterActions.Add(act);
                            }
                        }
                    }
                    #endregion

                    #region OnLineText : 설치방법

                    if (figure_.TappingMethod.AnnotationId != null)
                    {
                        annotationFigure_ = annotationLayer.FindFigure(figure_.TappingMethod.AnnotationId);

                        if (AppHelper.NotSelected(Design.Presentor.SelectionService, figure_.TappingMethod.AnnotationId))
                        {
                            IText textFigure_ = annotationFigure_ as IText;
                            if (textFigure_ != null)
                            {
                                SegmentOnTextCreator segmentOnTextCreator = new SegmentOnTextCreator(Design, ls, textFigure_.Text, annotationFigure_.Tag as string, new PointD(0.15, OnLineTextCount * 0.15));
                                TextFigure onLineTextFigure = segmentOnTextCreator.Create("");
                                Rectangle2D annotationBoundRect = FigureItemUtil.GetTextBoundBox(onLineTextFigure, Design.Presentor.View.ViewHandler);
                                onLineTextFigure.SetBoundBoxes(annotationBoundRect);
                                ChangeGeometryAction act = new ChangeGeometryAction(annotationFigure_, onLineTextFigure);
                                afterActions.Add(act);
                            }
                        }
                    }

                    #endregion

                    #region OnLineText : 옵션


                    // OnLineText : 옵션
                    if (figure_.OptionExpression.AnnotationId != null)
                    {
                        annotationFigure_ = annotationLayer.FindFigure(figure_.OptionExpression.AnnotationId);

                        if (AppHelper.NotSelected(Design.Presentor.SelectionService, figure_.OptionExpression.AnnotationId))
                        {
                            IText textFigure_ = annotationFigure_ as IText;
                            if (textFigure_ != null)
                            {
                                SegmentOnTextCreator segmentOnTextCreator = new SegmentOnTextCreator(Design, ls, textFigure_.Text, annotationFigure_.Tag as string, new PointD(0.35, OnLineTextCount * 0.15));
                                TextFigure onLineTextFigure = segmentOnTextCreator.Create("");
                                Rectangle2D annotationBoundRect = FigureItemUtil.GetTextBoundBox(onLineTextFigure, Design.Presentor.View.ViewHandler);
                                onLineTextFigure.SetBoundBoxes(annotationBoundRect);
                                ChangeGeometryAction act = new ChangeGeometryAction(annotationFigure_, onLineTextFigure);
                                afterActions.Add(act);
                            }
                        }
                    }

                    #endregion

                    // Advances the second offset component for the next property, even when none
                    // of its labels was moved.
                    OnLineTextCount++;
                }

                #region 보호재 이동

                // Protection marks are looked up by assignment id in the Others layer.
                foreach (var assignment in segment.Assignments)
                {
                    ILayer connectorLayer = AppHelper.GetLayer(Design, HarnessLayerType.Others);
                    IFigure assignmentFigure = connectorLayer.FindFigure(assignment.Id);

                    // Only this category is rebuilt here; assignments of other categories keep
                    // their figures.
                    if (assignment.Category == -9992)  // wire 보호재 
                    {
                        System.Diagnostics.Debug.WriteLine("WireProtectionAssignment");

                        // The mark is rebuilt as two lines offset 0.1 on each side of ls and
                        // joined in one compound figure. The move is queued, not applied.
                        ILineSegment upperLineSegment = GeometryUtil.GetOffsetLineSegmentOnUpper(ls, 0.1f);
                        ILineSegment lowerLineSegment = GeometryUtil.GetOffsetLineSegmentOnLower(ls, 0.1f);

                        SegmentFigure sf1 = new SegmentFigure(upperLineSegment.X1, upperLineSegment.Y1, upperLineSegment.X2, upperLineSegment.Y2);
                        SegmentFigure sf2 = new SegmentFigure(lowerLineSegment.X1, lowerLineSegment.Y1, lowerLineSegment.X2, lowerLineSegment.Y2);

                        List<IFigure> wireProtectAssignmentFigures = new List<IFigure>() { sf1, sf2 };
                        CompoundFigure newAssignFigure = new CompoundFigure(wireProtectAssignmentFigures);

                        ChangeGeometryAction act = new ChangeGeometryAction(assignmentFigure, newAssignFigure);
                        afterActions.Add(act);
                    }
                }
                #endregion


                // Applied at once and not recorded: it only moves the copy, which OnMouseDown
                // later uses as the target for the original segment.
                ChangeGeometryAction act2 = new ChangeGeometryAction(copySegmentFigure, new SegmentFigure(new PointD(startPt.X, startPt.Y), new PointD(endPt.X, endPt.Y)));
                act2.Execute();

            }
        }

        /// <summary>
        /// True once the base class click counter has reached Entered or a later status.
        /// </summary>
        public override bool CanDraw
        {
            get { return m_clickCounter >= CommandStatus.Entered; }
        }

        /// <summary>
        /// True only when the click counter equals AlreadyDone.
        /// </summary>
        private bool CanCreate
        {
            get { return m_clickCounter == CommandStatus.AlreadyDone; }
        }

        /// <summary>
        /// Finds the original pivot node and segment by the given figures' names, and sets the
        /// pivot to the node's fit box center and the radius to the segment's length.
        /// </summary>
        private void CreateCircle(IDictionary<string, IFigure> nodeFigures, IDictionary<string, IFigure> segmentFigures)
        {
            // With any other number of figures nothing is set: the pivot stays at (0, 0), the
            // radius at 0 and the ghost circle null.
            if (nodeFigures.Count == 1 && segmentFigures.Count == 1)
            {
                List<IFigure> copyNodes = new List<IFigure>(nodeFigures.Values);
                List<IFigure> copysegments = new List<IFigure>(segmentFigures.Values);

                ILayer layer = AppHelper.GetLayer(Design, HarnessLayerType.Node);
                IFigure orginalNode = layer.FindFigure(copyNodes[0].UniqueName);
                IFigure nodeFigure = orginalNode;
                if (nodeFigure == null) return;
                // The pivot comes from the original figure in the layer, not from the figure
                // passed in.
                nodePtX = nodeFigure.FitBox.CenterX;
                nodePtY = nodeFigure.FitBox.CenterY;

                layer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);
                IFigure orginalSegment = layer.FindFigure(copysegments[0].UniqueName);
                ILineSegment segment = orginalSegment as ILineSegment;
                if (segment == null) return;
                double otherPtX;
                double otherPtY;
                // An exact comparison: unless the start point matches the pivot exactly, X1/Y1 is
                // taken as the far end.
                if (segment.X1 == nodePtX && segment.Y1 == nodePtY)
                {
                    otherPtX = segment.X2;
                    otherPtY = segment.Y2;
                }
                else
                {
                    otherPtX = segment.X1;
                    otherPtY = segment.Y1;
                }

                double radius = 0.0d;
                // For example, a pivot at (1, 1) and a far end at (4, 5) give a radius of 5.
                radius = GeometryUtil.GetDistance(new PointD(nodePtX, nodePtY), new PointD(otherPtX, otherPtY));
                m_distance = radius;

                // Drawn by Redraw as the path the branch end follows.
                m_ghostCircle = new CircleFigure(nodePtX, nodePtY, radius);
            }
        }

        /// <summary>
        /// Seeds the model maps with the pivot node and segment, then adds every node and segment
        /// reachable beyond the segment's far end.
        /// </summary>
        private void SearchAllBranchNodesSegments(IDictionary<string, IFigure> nodeFigures, IDictionary<string, IFigure> segmentFigures)
        {
            List<IFigure> copyNodes = new List<IFigure>(nodeFigures.Values);
            List<IFigure> copySegments = new List<IFigure>(segmentFigures.Values);

            m_nodeMap = new Dictionary<string, Node>();
            m_segmentMap = new Dictionary<string, Segment>();
            m_connectorMap = new Dictionary<string, IFigure>();

            // Model items are found by the figures' unique names, which serve as the topology ids.
            Node targetNode = Design.Document.Topologies.FindItem<Node>(copyNodes[0].UniqueName);
            Segment targetSegment = Design.Document.Topologies.FindItem<Segment>(copySegments[0].UniqueName);

            m_nodeMap.Add(targetNode.Id, targetNode);
            m_segmentMap.Add(targetSegment.Id, targetSegment);

            // The pivot node and segment are already in the maps, so the walk will not follow the
            // pivot segment back.
            FindAllNodesAndSegments(m_nodeMap, m_segmentMap, targetNode.Id, targetSegment.Id);
        }

        /// <summary>
        /// Makes a working copy of each branch figure. The copy maps use the same keys as the model
        /// maps, which the nested key matches in OnMouseDown rely on.
        /// </summary>
        private void CopyNodesAndSegments()
        {
            // Clears any old copy maps before new ones are created.
            if (m_copyNodeFigureMap != null)
                m_copyNodeFigureMap.Clear();
            if (m_copySegmentFigureMap != null)
                m_copySegmentFigureMap.Clear();
            if (m_copyConnectorFigureMap != null)
                m_copyConnectorFigureMap.Clear();

            ILayer nodeLayer = AppHelper.GetLayer(Design, HarnessLayerType.Node);
            ILayer segmentLayer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);

            ILayer connectorLayer = AppHelper.GetLayer(Design, HarnessLayerType.Others);


            m_copyNodeFigureMap = new Dictionary<string, IFigure>();
            m_copySegmentFigureMap = new Dictionary<string, IFigure>();
            m_copyConnectorFigureMap = new Dictionary<string, IFigure>();


            m_segmentCopyModelMap = new Dictionary<string, Segment>();
            foreach (KeyValuePair<string, Node> pair in m_nodeMap)
            {
                IFigure orignalNode = nodeLayer.FindFigure(pair.Key);
                // The copies are what MoveBranch moves and Redraw draws; the originals stay in
                // their layers until commit.
                IFigure copyFigure = orignalNode.Copy();
                m_copyNodeFigureMap.Add(pair.Key, copyFigure);
            }

            foreach (KeyValuePair<string, Segment> pair in m_segmentMap)
            {
                IFigure orignalSegment = segmentLayer.FindFigure(pair.Key);
                IFigure copyFigure = orignalSegment.Copy();
                m_copySegmentFigureMap.Add(pair.Key, copyFigure);
            }

            foreach (KeyValuePair<string, IFigure> pair in m_connectorMap)
            {
                IFigure orignalConnecter = connectorLayer.FindFigure(pair.Key);
                IFigure copyFigure = orignalConnecter.Copy();
                m_copyConnectorFigureMap.Add(pair.Key, copyFigure);
            }
        }

        /// <summary>
        /// Starts the walk at the node on the other end of the pivot segment from pivotNodeId. It
        /// then collects connector figures fixed to any of the nodes found.
        /// </summary>
        private void FindAllNodesAndSegments(Dictionary<string, Node> findNodes, Dictionary<string, Segment> findSegments, string pivotNodeId, string pivotSegmentId)
        {
            Node node = Design.Document.Topologies.FindItem<Node>(pivotNodeId);
            Segment segment = Design.Document.Topologies.FindItem<Segment>(pivotSegmentId);

            Node secondPoint = null;
            // Picks the end of the pivot segment that is not the pivot.
            if (segment.StartNodeId.Equals(pivotNodeId))
            {
                secondPoint = Design.Document.Topologies.FindItem<Node>(segment.EndNodeId);
            }
            else
            {
                secondPoint = Design.Document.Topologies.FindItem<Node>(segment.StartNodeId);
            }

            // The pivot segment is already in findSegments, so from the far node the walk moves on
            // only through its other segments.
            FindAllNodesAndSegmentsRecursive(findNodes, findSegments, secondPoint);

            ILayer layer = AppHelper.GetLayer(Design, HarnessLayerType.Others);
            foreach (Node node_ in findNodes.Values)
            {
                //If : 설비에 고정된 커넥터를 찾아 connectorMap에 저장해둔다.

                IEnumerable<AssignmentInfo> assignments = node_.Assignments;
                foreach (AssignmentInfo item in assignments)
                {
                    // Only assignments of this category are treated as connectors; nodes with none
                    // add nothing.
                    if (item.Category == -9998)
                    {
                        IFigure figure = layer.FindFigure(item.Id);
                        if (figure != null)
                        {
                            // Kept so MoveBranch rotates the connector along with its node.
                            m_connectorMap.Add(item.Id, figure);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first walk that adds the node and then follows each attached segment not seen
        /// before to both of its ends.
        /// </summary>
        private void FindAllNodesAndSegmentsRecursive(Dictionary<string, Node> findNodes, Dictionary<string, Segment> findSegments, Node node)
        {
            // A node may be reached again through another segment; it is stored only once.
            if (!findNodes.ContainsKey(node.Id))
            {
                findNodes.Add(node.Id, node);
            }

            IList<SegmentAttachInfo> segmentAttachInfos = node.ConnectedSegments;

            foreach (SegmentAttachInfo attachInfo in segmentAttachInfos)
            {
                Segment s = Design.Document.Topologies.FindItem<Segment>(attachInfo.SegmentId);
                // Each segment is followed at most once, which is what ends the recursion, even
                // when the topology has cycles.
                if (!findSegments.ContainsKey(s.Id))
                {
                    findSegments.Add(s.Id, s);

                    Node node1 = Design.Document.Topologies.FindItem<Node>(s.StartNodeId);
                    Node node2 = Design.Document.Topologies.FindItem<Node>(s.EndNodeId);
                    // Skips the end that is the current node and any end whose id is not found in
                    // the topology.
                    if (node1 != null && !node1.Id.Equals(node.Id))
                    {
                        FindAllNodesAndSegmentsRecursive(findNodes, findSegments, node1);
                    }
                    if (node2 != null && !node2.Id.Equals(node.Id))
                    {
                        FindAllNodesAndSegmentsRecursive(findNodes, findSegments, node2);
                    }
                }
            }
        }

        #endregion
    }
}

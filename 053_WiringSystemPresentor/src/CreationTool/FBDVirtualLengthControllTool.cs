/*
 * Splits a branch of the harness topology at a selected node and segment into two copies with
 * different option expressions, then lets the user swing the original branch around that node. The
 * constructor collects every node, segment, connector and label reachable beyond the selected
 * segment. It adds duplicate figures and model items for them, and keeps private preview copies of
 * the figures. OnMouseMove rotates the previews by the change in pointer angle about the pivot. A
 * non-right OnMouseDown applies the preview geometry to the original figures, with queued label
 * and wire-protection moves, in one undo transaction.
 */
using WiringSystem.Model;
using System;
using System.Collections.Generic;
using GuiLabs.Undo;
using System.Windows.Forms;
using Model = WiringSystem.Model;
using ZenbeNex.Kernel;
using System.Drawing;
using ZenbeNex;
using Lemonade.Core;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.Commands; (no file declares this namespace)
using Lemonade.Mathmatics;
// using WiringSystem.Actions; (no file declares this namespace)
using System.Diagnostics;
using ZenbeNex.Util;
using WiringSystem.Model.PartAssignments;
using ZenbeNex.Controller;
using ZenbeNex.View;
using WiringSystem.Model.Topology;

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// Works with two sets of figures: document figures, looked up in the layers by id when needed,
    /// and private preview copies that are rotated and drawn as an overlay. The branch maps, copy
    /// maps and matching table are built once in the constructor; the mouse handlers then rotate
    /// the previews and apply them.
    /// </summary>
    public class FBDVirtualLengthControllTool : CreateHarnessTool, IController
    {
        #region fields
        /// <summary>
        /// Translucent yellow-green, width 5, round caps; outlines the node, segment and connector
        /// previews in Redraw.
        /// </summary>
        private readonly Pen m_HilightPen;
        /// <summary>
        /// Translucent red, width 5; outlines the ghost circle.
        /// </summary>
        private readonly Pen m_HilightCirclePen;
        /// <summary>
        /// Translucent red, width 10; marks branch segments whose document model still has more
        /// than one property.
        /// </summary>
        private readonly Pen m_HilightVirtualLengthPen;
        /// <summary>
        /// Rotation step for the next MoveBranch call, not a running total: the difference between
        /// the pointer's current and previous angle about the pivot.
        /// </summary>
        private double m_angle;
        /// <summary>
        /// Pivot centre, set by CreateCircle from the pivot node's fit box; stays 0 when
        /// CreateCircle does not build the circle.
        /// </summary>
        private double nodePtY = 0;
        private double nodePtX = 0;
        /// <summary>
        /// Current pointer position in CAD coordinates, refilled on each mouse event.
        /// </summary>
        private PointD m_movePoint = new PointD();
        /// <summary>
        /// Pointer position of the previous step; starts at the pivot segment's far end.
        /// </summary>
        private PointD m_oldMovePoint = new PointD();
        /// <summary>
        /// Ghost circle radius, passed to the angle helper together with the pivot centre.
        /// </summary>
        private double m_distance = 0;
        private Model.Topology.Node m_pivotNode;//node selected
        private Model.Topology.Segment m_pivotSegment;//segment selected
        /// <summary>
        /// Option expression contents of the pivot segment properties, captured before
        /// CopyNodesAndSegments blanks them on the pivot segment.
        /// </summary>
        private List<string> m_allOption;
        /// <summary>
        /// Every node of the branch, the pivot included, keyed by model id.
        /// </summary>
        private Dictionary<string, Model.Topology.Node> m_nodeMap;//all nodes
        /// <summary>
        /// Every segment of the branch, the pivot segment included, keyed by model id.
        /// </summary>
        private Dictionary<string, Model.Topology.Segment> m_segmentMap;//all segments
        /// <summary>
        /// Connector figures of the branch nodes, keyed by assignment id.
        /// </summary>
        private Dictionary<string, IFigure> m_connectorMap;//all connectors

        /// <summary>
        /// These four maps hold the label figures of every property on every branch segment, keyed
        /// by annotation id; each entry is duplicated into the annotation layer.
        /// </summary>
        private Dictionary<string, IFigure> m_segmentVirtualLengthAnnotationMap;//all virtual annotation on selected segment
        private Dictionary<string, IFigure> m_segmentTappingMathodAnnotationMap;//all tapping mathod annotation on selected segment
        private Dictionary<string, IFigure> m_segmentTappingMatterialAnnotationMap;//all tapping matterial annotation on selected segment
        private Dictionary<string, IFigure> m_segmentOptionExpresionAnnotationMap;//all option expression annotation on selected segment

        /// <summary>
        /// Preview copies keyed by original id; never added to a layer, rotated by MoveBranch,
        /// drawn by Redraw and used as the target geometry on commit.
        /// </summary>
        private Dictionary<string, IFigure> m_copyNodeFigureMap;//figure cp
        private Dictionary<string, IFigure> m_copySegmentFigureMap;//figure cp
        private Dictionary<string, IFigure> m_copyConnectorFigureMap;//figure cp
        /// <summary>
        /// Original id or figure name to the name of its duplicate in the layers; the pivot node
        /// maps to itself.
        /// </summary>
        private Dictionary<string, string> m_copyFigureMatchingTableMap;//uniqueName old to new

        /// <summary>
        /// Circle centred on the pivot node through the pivot segment's far end; drawn only as a
        /// guide.
        /// </summary>
        private ICircle m_ghostCircle;//circle

        private Dictionary<string, Model.Topology.Segment> m_segmentCopyModelMap;
        /// <summary>
        /// Label and wire-protection actions queued by the latest MoveBranch, recorded by
        /// OnMouseDown.
        /// </summary>
        private List<AbstractAction> m_afterActions = new List<AbstractAction>();

        #endregion

        /// <summary>
        /// Call order matters: CreateCircle sets the pivot centre and radius;
        /// SearchAllBranchNodesSegments fills the branch maps and creates the matching table;
        /// AllOptionSave must read the pivot segment's option expressions before
        /// CopyNodesAndSegments blanks them; CopyNodesAndSegments needs all of these. nodeFigures
        /// and segmentFigures need at least one entry each, since their first values are read by
        /// index.
        /// </summary>
        public FBDVirtualLengthControllTool(IHarnessDesign design, IDictionary<string, IFigure> nodeFigures, IDictionary<string, IFigure> segmentFigures)
            :base(design)
        {
            CreateCircle(nodeFigures, segmentFigures);
            SearchAllBranchNodesSegments(nodeFigures, segmentFigures);
            AllOptionSave(m_pivotSegment);
            CopyNodesAndSegments();
            // This leaves m_angle at zero. The MoveBranch call below therefore does not rotate
            // anything, but it does rebuild the copied segments from the copied node centres and
            // prepare the annotation moves.
            SetInitialAngleAndPoints(nodeFigures, segmentFigures);
            // Must follow CopyNodesAndSegments, because it indexes the preview maps by every id in
            // the branch maps.
            MoveBranch();
            // Pens are fetched by name and then recoloured; alpha 80 of 255 makes every highlight
            // translucent over the drawing.
            m_HilightPen = GraphicsFactory.GetPen("SegmentHilightPen");
            m_HilightPen.Color = Color.FromArgb(80, Color.YellowGreen);
            m_HilightPen.Width = 5;
            m_HilightPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            m_HilightPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            m_HilightCirclePen = GraphicsFactory.GetPen("CircleHilightPen");
            m_HilightCirclePen.Color = Color.FromArgb(80, Color.Red);
            m_HilightCirclePen.Width = 5;

            m_HilightVirtualLengthPen = GraphicsFactory.GetPen("VirtualLengthHilightPen");
            m_HilightVirtualLengthPen.Color = Color.FromArgb(80, Color.Red);
            m_HilightVirtualLengthPen.Width = 10;
            m_HilightVirtualLengthPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            m_HilightVirtualLengthPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;           

            // Refreshes the dynamic view so the initial preview shows before any mouse move.
            Design.Presentor.View.UpdateDynamicView();
        }

        /// <summary>
        /// Records the option expression content of each pivot segment property, in property order.
        /// Entry 0 is later appended to each duplicated node, segment property and connector, entry
        /// 1 to the originals, so the pivot segment needs at least two properties. Must run before
        /// CopyNodesAndSegments, which clears these contents on the pivot segment.
        /// </summary>
        public void AllOptionSave(Model.Topology.Segment pivotSegment)
        {
            m_allOption = new List<string>();
            foreach (var item in pivotSegment.Properties)
            {
                m_allOption.Add(item.OptionExpression.Content);
            }
        }

        #region IController
        /// <summary>
        /// A non-right click commits the rotation. It first applies the last pointer step to the
        /// previews, then pairs each document figure with its preview. It records every pair,
        /// followed by the queued label and wire-protection actions, in one transaction so one undo
        /// reverses the whole commit. A right click does nothing.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
            }
            else
            {
                // Same incremental step as OnMouseMove, so a click away from the last move point
                // still rotates by the remaining angle before committing.
                ViewUtil.ConvertToCadCoord(Design.Presentor.View, e.Location, ref m_movePoint);

                double newAngle = GeometryUtil.GetCircularRotateAngle(nodePtX, nodePtY, m_distance, m_movePoint.X, m_movePoint.Y);
                double oldAngle = GeometryUtil.GetCircularRotateAngle(nodePtX, nodePtY, m_distance, m_oldMovePoint.X, m_oldMovePoint.Y);
                m_angle = newAngle - oldAngle;

                m_oldMovePoint.X = m_movePoint.X;
                m_oldMovePoint.Y = m_movePoint.Y;
                MoveBranch();

                List<GuiLabs.Undo.IAction> actionList = new List<GuiLabs.Undo.IAction>();
                #region node change geometry
                // Looks up the document figure by the original node id and pairs it with the
                // rotated preview under the same key; the inner loop acts as a key lookup, adding
                // one action per node. The duplicates added by CopyNodesAndSegments have new
                // names, so they are not paired and keep the position they were copied at.
                foreach (KeyValuePair<string, Model.Topology.Node> item in this.m_nodeMap)
                {
                    ILayer layer = AppHelper.GetLayer(Design, HarnessLayerType.Node);
                    IFigure nowNodefigure = layer.FindFigure(item.Key);
                    foreach (KeyValuePair<string, IFigure> item1 in this.m_copyNodeFigureMap)
                    {
                        if (item.Key == item1.Key)
                        {
                            IFigure resultFigure = item1.Value;
                            ZenbeNex.Command.ChangeGeometryAction action = new ZenbeNex.Command.ChangeGeometryAction(nowNodefigure, resultFigure);
                            actionList.Add(action);
                        }
                    }
                }
                #endregion

                #region connector change geometry
                // Connector figures live on the Others layer and are paired by figure id the same
                // way.
                foreach (KeyValuePair<string, IFigure> item in this.m_connectorMap)
                {
                    ConnectorAssignment assign = Design.Document.PartAssignments.FindItem<ConnectorAssignment>(item.Value.UniqueName);
                    ILayer layer = AppHelper.GetLayer(Design, HarnessLayerType.Others);
                    IFigure nowItem = layer.FindFigure(item.Key);
                    foreach (KeyValuePair<string, IFigure> item1 in this.m_copyConnectorFigureMap)
                    {
                        if (item.Key == item1.Key)
                        {
                            IFigure resultFigure = item1.Value;
                            ZenbeNex.Command.ChangeGeometryAction action = new ZenbeNex.Command.ChangeGeometryAction(nowItem, resultFigure);
                            actionList.Add(action);
                        }
                    }
                }
                #endregion 

                #region segment change geometry
                // Segment previews were rebuilt in MoveBranch from the copied node centres, so
                // applying them keeps each segment ending on its moved nodes.
                foreach (KeyValuePair<string, Model.Topology.Segment> item in this.m_segmentMap)
                {
                    ILayer layer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);
                    IFigure nowItem = layer.FindFigure(item.Key);
                    foreach (KeyValuePair<string, IFigure> item1 in this.m_copySegmentFigureMap)
                    {
                        if (item.Key == item1.Key)
                        {
                            IFigure resultFigure = item1.Value;
                            ZenbeNex.Command.ChangeGeometryAction action = new ZenbeNex.Command.ChangeGeometryAction(nowItem, resultFigure);
                            actionList.Add(action);
                        }
                    }
                }
                #endregion

                // Appended after the geometry actions so label and wire-protection changes are
                // recorded last; the list comes from the MoveBranch call above, which replaced it.
                actionList.AddRange(m_afterActions);

                using (GuiLabs.Undo.Transaction.Create(Design.ActionManager))
                {
                    foreach (GuiLabs.Undo.IAction item in actionList)
                    {
                        Design.ActionManager.RecordAction(item);
                    }
                }
                // Full render, because document figures changed and not only the overlay.
                Design.Presentor.View.RenderAll(true);
                Design.Presentor.View.RestoreSelectionMode();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Rotates the previews by the angle the pointer has swept about the pivot since the last
        /// event, so repeated moves accumulate. Only previews change and nothing is recorded for
        /// undo, but each call rebuilds m_afterActions through MoveBranch.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {

            Debug.WriteLine(@"Move on FBDControllerTool");

            ViewUtil.ConvertToCadCoord(Design.Presentor.View, e.Location, ref m_movePoint);

            // Both points go through the same helper with the same centre and radius, and the
            // difference is the step: if the previous point gives 0.30 and the current one 0.45,
            // the previews rotate by 0.15. Before the first move the previous point is the pivot
            // segment's far end, set by SetInitialAngleAndPoints.
            double newAngle = GeometryUtil.GetCircularRotateAngle(nodePtX, nodePtY, m_distance, m_movePoint.X, m_movePoint.Y);
            double oldAngle = GeometryUtil.GetCircularRotateAngle(nodePtX, nodePtY, m_distance, m_oldMovePoint.X, m_oldMovePoint.Y);
            m_angle = newAngle - oldAngle;


            Debug.WriteLine(@"Rot angle : " + m_angle);


            // Saving the current point makes the next step relative to this position rather than
            // to the start.
            m_oldMovePoint.X = m_movePoint.X;
            m_oldMovePoint.Y = m_movePoint.Y;
            MoveBranch();

            // Refreshes only the dynamic view; document figures stay unchanged until a click.
            Design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public override bool CanDraw
        {
            get
            {
                return m_clickCounter >= -1;
            }
        }

        private bool CanCreate
        {
            get
            {
                return m_clickCounter == 0;
            }
        }

        public void Update()
        {
        }

        /// <summary>
        /// Draws the overlay: preview copies in translucent yellow-green, the ghost circle in red,
        /// and a wide red stroke on a copy of the document figure of each branch segment whose
        /// model still has more than one property.
        /// </summary>
        public void Redraw(System.Drawing.Graphics graphics)
        {
            foreach (var item in this.m_copyNodeFigureMap)
            {
                item.Value.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_HilightPen, null);
            }

            foreach (var item in this.m_copySegmentFigureMap)
            {
                item.Value.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_HilightPen, null);
            }

            foreach (var item in this.m_copyConnectorFigureMap)
            {
                item.Value.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_HilightPen, null);
            }

            // The cast gives null when CreateCircle built no circle, so nothing is drawn for it
            // then.
            IFigure circleFigure = m_ghostCircle as IFigure;

            if (circleFigure != null)
                circleFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_HilightCirclePen, null);

            // Looks the segment up again in the document so the property count reflects the split
            // made in CopyNodesAndSegments: a pivot segment that had two properties keeps one and
            // is no longer marked.
            foreach (var item in m_segmentMap.Values)
            {
                Model.Topology.Segment copySegment = Design.Document.Topologies.FindItem<Model.Topology.Segment>(item.Id);
                ILayer layer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);
                IFigure dataFigure = layer.FindFigure(item.Id);
                IFigure inputFigure = dataFigure;
                IFigure cp = inputFigure.Copy();
                if (copySegment.Properties.Count > 1)
                {
                    cp.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_HilightVirtualLengthPen, null);
                }
            }
        }
        #endregion

        #region according to pivot node,segment assign value to a tanjentRot
        /// <summary>
        /// Points both move points at the pivot segment's far end, which lies on the ghost circle,
        /// so the first mouse step is measured from there. The centre used here is the first node
        /// figure's circle centre, left at (0,0) when that figure is not an ICircle.
        /// </summary>
        private void SetInitialAngleAndPoints(IDictionary<string, IFigure> nodeFigures, IDictionary<string, IFigure> segmentFigures)
        {
            List<IFigure> node = new List<IFigure>(nodeFigures.Values);
            List<IFigure> seg = new List<IFigure>(segmentFigures.Values);

            PointD tangentBranchPoint = new PointD(0, 0);
            PointD tangentBranchCloseNodePoint = new PointD(0, 0);

            ICircle nodeFigure = node[0] as ICircle;
            if (nodeFigure != null)
            {
                tangentBranchPoint.X = nodeFigure.CenterX;
                tangentBranchPoint.Y = nodeFigure.CenterY;
            }

            // The far end is whichever endpoint does not coincide with the centre: (X1,Y1) unless
            // it lies within tolerance of the centre, in which case (X2,Y2). A figure that is not
            // a line segment leaves the point at (0,0).
            ILineSegment seg1 = seg[0] as ILineSegment;
            if (seg1 != null)
            {
                tangentBranchCloseNodePoint.X = seg1.X1;
                tangentBranchCloseNodePoint.Y = seg1.Y1;
                if (GeometryUtil.CloseToTolerance(seg1.X1 - tangentBranchPoint.X) && GeometryUtil.CloseToTolerance(seg1.Y1 - tangentBranchPoint.Y))
                {
                    tangentBranchCloseNodePoint.X = seg1.X2;
                    tangentBranchCloseNodePoint.Y = seg1.Y2;
                }
            }

            double newAngle = GeometryUtil.GetAngle(tangentBranchPoint.X, tangentBranchPoint.Y, tangentBranchCloseNodePoint.X, tangentBranchCloseNodePoint.Y);
            double oldAngle = GeometryUtil.GetAngle(tangentBranchPoint.X, tangentBranchPoint.Y, tangentBranchCloseNodePoint.X, tangentBranchCloseNodePoint.Y);
            m_angle = newAngle - oldAngle;

            // With both points equal, the next angle difference starts from this endpoint.
            m_oldMovePoint.X = tangentBranchCloseNodePoint.X;
            m_oldMovePoint.Y = tangentBranchCloseNodePoint.Y;
            m_movePoint.X = tangentBranchCloseNodePoint.X;
            m_movePoint.Y = tangentBranchCloseNodePoint.Y;
        }

        #endregion
        #region MoveBranch
        /// <summary>
        /// Applies the current m_angle step to the preview copies and recomputes derived geometry.
        /// Nodes and connectors move by the offset between their fit box centre and that centre
        /// rotated about the pivot; segment previews are then rebuilt between the copied end nodes.
        /// Label and wire-protection changes are only queued, in a new m_afterActions list.
        /// </summary>
        private void MoveBranch()
        {
            #region 移動NODE

            // The pivot node is in m_nodeMap, but when CreateCircle set the centre from it, its
            // own centre is the rotation centre, so its offset is about zero and it stays in
            // place.
            PointD RotCenter = new PointD(nodePtX, nodePtY);

            ILayer layer1 = AppHelper.GetLayer(Design, HarnessLayerType.Node);

            foreach (Model.Topology.Node item in this.m_nodeMap.Values)
            {
                IFigure face = this.m_copyNodeFigureMap[item.Id];
                IFigure faceData = face;
                // Returns from the whole method rather than skipping one node, so a null preview
                // stops all later node, connector and segment updates for this call.
                if (faceData == null)
                {
                    return;
                }
                double x = faceData.FitBox.CenterX;
                double y = faceData.FitBox.CenterY;
                double distance = GeometryUtil.GetDistance(RotCenter, new PointD(x, y));
                Debug.WriteLine(@"Distance : " + distance);
                // Moving by an offset instead of setting a position keeps the figure's shape: a
                // node centred 10 to the right of the pivot, rotated a quarter turn, moves to 10
                // above or below it, depending on the helper's sign convention.
                PointD resultPoint = GeometryUtil.GetRotatePointByAngle(RotCenter, new PointD(x, y), m_angle);
                double horOffset = resultPoint.X - x;
                double verOffset = resultPoint.Y - y;
                Lemonade.Mathmatics.Vector2D vector = new Lemonade.Mathmatics.Vector2D(horOffset, verOffset);
                IFigure Nodeface = this.m_copyNodeFigureMap[item.Id];
                Nodeface.Move(vector);
            }

            foreach (string item in this.m_connectorMap.Keys)
            {
                IFigure face = this.m_copyConnectorFigureMap[item];
                IFigure faceData = face;
                if (faceData == null)
                {
                    return;
                }
                double x = faceData.FitBox.CenterX;
                double y = faceData.FitBox.CenterY;
                double distance = GeometryUtil.GetDistance(RotCenter, new PointD(x, y));
                PointD resultPoint = GeometryUtil.GetRotatePointByAngle(RotCenter, new PointD(x, y), m_angle);
                double horOffset = resultPoint.X - x;
                double verOffset = resultPoint.Y - y;
                Lemonade.Mathmatics.Vector2D vector = new Lemonade.Mathmatics.Vector2D(horOffset, verOffset);
                IFigure Connectorface = this.m_copyConnectorFigureMap[item];
                Connectorface.Move(vector);
            }
            #endregion
            #region 移動SEGMENT端點
               ILayer layer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);
                ILayer layer2 = AppHelper.GetLayer(Design, HarnessLayerType.Annotation);
                // A new list replaces m_afterActions, so actions queued by an earlier call are
                // dropped and OnMouseDown records only those from its own MoveBranch call.
                List<AbstractAction> actions = new List<AbstractAction>();
                m_afterActions = actions;
                foreach (var item in this.m_segmentMap.Values)
                {
                    // Reads the document segment with the same id for its end node ids; these are
                    // original ids, which is how the preview node map is keyed.
                    Model.Topology.Segment copySegment = Design.Document.Topologies.FindItem<Model.Topology.Segment>(item.Id);
                    IFigure face = this.m_copySegmentFigureMap[item.Id];
                    ILineSegment f = face as ILineSegment;
                    if (f == null)
                    {
                        return;
                    }

                    PointD start = new PointD(0, 0);
                    PointD end = new PointD(0, 0);
                    // Both end nodes must be in the branch map; the pivot node is in it, so the
                    // pivot segment resolves too.
                    ICircle startNodeCopyFigure = this.m_copyNodeFigureMap[copySegment.StartNodeId] as ICircle;
                    ICircle endNodeCopyFigure = this.m_copyNodeFigureMap[copySegment.EndNodeId] as ICircle;
                    // If either end is not a circle, the fit box centres of the copied end nodes
                    // are used.
                    if (startNodeCopyFigure != null && endNodeCopyFigure != null)
                    {
                        start.X = startNodeCopyFigure.CenterX;
                        start.Y = startNodeCopyFigure.CenterY;
                        end.X = endNodeCopyFigure.CenterX;
                        end.Y = endNodeCopyFigure.CenterY;
                    }
                    else
                    {
                        start.X = this.m_copyNodeFigureMap[copySegment.StartNodeId].FitBox.CenterX;
                        start.Y = this.m_copyNodeFigureMap[copySegment.StartNodeId].FitBox.CenterY;
                        end.X = this.m_copyNodeFigureMap[copySegment.EndNodeId].FitBox.CenterX;
                        end.Y = this.m_copyNodeFigureMap[copySegment.EndNodeId].FitBox.CenterY;
                    }
                    
                    // VirLengPosition is the property index k; every label offset below uses k *
                    // 0.15 as its second coordinate, so the second property's labels get 0.15 and
                    // the third's 0.30.
                    Model.Topology.Segment s = Design.Document.Topologies.FindItem<Model.Topology.Segment>(item.Id);
                    int VirLengPosition = 0;
                    foreach (SegmentProperty p in s.Properties)
                    {
                        ILayer annotationLayer = AppHelper.GetLayer(Design, HarnessLayerType.Annotation);
                        IFigure dataFigure = annotationLayer.FindFigure(p.VirtualLength.AnnotationId);
                        // Only labels that AppHelper.NotSelected reports as unselected are
                        // repositioned.
                        if (AppHelper.NotSelected(Design.Presentor.SelectionService,p.VirtualLength.AnnotationId))
                        {
                            IText annotationText = dataFigure as IText;
                            if (annotationText != null)
                            {
                                // The virtual length label is rebuilt against the preview segment
                                // f with offset (0, k*0.15); the tapping material, tapping method
                                // and option expression labels use first coordinates -0.15, 0.15
                                // and 0.35. Text and tag come from the existing label, and the
                                // bound box is recomputed for the current view before queuing.
                                var action = new SegmentOnTextCreator(Design, f, annotationText.Text, dataFigure.Tag as string, new PointD(0, VirLengPosition * 0.15));
                                TextFigure tc = action.Create();
                                Rectangle2D rectBoundBox = FigureItemUtil.GetTextBoundBox(tc, Design.Presentor.View.ViewHandler);
                                tc.SetBoundBoxes(rectBoundBox);
                                ZenbeNex.Command.ChangeGeometryAction comm = new ZenbeNex.Command.ChangeGeometryAction(dataFigure, tc);
                                // Queued rather than executed, so label moves are part of the
                                // undo transaction in OnMouseDown.
                                actions.Add(comm);
                            }
                        }
                        // Tapping material, tapping method and option labels are optional; an
                        // empty annotation id skips them.
                        if (!string.IsNullOrEmpty(p.TappingMaterial.AnnotationId))
                        {
                            dataFigure = annotationLayer.FindFigure(p.TappingMaterial.AnnotationId);
                            if (AppHelper.NotSelected(Design.Presentor.SelectionService,p.TappingMaterial.AnnotationId))
                            {
                                IText annotationText = dataFigure as IText;
                                if (annotationText != null)
                                {
                                    var action = new SegmentOnTextCreator(Design, f, annotationText.Text, dataFigure.Tag as string, new PointD(-0.15, VirLengPosition * 0.15));
                                    TextFigure tc = action.Create();
                                    Rectangle2D rectBoundBox = FigureItemUtil.GetTextBoundBox(tc, Design.Presentor.View.ViewHandler);
                                    tc.SetBoundBoxes(rectBoundBox);
                                    ZenbeNex.Command.ChangeGeometryAction comm = new ZenbeNex.Command.ChangeGeometryAction(dataFigure, tc);
                                    actions.Add(comm);
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(p.TappingMethod.AnnotationId))
                        {
                            dataFigure = annotationLayer.FindFigure(p.TappingMethod.AnnotationId);
                            if (AppHelper.NotSelected(Design.Presentor.SelectionService,p.TappingMethod.AnnotationId))
                            {
                                IText annotationText = dataFigure as IText;
                                if (annotationText != null)
                                {
                                    var action = new SegmentOnTextCreator(Design, f, annotationText.Text, dataFigure.Tag as string, new PointD(0.15, VirLengPosition * 0.15));
                                    TextFigure tc = action.Create();
                                    Rectangle2D rectBoundBox = FigureItemUtil.GetTextBoundBox(tc, Design.Presentor.View.ViewHandler);
                                    tc.SetBoundBoxes(rectBoundBox);
                                    ZenbeNex.Command.ChangeGeometryAction comm = new ZenbeNex.Command.ChangeGeometryAction(dataFigure, tc);
                                    actions.Add(comm);
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(p.OptionExpression.AnnotationId))
                        {
                            dataFigure = annotationLayer.FindFigure(p.OptionExpression.AnnotationId);
                            if (AppHelper.NotSelected(Design.Presentor.SelectionService,p.OptionExpression.AnnotationId))
                            {
                                IText annotationText = dataFigure as IText;
                                if (annotationText != null)
                                {
                                    var action = new SegmentOnTextCreator(Design, f, annotationText.Text, dataFigure.Tag as string, new PointD(0.35, VirLengPosition * 0.15));
                                    TextFigure tc = action.Create();
                                    Rectangle2D rectBoundBox = FigureItemUtil.GetTextBoundBox(tc, Design.Presentor.View.ViewHandler);
                                    tc.SetBoundBoxes(rectBoundBox);
                                    ZenbeNex.Command.ChangeGeometryAction comm = new ZenbeNex.Command.ChangeGeometryAction(dataFigure, tc);
                                    actions.Add(comm);
                                }
                            }
                        }
                        VirLengPosition++;
                    }
                    #region segment connector figure
                    // Walks the segment's assignments; only wire protection gets new geometry
                    // here, other categories are ignored.
                    foreach (AssignmentInfo i in item.Assignments)
                    {
                        ILayer layer3 = AppHelper.GetLayer(Design, HarnessLayerType.Others);
                        IFigure resultConnectorFigure = layer3.FindFigure(i.Id);

                        // Wire protection is redrawn as two lines 0.1 above and below the copied
                        // segment, also queued for the undo transaction.
                        if (i.Category == (int)ItemCategory.WireProtectionAssignment)
                        {
                            Debug.WriteLine("WireProtectionAssignment");
                            ILineSegment l1 = GeometryUtil.GetOffsetLineSegmentOnUpper(f, 0.1f);
                            ILineSegment l2 = GeometryUtil.GetOffsetLineSegmentOnLower(f, 0.1f);
                            SegmentFigure l3 = new SegmentFigure(l1.X1, l1.Y1, l1.X2, l1.Y2);
                            SegmentFigure l4 = new SegmentFigure(l2.X1, l2.Y1, l2.X2, l2.Y2);
                            List<IFigure> fs = new List<IFigure>() { l3, l4 };
                            CompoundFigure c = new CompoundFigure(fs);
                            ZenbeNex.Command.ChangeGeometryAction comm1 = new ZenbeNex.Command.ChangeGeometryAction(resultConnectorFigure, c);
                            actions.Add(comm1);
                        }
                    }
                    #endregion
                    // The segment preview is replaced at once, not queued, because it changes only
                    // a private copy; OnMouseDown later pairs it with the document segment. Its
                    // endpoints are the copied node centres already rotated above.
                    ZenbeNex.Command.ChangeGeometryAction comm2 = new ZenbeNex.Command.ChangeGeometryAction(face, new SegmentFigure(new PointD(start.X, start.Y), new PointD(end.X, end.Y)));
                    comm2.Execute();
                }

            #endregion
        }
        #endregion

        #region CreateCircle
        /// <summary>
        /// Builds the ghost circle, centred on the pivot node's fit box centre with radius equal to
        /// the distance to the segment's other endpoint: centre (0,0) and segment (0,0)-(3,4) give
        /// radius 5. With any other count of nodes or segments, or a missing figure, the centre and
        /// radius stay 0 and m_ghostCircle stays null.
        /// </summary>
        private void CreateCircle(IDictionary<string, IFigure> nodeFigures, IDictionary<string, IFigure> segmentFigures)
        {
            if (nodeFigures.Count == 1 && segmentFigures.Count == 1)
            {
                List<IFigure> nodelist = new List<IFigure>(nodeFigures.Values);
                List<IFigure> segmentlist = new List<IFigure>(segmentFigures.Values);

                ILayer nodelayer = AppHelper.GetLayer(Design, HarnessLayerType.Node);
                IFigure faceData = nodelayer.FindFigure(nodelist[0].UniqueName);
                IFigure endFigure = faceData;
                if (endFigure == null)
                {
                    return;
                }
                nodePtX = endFigure.FitBox.CenterX;
                nodePtY = endFigure.FitBox.CenterY;
                ILayer seglayer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);
                IFigure faceData1 = seglayer.FindFigure(segmentlist[0].UniqueName);
                ILineSegment lineFigure = faceData1 as ILineSegment;
                if (lineFigure == null)
                {
                    return;
                }
                double endX;
                double endY;

                // Exact comparison: the endpoint equal to the centre is the near end; if neither
                // endpoint matches exactly, (X1,Y1) is taken as the far end.
                if (lineFigure.X1 == nodePtX && lineFigure.Y1 == nodePtY)
                {
                    endX = lineFigure.X2;
                    endY = lineFigure.Y2;
                }
                else
                {
                    endX = lineFigure.X1;
                    endY = lineFigure.Y1;
                }

                double distance = 0;
                distance = GeometryUtil.GetDistance(new PointD(nodePtX, nodePtY), new PointD(endX, endY));
                m_distance = distance;
                m_ghostCircle = new CircleFigure(nodePtX, nodePtY, distance);
            }
        }
        #endregion

        #region SearchAllBranchNodesSegments
        /// <summary>
        /// Takes the first node and segment as the pivot, seeds the branch maps with them, then
        /// collects the rest of the branch. Seeding the pivot segment first keeps the walk from
        /// crossing back over it to the pivot node's other side.
        /// </summary>
        private void SearchAllBranchNodesSegments(IDictionary<string, IFigure> nodeFigures, IDictionary<string, IFigure> segmentFigures)
        {
            List<IFigure> node = new List<IFigure>(nodeFigures.Values);
            List<IFigure> seg = new List<IFigure>(segmentFigures.Values);

            m_nodeMap = new Dictionary<string, Model.Topology.Node>();
            m_segmentMap = new Dictionary<string, Model.Topology.Segment>();
            m_connectorMap = new Dictionary<string, IFigure>();

            // Figure names are used as model ids; both lookups must succeed, since their results
            // are used at once.
            m_pivotNode = Design.Document.Topologies.FindItem<Model.Topology.Node>(node[0].UniqueName);
            m_pivotSegment = Design.Document.Topologies.FindItem<Model.Topology.Segment>(seg[0].UniqueName);

            m_nodeMap.Add(m_pivotNode.Id, m_pivotNode);
            m_segmentMap.Add(m_pivotSegment.Id, m_pivotSegment);

            FindAllNodesAndSegments(m_nodeMap, m_segmentMap, m_pivotNode.Id, m_pivotSegment.Id);
        }
        #endregion

        #region CopyNodesAndSegments
        /// <summary>
        /// Creates everything the tool later moves or commits: preview copies of branch figures;
        /// duplicate figures added to the layers, with their old-to-new names in the matching
        /// table; duplicate model nodes, segments and connector assignments wired to those names;
        /// and option expression and property updates on the originals. Relies on the branch maps,
        /// label maps, matching table and m_allOption already existing.
        /// </summary>
        private void CopyNodesAndSegments()
        {
            // Previews are rebuilt from the current layers on each call; the clearing only matters
            // if the maps already exist.
            if (m_copyNodeFigureMap != null) m_copyNodeFigureMap.Clear();
            if (m_copySegmentFigureMap != null) m_copySegmentFigureMap.Clear();
            if (m_copyConnectorFigureMap != null) m_copyConnectorFigureMap.Clear();

            ILayer layerNode = AppHelper.GetLayer(Design, HarnessLayerType.Node);
            ILayer layerSegment = AppHelper.GetLayer(Design, HarnessLayerType.Segment);
            ILayer layerOthers = AppHelper.GetLayer(Design, HarnessLayerType.Others);
            ILayer layerAnnotation = AppHelper.GetLayer(Design, HarnessLayerType.Annotation);

            m_copyNodeFigureMap = new Dictionary<string, IFigure>();
            m_copySegmentFigureMap = new Dictionary<string, IFigure>();
            m_copyConnectorFigureMap = new Dictionary<string, IFigure>();
            m_segmentCopyModelMap = new Dictionary<string, Model.Topology.Segment>();

            #region 將現有node,segment和connector複製
            // Previews are keyed by original id and never added to a layer.
            foreach (KeyValuePair<string, Model.Topology.Node> item in m_nodeMap)
            {
                IFigure needCopyNodeFigure = layerNode.FindFigure(item.Key);
                IFigure resultNodeFigure = needCopyNodeFigure.Copy();
                m_copyNodeFigureMap.Add(item.Key, resultNodeFigure);
            }
            foreach (KeyValuePair<string, Model.Topology.Segment> item in m_segmentMap)
            {
                IFigure needCopySegmentFigure = layerSegment.FindFigure(item.Key);
                IFigure resultSegmentFigure = needCopySegmentFigure.Copy();
                m_copySegmentFigureMap.Add(item.Key, resultSegmentFigure);
            }
            foreach (KeyValuePair<string, IFigure> item in m_connectorMap)
            {
                IFigure needCopyConnectorFigure = layerOthers.FindFigure(item.Key);
                IFigure resultConnectorFigure = needCopyConnectorFigure.Copy();
                m_copyConnectorFigureMap.Add(item.Key, resultConnectorFigure);
            }
            #endregion

            #region 複製本體且改圖與Model兩個
            // Second set of copies, added to the layers. Every branch node except the pivot is
            // duplicated; the pivot maps to itself, so duplicated segments that touch it stay
            // attached to the same node and the copied branch forks from it.
            foreach (KeyValuePair<string, Model.Topology.Node> item in m_nodeMap)
            {
                IFigure nodefigure = layerNode.FindFigure(item.Key);
                // A missing figure returns from the method, so none of the later copies or model
                // items are made.
                if (nodefigure == null)
                {
                    return;
                }
                if (nodefigure.UniqueName != m_pivotNode.Id)
                {
                    IFigure newFigure = nodefigure.Copy();
                    m_copyFigureMatchingTableMap.Add(item.Value.Id, newFigure.UniqueName);
                    layerNode.AddFigure(newFigure);                   
                }
                else
                {
                    m_copyFigureMatchingTableMap.Add(item.Value.Id, item.Value.Id);
                }
            }
            // Every branch segment is duplicated, the pivot segment included.
            foreach (KeyValuePair<string, Model.Topology.Segment> item in m_segmentMap)
            {
                IFigure segmentFigure = layerSegment.FindFigure(item.Key);
                if (segmentFigure == null)
                {
                    return;
                }
                {
                    IFigure newFigure = segmentFigure.Copy();
                    m_copyFigureMatchingTableMap.Add(item.Value.Id, newFigure.UniqueName);
                    layerSegment.AddFigure(newFigure);                
                }
            }
            // Label and connector duplicates are keyed in the table by the original figure's
            // UniqueName; the model lookups below need that name to equal the annotation or
            // assignment id.
            foreach (KeyValuePair<string, IFigure> item in m_segmentVirtualLengthAnnotationMap)
            {
                IFigure annotationFigure = item.Value;
                if (annotationFigure == null)
                {
                    return;
                }
                {
                    IFigure newFigure = annotationFigure.Copy();
                    m_copyFigureMatchingTableMap.Add(item.Value.UniqueName, newFigure.UniqueName);
                    layerAnnotation.AddFigure(newFigure);
                }
            }
            foreach (KeyValuePair<string, IFigure> item in m_segmentTappingMathodAnnotationMap)
            {
                IFigure annotationFigure = item.Value;
                if (annotationFigure == null)
                {
                    return;
                }
                {
                    IFigure newFigure1 = annotationFigure.Copy();
                    IFigure newFigure2 = annotationFigure.Copy();
                    m_copyFigureMatchingTableMap.Add(item.Value.UniqueName, newFigure2.UniqueName);
                    layerAnnotation.AddFigure(newFigure2);
                }
            }
            foreach (KeyValuePair<string, IFigure> item in m_segmentTappingMatterialAnnotationMap)
            {
                IFigure annotationFigure = item.Value;
                if (annotationFigure == null)
                {
                    return;
                }
                {
                    IFigure newFigure1 = annotationFigure.Copy();
                    IFigure newFigure2 = annotationFigure.Copy();
                    m_copyFigureMatchingTableMap.Add(item.Value.UniqueName, newFigure2.UniqueName);
                    layerAnnotation.AddFigure(newFigure2);
                }
            }
            foreach (KeyValuePair<string, IFigure> item in m_segmentOptionExpresionAnnotationMap)
            {
                IFigure annotationFigure = item.Value;
                if (annotationFigure == null)
                {
                    return;
                }
                {
                    IFigure newFigure1 = annotationFigure.Copy();
                    IFigure newFigure2 = annotationFigure.Copy();
                    m_copyFigureMatchingTableMap.Add(item.Value.UniqueName, newFigure2.UniqueName);
                    layerAnnotation.AddFigure(newFigure2);
                }
            }
            foreach (KeyValuePair<string, IFigure> item in m_connectorMap)
            {
                IFigure connectorFigure = item.Value;
                if (connectorFigure == null)
                {
                    return;
                }
                {
                    IFigure newFigure1 = connectorFigure.Copy();
                    IFigure newFigure2 = connectorFigure.Copy();
                    m_copyFigureMatchingTableMap.Add(item.Value.UniqueName, newFigure2.UniqueName);
                    layerOthers.AddFigure(newFigure2);
                }
            }
            #endregion

            #region 使複製模型關係建立(關係是面與面之間的關係抑或是Model之間的關係
            // Attaches the duplicated pivot segment to the pivot node at the same position as the
            // original, so the node now connects to both.
            SegmentAttachInfo pivotNodeSegmentAttachInfo = new SegmentAttachInfo();
            foreach (SegmentAttachInfo item in m_pivotNode.ConnectedSegments)
            {
                if (item.SegmentId == m_pivotSegment.Id)
                {
                    pivotNodeSegmentAttachInfo.Position = item.Position;
                }
            }
            pivotNodeSegmentAttachInfo.SegmentId = m_copyFigureMatchingTableMap[m_pivotSegment.Id];
            m_pivotNode.ConnectedSegments.Add(pivotNodeSegmentAttachInfo);

            //findNode
            foreach (KeyValuePair<string, Model.Topology.Node> item in m_nodeMap)
            {
                // Each non-pivot node gets a model copy whose id is its duplicate figure's name.
                if (item.Value.Id != m_pivotNode.Id)
                {
                    Model.Topology.Node copyModelNode = new Model.Topology.Node();
                    copyModelNode.Alias = item.Value.Alias;
                    copyModelNode.Category = item.Value.Category;
                    copyModelNode.Name = item.Value.Name;
                    copyModelNode.Id = m_copyFigureMatchingTableMap[item.Value.Id];
                    // Option expressions fork: with original "A" and m_allOption ["X","Y"], the
                    // copy becomes "A*X" and the original "A*Y"; an empty original gives "X" and
                    // "Y". The pivot node keeps its expression.
                    if (!string.IsNullOrEmpty(item.Value.OptionExpressionId))
                        copyModelNode.OptionExpressionId = item.Value.OptionExpressionId + "*" + m_allOption[0];
                    else
                        copyModelNode.OptionExpressionId = m_allOption[0];

                    if (!string.IsNullOrEmpty(item.Value.OptionExpressionId))
                        item.Value.OptionExpressionId = item.Value.OptionExpressionId + "*" + m_allOption[1];
                    else
                        item.Value.OptionExpressionId = m_allOption[1];

                    // Connected segment and assignment ids are remapped through the table, so each
                    // must have been copied above; the copy then refers to the duplicated segments
                    // and connectors.
                    foreach (var item1 in item.Value.ConnectedSegments)
                    {
                        SegmentAttachInfo attachInfo = new SegmentAttachInfo();
                        attachInfo.Position = item1.Position;
                        attachInfo.SegmentId = m_copyFigureMatchingTableMap[item1.SegmentId];
                        copyModelNode.ConnectedSegments.Add(attachInfo);
                    }

                    #region attachInfo
                    foreach (AssignmentInfo i in item.Value.Assignments)
                    {
                        AssignmentInfo attachInfo = new AssignmentInfo();
                        attachInfo.Category = i.Category;
                        attachInfo.Id = m_copyFigureMatchingTableMap[i.Id];
                        copyModelNode.AddAssignment(attachInfo);
                    }                    
                    #endregion

                    Design.Document.Topologies.AddItem(copyModelNode);
                }
            }

            //findSegment
            //find nodeId of copySegment
            foreach (KeyValuePair<string, Model.Topology.Segment> item in m_segmentMap)
            {
                // Segments are copied with every id remapped; the pivot node maps to itself, so
                // the duplicated pivot segment keeps the pivot node as one end.
                Model.Topology.Segment copyModelSegment = new Model.Topology.Segment();
                copyModelSegment.Alias = item.Value.Alias;
                copyModelSegment.Category = item.Value.Category;
                copyModelSegment.Name = item.Value.Name;
                copyModelSegment.Id = m_copyFigureMatchingTableMap[item.Value.Id];
                copyModelSegment.StartNodeId = m_copyFigureMatchingTableMap[item.Value.StartNodeId];
                copyModelSegment.EndNodeId = m_copyFigureMatchingTableMap[item.Value.EndNodeId];
                // Blanking the pivot segment's option contents first means its properties end up
                // with a single m_allOption entry each, not a chained expression.
                if (item.Value.Id == m_pivotSegment.Id)
                {
                    foreach (SegmentProperty pr in item.Value.Properties)
                    {
                        pr.OptionExpression.Content = "";
                    }
                }
                // deletePR ends as the copy of the last property, which the duplicated pivot
                // segment drops after the loop.
                SegmentProperty deletePR = new SegmentProperty();
                foreach (SegmentProperty p in item.Value.Properties)
                {
                    SegmentProperty newsp = new SegmentProperty();
                    IRelationContainer relationContainer = Design.RelationContainer;
                    newsp.VirtualLength.Value.Component = p.VirtualLength.Value.Component;
                    newsp.VirtualLength.Name = p.VirtualLength.Name;
                    // Each duplicated label gets a parent relation: the virtual length label hangs
                    // under the duplicated segment, the tapping and option labels under the
                    // duplicated virtual length label.
                    if (!string.IsNullOrEmpty(p.VirtualLength.AnnotationId))
                    {
                        newsp.VirtualLength.AnnotationId = m_copyFigureMatchingTableMap[p.VirtualLength.AnnotationId];
                        OneToOneRelation virAnnRel = new OneToOneRelation(m_copyFigureMatchingTableMap[p.VirtualLength.AnnotationId]);
                        virAnnRel.ParentRelationId = m_copyFigureMatchingTableMap[item.Value.Id];
                        Design.RelationContainer.AddOneToOneRelation(virAnnRel);
                    }
                    newsp.TappingMaterial.Name = p.TappingMaterial.Name;
                    if (!string.IsNullOrEmpty(p.TappingMaterial.AnnotationId))
                    {
                        newsp.TappingMaterial.AnnotationId = m_copyFigureMatchingTableMap[p.TappingMaterial.AnnotationId];
                        OneToOneRelation tapMatAnnRel = new OneToOneRelation(m_copyFigureMatchingTableMap[p.TappingMaterial.AnnotationId]);
                        tapMatAnnRel.ParentRelationId = newsp.VirtualLength.AnnotationId;
                        Design.RelationContainer.AddOneToOneRelation(tapMatAnnRel);
                    }
                    newsp.TappingMethod.Name = p.TappingMethod.Name;
                    if (!string.IsNullOrEmpty(p.TappingMethod.AnnotationId))
                    {
                        newsp.TappingMethod.AnnotationId = m_copyFigureMatchingTableMap[p.TappingMethod.AnnotationId];
                        OneToOneRelation tapMatAnnRel = new OneToOneRelation(m_copyFigureMatchingTableMap[p.TappingMethod.AnnotationId]);
                        tapMatAnnRel.ParentRelationId = newsp.VirtualLength.AnnotationId;
                        Design.RelationContainer.AddOneToOneRelation(tapMatAnnRel);
                    }
                    newsp.OptionExpression.Content = p.OptionExpression.Content;
                    if (!string.IsNullOrEmpty(p.OptionExpression.AnnotationId))
                    {
                        newsp.OptionExpression.AnnotationId = m_copyFigureMatchingTableMap[p.OptionExpression.AnnotationId];
                        OneToOneRelation optExpAnnRel = new OneToOneRelation(m_copyFigureMatchingTableMap[p.OptionExpression.AnnotationId]);
                        optExpAnnRel.ParentRelationId = newsp.VirtualLength.AnnotationId;
                        Design.RelationContainer.AddOneToOneRelation(optExpAnnRel);
                    }
                    // Same fork as for nodes, applied per property; the content copied earlier is
                    // overwritten here. For the pivot segment the contents are already blank, so
                    // the copy gets m_allOption[0] and the original m_allOption[1].
                    if (!string.IsNullOrEmpty(p.OptionExpression.Content))
                        newsp.OptionExpression.Content = p.OptionExpression.Content + "*" + m_allOption[0];
                    else
                        newsp.OptionExpression.Content = m_allOption[0];

                    if (!string.IsNullOrEmpty(p.OptionExpression.Content))
                        p.OptionExpression.Content = p.OptionExpression.Content + "*" + m_allOption[1];
                    else
                        p.OptionExpression.Content = m_allOption[1];
                    // When the option has a label, both the original and the duplicate label texts
                    // are set to the new contents; the casts are used directly, so both labels
                    // must be TextFigure instances.
                    if (!string.IsNullOrEmpty(p.OptionExpression.AnnotationId))
                    {
                        IFigure a = layerAnnotation.FindFigure(p.OptionExpression.AnnotationId);
                        TextFigure t = a as TextFigure;
                        t.Text = p.OptionExpression.Content;
                        IFigure a1 = layerAnnotation.FindFigure(m_copyFigureMatchingTableMap[p.OptionExpression.AnnotationId]);
                        TextFigure t1 = a1 as TextFigure;
                        t1.Text = newsp.OptionExpression.Content;
                    }
                    copyModelSegment.Properties.Add(newsp);
                    deletePR = newsp;
                }
                Design.Document.Topologies.AddItem(copyModelSegment);

                // With a two-property pivot segment [P0, P1], the duplicate drops its copy of P1
                // and keeps P0 with m_allOption[0], while the original removes P0 below and keeps
                // P1 with m_allOption[1], so each carries one virtual length.
                if (item.Value == m_pivotSegment)
                {
                    copyModelSegment.Properties.Remove(deletePR);
                }
            }
            // Runs once, after the segment loop, on the original pivot segment.
            m_pivotSegment.Properties.Remove(m_pivotSegment.Properties[0]);
            #endregion

            #region connector
            // Duplicates each branch connector assignment: finds the parent of its one-to-one
            // relation, copies the descriptive fields, forks the option expression as for nodes,
            // and registers the copy under the duplicated parent.
            foreach (KeyValuePair<string, IFigure> item in m_connectorMap)
            {
                ConnectorAssignment a = Design.Document.PartAssignments.FindItem<ConnectorAssignment>(item.Value.UniqueName);
                string rel = "";
                // If several relations carry this id, the last one found gives the parent.
                foreach (KeyValuePair<string, IOneToOneRelation> item2 in Design.RelationContainer.OneToOneRelations)
                {
                    if (item2.Value.Id == item.Value.UniqueName)
                    {
                        rel = item2.Value.ParentRelationId;
                    }
                }
                ConnectorAssignment connector = new ConnectorAssignment();
                IRelationContainer relationContainer = Design.RelationContainer;
                connector.Alias = a.Alias;
                connector.Category = a.Category;
                connector.Name = a.Name;
                connector.PartNumber = a.PartNumber;
                connector.Id = m_copyFigureMatchingTableMap[item.Value.UniqueName];
                if (!string.IsNullOrEmpty(a.OptionExpressionId))
                    connector.OptionExpressionId = a.OptionExpressionId + "*" + m_allOption[0];
                else
                    connector.OptionExpressionId = m_allOption[0];

                if (!string.IsNullOrEmpty(a.OptionExpressionId))
                    a.OptionExpressionId = a.OptionExpressionId + "*" + m_allOption[1];
                else
                    a.OptionExpressionId = m_allOption[1];

                // The copy gets one new SlotAssignment per original slot, added to the
                // connectivity items; only the number of slots carries over, not the original slot
                // entries.
                foreach (string item1 in a.SlotAssignments)
                {
                    Model.Connectivity.SlotAssignment se = new Model.Connectivity.SlotAssignment();
                    connector.SlotAssignments.Add(se.Id);
                    Design.Document.Connectivities.AddItem(se);
                }
                Design.Document.PartAssignments.AddItem(connector);
                OneToOneRelation connectorRel = new OneToOneRelation(m_copyFigureMatchingTableMap[item.Value.UniqueName]);
                // The parent id is remapped, so it must be one of the ids copied above.
                connectorRel.ParentRelationId = m_copyFigureMatchingTableMap[rel];
                Design.RelationContainer.AddOneToOneRelation(connectorRel);
            }
            #endregion
        }
        #endregion

        #region FindAllNodesAndSegmentsRecursive
        /// <summary>
        /// Finds the node on the far side of the pivot segment and walks from there, then indexes
        /// the label figures of every collected segment property and the connector figures of every
        /// collected node. It also creates the label maps and the matching table, so
        /// CopyNodesAndSegments depends on it having run.
        /// </summary>
        private void FindAllNodesAndSegments(Dictionary<string, Model.Topology.Node> findNodes, Dictionary<string, Model.Topology.Segment> findSegments, string m_pivotNodeId, string m_pivotSegmentId)
        {
            Model.Topology.Node startNode = Design.Document.Topologies.FindItem<Model.Topology.Node>(m_pivotNodeId);
            Model.Topology.Segment Segment = Design.Document.Topologies.FindItem<Model.Topology.Segment>(m_pivotSegmentId);
            Model.Topology.Node nextNode = null;

            // The far node is the segment end that is not the pivot: EndNodeId when the pivot is
            // the start, otherwise StartNodeId.
            if (Segment.StartNodeId.Equals(m_pivotNodeId))
            {
                nextNode = Design.Document.Topologies.FindItem<Model.Topology.Node>(Segment.EndNodeId);

            }
            else
            {
                nextNode = Design.Document.Topologies.FindItem<Model.Topology.Node>(Segment.StartNodeId);
            }

            FindAllNodesAndSegmentsRecursive(findNodes, findSegments, nextNode);

            m_segmentVirtualLengthAnnotationMap = new Dictionary<string, IFigure>();
            m_segmentTappingMatterialAnnotationMap = new Dictionary<string, IFigure>();
            m_segmentTappingMathodAnnotationMap = new Dictionary<string, IFigure>();
            m_segmentOptionExpresionAnnotationMap = new Dictionary<string, IFigure>();
            m_copyFigureMatchingTableMap = new Dictionary<string, string>();
            //annotation
            ILayer layerAnnotation = AppHelper.GetLayer(Design, HarnessLayerType.Annotation);
            // Labels are registered with Add, so two properties naming the same annotation id
            // would throw ArgumentException.
            foreach (var item in m_segmentMap.Values)
            {
                foreach (var s in item.Properties)
                {
                    if (!string.IsNullOrEmpty(s.VirtualLength.AnnotationId))
                    {
                        IFigure fig1 = layerAnnotation.FindFigure(s.VirtualLength.AnnotationId);
                        m_segmentVirtualLengthAnnotationMap.Add(s.VirtualLength.AnnotationId, fig1);
                    }
                    if (!string.IsNullOrEmpty(s.TappingMaterial.AnnotationId))
                    {
                        IFigure fig2 = layerAnnotation.FindFigure(s.TappingMaterial.AnnotationId);
                        m_segmentTappingMatterialAnnotationMap.Add(s.TappingMaterial.AnnotationId, fig2);
                    }
                    if (!string.IsNullOrEmpty(s.TappingMethod.AnnotationId))
                    {
                        IFigure fig3 = layerAnnotation.FindFigure(s.TappingMethod.AnnotationId);
                        m_segmentTappingMathodAnnotationMap.Add(s.TappingMethod.AnnotationId, fig3);
                    }
                    if (!string.IsNullOrEmpty(s.OptionExpression.AnnotationId))
                    {
                        IFigure fig4 = layerAnnotation.FindFigure(s.OptionExpression.AnnotationId);
                        m_segmentOptionExpresionAnnotationMap.Add(s.OptionExpression.AnnotationId, fig4);
                    }
                }
            }
            //connector
            ILayer layerConnector = AppHelper.GetLayer(Design, HarnessLayerType.Others);
            // Only ConnectorAssignment entries with a figure on the Others layer are collected;
            // wire protection figures are looked up later, in MoveBranch.
            foreach (var item in findNodes.Values)
            {
                var a = item.Assignments;
                foreach (var j in a)
                {
                    if (j.Category == (int)ItemCategory.ConnectorAssignment)
                    {
                        IFigure fig5 = layerConnector.FindFigure(j.Id);
                        if (fig5 != null)
                        {
                            m_connectorMap.Add(j.Id, fig5);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first walk: records the node, then for each attached segment not yet seen, records
        /// it and recurses into both of its end nodes. Marking a segment before recursing ends the
        /// walk, since each segment is expanded at most once; recursion depth grows with branch
        /// length.
        /// </summary>
        private void FindAllNodesAndSegmentsRecursive(Dictionary<string, Model.Topology.Node> findNodes,
                                                      Dictionary<string, Model.Topology.Segment> findSegments,
                                                      Model.Topology.Node node)
        {
            // A node reached by several segments is recorded once, but its segments are scanned on
            // each visit and already seen ones are skipped.
            if (!findNodes.ContainsKey(node.Id))
            {
                findNodes.Add(node.Id, node);
            }

            IList<SegmentAttachInfo> linkedSegmentIds = node.ConnectedSegments;
            foreach (SegmentAttachInfo item in linkedSegmentIds)
            {
                Model.Topology.Segment linkedSegment = Design.Document.Topologies.FindItem<Model.Topology.Segment>(item.SegmentId);
                if (!findSegments.ContainsKey(linkedSegment.Id))
                {
                    findSegments.Add(linkedSegment.Id, linkedSegment);
                    Model.Topology.Node node1 = Design.Document.Topologies.FindItem<Model.Topology.Node>(linkedSegment.StartNodeId);
                    Model.Topology.Node node2 = Design.Document.Topologies.FindItem<Model.Topology.Node>(linkedSegment.EndNodeId);

                    if (node1 != null && !node1.Equals(node.Id))
                    {
                        FindAllNodesAndSegmentsRecursive(findNodes, findSegments, node1);
                    }

                    if (node2 != null && !node2.Equals(node.Id))
                    {
                        FindAllNodesAndSegmentsRecursive(findNodes, findSegments, node2);
                    }
                }
            }
        }
        #endregion
    }
}

/*
 * Two interactive creation tools for a harness design view, both driven by mouse and key events
 * and drawn through Redraw as highlighted previews with a mode label. The first turns left clicks
 * into a polyline, snaps each vertex to a nearby node centre, then shows a segment-property dialog
 * and executes NodeWithSegmentCreation with the polyline and its optional end nodes. The second
 * loads a connector symbol, mirrors and shrinks its figures, drags them with the cursor and
 * executes ConnectorCreation on a left click. Both use the inherited click counter and highlight
 * pen.
 */
using ZenbeNex;
using System.Windows.Forms;
using System.Drawing;
using ZenbeNex.Kernel;
using ZenbeNex.Controller;
// using ZenbeNex.Toolkit.Controller; (no file declares this namespace)
using ZenbeNex.Util;
using WiringSystem.Presentor.CompositeAction;
using Lemonade.Mathmatics;
using System.Drawing.Drawing2D;
using System.IO;
using System.Diagnostics;
using System.Linq;
using WiringSystem.Model.Topology;
using WiringSystem.Model.Foundation;
using WiringSystem.Presentor.Helper;
using WiringSystem.Model;
using System.Collections.Generic;
using Lemonade;
using ZenbeNex.View;
// using Lemonade.ViewHandlers; (no file declares this namespace)
using Point = System.Drawing.Point;

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// Collects one segment: m_addPoints holds the committed vertices, m_drawPoints the preview
    /// copy with a trailing rubber-band vertex, and the two node figures the nodes picked at the
    /// ends.
    /// </summary>
    public class CreateNodeWithPolySegmentTool : CreateHarnessTool, IController
    {
        private IFigure m_fromNodeFigure;
        private IFigure m_toNodeFigure;
        
        /// <summary>
        /// Node centres recorded when the nodes are picked; ResetConnectionNodes compares them with
        /// the first and last vertex before creation.
        /// </summary>
        private PointD m_fromNodePoint = new PointD(0, 0);
        private PointD m_toNodePoint = new PointD(0, 0);
        private PointD m_movePoint = new PointD(0, 0);
        
        PolylineFigure m_ghostPoly;                  // 변경되는 폴리라인
        /// <summary>
        /// Hit distance for NodeCollisionChecker, 1.2 times the design's node radius.
        /// </summary>
        readonly double m_checkNodeRadius;
        
        List<PointD> m_addPoints;            //  List of AddPoint
        /// <summary>
        /// Each AddPoint appends the point twice here, so the last element is a spare that mouse
        /// moves overwrite. A click at (0,0) gives [(0,0),(0,0)], and moving to (5,0) turns it into
        /// [(0,0),(5,0)].
        /// </summary>
        List<PointD> m_drawPoints;

        IHarnessDesign mDesign;

        public CreateNodeWithPolySegmentTool(IHarnessDesign design) : base(design)
        {
            mDesign = design;
            m_checkNodeRadius = AppHelper.GetNodeRadius(design) * 1.2f;
            m_addPoints = new List<PointD>();
            m_drawPoints = new List<PointD>();

            // The cursor is registered once in the shared GraphicsFactory cache and then assigned
            // every time a tool is constructed.
            if (GraphicsFactory.ExistCursor("PolylineTool") == false)
            {
                GraphicsFactory.AddCursor("PolylineTool",
                    new MemoryStream(Presentor.Properties.Resources.PolylineTool));
            }
            design.Presentor.View.CurrentCursor = GraphicsFactory.GetCursor("PolylineTool");
        }

#region Events
        public void OnMouseDown(MouseEventArgs e)
        {
            // A right click finishes the segment exactly like Enter; it then returns at the next
            // check, so a right click never adds a vertex.
            if (e.Button == MouseButtons.Right && CanCreateByEnter)
            {
                ResetConnectionNodes();
                RefreshGhostPolyline();
                Create();
            }

            if (e.Button != MouseButtons.Left)
                return;

            // SetNodeFigure decides between start and end node from the counter as updated here,
            // so this call must stay before it.
            IncreaseClickCounter();

            // The grid-snapped position is the default vertex; a hit node replaces it with its
            // exact centre so the segment ends on the node.
            PointD selectPoint = GetSnapPoint(e.Location);

            var collideNodeInfo = GetCollideNodeInfo(e.Location);
            if (collideNodeInfo != null)
            {
                selectPoint = collideNodeInfo.SecondItem;
                // SetNodeFigure may refuse the node, for example when it is the start node again,
                // but the centre is still added as a vertex.
                SetNodeFigure(collideNodeInfo.FirstItem);
            }

            AddPoint(selectPoint);                   // 폴리라인에 점 추가
            // Finishes automatically once the vertices and picked nodes allow it; otherwise the
            // user keeps clicking or presses Enter.
            if (CanCreateByMouseClick)
                Create();
        }

        public void OnMouseDoubleDown(MouseEventArgs e) { }

        public void OnMouseMove(MouseEventArgs e)
        {
            // MakeMovePolylLine returns false before the first click, so no redraw happens until
            // there is a preview.
            if (MakeMovePolylLine(e.Location))
                Design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e) { }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (CanCreateByEnter)
                {
                    // Node links that no longer match the end vertices are dropped, and the ghost
                    // is rebuilt from committed vertices only, so the rubber-band vertex is left
                    // out.
                    ResetConnectionNodes();
                    RefreshGhostPolyline();
                    Create();
                }
            }
        }

        public void Update() {}
#endregion

        public void Redraw(Graphics graphics)
        {
            // The ghost only exists after the first mouse move or a finishing action.
            if (CanDraw)
            {
                m_ghostPoly.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
            }

            // Text is scaled 15 times, so the second line's offset of 1.2 puts it 18 units below
            // the first.
            graphics.ScaleTransform(15.0f, 15.0f);
            string label1 = "[Multi Segment Draw Mode]";
            graphics.DrawString(label1, GraphicsFactory.GetFont("Arial"), Brushes.White, 0.0f, 0.0f);
            string label2 = "Cancel : ESC";
            graphics.DrawString(label2, GraphicsFactory.GetFont("Arial"), Brushes.White, 0.0f, 1.2f);
            graphics.ResetTransform();
        }

        public override bool CanDraw { get { return (m_ghostPoly != null); } }

        /// <summary>
        /// Resets only the per-segment state; Create resets the click counter separately through
        /// InitClickCounter.
        /// </summary>
        protected override void Initialize()
        {
            m_fromNodeFigure = null;
            m_toNodeFigure = null;
            m_ghostPoly = null;
           
            m_addPoints.Clear();
            m_drawPoints.Clear();
        }

        /// <summary>
        /// The dialog is seeded with one default property: the revision's default tape, tapping
        /// method "B" only when a tape name exists, and virtual length 100.
        /// </summary>
        private void Create()
        {
            var revision = HarnessProjectHelper.GetRevision(mDesign);
            string tapeName = revision.DefaultTapeMaterial;
            var properties = new List<SegmentProperty>
            {
                new SegmentProperty
                {
                    OptionExpression = {Content = ""},
                    TappingMaterial = {Name = tapeName},
                    TappingMethod = { Name = string.IsNullOrEmpty( tapeName ) ? "" : "B" },
                    VirtualLength = { Value = new NumericalValue(100) }
                }
            };
            Presentor.Gui.ModifySegmentForm segForm = new Gui.ModifySegmentForm(Design, properties);

            if (segForm.ShowDialog() == DialogResult.OK)
            {
                // Copies of the first and last vertex paired with the picked nodes; a node is null
                // when that end was not on a node or was dropped by ResetConnectionNodes.
                Pair<PointD, IFigure> fromPair = new Pair<PointD, IFigure>(new PointD(m_addPoints[0]), m_fromNodeFigure);
                Pair<PointD, IFigure> toPair = new Pair<PointD, IFigure>(new PointD(m_addPoints[m_addPoints.Count - 1]), m_toNodeFigure);
                var segmentModel = new Segment { Properties = segForm.segProperties };

                var poly = new PolylineFigure(m_addPoints.ToArray())
                           {
                               StrokeColor = m_highlightPen.Color
                           };

                NodeWithSegmentCreation nodeWithSegmentCreation =
                    new NodeWithSegmentCreation(Design, fromPair, toPair, segmentModel, poly);

                nodeWithSegmentCreation.Execute();

                // After creation every list and the counter are cleared, so the tool stays active
                // and the next click starts a new segment.
                InitClickCounter();
                Initialize();
                Design.Presentor.View.RenderAll(false);
            }
            else
            {
                // On cancel the selection mode is restored while the collected vertices are kept.
                Design.Presentor.View.RestoreSelectionMode();
                Design.Presentor.View.RenderAll(true);
            }
        }

        /// <summary>
        /// Needs at least one click (two draw points); snaps the mouse, overwrites the spare last
        /// vertex and rebuilds the ghost from all draw points.
        /// </summary>
        private bool MakeMovePolylLine(Point mousePoint)
        {
            if (m_drawPoints.Count < 2) return false;

            SetSnapPoint(mousePoint, ref m_movePoint);
            var index = m_drawPoints.Count - 1;
            var newPoint = new PointD(m_movePoint);
            m_drawPoints[index] = newPoint;

            m_ghostPoly = new PolylineFigure(m_drawPoints.ToArray());

            return true;
        }

        /// <summary>
        /// Tries the grid-snapped point first and then the raw mouse point, so a node lying off the
        /// grid is still found; returns the hit figure and its circle centre.
        /// </summary>
        private Pair<IFigure, PointD> GetCollideNodeInfo(Point point)
        {
            var collsionChecker = new WiringSystem.Presentor.Collision.NodeCollisionChecker(Design, m_checkNodeRadius);

            var snapPoint = new PointD(0, 0);
            SetSnapPoint(point, ref snapPoint);
            
            collsionChecker.Execute(snapPoint);

            if (collsionChecker.Success == false)
            {
                var checkPoint = new PointD(0, 0);
                SetPoint(point, ref checkPoint);
                collsionChecker.Execute(checkPoint);
                if (collsionChecker.Success == false)
                    return null;
            }

            var checkMarkFigure = collsionChecker.CollisionFigure as ICircle;
            return new Pair<IFigure, PointD>(collsionChecker.CollisionFigure,
                                      new PointD(checkMarkFigure.CenterX, checkMarkFigure.CenterY));
        }

        /// <summary>
        /// The start node is taken only while the counter is 0; after that the node becomes the end
        /// node, replacing any earlier one, unless it has the start node's UniqueName.
        /// </summary>
        private bool SetNodeFigure(IFigure nf)
        {
            if (nf == null) return false;

            if (CanSetStartPoint)
            {
                m_fromNodeFigure = nf;
                m_fromNodePoint = GetNodePoint(nf);
                return true;
            }
            else if (CanSetEndPoint)
            {
                if (m_fromNodeFigure != null)
                {
                    if (nf.UniqueName.Equals(m_fromNodeFigure.UniqueName))
                        return  false;
                }
                m_toNodeFigure = nf;
                m_toNodePoint = GetNodePoint(nf);
                return true;
                }
            return false;
        }

        /// <summary>
        /// Requires at least one vertex; both callers run it only when CanCreateByEnter has seen
        /// two or more. A start node recorded at (10,10) with a first vertex at (10.5,10) gets
        /// unlinked.
        /// </summary>
        private void ResetConnectionNodes()
        {
            if (UnableNodeConnection(m_fromNodeFigure, m_fromNodePoint, m_addPoints[0]))
                m_fromNodeFigure = null;

            if (UnableNodeConnection(m_toNodeFigure, m_toNodePoint, m_addPoints[m_addPoints.Count - 1]))
                m_toNodeFigure = null;
        }

        /// <summary>
        /// True means unlink: the node is missing or its centre differs from the vertex by more
        /// than 0.0001.
        /// </summary>
        private bool UnableNodeConnection(IFigure node, PointD nodeLocation, PointD checkPoint)
        {
            if (node != null)
            {
                if (GeometryUtil.AreEqual(nodeLocation, checkPoint, 0.0001) == false)
                    return true;
            }
            else
                return true;

            return false;
        }
        
        private void RefreshGhostPolyline()
        {
            m_ghostPoly = new PolylineFigure(m_addPoints.ToArray());
            Design.Presentor.View.UpdateDynamicView();
        }
        
        /// <summary>
        /// Figures that are not circles yield PointD.Empty.
        /// </summary>
        private PointD GetNodePoint(IFigure nf)
        {
            var node = nf as ICircle;

            if (node == null)
                return PointD.Empty;

            return new PointD(node.CenterX, node.CenterY);
        }

        private void AddPoint(PointD p)
        {
            // A click on the same spot as the last vertex adds nothing.
            if (IsAddedPointSameAtLastPoint( p )) 
                return;

            if (m_fromNodeFigure != null && m_toNodeFigure != null)
            {
                // Once both ends are on nodes that a segment already joins, further vertices are
                // refused.
                if (ExistDuplicatedSegment(m_fromNodeFigure.UniqueName, m_toNodeFigure.UniqueName))
                    return;
            }

            m_addPoints.Add(new PointD(p));
            m_drawPoints.Add(new PointD(p));
            m_drawPoints.Add(new PointD(p));
        }

        /// <summary>
        /// Equal means both coordinates within 0.0001 of the last committed vertex.
        /// </summary>
        private bool IsAddedPointSameAtLastPoint(PointD ap)
        {
            if (m_addPoints.Count == 0)
                return false;

            PointD lap = m_addPoints[m_addPoints.Count - 1];
            if (GeometryUtil.AreEqual(ap.X, lap.X, 0.0001) && GeometryUtil.AreEqual(ap.Y, lap.Y, 0.0001))
                return true;
            return false;
        }

        private bool CanSetStartPoint
        {
            get
            {
                return m_clickCounter == 0;
            }
        }

        private bool CanSetEndPoint
        {
            get
            {
                return m_clickCounter > 0;
            }
        }

        /// <summary>
        /// A click finishes only with two or more vertices and an end node. Same start and end node
        /// is refused; an existing link clears the end node so another can be picked; a free start
        /// with a node end finishes; a node start without an end waits.
        /// </summary>
        private bool CanCreateByMouseClick
        {
            get
            {
                if (m_addPoints.Count < 2)
                    return false;

                if (m_fromNodeFigure != null && m_toNodeFigure != null)
                {
                    if (m_fromNodeFigure.UniqueName .Equals( m_toNodeFigure.UniqueName ))
                    {
                        Debug.WriteLine("픽킹된 두 노드가 같음");
                        return false;
                    }
                    else if (ExistDuplicatedSegment(m_fromNodeFigure.UniqueName, m_toNodeFigure.UniqueName))
                    {
                        // 이미 연결된 노드임.
                        m_toNodeFigure = null;
                        return false;
                    }
                    return true;
                }
                else if (m_fromNodeFigure == null && m_toNodeFigure != null)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// With two or more vertices, Enter finishes whenever either end is free; with both ends on
        /// nodes it refuses the same node twice or an existing link.
        /// </summary>
        private bool CanCreateByEnter
        {
            get
            {
                if (m_addPoints.Count < 2)
                    return false;

                if (m_fromNodeFigure == null || m_toNodeFigure == null)
                    return true;
                else
                {
                    if (m_fromNodeFigure != null && m_toNodeFigure != null)
                    {
                        if (m_fromNodeFigure.UniqueName .Equals(m_toNodeFigure.UniqueName))
                        {
                            Debug.WriteLine("픽킹된 두 노드가 같음");
                            return false;
                        }
                        if (ExistDuplicatedSegment(m_fromNodeFigure.UniqueName, m_toNodeFigure.UniqueName))
                            return false;
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Scans the segments attached to the start node for one whose start or end is toNodeId, so
        /// direction does not matter.
        /// </summary>
        private bool ExistDuplicatedSegment(string fromNodeId, string toNodeId)
        {
            Debug.Assert(fromNodeId != null);
            Debug.Assert(toNodeId != null);

            Node fromNode = Design.Document.Topologies.FindItem<Node>(fromNodeId);
            Debug.Assert(fromNode != null);

            foreach (Segment s in fromNode.ConnectedSegments.Select(attachInfo => attachInfo.SegmentId)
                                        .Select(id => Design.Document.Topologies.FindItem<Segment>(id)))
            {
                Debug.Assert(s != null);
                if (s.StartNodeId.Equals(toNodeId) || s.EndNodeId.Equals(toNodeId))
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Previews a connector symbol that follows the cursor and places it, with its slots and cavity
    /// texts, on one left click.
    /// </summary>
    public class AddFBDConnectorTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Default figures tagged "Slot" go to m_slotFigures and the rest here; texts from the
        /// "Annotation" layer go to m_cavityFigures.
        /// </summary>
        List<IFigure> m_connectorFigures = new List<IFigure>();
        List<IFigure> m_cavityFigures = new List<IFigure>();
        List<IFigure> m_slotFigures = new List<IFigure>();
        PointD m_movePoint;
        Pen m_highlightPolyLinePen;
        private Gui.FBD_UI.FBDConnectorUIInfo m_fci;
        private IFigure m_nodeF;

        public AddFBDConnectorTool(IHarnessDesign design, Gui.FBD_UI.FBDConnectorUIInfo fci, IFigure nodeF)
            : base(design)
        {
            m_movePoint = new PointD(0, 0);
            m_highlightPolyLinePen = PenSettingHelper.HilightPen_255Yellow3Round();
            m_highlightPolyLinePen.DashStyle = DashStyle.Dot;
            m_fci = fci;
            m_nodeF = nodeF;

            // Without a container the lists stay empty and the preview shows only the label.
            IFigureContainer filterFigureContainer = FBDHelper.GetFigureContainer(fci.ConnDBInfo.SymbolId);
            if (filterFigureContainer == null)
                return;

            foreach (IFigure f in filterFigureContainer.DefaultFigures)
            {
                f.SetBoundBoxes();                
                if (f.Tag as string == "Slot")
                {
                    // Every figure is mirrored about the X axis at 0 before it is stored.
                    m_slotFigures.Add(f.Mirror(Axis.X, 0));
                    continue;
                }
                m_connectorFigures.Add(f.Mirror(Axis.X, 0));
            }

            foreach (ILayer layer in filterFigureContainer.Layers)
            {
                if (layer.Name.Equals("Annotation"))
                {
                    foreach (IFigure f in layer.Figures)
                    {
                        FigureItemUtil.SetTextBoundBoxes(f, Design.Presentor.View.ViewHandler);
                        m_cavityFigures.Add(f.Mirror(Axis.X, 0));
                    }
                    // Only the first layer named "Annotation" is read.
                    break;
                }
            }

            // The fit box comes from the mirrored connector figures before scaling, so all three
            // groups shrink to 60% about one centre and keep their relative layout; a point 10
            // units from the centre ends up 6 away.
            var compoundF = new CompoundFigure(m_connectorFigures);
            for (int index = 0; index < m_connectorFigures.Count; index++)
            {
                m_connectorFigures[index] = m_connectorFigures[index].ScaleAt(0.6f,
                    new PointD(compoundF.FitBox.CenterX, compoundF.FitBox.CenterY));
            }

            for (int index = 0; index < m_cavityFigures.Count; index++)
            {
                m_cavityFigures[index] = m_cavityFigures[index].ScaleAt(0.6f,
                    new PointD(compoundF.FitBox.CenterX, compoundF.FitBox.CenterY));
            }

            for (int index = 0; index < m_slotFigures.Count; index++)
            {
                m_slotFigures[index] = m_slotFigures[index].ScaleAt(0.6f,
                    new PointD(compoundF.FitBox.CenterX, compoundF.FitBox.CenterY));
            }

            // Cavity texts are then enlarged 1.2 times about their own centres: 0.72 of their size
            // overall, while their positions keep the 0.6 spacing.
            for (int index = 0; index < m_cavityFigures.Count; index++)
            {
                m_cavityFigures[index] = m_cavityFigures[index].ScaleAt(1.2f,
                    new PointD(m_cavityFigures[index].FitBox.CenterX, m_cavityFigures[index].FitBox.CenterY));
            }
        }

        #region Events
        
        public void OnMouseDown(MouseEventArgs e)
        {
            if ( e.Button == MouseButtons.Left)
            {
                // CanDraw then checks that the counter is not negative before the connector is
                // created.
                IncreaseClickCounter();

                if (CanDraw)
                {
                    string elementID = "";
                    // The connector is attached to the node figure's UniqueName, or to an empty ID
                    // when there is no node.
                    if (m_nodeF != null)
                        elementID = m_nodeF.UniqueName;

                    var createConnectorAction = new ConnectorCreation(
                        Design, m_fci, m_connectorFigures, m_slotFigures, m_cavityFigures, elementID, "Connector");
                    createConnectorAction.Execute();
                }
                Design.Presentor.View.RenderAll(true);
                // After one placement or a click the view returns to selection mode.
                Design.Presentor.View.RestoreSelectionMode();
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e) { }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Uses the unsnapped mouse position, unlike the polyline tool.
            SetPoint(e.Location, ref m_movePoint);

            // The compound is measured once before anything moves, so every group gets the same
            // offset, bringing the connector centre onto the cursor; centre (2,3) with cursor
            // (10,10) moves everything by (8,7).
            CompoundFigure compoundF = new CompoundFigure(m_connectorFigures);
            foreach (IFigure f in m_connectorFigures)
            {
                f.Move(new Vector2D(m_movePoint.X - compoundF.FitBox.CenterX, m_movePoint.Y - compoundF.FitBox.CenterY));
                f.SetBoundBoxes();
            }
            foreach (IFigure f in m_cavityFigures)
            {
                f.Move(new Vector2D(m_movePoint.X - compoundF.FitBox.CenterX, m_movePoint.Y - compoundF.FitBox.CenterY));
            }

            foreach (IFigure f in m_slotFigures)
            {
                f.Move(new Vector2D(m_movePoint.X - compoundF.FitBox.CenterX, m_movePoint.Y - compoundF.FitBox.CenterY));
                f.SetBoundBoxes();
            }

            Design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e) { }

        public void OnKeyDown(KeyEventArgs e) { }

        public void Update() { }
        #endregion

        /// <summary>
        /// Connector and cavity figures use the inherited highlight pen; slots use the dotted
        /// yellow pen from the constructor.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            foreach (IFigure f in m_connectorFigures)
                f.HighlightDraw(graphics, Design.Presentor.View.ViewHandler,
                    m_highlightPen, null);
            foreach (IFigure f in m_cavityFigures)
                f.HighlightDraw(graphics, Design.Presentor.View.ViewHandler,
                    m_highlightPen, null);
            foreach (IFigure f in m_slotFigures)
                f.HighlightDraw(graphics, Design.Presentor.View.ViewHandler,
                    m_highlightPolyLinePen, null);

            string label1 = "[Connector Input Mode]";
            string label2 = "Cancle : ESC";            
            Font font = GraphicsFactory.GetFont("Arial");

            graphics.ScaleTransform(15.0f, 15.0f);
            graphics.DrawString(label1, font, Brushes.White, 0.0f, 0.0f);
            graphics.DrawString(label2, font, Brushes.White, 0.0f, 1.2f);
            graphics.ResetTransform();
        }

        protected override void Initialize() { }

        protected void MakeGhostSegment() { }

        /// <summary>
        /// True whenever the counter is zero or more.
        /// </summary>
        public override bool CanDraw { get { return (m_clickCounter >= 0); } }

        private bool CanSetStartPoint
        {
            get
            {
                return m_clickCounter == 0;
            }
        }

        private bool CanSetEndPoint
        {
            get
            {
                return m_clickCounter > 0;
            }
        }
    }
}

/*
 * Builds a read-only overlay that shows how parts are tied into the segment and node topology. The
 * constructor groups segments into sets linked by shared nodes. It then builds lines from each
 * connector to its associated parts and to its parent node, and from each joint and tube to the
 * center of its parent segment. Parts with no parent id, or with a parent that cannot be resolved,
 * are recorded as errors. Redraw paints each segment group with a pen chosen by group index, then
 * the lines, then the error figures, and finally a caption that reports the error count. The input
 * and Update handlers are empty, so the overlay never changes after construction.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using WiringSystem.Model.Interfaces; (no file declares this namespace)
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Model;
using System.Linq;
using System.Collections.Generic;
using WiringSystem.Model.PartAssignments;
using System;

namespace WiringSystem.Presentor.CreationTool
{
    public class ViewConnectorConnectionTool : CreateHarnessTool, IController
    {
        private readonly IHarnessDesign m_design;
        /// <summary>
        /// Connection lines built once in the constructor and drawn with the thin red pen; they are
        /// new SegmentFigure objects, not figures taken from a layer.
        /// </summary>
        private readonly List<IFigure> m_lineList;
        private readonly List<IFigure> m_ngEtcs;
        /// <summary>
        /// Figures of parts whose parent relation is missing or unresolved, with one entry per
        /// failure. An entry is null when the part has no figure on the Others layer, and the
        /// caption count in Redraw includes those entries.
        /// </summary>
        List<IFigure> m_connectionErrorList;

        readonly Pen penStyle_Connection;
        readonly Pen penStyle_NG_Figure;

        /// <summary>
        /// Group colors, indexed by a group's position in LineSegListMap: group 0 gets the yellow
        /// pen, group 1 lime, and so on through gray at index 5.
        /// </summary>
        readonly List<Pen> penStyleList;
        /// <summary>
        /// Ids of segments already placed in a group. It is shared by every recursive
        /// GetConnectedSegList call, so each segment lands in exactly one group and cycles in the
        /// topology do not recurse endlessly.
        /// </summary>
        private readonly List<string> checkedSegList;
        /// <summary>
        /// One list of segment ids for each set of segments linked through shared nodes, in the
        /// order the groups were found.
        /// </summary>
        private readonly List<List<String>> LineSegListMap;

        public ViewConnectorConnectionTool(IHarnessDesign design)
            : base(design)
        {
            m_design = design;
            penStyleList = new List<Pen>();
            penStyleList.Add(PenSettingHelper.HilightPen_255Yellow5Round());
            penStyleList.Add(PenSettingHelper.HilightPen_255Lime5Round());
            penStyleList.Add(PenSettingHelper.HilightPen_255Green5Round());
            penStyleList.Add(PenSettingHelper.HilightPen_255Purple5Round());
            penStyleList.Add(PenSettingHelper.HilightPen_255Blue5Round());
            penStyleList.Add(PenSettingHelper.HilightPen_255Gray5Round());

            // Must exist before GetLineSegListMap runs below, because the grouping both reads and
            // fills it.
            checkedSegList = new List<string>();

            {
                var segModelList = m_design.Document.Topologies.GetItems<Segment>();
                LineSegListMap = GetLineSegListMap(segModelList);
                m_lineList = new List<IFigure>();
                m_connectionErrorList = new List<IFigure>();
                m_ngEtcs = new List<IFigure>();
                var connectorModelList = m_design.Document.PartAssignments.GetItems<ConnectorAssignment>();
                var jointModelList = m_design.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
                var tubeModelList = m_design.Document.PartAssignments.GetItems<TubeAssignment>();
                var otherLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                var nodeLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
                var segmentLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
                var relationContainer = m_design.RelationContainer;
                penStyle_Connection = PenSettingHelper.HilightPen_255Red1Round();
                penStyle_NG_Figure = PenSettingHelper.HilightPen_255Red10Round();

                // A connector whose own figure is absent is skipped entirely, so it produces
                // neither lines nor an error entry.
                foreach (var connectorModel in connectorModelList)
                {
                    var connectorFigure = otherLyr.FindFigure(connectorModel.Id);
                    if (connectorFigure == null) continue;

                    var oneToOneRelation = relationContainer.OneToOneRelations[connectorModel.Id];
                    var parentId = oneToOneRelation.ParentRelationId;

                    //Connector - AssociatedParts
                    foreach (var subFigure in connectorModel.AssociatedPartAssignments.Select(ascPart => otherLyr.FindFigure(ascPart.Key)))
                    {
                        // Associated parts without a figure are skipped; each remaining part gets
                        // a line from its fit-box center to the connector's center. These lines
                        // are added before the parent check, so a connector that is later flagged
                        // still shows them.
                        if (subFigure == null) continue;
                        SegmentFigure lineSeg = new SegmentFigure(new PointD(subFigure.FitBox.CenterX, subFigure.FitBox.CenterY),
                                                    new PointD(connectorFigure.FitBox.CenterX, connectorFigure.FitBox.CenterY));
                        m_lineList.Add(lineSeg);
                    }

                    //Connector - AssignedNode
                    if (parentId == null)
                    {
                        // A connector with no parent relation id is flagged and gets no node line.
                        SetErrorFigure(connectorModel.Id);
                        continue;
                    }

                    // The parent id is resolved as a Node; an id that names no node yields null,
                    // and the connector is flagged in the same way.
                    var node = m_design.Document.Topologies.FindItem<Node>(parentId);
                    if (node == null)
                    {
                        SetErrorFigure(connectorModel.Id);
                        continue;
                    }

                    var nodeFigure = nodeLyr.FindFigure(node.Id);
                    var lineSeg1 = new SegmentFigure(new PointD(connectorFigure.FitBox.CenterX, connectorFigure.FitBox.CenterY),
                                                new PointD(nodeFigure.FitBox.CenterX, nodeFigure.FitBox.CenterY));
                    m_lineList.Add(lineSeg1);
                }

                foreach (var jointModel in jointModelList)
                {
                    // Unlike the connector and tube loops, a joint whose figure is missing is only
                    // skipped after its parent checks.
                    var jointFigure = otherLyr.FindFigure(jointModel.Id);
                    var oneToOneRelation = relationContainer.OneToOneRelations[jointModel.Id];
                    var parentId = oneToOneRelation.ParentRelationId;
                    if (parentId == null)
                    {
                        // SetErrorFigure repeats the figure lookup from above, so for a joint with
                        // no figure the entry added here is null: it is counted in the caption but
                        // not drawn.
                        SetErrorFigure(jointModel.Id);
                        continue;
                    }

                    // Joints and tubes hang on a segment rather than on a node, so the parent id
                    // is resolved as a Segment.
                    var segment = m_design.Document.Topologies.FindItem<Segment>(parentId);
                    if (segment == null)
                    {
                        SetErrorFigure(jointModel.Id);
                        continue;
                    }

                    if (jointFigure == null) continue;

                    var segFigure = segmentLyr.FindFigure(segment.Id);
                    // The line ends at the center of the segment's line geometry from
                    // AppHelper.GetLineSegment, not at a fit-box center as node lines do.
                    var lineSeg = AppHelper.GetLineSegment(segFigure);
                    SegmentFigure lineSeg2 = new SegmentFigure(new PointD(jointFigure.FitBox.CenterX, jointFigure.FitBox.CenterY),
                                                                    new PointD(lineSeg.CenterX, lineSeg.CenterY));
                    m_lineList.Add(lineSeg2);
                }

                foreach (var tubeModel in tubeModelList)
                {
                    var tubeFigure = otherLyr.FindFigure(tubeModel.Id);
                    // Unlike joints, a tube with no figure is dropped before any parent check, so
                    // it is never flagged.
                    if (tubeFigure == null) continue;

                    var oneToOneRelation = relationContainer.OneToOneRelations[tubeModel.Id];
                    var parentId = oneToOneRelation.ParentRelationId;
                    if (parentId == null)
                    {
                        SetErrorFigure(tubeModel.Id);
                        continue;
                    }

                    var segment = m_design.Document.Topologies.FindItem<Segment>(parentId);
                    if (segment == null)
                    {
                        SetErrorFigure(tubeModel.Id);
                        continue;
                    }

                    var segFigure = segmentLyr.FindFigure(segment.Id);
                    var lineSeg = AppHelper.GetLineSegment(segFigure);
                    SegmentFigure lineSeg3 = new SegmentFigure(new PointD(tubeFigure.FitBox.CenterX, tubeFigure.FitBox.CenterY),
                                                                    new PointD(lineSeg.CenterX, lineSeg.CenterY));
                    m_lineList.Add(lineSeg3);
                }
            }
        }
        /// <summary>
        /// Walks the segments in list order and, for each one not yet grouped, collects its whole
        /// connected set. Example: A runs n1 to n2, B runs n2 to n3, C runs n4 to n5. A yields [A,
        /// B] through the shared n2, B is then skipped as already checked, and C yields [C], giving
        /// two groups. An empty input gives an empty list.
        /// </summary>
        private List<List<String>> GetLineSegListMap(IList<Segment> segModelList)
        {
            var lineSegList = new List<List<string>>();
            var connectedSegList = new List<string>();
            foreach (var segModel in segModelList)
            {
                if (checkedSegList.Contains(segModel.Id))
                    continue;

                connectedSegList = new List<string>();
                connectedSegList = GetConnectedSegList(segModel, segModelList);
                lineSegList.Add(connectedSegList);
            }
            return lineSegList;
        }
        /// <summary>
        /// Depth-first walk: marks the segment as checked, then recurses into every unchecked
        /// segment that shares either of its nodes. The four queries cover start-start, end-start,
        /// start-end and end-end matches, so segment direction does not matter. Because
        /// checkedSegList is tested on each iteration, a segment already reached by an earlier
        /// branch is skipped by later ones. The result lists this segment first, followed by each
        /// branch's ids in visit order.
        /// </summary>
        private List<string> GetConnectedSegList(Segment seg, IList<Segment> segModelList)
        {
            List<String> connectedSegList = new List<string>();

            checkedSegList.Add(seg.Id);
            connectedSegList.Add(seg.Id);
            foreach (var connectedSeg in segModelList.Where(s => s.StartNodeId.Equals(seg.StartNodeId)))
            {
                // Every query also matches the segment itself, which is excluded here.
                if (seg.Id.Equals(connectedSeg.Id))
                    continue;
                if (checkedSegList.Contains(connectedSeg.Id))
                    continue;

                var sc = GetConnectedSegList(connectedSeg, segModelList);
                connectedSegList.AddRange(sc);
            }
            foreach (var connectedSeg in segModelList.Where(s => s.StartNodeId.Equals(seg.EndNodeId)))
            {
                if (seg.Id.Equals(connectedSeg.Id))
                    continue;
                if (checkedSegList.Contains(connectedSeg.Id))
                    continue;

                var sc = GetConnectedSegList(connectedSeg, segModelList);
                connectedSegList.AddRange(sc);
            }
            foreach (var connectedSeg in segModelList.Where(s => s.EndNodeId.Equals(seg.StartNodeId)))
            {
                if (seg.Id.Equals(connectedSeg.Id))
                    continue;
                if (checkedSegList.Contains(connectedSeg.Id))
                    continue;

                var sc = GetConnectedSegList(connectedSeg, segModelList);
                connectedSegList.AddRange(sc);
            }
            foreach (var connectedSeg in segModelList.Where(s => s.EndNodeId.Equals(seg.EndNodeId)))
            {
                if (seg.Id.Equals(connectedSeg.Id))
                    continue;
                if (checkedSegList.Contains(connectedSeg.Id))
                    continue;

                var sc = GetConnectedSegList(connectedSeg, segModelList);
                connectedSegList.AddRange(sc);
            }

            return connectedSegList;
        }

        #region Void OnMouseEvent(MouseEventArgs e)
        public void OnMouseDown(MouseEventArgs e) { }
        public void OnMouseDoubleDown(MouseEventArgs e) { }
        public void OnMouseMove(MouseEventArgs e) { }
        public void OnMouseUp(MouseEventArgs e) { }
        #endregion

        public void OnKeyDown(KeyEventArgs e)
        {

        }
        public void Update()
        {

        }
        /// <summary>
        /// The draw order sets the stacking: group-colored segments first, then the thin red
        /// connection lines, then the thick red error figures on top of both, then the captions.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            var segmentLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);

            foreach (var segData in LineSegListMap.Select((v, k) => new
            {
                index = k,
                value = v
            }))
            {
                // Groups below the pen count use their own pen. Higher indexes use index divided
                // by the count, truncated; with 6 pens, groups 6 to 11 reuse pen 1 and 12 to 17
                // reuse pen 2. From group 36 the result wraps around modulo the count.
                var i = (double)segData.index < penStyleList.Count
                            ? (double)segData.index
                            : Math.Truncate((double)segData.index / penStyleList.Count()) % penStyleList.Count;
                // Example: with six pens, group 3 uses index 3 (purple), while group 40 gives
                // Truncate(40 / 6) = 6 and then 6 % 6 = 0, the yellow pen.
                Pen penStyleConnectedSeg = penStyleList[(int)i];
                foreach (var segId in segData.value)
                {
                    var sltFigure = segmentLyr.FindFigure(segId);
                    sltFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, penStyleConnectedSeg, null);
                }
            }

            foreach (var lineSeg in m_lineList)
                lineSeg.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, penStyle_Connection, null);
            // Null error entries are filtered out here; the caption below still counts them.
            foreach (var sltFigure in m_connectionErrorList.Where(f => f != null))
                sltFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, penStyle_NG_Figure, null);
            foreach (var figure in m_ngEtcs)
                figure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, penStyle_NG_Figure, null);

            var fontSize = 15f;
            var font = GraphicsFactory.GetFont("Arial");
            // Text is drawn under a 15x scale, so the 1.2 offset puts the second caption 18 units
            // below the first.
            graphics.ScaleTransform(fontSize, fontSize);
            // The caption depends only on the list count; for example, three flagged parts show
            // "Connection Not Completed : 3".
            var stateCaption = m_connectionErrorList.Count == 0 ? "Connection Completed" : "Connection Not Completed : " + m_connectionErrorList.Count;
            var cancelCaption = "Cancel : ESC";
            graphics.DrawString(stateCaption, font, Brushes.White, 0, 0);
            graphics.DrawString(cancelCaption, font, Brushes.White, 0, 1.2f);

            // ResetTransform sets the identity matrix, which clears any transform the Graphics
            // carried into Redraw as well as the scale.
            graphics.ResetTransform();
        }

        /// <summary>
        /// m_clickCounter comes from the base tool; drawing is allowed at -1 and above.
        /// </summary>
        public override bool CanDraw { get { return m_clickCounter >= -1; } }
        bool CanCreate { get { return m_clickCounter == 0; } }

        /// <summary>
        /// Looks up the part's figure on the Others layer by id and records the result as an error
        /// even when the result is null.
        /// </summary>
        private void SetErrorFigure(string id)
        {
            var otherLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            var connectorFigure = otherLyr.FindFigure(id);
            m_connectionErrorList.Add(connectorFigure);
        }
    }
}

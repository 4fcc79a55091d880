/*
 * Finds the shortest routes between two nodes and highlights them with a length and parts summary.
 * All the work happens once, in the constructor. PathFinder supplies candidate paths, and
 * getMinLengthPathInd picks every path whose cheapest segment-property route ties the overall
 * minimum. getSegmentMap and getNodeMap then merge those paths' segments and nodes, and
 * CopySegmentFigures copies the segment figures, which the view zooms to. Redraw reads only these
 * maps and the stored m_SegMinLength and m_SegmentCount; every input hook is empty, so nothing
 * changes after construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.View;
using Lemonade.Core;
using Lemonade.Mathmatics;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Bom;
// using WiringSystem.Presentor.Figure; (no file declares this namespace)
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    public class FindNodeToNodeToolMFG : CreateHarnessTool, ZenbeNex.Controller.IController
    {
        /// <summary>
        /// Figure category ids counted in Redraw's parts summary; each gets its own line only when
        /// at least one such figure is found.
        /// </summary>
        private const int CategoryMarkingTape = -9983;
        private const int CategoryCrossTape = -9978;
        private const int CategoryClipBand = -9997;
        private const int CategoryTube = -9973;
        private const int CategoryJoint = -9990;

        private readonly IHarnessDesign m_design;
        private double m_SegMinLength = 0;
        private int m_SegmentCount = 0;

        /// <summary>
        /// Counts routes with a nonzero length over all candidate paths, not the paths themselves.
        /// </summary>
        private int m_routedPathCnt;
        private Dictionary<string, Node> m_nodeModelMap;
        private Dictionary<string, Segment> m_segmentModelMap;
        private Dictionary<string, IFigure> m_copySegmentFigureMap;

        /// <summary>
        /// m_segmentPen marks segments with exactly one property; m_virtualSegmentPen marks all
        /// others, which Redraw counts as virtual.
        /// </summary>
        private Pen m_segmentPen;
        private Pen m_virtualSegmentPen;

        public FindNodeToNodeToolMFG(IHarnessDesign design, List<IFigure> nodeFigureMap)
            : base(design)
        {
            m_design = design;
            m_segmentPen = PenSettingHelper.HilightPen_255Red10Round();
            m_virtualSegmentPen = PenSettingHelper.HilightPen_255Blue10Round();

            // The maps start empty so that the early return below leaves Redraw with nothing to
            // highlight or count.
            m_segmentModelMap = new Dictionary<string, Segment>();
            m_nodeModelMap = new Dictionary<string, Node>();
            m_copySegmentFigureMap = new Dictionary<string, IFigure>();

            // Only the first two entries are used, as start and end node, so the list needs at
            // least two figures whose unique names match topology nodes.
            Node node0 = m_design.Document.Topologies.FindItem<Node>(nodeFigureMap[0].UniqueName);
            Node node1 = m_design.Document.Topologies.FindItem<Node>(nodeFigureMap[1].UniqueName);

            var routePathList = PathFinder.FindPathMulti(node0, node1, design);
            var indList = getMinLengthPathInd(routePathList);

            // No candidate route qualified on any path: a message box is shown and the tool keeps
            // its empty maps.
            if (indList.Count == 0)
            {
                XtraMessageBox.Show("연결할 수 없는 경로입니다. ");
                return;
            }

            m_segmentModelMap = getSegmentMap(routePathList, indList);
            m_nodeModelMap = getNodeMap(routePathList, indList);
            m_copySegmentFigureMap = CopySegmentFigures(m_segmentModelMap);

            // Zooms the view to the copied segment figures of the chosen paths.
            List<IFigure> figs = new List<IFigure>();
            figs.AddRange(m_copySegmentFigureMap.Values);

            ZoomToFiguresAction f = new ZoomToFiguresAction(m_design.Presentor.View, figs, 1d);
            f.Run();
        }

        public void OnMouseDown(MouseEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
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

        public void Redraw(Graphics graphics)
        {
            int virtualSegmentCnt = 0;

            foreach (var seg in m_segmentModelMap)
            {
                // A segment with exactly one property gets the first pen; any other count,
                // including zero, gets the virtual pen and is tallied.
                if (seg.Value.Properties.Count == 1)
                    m_copySegmentFigureMap[seg.Key].HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_segmentPen, null);
                else
                {
                    m_copySegmentFigureMap[seg.Key].HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_virtualSegmentPen, null);
                    virtualSegmentCnt++;
                }
            }

            // Parts are counted through one-to-one relations whose parent id is a node or segment
            // key on the chosen paths; each relation's figure is looked up on the Others layer by
            // relation id, and missing figures are skipped.
            var oneToOnes = m_design.RelationContainer.OneToOneRelations;
            var layer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            var bomCategoryCounter = new Dictionary<int, int>();

            foreach (var node in m_nodeModelMap)
            {
                foreach (var orel in oneToOnes.Values.Where(or => or.ParentRelationId.Equals(node.Key)))
                {
                    var f = layer.FindFigure(orel.Id);
                    if (f == null) continue;

                    if (!bomCategoryCounter.ContainsKey(f.Category)) bomCategoryCounter.Add(f.Category, 0);
                    bomCategoryCounter[f.Category]++;
                }
            }

            foreach (var seg in m_segmentModelMap)
            {
                foreach (var orel in oneToOnes.Values.Where(or => or.ParentRelationId.Equals(seg.Key)))
                {
                    var f = layer.FindFigure(orel.Id);
                    if (f == null) continue;

                    if (!bomCategoryCounter.ContainsKey(f.Category)) bomCategoryCounter.Add(f.Category, 0);
                    bomCategoryCounter[f.Category]++;
                }
            }

            // When any virtual segment is shown, a note is appended to the length text.
            var minLength = m_SegMinLength.ToString();
            if (virtualSegmentCnt > 0) minLength += "  (※품번에 따라 다를 수 있음)"; 
            
            string t0 = "Cancel : ESC";
            string t1 = "Length  : " + minLength;
            string t2 = "Segment : " + m_SegmentCount;
            string t3 = "VirtualSegment : " + virtualSegmentCnt;

            var font = GraphicsFactory.GetFont("Arial");

            // Summary lines sit in a 15x scaled space at rows 1.2 apart; the virtual-segment row
            // at 3.6 appears only when its count is nonzero.
            graphics.ScaleTransform(15f, 15f);
            graphics.DrawString(t0, font, Brushes.White, 0, 0);
            graphics.DrawString(t1, font, Brushes.Yellow, 0, 1.2f);
            graphics.DrawString(t2, font, Brushes.White, 0, 2.4f);
            if (virtualSegmentCnt != 0) graphics.DrawString(t3, font, Brushes.SkyBlue, 0, 3.6f);


            // Parts lines start at 5.0 and advance only for categories present, so absent ones
            // leave no gaps: with only cross tape and joint found, they land at 5.0 and 6.2.
            float ay = 5.0f;
            if (bomCategoryCounter.ContainsKey(CategoryMarkingTape))
            {
                var t4 = "MARK'G TAPE : " + bomCategoryCounter[CategoryMarkingTape] + "pt";

                graphics.DrawString(t4, font, Brushes.White, 0, ay);
                ay += 1.2f;
            }

            if (bomCategoryCounter.ContainsKey(CategoryCrossTape))
            {
                var t5 = "CROSS TAPE : " + bomCategoryCounter[CategoryCrossTape] + "pt";

                graphics.DrawString(t5, font, Brushes.White, 0, ay);
                ay += 1.2f;
            }
            if (bomCategoryCounter.ContainsKey(CategoryClipBand))
            {
                var t8 = "CLIP/BAND CABLE : " + bomCategoryCounter[CategoryClipBand] + "pt";

                graphics.DrawString(t8, font, Brushes.White, 0, ay);
                ay += 1.2f;
            }
            if (bomCategoryCounter.ContainsKey(CategoryTube))
            {
                var t9 = "TUBE : " + bomCategoryCounter[CategoryTube] + "pt";

                graphics.DrawString(t9, font, Brushes.White, 0, ay);
                ay += 1.2f;
            }
            if (bomCategoryCounter.ContainsKey(CategoryJoint))
            {
                var t10 = "JOINT : " + bomCategoryCounter[CategoryJoint] + "pt";

                graphics.DrawString(t10, font, Brushes.White, 0, ay);
                ay += 1.2f;
            }
            
            // Resetting keeps the scale from affecting later drawing on the same Graphics.
            graphics.ResetTransform();
        }


        public override bool CanDraw
        {
            get { return m_clickCounter >= -1; }
        }

        /// <summary>
        /// Returns the index of every path holding a route of the global minimum length, and stores
        /// that length and that route's item count for Redraw.
        /// </summary>
        List<int> getMinLengthPathInd(List<RoutePath> routePathList)
        {
            var indList = new List<int>();
            // Start value that any route must undercut to be chosen; if nothing is chosen, it is
            // still stored into m_SegMinLength.
            double minLength = 999999.99;
            int minSegCnt = 0;
            m_routedPathCnt = 0;


            for (int i = 0; i < routePathList.Count(); i++)
            {
                int tergetID = 999;

                // One property array per segment, in path order; GetAllSegmentPropertyRoutes turns
                // these into the candidate routes.
                var routesRaw = new List<SegmentProperty[]>();
                foreach (var keys in routePathList[i].SegmentList)
                {
                    var tmpseg = m_design.Document.Topologies.FindItem<Segment>(keys);
                    routesRaw.Add(tmpseg.Properties.ToArray());
                }

                var routes = FindHelper.GetAllSegmentPropertyRoutes(routesRaw);
                if (routes.Count == 0) continue;
                // Example: path 0 with route sums 12 then 10, and path 1 with 10, give a minimum
                // of 10 and indices [0, 1]; a later path summing 15 adds nothing.
                foreach (var route in routes)
                {
                    double sum = 0;
                    foreach (var item in route)
                    {
                        // A route's length is the sum of each property's VirtualLength component.
                        sum += item.VirtualLength.Value.Component;
                    }

                    // Zero-length routes are ignored entirely and do not count toward
                    // m_routedPathCnt.
                    if (sum == 0) continue;
                    m_routedPathCnt++;

                    // The minimum is kept across all paths; a new minimum drops the paths listed so
                    // far, and a path matching the current minimum is added as well.
                    if (minLength > sum)
                    {
                        minLength = sum;
                        // minSegCnt is the item count of the route that first reached the minimum;
                        // later ties leave it unchanged.
                        minSegCnt = route.Count();
                        tergetID = i;
                        indList.Clear();
                    }
                    else if (minLength == sum) tergetID = i;

                }
                // 999 marks "no route at the current minimum in this path"; a path index of 999 itself would be
                // dropped.
                if (tergetID != 999) indList.Add(tergetID);
            }

            m_SegMinLength = minLength;
            m_SegmentCount = minSegCnt;

            return indList;
        }

        Dictionary<string, Segment> getSegmentMap(List<RoutePath> routePathList, List<int> indList)
        {
            // Merges the segments of all chosen paths, skipping ids not found in the topology and
            // ids already added, so a segment shared by tied paths appears once.
            var map = new Dictionary<string, Segment>();
            foreach (var ind in indList)
            {
                var keyList = routePathList[ind].SegmentList;
                foreach (var key in keyList)
                {
                    var m = m_design.Document.Topologies.FindItem<Segment>(key);
                    if (m == null) continue;
                    if (map.ContainsKey(key)) continue;

                    map.Add(key, m);
                }
            }

            return map;
        }

        Dictionary<string, Node> getNodeMap(List<RoutePath> routePathList, List<int> indList)
        {
            // Same merge as getSegmentMap, applied to the paths' node lists.
            var map = new Dictionary<string, Node>();
            foreach (var ind in indList)
            {
                var keyList = routePathList[ind].NodeList;
                foreach (var key in keyList)
                {
                    var m = m_design.Document.Topologies.FindItem<Node>(key);
                    if (m == null) continue;
                    if (map.ContainsKey(key)) continue;

                    map.Add(key, m);
                }
            }

            return map;
        }

        Dictionary<string, IFigure> CopySegmentFigures(Dictionary<string, Segment> segmentMap)
        {
            var fmap = new Dictionary<string, IFigure>();
            // Each key gets a copy of its figure from the Segment layer, so Redraw can index the
            // result by every segment-map key and highlight the copies rather than the layer's own
            // figures.
            var layer = AppHelper.GetLayer(this.Design, HarnessLayerType.Segment);

            foreach (var seg in segmentMap)
            {
                var f = layer.FindFigure(seg.Key);
                var fCopy = f.Copy() as IFigure;
                fmap.Add(seg.Key, fCopy);
            }

            return fmap;
        }
    }
}

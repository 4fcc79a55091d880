/*
 * Shows, over every segment of the harness drawing, an estimated bundle diameter and the number of
 * distinct circuits routed through it. All work is done in the constructor: the design's cached
 * circuit route pairs are built if missing, then mapped to segment ids, then turned into a rounded
 * outside diameter per segment. Redraw only reads the two resulting maps and draws a translucent
 * circle with two labels at each segment's center, plus a legend. Mouse and key handlers do
 * nothing, so the display is a fixed snapshot of the design when the tool was made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using ZenbeNex;
using ZenbeNex.View;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
// using WiringSystem.Model.Errors; (no file declares this namespace)
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.CompositeAction;
// using WiringSystem.Presentor.Utility; (no file declares this namespace)
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.CreationTool
{
    public class ViewBundleSizeTool : CreateHarnessTool, IController
    {
        #region field
        private readonly IHarnessDesign m_design;
        private ILayer m_segLyr;
        /// <summary>
        /// Ids the selection service marks as uneditable; circuits and segments listed here are
        /// left out of both maps.
        /// </summary>
        private IDictionary<string, string> m_unEditableMap;
        /// <summary>
        /// Wire table read from the database, matched by wire name when sizing bundles.
        /// </summary>
        private IList<WireList> m_circuitTable;
        /// <summary>
        /// Each circuit name appears at most once per segment list.
        /// </summary>
        private Dictionary<string, List<string>> m_segIdcircuitListMap;//key : segId, value : CircuitNameList
        /// <summary>
        /// Rounded outside diameter per segment id; its keys are always a subset of
        /// m_segIdcircuitListMap's, which Redraw relies on.
        /// </summary>
        private Dictionary<string, double> m_segIdBundleSizeMap;

        private Pen m_circuitCntPen;
        private SolidBrush m_circuitCntBrush;
        private Pen m_bundleSizePen;
        private SolidBrush m_bundleSizeBrush;
        private Pen m_circlePen;
        private SolidBrush m_circleBrush;
        #endregion
        #region constructor
        public ViewBundleSizeTool(IHarnessDesign design)
            : base(design)
        {
            // Wait cursor covers the whole map build, which walks every circuit and segment.
            Cursor.Current = Cursors.WaitCursor;

            m_design = design;
            m_segLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
            m_unEditableMap = design.Presentor.SelectionService.UnEditableFigureIds;
            m_circuitTable = FindHelper.GetDbWireListByIHarnessDesign(m_design, null);
            m_segIdcircuitListMap = new Dictionary<string, List<string>>();
            m_segIdBundleSizeMap = new Dictionary<string, double>();
            m_circuitCntPen = new Pen(Color.Blue);
            m_circuitCntBrush = new SolidBrush(Color.Blue);
            m_bundleSizePen = new Pen(Color.Red);
            m_bundleSizeBrush = new SolidBrush(Color.Red);
            m_circlePen = new Pen(Color.FromArgb(100, Color.DarkGray));
            m_circleBrush = new SolidBrush(Color.FromArgb(100, Color.DarkGray));

            // Route pairs are cached on the design and rebuilt only when absent or empty, so a
            // non-empty list left by earlier work is reused as is.
            if (m_design.CircuitPairList == null)
            {
                SetCircuirPairList();
            }
            else
            {
                if (m_design.CircuitPairList.Count == 0)
                    SetCircuirPairList();
            }
            // Order matters: the segment map needs the pair list, and the size map needs the
            // segment map.
            SetSegIdcircuitListMap();
            SetSegIdBundleSizeMap();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Collects the distinct circuit names of all circuit references, asks for each circuit's
        /// route pairs, and stores their concatenation on the design, replacing any previous list.
        /// Circuits with no route are skipped.
        /// </summary>
        private void SetCircuirPairList()
        {
            IList<CircuitReference> cirList = m_design.Document.Connectivities.GetItems<CircuitReference>();

            List<string> circuitNameList = new List<string>();
            foreach (CircuitReference reference in cirList)
            {
                if (!circuitNameList.Contains(reference.CircuitName))
                    circuitNameList.Add(reference.CircuitName);
            }

            List<CircuitPair> circuitPairList = new List<CircuitPair>();
            foreach (string circuitName in circuitNameList)
            {
                List<CircuitPair> routeCircuitPairList = FindHelper.GetRouteCircuitListByCircuitName(m_design, circuitName);
                if (routeCircuitPairList == null || routeCircuitPairList.Count == 0) continue;

                foreach (CircuitPair pair in routeCircuitPairList)
                {
                    circuitPairList.Add(pair);
                }
            }
            m_design.CircuitPairList = circuitPairList;
        }

        /// <summary>
        /// Inverts the pair list into segment id to circuit names. For example, pairs A over s1 and
        /// s2 and B over s2 give s1 [A] and s2 [A, B]. Pairs with an empty name or an uneditable
        /// first reference are dropped whole, and uneditable segments are dropped one by one.
        /// </summary>
        private void SetSegIdcircuitListMap()
        {
            foreach (CircuitPair pair in m_design.CircuitPairList)
            {
                string circuitName = pair.FirstCircuitReference.CircuitName;
                if (String.IsNullOrEmpty(circuitName)) continue;

                if (m_unEditableMap.ContainsKey(pair.FirstCircuitReference.Id))
                    continue;

                foreach (string segid in pair.SegmentIdList)
                {
                    if (m_unEditableMap.ContainsKey(segid)) continue;

                    if (m_segIdcircuitListMap.ContainsKey(segid))
                    {
                        if (!m_segIdcircuitListMap[segid].Contains(circuitName))
                        {
                            m_segIdcircuitListMap[segid].Add(circuitName);
                        }
                    }
                    else
                    {
                        List<string> cirList = new List<string>();
                        cirList.Add(circuitName);
                        m_segIdcircuitListMap.Add(segid, cirList);
                    }
                }
            }
        }

        /// <summary>
        /// For each mapped segment, sets a flag from the segment's strip-split joint assignments
        /// and asks FindHelper for the tube outside diameter of its circuits with that flag.
        /// </summary>
        private void SetSegIdBundleSizeMap()
        {
            foreach (KeyValuePair<string, List<string>> item in m_segIdcircuitListMap)
            {
                #region 이더넷연결 체크
                bool isEther = false;
                // The segment is expected to exist in the topology. A joint circuit missing from
                // the wire table is skipped.
                Segment segment = Design.Document.Topologies.FindItem<Segment>(item.Key);

                // Only strip-split joint assignments on the segment are examined.
                IEnumerable<AssignmentInfo> assignmentInfoList = segment.Assignments.Where(s => s.Category == (int)FigureCategory.StripSplitJointAssignment);
                foreach (AssignmentInfo info in assignmentInfoList)
                {
                    StripSplitJointAssignment assignment = Design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(info.Id);

                    #region 왼쪽 조인트
                    foreach (string LeftJointCircuit in assignment.LeftJointInfo.CircuitNames)
                    {
                        // Joint circuit names are compared to wire names with every "#" removed.
                        WireList wire = m_circuitTable.FirstOrDefault(w => w.WireName.Equals(LeftJointCircuit.Replace("#", "")));
                        // Flag is set when a matched wire's type is anything other than
                        // "Ethernet"; the first such wire ends the scan of that side.
                        if (wire != null && wire.Wiretype != "Ethernet") { isEther = true; break; }
                    }
                    #endregion
                    #region 오른쪽 조인트
                    foreach (string RightJointCircuit in assignment.RightJointInfo.CircuitNames)
                    {
                        WireList wire = m_circuitTable.FirstOrDefault(w => w.WireName.Equals(RightJointCircuit.Replace("#", "")));
                        if (wire != null && wire.Wiretype != "Ethernet") { isEther = true; break; }
                    }
                    #endregion

                    // Once set, no further joint assignments of this segment are examined.
                    if (isEther)
                        break;
                }
                #endregion

                double outsideDiameter = FindHelper.GetTubeOutsideDiameterCSA(m_circuitTable, item.Value, isEther);
                // Rounded to one decimal for display, e.g. 7.46 becomes 7.5.
                outsideDiameter = Math.Round(outsideDiameter, 1);

                if (!m_segIdBundleSizeMap.ContainsKey(item.Key))
                {
                    m_segIdBundleSizeMap.Add(item.Key, outsideDiameter);
                }
            }
        }
        #endregion

        #region Override Method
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

        /// <summary>
        /// Rebuilds the label and circle figures on every call rather than storing them; segments
        /// with no figure on the Segment layer are skipped.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            if (m_segIdBundleSizeMap != null)
            {
                foreach (KeyValuePair<string, double> segIdAndBundleSize in m_segIdBundleSizeMap)
                {
                    IFigure segFig = m_segLyr.FindFigure(segIdAndBundleSize.Key);
                    if (segFig == null) continue;

                    PointD center = new PointD(segFig.FitBox.CenterX, segFig.FitBox.CenterY);

                    //bundle size
                    double testRadius_30 = m_design.SheetInformation.GridStepX * 1.1;
                    TextFigure txtBundleSiaze = new TextFigure(segIdAndBundleSize.Value.ToString(), center, testRadius_30);
                    txtBundleSiaze.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(txtBundleSiaze, m_design.Presentor.View.ViewHandler));
                    // Moves the diameter text so its center sits half of its half-height below the
                    // segment center along Y.
                    txtBundleSiaze.Move(new Vector2D(center.X - txtBundleSiaze.FitBox.CenterX, center.Y - txtBundleSiaze.FitBox.CenterY - txtBundleSiaze.FitBox.HalfHeight / 2));

                    //circuit count
                    int circuitCount = m_segIdcircuitListMap[segIdAndBundleSize.Key].Count;
                    double testRadius_50 = m_design.SheetInformation.GridStepX * 0.8;
                    TextFigure txtCircuitCount = new TextFigure(circuitCount.ToString(), center, testRadius_50);
                    txtCircuitCount.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(txtCircuitCount, m_design.Presentor.View.ViewHandler));
                    // Count text is centered one diameter-text half-height from the segment center
                    // on the opposite side, so the two labels stack without overlapping.
                    txtCircuitCount.Move(new Vector2D(center.X - txtCircuitCount.FitBox.CenterX, center.Y - txtCircuitCount.FitBox.CenterY + txtBundleSiaze.FitBox.HalfHeight));

                    //circle
                    double doubleCircleRadius_20 = m_design.SheetInformation.GridStepX * 1.3;
                    FillCircleFigure aroundCircle = new FillCircleFigure(center, doubleCircleRadius_20, Color.White);
                    // Circle is drawn first so both labels are painted over it.
                    aroundCircle.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_circlePen, m_circleBrush);

                    txtCircuitCount.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_circuitCntPen, m_circuitCntBrush);
                    txtBundleSiaze.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_bundleSizePen, m_bundleSizeBrush);
                }
            }

            const string text3 = "Cancel : ESC or F3";
            const string text4 = "View Bundle Size";
            var font = GraphicsFactory.GetFont("Arial");
            // Legend is drawn at 15x scale in the top-left corner and the transform is reset
            // afterwards so later drawing is not scaled.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString(text3, font, Brushes.White, 0f, 0f);
            graphics.DrawString(text4, font, Brushes.White, 0f, 1.2f);
            graphics.ResetTransform();
        }

        public override bool CanDraw
        {
            // Drawing stays enabled while the inherited click counter is -1 or higher.
            get { return this.m_clickCounter >= -1; }
        }
        #endregion

        #region helper
        private bool CanCreate
        {
            get { return m_clickCounter == 0; }
        }
        #endregion
    }
}

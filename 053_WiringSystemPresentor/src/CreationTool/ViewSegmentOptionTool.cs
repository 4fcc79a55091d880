/*
 * Shows the option expression of every harness segment as rotated red labels over the drawing. The
 * constructor fills the design's shared CircuitPairList if it is null or empty, then builds
 * m_segOptMap from segment id to a reduced option string. Redraw reads only that map and the
 * segment layer, so the labels are computed once per tool instance. The mouse and key handlers are
 * empty; only the base tool's counter affects CanDraw.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using MongoDB.Driver;
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model.Connectivity;
// using WiringSystem.Model.Option; (no file declares this namespace)
// using WiringSystem.Model.Root; (no file declares this namespace)
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using System.Windows.Forms;
using System.Drawing;
// using WiringSystem.Presentor.Commands; (no file declares this namespace)
using WiringSystem.Presentor.Management;
// using WiringSystem.Model.Catalog; (no file declares this namespace)
namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// SegmentOption 화인을 위한 툴
    /// 회로를 파악
    /// </summary>
    public class ViewSegmentOptionTool : CreateHarnessTool, IController
    {
        #region [field]
        /// <summary>
        /// The labels are worked out once, with a wait cursor shown while this constructor runs.
        /// </summary>
        readonly IHarnessDesign m_design;
        
        /// <summary>
        /// 세그먼트 옵션링 레이어
        /// </summary>
        ILayer m_segLyr;

        /// <summary>
        ///  세그먼트 ID / Option 정의식
        /// </summary>
        Dictionary<string, string> m_segOptMap;

        Pen m_optionPen;
        SolidBrush m_optionBrush;
        Pen m_recPen;
        SolidBrush m_recBrush;
        #endregion

        #region [constructor]
        public ViewSegmentOptionTool(IHarnessDesign design) : base(design)
        {
            Cursor.Current = Cursors.WaitCursor;
            m_design = design;
            m_segLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
            m_segOptMap = new Dictionary<string, string>();

            m_optionPen = new Pen(Color.Red);
            m_optionBrush = new SolidBrush(Color.Red);

            m_recPen = new Pen(Color.FromArgb(100, Color.DarkGray));
            m_recBrush = new SolidBrush(Color.FromArgb(100, Color.DarkGray));

            // A circuit pair list already cached on the design is reused, so it is rebuilt only
            // when it is null or empty.
            if (m_design.CircuitPairList == null)
            {
                SetCircuirPairList();
            }
            else
            {
                if (m_design.CircuitPairList.Count == 0)
                    SetCircuirPairList();
            }
            
            SetSegmentOptionMap();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Collects the distinct circuit names from all CircuitReferences and asks FindHelper for
        /// each name's routed circuit pairs. Names with no pairs are skipped, the rest are joined
        /// into one list, and that list replaces the design's CircuitPairList.
        /// </summary>
        private void SetCircuirPairList()
        {
            IList<CircuitReference> circuitReferences = m_design.Document.Connectivities.GetItems<CircuitReference>();
            List<string> circuitNameList = new List<string>();

            foreach (CircuitReference circuitReference in circuitReferences)
            {
                if (!circuitNameList.Contains(circuitReference.CircuitName))
                    circuitNameList.Add(circuitReference.CircuitName);
            }

            List<CircuitPair> circuitPairList = new List<CircuitPair>();

            foreach (string circuitName in circuitNameList)
            {
                List<CircuitPair> circuitPairs = FindHelper.GetRouteCircuitListByCircuitName(m_design, circuitName);

                if (circuitPairs == null || circuitPairs.Count == 0)
                    continue;

                foreach (CircuitPair circuitPair in circuitPairs)
                {
                    circuitPairList.Add(circuitPair);
                }
            }

            m_design.CircuitPairList = circuitPairList;
        }

        /// <summary>
        /// For each segment, each routable pair whose SegmentIdList contains the segment adds one
        /// term. The term ANDs that pair's distinct option expressions, skipping empty ones and
        /// "ERROR", or is "STD" if none remain. Distinct terms are ORed. For example, pairs with
        /// expressions {A,B} and none give the terms "A AND B" and "STD", which are ORed together.
        /// </summary>
        private void SetSegmentOptionMap()
        {
            PartList partList = new PartList();

            IList<Segment> segments = m_design.Document.Topologies.GetItems<Segment>();
            List<CircuitPair> circuitPairList = m_design.CircuitPairList;

            Dictionary<string, string> segmentOptionMap = new Dictionary<string, string>();
            
            // 각각의 세그먼트에 대해서 몇개의 회로가 지나가는지 판단
            foreach (Segment segment in segments)
            {
                List<string> optList = new List<string>();
                foreach (CircuitPair cictPair in circuitPairList)
                {
                    if (!cictPair.Routable)
                        continue;

                    if (cictPair.SegmentIdList.Contains(segment.Id))
                    {
                        List<string> optExp = new List<string>();

                        foreach(string exp in cictPair.OptionExpressions)
                        {
                            if (string.IsNullOrEmpty(exp))
                                continue;

                            // ERROR는 제외
                            if (exp == "ERROR")
                                continue;

                            if (!optExp.Contains(exp))
                                optExp.Add(exp);
                        }

                        string totalExp = FindHelper.GetOptionStringByOptionList_AND(optExp);

                        if (string.IsNullOrEmpty(totalExp))
                            totalExp = "STD";

                        if (!optList.Contains(totalExp))
                            optList.Add(totalExp);
                    }
                }

                string segmentOption = "";

                // 안지나가는 회로일 경우
                if (optList.Count == 0)
                {
                    // Segments that no routable circuit passes through get a fixed text label
                    // instead of an option expression.
                    segmentOption = "지나가는 회로 없음";
                }
                else
                {
                    segmentOption = FindHelper.GetOptionStringByOptionList_OR(optList);
                }

                if (string.IsNullOrEmpty(segmentOption))
                    segmentOption = "STD";

                // 32바이트 정도 제한
                segmentOption = partList.OptionReducer(true, segmentOption, 8);
                segmentOption = OptHelper.OptReducer_Ics(segmentOption);

                // Dictionary.Add throws if two segments share an Id.
                segmentOptionMap.Add(segment.Id, segmentOption);
            }

            m_segOptMap = segmentOptionMap;
        }
        #endregion

        #region [eventhandler]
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
            // The map's keys are segment ids used as figure names in the segment layer; ids
            // without a figure there are skipped.
            if (m_segOptMap != null)
            {
                foreach (KeyValuePair<string, string> pair in m_segOptMap)
                {
                    string uniqueName = pair.Key;

                    IFigure fig = m_segLyr.FindFigure(uniqueName);

                    if (fig == null)
                        continue;

                    PointD fitBoxCenterPoint = new PointD(fig.FitBox.CenterX, fig.FitBox.CenterY);

                    // Label height is half the sheet's horizontal grid step, so labels scale with
                    // the grid and not with zoom.
                    double height = m_design.SheetInformation.GridStepX * 0.5;

                    TextFigure txtFig = new TextFigure(pair.Value.ToString(), fitBoxCenterPoint, height);
                    txtFig.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(txtFig, m_design.Presentor.View.ViewHandler));
                    // Centres the text on the segment's fit box, then shifts it along Y by a
                    // quarter of its height.
                    txtFig.Move(new Vector2D(fitBoxCenterPoint.X - txtFig.FitBox.CenterX, fitBoxCenterPoint.Y - txtFig.FitBox.CenterY - txtFig.FitBox.HalfHeight / 2));

                    PointD leftBottombound = new PointD(txtFig.FitBox.Left, txtFig.FitBox.Bottom);
                    PointD rightTopbound = new PointD(txtFig.FitBox.Right, txtFig.FitBox.Top);

                    List<PointD> pntList = new List<PointD>();
                    pntList.Add(new PointD(txtFig.FitBox.Left, txtFig.FitBox.Top));
                    pntList.Add(new PointD(txtFig.FitBox.Right, txtFig.FitBox.Top));
                    pntList.Add(new PointD(txtFig.FitBox.Right, txtFig.FitBox.Bottom));
                    pntList.Add(new PointD(txtFig.FitBox.Left, txtFig.FitBox.Bottom));

                    // A rectangle matching the text bounds is drawn in translucent dark grey
                    // behind the text.
                    FillPolylineFigure fpFig = new FillPolylineFigure(pntList.ToArray(), Color.White);

                    PointD rotate = new PointD(txtFig.FitBox.CenterX, txtFig.FitBox.CenterY);

                    // Box and text are rotated 30 about the same text centre so they stay aligned.
                    txtFig = txtFig.RotateAt(30, rotate) as TextFigure;
                    fpFig = fpFig.RotateAt(30, rotate) as FillPolylineFigure;

                    // The box is drawn before the text so the red text stays on top.
                    fpFig.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_recPen, m_recBrush);
                    txtFig.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_optionPen, m_optionBrush);
                }
            }

            string messege = "Cancel : ESC or F6";
            string messege2 = "View Segment Option";
            Font font = GraphicsFactory.GetFont("Arial");
            // Under the 15× scale the second line's 1.2 offset places it 18 pixels below the
            // first; the reset restores pixel units.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString(messege, font, Brushes.White, 0, 0);
            graphics.DrawString(messege2, font, Brushes.White, 0, 1.2f);
            graphics.ResetTransform();
        }

        #endregion

        #region [override property]
        public override bool CanDraw
        {
            get
            {
                // Drawing stays on for any counter value of -1 or more.
                return m_clickCounter >= -1;
            }
        }

        #endregion

        #region [method]
        bool CanCreate
        {
            get
            {
                return m_clickCounter == 0;
            }
        }
        #endregion
    }
}

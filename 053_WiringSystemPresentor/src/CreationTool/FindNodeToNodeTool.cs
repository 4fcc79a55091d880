/*
 * Shows the segments that connect a set of selected nodes. The constructor resolves node figures
 * to Node models, asks FindHelper for the segments of that node set and copies their figures. It
 * then sums the length and count, zooms to the copies and reports the totals in a message box.
 * Redraw paints single-property segments red and multi-property segments blue, then writes a
 * legend. The input handlers are empty, so every result is computed in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using WiringSystem.Model.Topology;

using ZenbeNex;
// using ZenbeNex.Class; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex.View;
using ZenbeNex.Action;
using ZenbeNex.Controller;
// using ZenbeNex.Serialization; (no file declares this namespace)

using WiringSystem.Presentor.Helper;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
// using WiringSystem.Presentor.Action; (no file declares this namespace)
// using WiringSystem.Model.Enums; (no file declares this namespace)
// using WiringSystem.Model.Locations; (no file declares this namespace)

namespace WiringSystem.Presentor.CreationTool
{
    public class FindNodeToNodeTool : CreateHarnessTool, IController
    {
        readonly IHarnessDesign m_design;

        Dictionary<string, Node> m_nodeModelMap;
        Dictionary<string, Segment> m_segmentModelMap; 

        Dictionary<string, IFigure> m_copySegmentFigureMap;

        /// <summary>
        /// Both pens are created once in the constructor and reused on every redraw.
        /// </summary>
        Pen m_segmentPen;
        Pen m_virtualSegmentPen;

        /// <summary>
        /// Filled by CallTotalLehgthAndSegmentCount before the message box reads them.
        /// </summary>
        double m_totalLength = 0;
        int m_totalSegmentCount = 0;

        /// <summary>
        /// Set when any segment has more than one property; its only effect is the option-route
        /// note added to the message.
        /// </summary>
        bool multiPropertiesSegment = false;    // Virtual 옵션경도인지 (VirtualLength가 1이상이면 Virtual 옵션 경로(Virtual Routing Option))
        public FindNodeToNodeTool(IHarnessDesign design, List<IFigure> nodeFigureMap)
            : base(design)
        {
            m_design = design;


            m_segmentPen = PenSettingHelper.HilightPen_255Red10Round();
            m_virtualSegmentPen = PenSettingHelper.HilightPen_255Blue10Round();

            m_segmentModelMap = new Dictionary<string, Segment>();
            m_nodeModelMap = new Dictionary<string, Node>();
            m_copySegmentFigureMap = new Dictionary<string, IFigure>();

            // Figures with no Node model are skipped. A repeated node Id would make Dictionary.Add
            // throw.
            foreach (var figure in nodeFigureMap)
            {
                var nodeModel = m_design.Document.Topologies.FindItem<Node>(figure.UniqueName);

                if (nodeModel != null)
                {
                    m_nodeModelMap.Add(nodeModel.Id, nodeModel);
                }
            }

            // Replaces the empty map created above with the helper's result.
            m_segmentModelMap = FindHelper.GetSegmentModelMapByNodeModelMap_TEST(m_design, m_nodeModelMap);

            m_copySegmentFigureMap = CopySegmentFigures(m_segmentModelMap);

            // Must run before the message box below, which reads the totals and
            // multiPropertiesSegment.
            CallTotalLehgthAndSegmentCount(m_segmentModelMap);

            #region 줌
            // Zooming always happens here, whereas the connector tool does it only on request.
            List<IFigure> zoomList = new List<IFigure>();
            zoomList.AddRange(m_copySegmentFigureMap.Values);

            var zoomToFigureAction = new ZoomToFiguresAction(m_design.Presentor.View, zoomList, 1);
            zoomToFigureAction.Run();

            #endregion


            if (multiPropertiesSegment)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Length  : " + m_totalLength + "\n\r" + "Segment : " + m_totalSegmentCount +"\n\r"+"(옵션경로 포함)");
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Length  : " + m_totalLength + "\n\r" + "Segment : " + m_totalSegmentCount);
            }


        }

        #region IController멤버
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

            // Recounted on every redraw from the segment properties; a nonzero count adds a third
            // legend line.
            int VirtualLengthCount = 0;
            foreach (var modelPair in m_segmentModelMap)
            {
                // A segment with exactly one property is drawn red. One with more is drawn blue
                // and counted.
                if (modelPair.Value.Properties.Count == 1)
                {
                    m_copySegmentFigureMap[modelPair.Key].HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_segmentPen, null);
                }
                else
                {
                    m_copySegmentFigureMap[modelPair.Key].HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_virtualSegmentPen, null);
                    VirtualLengthCount++;
                }

            }

            string guideString1 = "Cancel : ESC";
            // This string contains a line break and so takes two text lines, which is why the
            // optional third string is placed at 3.6.
            string guideString2 = "Length  : " + m_totalLength + "\n\r" + "Segment : " + m_totalSegmentCount;
            string guideString3 = "VirtualSegment Count : "+VirtualLengthCount;

            System.Drawing.Font font = GraphicsFactory.GetFont("Arial");

            graphics.ScaleTransform(15, 15);
            graphics.DrawString(guideString1, font, System.Drawing.Brushes.White, 0, 0);
            graphics.DrawString(guideString2, font, System.Drawing.Brushes.White, 0, 1.2f);
            if(VirtualLengthCount !=0)
                graphics.DrawString(guideString3, font, System.Drawing.Brushes.White, 0, 3.6f);
            graphics.ResetTransform();

        }
        #endregion

        bool CanCreate
        {
            get { return (m_clickCounter == 0); }
        }

        public override bool CanDraw
        {
            get { return (m_clickCounter >= -1); }
        }

        /// <summary>
        /// Only the first property of each segment adds to the length. For example, segments with
        /// properties [100] and [200, 50] give a length of 300 and a count of 2, and they set
        /// multiPropertiesSegment. The length accumulates across calls, while the count is
        /// overwritten.
        /// </summary>
        public void CallTotalLehgthAndSegmentCount(Dictionary<string, Segment> segmentMap)
        {
            //총 길이 구하기.
            foreach (var segmentPair in segmentMap)
            {
                if (segmentPair.Value.Properties.Count > 1)
                    multiPropertiesSegment = true;
                var property = segmentPair.Value.Properties[0];
                var virualLength = Convert.ToDouble(property.VirtualLength.Value.Component);
                m_totalLength += virualLength;
            }
            //총 세그먼트 카운트 구하기
            m_totalSegmentCount = segmentMap.Count;
        }
        #region Copy 관련 메소드
        private Dictionary<string, IFigure> CopyNodeFigures(Dictionary<string, Node> nodeMap)
        {
            var copyNodeFigureMap = new Dictionary<string, IFigure>();
            var layer = AppHelper.GetLayer(Design, HarnessLayerType.Node);

            foreach (var nodePair in nodeMap)
            {
                var srcFigure = layer.FindFigure(nodePair.Key);
                var copyFigure = srcFigure.Copy();
                copyNodeFigureMap.Add(nodePair.Key, copyFigure);
            }
            return copyNodeFigureMap;
        }

        /// <summary>
        /// Each segment key is looked up in the Segment layer and copied. Redraw indexes this map
        /// with the same keys, so every segment model needs an entry here.
        /// </summary>
        private Dictionary<string, IFigure> CopySegmentFigures(Dictionary<string, Segment> segmentMap)
        {
            var copySegmentFigureMap = new Dictionary<string, IFigure>();
            var layer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);

            foreach (var segmentPair in segmentMap)
            {
                var srcFigure = layer.FindFigure(segmentPair.Key);
                var copyFigure = srcFigure.Copy();
                copySegmentFigureMap.Add(segmentPair.Key, copyFigure);
            }
            return copySegmentFigureMap;
        }


        #endregion

    }
}

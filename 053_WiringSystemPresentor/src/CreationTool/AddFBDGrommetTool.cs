/*
 * Lets the user pick segment figures for a grommet by hovering and clicking. The constructor
 * collects the segment layer's figure for each Segment in the document topology and gives them to
 * a CollisionChecker. Every mouse move converts the cursor to CAD coordinates and runs the checker
 * on it. A left click adds the hit figure to a map keyed by UniqueName, so each segment is kept
 * once, and SelectedSegments exposes that map's values. Redraw outlines picked segments with one
 * pen and the hovered, unpicked segment with another.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// 그로밋 용 세그먼트 를 선택 하는 CreationTool 입니다.
    /// </summary>
    public class AddFBDGrommetTool : CreateHarnessTool, IController
    {
        #region constructor
        public AddFBDGrommetTool(IHarnessDesign design, IFigure compoundF)
            : base(design)
        {
            m_grommetF = compoundF;
            m_allSegments = new List<IFigure>();
            m_selectedLineIFigureMap = new Dictionary<string, IFigure>();

            m_movePoint = new PointD(0, 0);
            m_SegmenthighlightPen = WiringSystem.Presentor.Helper.PenSettingHelper.HilightPen_100Lime10Round();
            m_SegmentSelectPen = WiringSystem.Presentor.Helper.PenSettingHelper.HilightPen_100Red10Round();
            #region 라인과 판정작업을 위해 사용
            // Get Line Data
            var segmentLayer = WiringSystem.Presentor.Helper.AppHelper.GetLayer(this.Design, HarnessLayerType.Segment);
            var segments = Design.Document.Topologies.GetItems<WiringSystem.Model.Topology.Segment>();

            // Segments with no figure in the layer are skipped, so the checker only tests drawn
            // segments.
            foreach (var item in segments)
            {
                var f = segmentLayer.FindFigure(item.Id);
                if (f != null)
                {
                    m_allSegments.Add(f);
                }
            }

            // CollisionCheck 
            var view = this.Design.Presentor.View;
            var selectionService = Design.Presentor.SelectionService;

            // Success and CollisionFigure are read after each Execute call made in OnMouseMove.
            m_collCheck = new CollisionChecker<IFigure>(
                                view,
                                selectionService,
                                segmentLayer,
                                m_allSegments);
            #endregion
        }
        #endregion

        #region private member
        private IFigure m_grommetF;
        private Pen m_SegmenthighlightPen;
        private Pen m_SegmentSelectPen;
        private PointD m_movePoint;
        private readonly ICollisionChecker m_collCheck;
        private IFigure m_selSegF = null;
        private List<IFigure> m_allSegments;
        private Dictionary<string, IFigure> m_selectedLineIFigureMap;
        #endregion

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // Uses the hit from the last mouse move; a click on empty space or on an already
            // picked segment adds nothing but still re-renders.
            if (m_collCheck.Success)
            {
                if (!m_selectedLineIFigureMap.ContainsKey(m_collCheck.CollisionFigure.UniqueName))
                {
                    m_selectedLineIFigureMap.Add(m_collCheck.CollisionFigure.UniqueName, m_collCheck.CollisionFigure);
                }
            }
            Design.Presentor.View.RenderAll(true);
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {

            ViewUtil.ConvertToCadCoord(Design.Presentor.View, e.Location, ref m_movePoint);
            // Hit-test info is set up from the screen point before the checker runs on the CAD
            // point.
            Design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            m_collCheck.Execute(m_movePoint);
            // CanDraw accepts any counter >= -1, and this tool never changes the counter.
            if (CanDraw)
            {
                Design.Presentor.View.UpdateDynamicView();
            }
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
            }
        }
        public void Update()
        {

        }

        public void Redraw(Graphics graphics)
        {
            foreach (var item in m_selectedLineIFigureMap.Values)
            {
                item.HighlightDraw(graphics, this.Design.Presentor.View.ViewHandler, m_SegmenthighlightPen, null);
            }

            if (m_collCheck.Success)
            {
                // A hovered segment that is already picked keeps the highlight pen and is not
                // drawn with the select pen.
                if (!m_selectedLineIFigureMap.ContainsKey(m_collCheck.CollisionFigure.UniqueName))
                {
                    m_collCheck.CollisionFigure.HighlightDraw(graphics, this.Design.Presentor.View.ViewHandler, m_SegmentSelectPen, null);
                    m_selSegF = m_collCheck.CollisionFigure;
                }
            }
        }
        /// <summary>
        /// Returns the dictionary's live value collection, so it reflects segments picked later.
        /// </summary>
        public IEnumerable<IFigure> SelectedSegments
        {
            get
            {
                return m_selectedLineIFigureMap.Values;
            }
        }
        protected override void Initialize()
        {

        }

        public override bool CanDraw
        {
            get { return m_clickCounter >= -1; }
        }
    }
}

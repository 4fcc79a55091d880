/*
 * Lets the user pick wire segments on the drawing by clicking them. The constructor gathers the
 * figures of every topology Segment found in the segment layer and hands them to a collision
 * checker. Each mouse move converts the cursor to drawing coordinates and runs the checker, and a
 * left click adds the hit figure to the selection, which callers read through SelectedSegments.
 * Redraw outlines the selected segments and, with a second pen, the hovered one not yet selected.
 */
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Windows.Forms;
using WiringSystem.Presentor.Helper;
using System.Drawing;
// using WiringSystem.Model.Factory; (no file declares this namespace)
using WiringSystem.Model.Topology;
using ZenbeNex;
using WiringSystem.Presentor.Management;
namespace WiringSystem.Presentor.CreationTool
{
    public class AddFBDProtectorTool : CreateHarnessTool, IController
    {
        private IFigure m_protectorF = null;
        private IFigure m_selSegF = null;

        private Pen m_SegmenthighlightPen;
        private Pen m_SegmentSelectPen;
        private PointD m_movePoint;
        private readonly ICollisionChecker m_collCheck;
        private List<IFigure> m_allSegments = null;
        /// <summary>
        /// Keyed by UniqueName, so clicking an already selected segment again neither duplicates
        /// nor removes it.
        /// </summary>
        private Dictionary<string, IFigure> m_selectedLineIFigureMap = null;


        public AddFBDProtectorTool(IHarnessDesign design, IFigure compoundF) : base(design)
        {
            m_protectorF = compoundF;
            m_allSegments = new List<IFigure>();
            m_selectedLineIFigureMap = new Dictionary<string, IFigure>();
            m_movePoint = new PointD(0, 0);
            m_SegmenthighlightPen = PenSettingHelper.HilightPen_100Lime10Round();
            m_SegmentSelectPen = PenSettingHelper.HilightPen_100Red10Round();

            var layer = AppHelper.GetLayer(Design, HarnessLayerType.Segment);
			var segments = Design.Document.Topologies.GetItems<Segment>();
			foreach (var segment in segments)
			{
				// Segments whose Id has no figure in the layer are skipped, so the checker only
				// tests segments that have a figure.
				var IFigure = layer.FindFigure(segment.Id);
				if (IFigure != null)
				{
					m_allSegments.Add(IFigure);
				}
			}

		    var currentView = Design.Presentor.View;
		    var sphash = Design.Presentor.SelectionService;
		    m_collCheck = new CollisionChecker<IFigure>(currentView, sphash, layer, m_allSegments);
		}

		public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // Success and CollisionFigure hold the result of the Execute call made in OnMouseMove,
            // so a click uses the figure found on the most recent move.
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
            // Hit-test info is prepared from the window location before the checker runs on the
            // converted point.
            Design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            m_collCheck.Execute(m_movePoint);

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

        public IEnumerable<IFigure> SelectedSegments => m_selectedLineIFigureMap.Values;

		public void Redraw(Graphics graphics)
        {
            foreach (var IFigure in m_selectedLineIFigureMap.Values)
            {
                IFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_SegmenthighlightPen, null);
            }

            // The hovered segment is drawn with the select pen only when it is not already
            // selected, and m_selSegF records it.
            if (m_collCheck.Success)
            {
                if (!m_selectedLineIFigureMap.ContainsKey(m_collCheck.CollisionFigure.UniqueName))
                {
                    m_collCheck.CollisionFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_SegmentSelectPen, null);
                    m_selSegF = m_collCheck.CollisionFigure;
                }
            }
        }

        protected override void Initialize()
        {
        }

        /// <summary>
        /// True whenever the inherited counter is at least -1; this tool itself never changes the
        /// counter.
        /// </summary>
        public override bool CanDraw
        {
            get { return (m_clickCounter >= -1); }
        }
    }
}

/*
 * Lets the user collect several harness segments by clicking, then hands the selection to whoever
 * subscribed to EnableCreate. The constructor gathers the segment-layer figure for each topology
 * Segment and restricts the collision checker to those figures. Mouse moves run the checker, and a
 * left click adds the currently hovered segment to a map keyed by UniqueName. A right click or the
 * confirm key finishes: with nothing selected the selection mode is restored, otherwise
 * EnableCreate fires and the caller reads SelectedSegments.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Model;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    public class SelectMultiSegmentTool : CreateHarnessTool, IController
    {
        #region [ Declare Member Lists ]
        private IHarnessDesign m_design;
        private PointD m_movePoint;
        private Pen m_collPen;
        private Pen m_selectPen;
        /// <summary>
        /// Segment figures the checker may hit; topology segments without a figure on the layer are
        /// left out.
        /// </summary>
        private List<IFigure> m_allSegments;
        /// <summary>
        /// Picked segments keyed by UniqueName, so clicking the same segment twice keeps a single
        /// entry.
        /// </summary>
        private Dictionary<string, IFigure> m_selectedLineIFigureMap;
        private readonly ICollisionChecker m_collCheck;
        private string m_title;
        #endregion

        #region [ Declare Public Events ]
        public delegate void CreateEnableHandler();
        public event CreateEnableHandler EnableCreate;
        #endregion

        #region [ Declare Constructor ]
        public SelectMultiSegmentTool(IHarnessDesign design, string title)
            : base(design)
        {
            m_design = design;
            m_title = title;
            m_movePoint = new PointD(0.0, 0.0);
            m_collPen = PenSettingHelper.HilightPen_200Red10Round();
            m_selectPen = PenSettingHelper.HilightPen_200YellowGreen10Round();
            m_allSegments = new List<IFigure>();
            m_selectedLineIFigureMap = new Dictionary<string, IFigure>();

            ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
            IList<Model.Topology.Segment> segmentList = m_design.Document.Topologies.GetItems<Model.Topology.Segment>();
            foreach (Model.Topology.Segment segment in segmentList)
            {
                // Figures are looked up by the topology segment's Id.
                IFigure figure = layer.FindFigure(segment.Id);
                if (figure != null)
                {
                    m_allSegments.Add(figure);
                }
            }

            m_collCheck = new CollisionChecker<IFigure>(m_design.Presentor.View, m_design.Presentor.SelectionService, layer, m_allSegments);
        }
        #endregion

        #region [ IController Members ]
        public void OnMouseDown(MouseEventArgs e)
        {
            // The right button finishes selection; afterwards the method returns because the
            // button isn't Left.
            if (e.Button == MouseButtons.Right)
            {
                if (m_selectedLineIFigureMap.Count == 0)
                {
                    m_design.Presentor.View.RestoreSelectionMode();
                }
                else
                {
                    // The event is raised directly, so a handler must be attached before the user
                    // finishes.
                    EnableCreate();
                }
            }
            if (e.Button != MouseButtons.Left) return;

            // A left click uses the hover result from the last mouse move; the checker is not
            // rerun here.
            if (m_collCheck.Success)
            {
                if (!m_selectedLineIFigureMap.ContainsKey(m_collCheck.CollisionFigure.UniqueName))
                {
                    m_selectedLineIFigureMap.Add(m_collCheck.CollisionFigure.UniqueName, m_collCheck.CollisionFigure);
                }
            }

            // Full render so the new pick shows in the selection colour.
            m_design.Presentor.View.RenderAll(true);
        }
        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }
        public void OnMouseMove(MouseEventArgs e)
        {
            ViewUtil.ConvertToCadCoord(m_design.Presentor.View, e.Location, ref m_movePoint);
            m_design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            m_collCheck.Execute(m_movePoint);

            // The dynamic view is only repainted while CanDraw holds.
            if (CanDraw)
            {
                m_design.Presentor.View.UpdateDynamicView();
            }
        }
        public void OnMouseUp(MouseEventArgs e)
        {
        }
        public void OnKeyDown(KeyEventArgs e)
        {
            // Branch designs confirm with Space; all other designs confirm with Enter
            // (Keys.Return).
            if (m_design.Category.Equals(DesignCategory.BRANCH.ToString()))
            {
                if (e.KeyCode != Keys.Space) return;
            }
            else
            {
                if (e.KeyCode != Keys.Return) return;
            }

            // Same finish rule as the right click.
            if (m_selectedLineIFigureMap.Count == 0)
                m_design.Presentor.View.RestoreSelectionMode();
            else EnableCreate();
        }
        public IEnumerable<IFigure> SelectedSegments
        {
            get
            {
                // Returns the map's live values collection, so picks made later also appear in it.
                return m_selectedLineIFigureMap.Values;
            }
        }
        public void Redraw(Graphics graphics)
        {
            foreach (IFigure figure in m_selectedLineIFigureMap.Values)
            {
                figure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_selectPen, null);
            }
            // Only segments not yet picked get the red hover highlight; picked ones stay
            // yellow-green.
            if (m_collCheck.Success)
            {
                if (!m_selectedLineIFigureMap.ContainsKey(m_collCheck.CollisionFigure.UniqueName))
                {
                    m_collCheck.CollisionFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_collPen, null);
                }
            }

            // The title comes from the constructor; after the 15x scale the prompt rows land at 0,
            // 18 and 36.
            graphics.ScaleTransform(15f, 15f);
            graphics.DrawString(m_title, GraphicsFactory.GetFont("Arial"), Brushes.White, 0f, 0f);

            string line2 = "Select multiple segments and press Space.";
            graphics.DrawString(line2, GraphicsFactory.GetFont("Arial"), Brushes.Yellow, 0f, 1.2f);

            string line1 = "Cancel : ESC";
            graphics.DrawString(line1, GraphicsFactory.GetFont("Arial"), Brushes.White, 0f, 2.4f);
            graphics.ResetTransform();
        }
        public override bool CanDraw
        {
            // Drawing is allowed for any click counter of -1 or more.
            get { return m_clickCounter >= -1; }
        }
        public void Update()
        {
        }
        #endregion
    }
}

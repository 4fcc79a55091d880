/*
 * Lets the user pick several node figures and then hands them to a listener. The constructor
 * collects the figure on the node layer for every Node in the topology and gives that set to a
 * CollisionChecker. Each mouse move converts the cursor to CAD coordinates and runs the checker. A
 * left click adds the hovered node to a map keyed by UniqueName. Enter or a right click either
 * restores selection mode when nothing is picked, or raises EnableCreate so the subscriber can
 * read SelectedNodes. Redraw highlights picked nodes in yellow-green, the hovered unpicked node in
 * red, and prints instructions.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using WiringSystem.Model.Topology;
// using WiringSystem.Native; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
// using Lemonade.Collections; (no file declares this namespace)
// using ZenbeNex.Dimensioning; (no file declares this namespace)

namespace WiringSystem.Presentor.CreationTool
{
    public class SelectMultiNodeTool : CreateHarnessTool, IController
    {
        private IHarnessDesign m_design;

        private PointD m_movePoint;

        private Pen m_collPen;
        private Pen m_selectPen;

        private List<IFigure> m_allNodes;
        /// <summary>
        /// Keyed by the figure's UniqueName, so each node is stored once; nodes can be added but
        /// never removed here.
        /// </summary>
        private Dictionary<string, IFigure> m_selectedNodeIFigureMap;

        private readonly ICollisionChecker m_collCheck;
        private string m_title;

        /// <summary>
        /// EnableCreate is invoked directly without a null check, so a handler must be attached
        /// before the user confirms a non-empty selection.
        /// </summary>
        public delegate void CreateEnableHandler();
        public event CreateEnableHandler EnableCreate;

        public SelectMultiNodeTool(IHarnessDesign design, string title)
            : base(design)
        {
            m_design = design;
            m_title = title;
            m_movePoint = new PointD(0, 0);

            m_collPen = PenSettingHelper.HilightPen_200Red10Round();
            m_selectPen = PenSettingHelper.HilightPen_200YellowGreen10Round();

            m_allNodes = new List<IFigure>();
            m_selectedNodeIFigureMap = new Dictionary<string, IFigure>();

            ILayer nodeLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Node);

            IList<Node> nodeList = m_design.Document.Topologies.GetItems<Node>();
            // Only nodes that have a figure with the same id on the node layer become pickable.
            foreach (Node node in nodeList)
            {
                IFigure figure = nodeLayer.FindFigure(node.Id);
                if (figure != null)
                {
                    m_allNodes.Add(figure);
                }
            }

            IView view = m_design.Presentor.View;
            ISelectionService selectionService = m_design.Presentor.SelectionService;

            // The checker tests only against m_allNodes, so other figures under the cursor are
            // ignored.
            m_collCheck = new CollisionChecker<IFigure>(view, selectionService, nodeLayer, m_allNodes);
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            // A right click does not return here; it falls through to the left-button test below,
            // which returns.
            if (e.Button == MouseButtons.Right)
            {
                if (m_selectedNodeIFigureMap.Count == 0)
                {
                    m_design.Presentor.View.RestoreSelectionMode();
                }
                else
                {
                    EnableCreate();
                }
            }

            if (e.Button != MouseButtons.Left) return;

            if (m_collCheck.Success)
            {
                // A node that is already picked is ignored rather than toggled off.
                if (!m_selectedNodeIFigureMap.ContainsKey(m_collCheck.CollisionFigure.UniqueName))
                {
                    m_selectedNodeIFigureMap.Add(m_collCheck.CollisionFigure.UniqueName, m_collCheck.CollisionFigure);
                }
            }

            m_design.Presentor.View.RenderAll(true);
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Hit info must be set up and the checker run before Redraw and OnMouseDown read
            // m_collCheck.Success.
            ZenbeNex.ViewUtil.ConvertToCadCoord(m_design.Presentor.View, e.Location, ref m_movePoint);
            m_design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            m_collCheck.Execute(m_movePoint);

            // CanDraw is true for any counter of -1 or more, so the dynamic view refreshes on
            // every move in normal use.
            if (CanDraw) m_design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;

            // Enter does the same as a right click, using the same empty-or-not rule.
            if (m_selectedNodeIFigureMap.Count == 0)
            {
                m_design.Presentor.View.RestoreSelectionMode();
            }
            else
            {
                EnableCreate();
            }
        }

        public IEnumerable<IFigure> SelectedNodes
        {
            get
            {
                // Returns the dictionary's live Values view, so it reflects any later picks.
                return m_selectedNodeIFigureMap.Values;
            }
        }

        public void Redraw(Graphics graphics)
        {
            foreach (IFigure node in m_selectedNodeIFigureMap.Values)
            {
                node.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_selectPen);
            }

            if (m_collCheck.Success)
            {
                // A hovered node that is already picked keeps its selection colour instead of the
                // red hover colour.
                if (!m_selectedNodeIFigureMap.ContainsKey(m_collCheck.CollisionFigure.UniqueName))
                {
                    m_collCheck.CollisionFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_collPen);
                }
            }

            // Text is scaled 15 times, so lines at 0, 1.2 and 2.4 are 18 pixels apart.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString("[" + m_title + "]", GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 0);
            string message = "Select multiple nodes and press Enter.";
            graphics.DrawString(message, GraphicsFactory.GetFont("Arial"), Brushes.Yellow, 0, 1.2F);
            string messageCancel = "Cancel : ESC";
            graphics.DrawString(messageCancel, GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 2.4F);
            graphics.ResetTransform();
        }

        public override bool CanDraw
        {
            get
            {
                return m_clickCounter >= -1;
            }
        }

        public void Update()
        {
        }

    }
}

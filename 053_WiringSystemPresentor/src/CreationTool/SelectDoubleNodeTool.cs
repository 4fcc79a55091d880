/*
 * Lets the user pick harness nodes by hovering over them and clicking, then raises EnableCreate so
 * a caller can go on to creation. The constructor collects the figure of each topology node found
 * on the node layer and hands that list to a collision checker. OnMouseMove runs the checker at
 * the cursor's CAD position, OnMouseDown stores the current hit, and Redraw paints both the picked
 * nodes and the hovered node. Picks are keyed by UniqueName, and the caller reads them through
 * SelectedNodes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.Rb_Panel; (no file declares this namespace)
using WiringSystem.Model.Topology;

namespace WiringSystem.Presentor.CreationTool
{
    public class SelectDoubleNodeTool : CreateHarnessTool, IController
    {
        public delegate void CreateEnableHandler();
        /// <summary>
        /// Raised when a left click leaves exactly two nodes picked, or on a right click or Enter
        /// while at least one node is picked; a handler must be attached before those inputs
        /// arrive.
        /// </summary>
        public event CreateEnableHandler EnableCreate;

        
        private IHarnessDesign m_design;
        private PointD m_movePoint;
        private Pen m_collPen;
        private Pen m_selectPen;

        private List<IFigure> m_allNodes;
        /// <summary>
        /// Keyed by UniqueName; the key check before each Add means a second click on the same node
        /// neither throws nor counts twice.
        /// </summary>
        private Dictionary<string, IFigure> m_selectedNodeIFigureMap;
        private readonly ICollisionChecker m_collCheck;

        private string m_title;

        public SelectDoubleNodeTool(IHarnessDesign design, string title)
            : base(design)
        {
            m_design = design;
            m_title = title;

            m_movePoint = new PointD(0, 0);
            m_collPen = PenSettingHelper.HilightPen_200Red10Round();
            m_selectPen = PenSettingHelper.HilightPen_200YellowGreen10Round();

            m_allNodes = new List<IFigure>();
            m_selectedNodeIFigureMap = new Dictionary<string, IFigure>();

            // A topology node becomes pickable only if a figure with its Id exists on the node
            // layer; otherwise it is skipped.
            ILayer nodeLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
            IList<Node> nodes = m_design.Document.Topologies.GetItems<Node>();
            foreach (Node node in nodes)
            {
                IFigure fig = nodeLayer.FindFigure(node.Id);
                if (fig != null)
                {
                    m_allNodes.Add(fig);
                }
            }

            IView view = m_design.Presentor.View;
            ISelectionService selService = m_design.Presentor.SelectionService;
            m_collCheck = new CollisionChecker<IFigure>(view, selService, nodeLayer, m_allNodes);
        }

        #region IController の実装

        //----------------------------------------------------------
        // IController の実装
        //----------------------------------------------------------

        public void OnMouseDown(MouseEventArgs e)
        {
            // A right click ends the pick. With nothing picked it restores selection mode;
            // otherwise it raises EnableCreate. The left-button check below then returns.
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

            // The hit comes from the most recent Execute in OnMouseMove, not from the click
            // position itself.
            if (m_collCheck.Success)
            {
                //少なくとも一つのNodeが選ばれている
                if (!m_selectedNodeIFigureMap.ContainsKey(m_collCheck.CollisionFigure.UniqueName))
                {
                    m_selectedNodeIFigureMap.Add(m_collCheck.CollisionFigure.UniqueName, m_collCheck.CollisionFigure);
                }
            }

            // Tests for exactly two after the click. Example: clicking A gives a count of 1,
            // clicking B gives 2 and raises. A further click on empty space or on A keeps the
            // count at 2 and raises again.
            if (m_selectedNodeIFigureMap.Count == 2)
            {
                EnableCreate();
            }

            m_design.Presentor.View.RenderAll(true);
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
            
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            ViewUtil.ConvertToCadCoord(m_design.Presentor.View, e.Location, ref m_movePoint);

            this.m_design.Presentor.SelectionService.SetupHitTestInfo(e.Location);

            m_collCheck.Execute(m_movePoint);

			// CanDraw depends on the base click counter; below -1 the hover highlight is not
			// refreshed.
			if (CanDraw) m_design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;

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
            // Returns the dictionary's live value collection, so later clicks show up in it.
            get { return m_selectedNodeIFigureMap.Values; }
        }

        public void Redraw(Graphics graphics)
        {
            // Picked nodes use the select pen. The hovered node gets the red pen only if it is not
            // already picked, so no figure carries both highlights.
            foreach (IFigure fig in m_selectedNodeIFigureMap.Values)
            {
                fig.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_selectPen, null);
            }

            if (m_collCheck.Success)
            {
                if (!m_selectedNodeIFigureMap.ContainsKey(m_collCheck.CollisionFigure.UniqueName))
                {
                    m_collCheck.CollisionFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_collPen, null);
                }
            }

            graphics.ScaleTransform(15.0f, 15.0f);
            graphics.DrawString("[" + m_title + "]", GraphicsFactory.GetFont("Arial"), Brushes.White, 0.0f, 0.0f);

            string str1 = (m_selectedNodeIFigureMap.Count == 0) ? "Select from node." : "Select to node.";
            graphics.DrawString(str1, GraphicsFactory.GetFont("Arial"), Brushes.Yellow, 0.0f, 1.2f);

            string str2 = "Cancel : ESC";
            graphics.DrawString(str2, GraphicsFactory.GetFont("Arial"), Brushes.White, 0.0f, 2.4f);
            graphics.ResetTransform();
        }

        public override bool CanDraw
        {
            get
            {
                return (m_clickCounter >= -1);
            }
        }

        public void Update()
        {
        }

        #endregion
    }
}

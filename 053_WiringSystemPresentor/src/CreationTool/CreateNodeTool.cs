/*
 * Lets the user create topology nodes one click at a time. A ghost circle with the design's node
 * radius starts at the view's initial CAD coordinate and follows the mouse, using the snap
 * controller's point when one exists. Each left click builds a NodeCreationInfo holding a circle
 * at the snapped click point and a new Node, executes NodeCreation and resets the click counter.
 * The tool therefore stays active for further nodes.
 */
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.CompositeAction;

namespace WiringSystem.Presentor.CreationTool
{
    public class CreateNodeTool : CreateHarnessTool, IController
    {
        private readonly CircleFigure m_ghostNode;
        private PointD m_movePoint;

        public CreateNodeTool(IHarnessDesign design)
            : base(design)
        {
            double radius = AppHelper.GetNodeRadius(Design);
            m_ghostNode = new CircleFigure(0, 0, radius);

            m_movePoint = ViewUtil.GetInitialCadCoord(Design.Presentor.View);
            m_ghostNode.CenterX = m_movePoint.X;
            m_ghostNode.CenterY = m_movePoint.Y;
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            IncreaseClickCounter();

            // -1 becomes 0 on a left click, so this holds for every left click after a reset.
            if (CanCreateNode)
            {
                UpdateNodeFigure(e.Location);
                PointD snapPoint = new PointD(0,0);
                // The node's center comes from AppHelper.SetSnapPoint, apart from the ghost's
                // position computed by SetPoint, so the two can differ.
                AppHelper.SetSnapPoint(Design, e.Location, ref snapPoint);
                NodeCreationInfo nodeinfo = new NodeCreationInfo
                {
                    Circle = new ZenbeNex.Kernel.Circle(snapPoint.X, snapPoint.Y, m_ghostNode.Radius),
                    Node = new Model.Topology.Node(),
                };
                NodeCreation action = new NodeCreation(Design, nodeinfo);
                action.Execute();
                InitClickCounter();
                Design.Presentor.View.RenderAll(false);
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("CreateNodeTool");
            if (CanDraw)
            {
                UpdateNodeFigure(e.Location);
                Design.Presentor.View.UpdateDynamicView();
            }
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

        public void Redraw(System.Drawing.Graphics graphics)
        {
            if (CanDraw)
            {
                m_ghostNode.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
            }
        }

        public override bool CanDraw
        {
            // Overrides the base test so the ghost is shown before the first click, while the
            // counter is -1.
            get { return m_clickCounter >= -1; }
        }

        private bool CanCreateNode
        {
            get { return m_clickCounter == 0; }
        }

        private void UpdateNodeFigure(System.Drawing.Point mouseLocation)
        {
            // m_movePoint is passed by ref and overwritten with either the snap controller's point
            // or the converted mouse position.
            SetPoint(mouseLocation, ref m_movePoint);
            m_ghostNode.CenterX = m_movePoint.X;
            m_ghostNode.CenterY = m_movePoint.Y;
        }
    }
}

/*
 * Hover-highlights a figure of type T on one harness layer and reports a left click on it through
 * the CollisionOccured event. Mouse moves and clicks both convert the cursor to CAD coordinates,
 * prime the selection service's hit-test info with the pixel location and run the collision
 * checker. Redraw then paints the hit figure and a three-line prompt named after the layer. A left
 * click on nothing ends the tool by restoring the selection mode.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    public class HilightPickingTool<T> : IController
    {
        #region [ Declare Member Lists ]
        private readonly IHarnessDesign m_design;
        private PointD m_movePoint;

        private readonly Pen m_hilightPen;
        private readonly ICollisionChecker m_collCheck;
        /// <summary>
        /// Name of the layer enum value, used in the on-screen prompts.
        /// </summary>
        private string m_selectItem;
        #endregion

        #region [ Declare Public Events ]
        public delegate void CollisionOccurHandler(ICollisionChecker collCheck);
        public event CollisionOccurHandler CollisionOccured;
        #endregion

        #region [ Declare Constructor ]
        public HilightPickingTool(IHarnessDesign design, HarnessLayerType collCheckLayer)
        {
            m_design = design;
            m_movePoint = new PointD(0.0, 0.0);

            m_selectItem = collCheckLayer.ToString();

            m_hilightPen = PenSettingHelper.HilightPen_200Red10Round();
            // The checker is bound to the chosen layer; the null argument gives it no explicit
            // figure list.
            m_collCheck = new CollisionChecker<T>(design.Presentor.View,
                                                                      design.Presentor.SelectionService,
                                                                      AppHelper.GetLayer(design, collCheckLayer), null);
        }
        #endregion

        #region [ IController Members ]
        public void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button picks; other buttons are ignored.
            if (e.Button != MouseButtons.Left) return;

            PointD pts = new PointD(0.0, 0.0);
            ViewUtil.ConvertToCadCoord(m_design.Presentor.View, e.Location, ref pts);
            // The click is tested anew at its own position rather than reusing the last hover
            // result.
            m_design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            m_collCheck.Execute(pts);
            if (m_collCheck.Success)
            {
                if (CollisionOccured != null)
                {
                    // Subscribers read the picked figure from the checker passed here; with no
                    // subscriber, a hit does nothing.
                    CollisionOccured(m_collCheck);
                }
            }
            else
            {
                // A click that hits nothing ends picking.
                m_design.Presentor.View.RestoreSelectionMode();
            }
        }
        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }
        public void OnMouseMove(MouseEventArgs e)
        {
            ViewUtil.ConvertToCadCoord(m_design.Presentor.View, e.Location, ref m_movePoint);
            m_design.Presentor.SelectionService.SetupHitTestInfo(e.Location);
            m_collCheck.Execute(m_movePoint);
            // Repaints so Redraw shows the highlight for the new hover result.
            m_design.Presentor.View.UpdateDynamicView();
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
            if (m_collCheck.Success)
            {
                m_collCheck.CollisionFigure.HighlightDraw(graphics, m_design.Presentor.View.ViewHandler, m_hilightPen, null);
            }

            // After the 15x scale the prompt rows land at 0, 18 and 36; ResetTransform removes the
            // scale again.
            graphics.ScaleTransform(15f, 15f);
            string line1 = m_selectItem + " Selection Mode";
            graphics.DrawString(line1, GraphicsFactory.GetFont("Arial"), Brushes.White, 0f, 0f);

            string line2 = "Please select " + m_selectItem + ".";
            graphics.DrawString(line2, GraphicsFactory.GetFont("Arial"), Brushes.Yellow, 0f, 1.2f);

            string line3 = "Cancel : ESC";
            graphics.DrawString(line3, GraphicsFactory.GetFont("Arial"), Brushes.White, 0f, 2.4f);
            graphics.ResetTransform();
        }
        #endregion

        #region [ Declare Properties ]
        /// <summary>
        /// Exposes the checker so callers can read the last collision result.
        /// </summary>
        public ICollisionChecker CollisionChecker
        {
            get { return m_collCheck; }
        }
        public bool CanDraw
        {
            get { return true; }
        }
        #endregion
    }
}

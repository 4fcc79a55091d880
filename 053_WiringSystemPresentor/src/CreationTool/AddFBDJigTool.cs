/*
 * Places a jig whose model and figure are built beforehand and passed in as a pair. Mouse moves
 * recentre the figure on the cursor, and Redraw highlights it under a mode caption. A left click
 * runs FBDJigCreation with that figure, no node figure and angle 0, then re-renders and restores
 * selection mode.
 */
using System.Drawing;
using System.Windows.Forms;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Shape2d; (no file declares this namespace)
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.CompositeAction;

namespace WiringSystem.Presentor.CreationTool
{
    /// <summary>
    /// 지그 를 추가 하는 CreationTool 입니다.
    /// </summary>
    public class AddFBDJigTool : CreateHarnessTool, IController
    {
        #region constructor
        /// <summary>
        /// FirstItem is the Jig model and SecondItem its figure; the preview moves that same figure
        /// object, so it is created wherever the last move left it.
        /// </summary>
        public AddFBDJigTool(IHarnessDesign design, Pair<Jig, CompoundFigure> pairJigData)
            : base(design)
        {
            m_jigModel = pairJigData.FirstItem;
            m_jigFigure = pairJigData.SecondItem;
            m_movePoint = new PointD(0, 0);
        }
        #endregion
        #region private member
        private Jig m_jigModel;
        private CompoundFigure m_jigFigure;

        private PointD m_movePoint;
        #endregion
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                FBDJigCreation startending = new FBDJigCreation(Design, m_jigModel, m_jigFigure, null,0.0,string.Empty);
                startending.Execute();
                Design.Presentor.View.RenderAll(true);
                Design.Presentor.View.RestoreSelectionMode();

            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            SetPoint(e.Location, ref m_movePoint);
            if (m_jigFigure != null)
            {
                // The move is the cursor minus the fit box centre; e.g. centre (0, 0) and cursor
                // (12, -4) move the figure by (12, -4). Bound boxes are refreshed so the next move
                // reads the new centre.
                m_jigFigure.Move(new Vector2D(m_movePoint.X - m_jigFigure.FitBox.CenterX, m_movePoint.Y - m_jigFigure.FitBox.CenterY));
                m_jigFigure.SetBoundBoxes();
            }

            Design.Presentor.View.UpdateDynamicView();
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
            // CanDraw accepts any counter >= -1, and this tool never changes the counter.
            if (CanDraw)
            {
                if (m_jigFigure != null)
                {
                    m_jigFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
                }
            }

            string str = "[Jig Input Mode]";
            string strS = "Cancle : ESC";
            Font font = GraphicsFactory.GetFont("Arial");
            // The caption is drawn in a 15× scaled space, then the transform is reset so later
            // drawing is unscaled.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString(str, font, Brushes.White, 0, 0);
            graphics.DrawString(strS, font, Brushes.White, 0, 1.2f);
            graphics.ResetTransform();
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

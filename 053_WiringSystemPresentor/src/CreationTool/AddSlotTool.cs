/*
 * Draws a rectangular slot region with two left clicks. The first click fixes a start corner,
 * mouse movement tracks the opposite corner, and the second click builds a closed, dotted, yellow
 * polyline tagged as a slot and adds it through CreateFigureAction. Both corners pass through
 * SetPoint, and OnMouseMove keeps m_movePoint current so Redraw can preview the rectangle while
 * the click counter is 0. A rectangle whose fitted box is under 4 units wide or high is dropped
 * without creating anything.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    public class AddSlotTool : CreateHarnessTool, IController
    {
        IHarnessDesign m_design;

        /// <summary>
        /// Opposite corner of the slot, updated on every mouse move and read by both Redraw and the
        /// second click.
        /// </summary>
        PointD m_movePoint;
        
        PolylineFigure m_cf;
        public List<IFigure> m_slotFigureList = new List<IFigure>();
        public AddSlotTool(IHarnessDesign design)
            : base(design)
        {
            this.m_design = design;
            this.m_movePoint = new PointD(0, 0);
        }

        public void OnMouseDown(MouseEventArgs e)
        {

            if (e.Button != MouseButtons.Left)
                return;


            IncreaseClickCounter();

            if (m_clickCounter == 0)
            {
                SetPoint(e.Location, ref m_startPoint);
                // Copying the start corner makes the preview, and an immediate second click, begin
                // from a zero-size rectangle at the start corner.
                m_movePoint.X = m_startPoint.X;
                m_movePoint.Y = m_startPoint.Y;
            }

            if (m_clickCounter == 1)
            {
                // The counter is reset before the size check, so a rejected rectangle still ends
                // this drawing and the next click starts a new one.
                InitClickCounter();

                // Corners go from the start, across horizontally, to the opposite corner, then
                // back to the start column, and the true flag closes the polyline. For example,
                // start (10, 10) and move (60, 40) give (10, 10), (60, 10), (60, 40), (10, 40).
                PointD[] polyPoints = new PointD[] {
                    new PointD(m_startPoint.X, m_startPoint.Y),
                    new PointD(m_movePoint.X, m_startPoint.Y),
                    new PointD(m_movePoint.X, m_movePoint.Y),
                    new PointD(m_startPoint.X, m_movePoint.Y),
                };

                m_cf = new PolylineFigure(polyPoints, true);
                m_cf.Tag = HarnessTags.Slot;
                m_cf.StrokeDashStyle = DashStyle.Dot;
                m_cf.StrokeThickness = 2;
                m_cf.StrokeColor = Color.Yellow;
                
                // Thin slots are dropped: start (10, 10) and move (12, 50) give a box 2 units
                // wide, so no figure action is created and nothing is re-rendered.
                if (m_cf.FitBox.Width < 4 || m_cf.FitBox.Height < 4)
                    return;

                CreateFigureAction(m_cf);
                m_design.Presentor.View.RenderAll(true);
            }
        }


        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {

            m_toolHoverDetector.SetMouseMovePosition(e.X, e.Y);

            // The move point goes through SetPoint just like the start corner, so both corners are
            // handled the same way before the dynamic view is repainted.
            SetPoint(e.Location, ref m_movePoint);

            Design.Presentor.View.UpdateDynamicView();

            m_toolSnapController.Init(e.X, e.Y);
        }


        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void Redraw(Graphics graphics)
        {
            // Between the two clicks the highlight shows the region from the start corner to the
            // mouse.
            if (m_clickCounter == 0)
            {
                PointD[] previewPoints = new PointD[] {
                    new PointD(m_startPoint.X, m_startPoint.Y),
                    new PointD(m_movePoint.X, m_startPoint.Y),
                    new PointD(m_movePoint.X, m_movePoint.Y),
                    new PointD(m_startPoint.X, m_movePoint.Y),
                };
                // The preview uses the same corner order as the created slot and is drawn as a
                // highlight filled with a yellow brush.
                new PolylineFigure(previewPoints, true).HighlightDraw(graphics, this.m_design.Presentor.View.ViewHandler, this.m_highlightPen, Brushes.Yellow);
            }

            System.Drawing.Font f = GraphicsFactory.GetFont("Arial");
            // The 15x scale places the second message 18 units below the first, and ResetTransform
            // keeps later drawing unscaled.
            graphics.ScaleTransform(15, 15);
            string message1 = "Cancel : ESC";
            string message2 = "※주의: 슬롯안에 핀이 포함되도록 그려주세요.";
            graphics.DrawString(message1, f, Brushes.White, 0, 0);
            graphics.DrawString(message2, f, Brushes.White, 0, 1.2F);
            graphics.ResetTransform();
        }

        /// <summary>
        /// A counter of 0 means the start corner is set and the next click will finish the slot.
        /// </summary>
        bool CanCreate
        {
            get
            {
                return m_clickCounter == 0;
            }
        }

        bool CanSetEndPoint
        {
            get
            {
                return m_clickCounter > 0;
            }
        }

        void IncreaseRotationCounter()
        {

        }

        public void Update()
        {
        }

        public override bool CanDraw
        {
            get
            {
                // Drawing stays off until the first click brings the counter to 0.
                return m_clickCounter >= 0;
            }
        }
    }
}

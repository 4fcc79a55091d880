/*
 * Draws selection feedback for a text annotation and offers no moving or resizing, since the mouse
 * handlers do nothing beyond initializing. A rotated text is outlined along its path points. An
 * unrotated one is covered by a translucent green rectangle that extends past its fit box by a
 * tenth of its height on every side.
 */
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;

namespace CircuitDesignPresentor.Controller.MFG
{
    public class SubAnnotationController : BaseCircuitController
    {
        /// <summary>
        /// Redraw reads this as a TextFigure, so the controller expects a text figure.
        /// </summary>
        private readonly TextFigure m_text;
        private readonly SolidBrush m_brush;

        private bool CanSelfMove { get; set; }

        public SubAnnotationController(ICircuitDesign design, IFigure figure)
            : base(design, figure)
        {
            m_text = Figure as TextFigure;
            // Alpha 200 out of 255 leaves the text partly visible under the fill.
            m_brush = new SolidBrush(System.Drawing.Color.FromArgb(200, System.Drawing.Color.SpringGreen));
            CanSelfMove = false;
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered) return;
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }

        public override void Redraw(Graphics graphics)
        {

            // Only a positive angle counts as rotated, so zero or negative angles get the
            // rectangle.
            if (m_text.RotationAngle > 0.0)
            {
                DrawUtil.DrawPolygon(graphics, _textSelectPen, _view.ViewHandler, m_text.PathPoints);
            }
            else
            {
                IFigure tmp = m_text.Copy();
                // The margin is a tenth of the box height. For example, with Top 20, Bottom 10,
                // Left 0 and Right 30, the margin is 1 and the rectangle spans from -1 to 31
                // horizontally and from 9 to 21 vertically before conversion to pixels.
                double margin = (tmp.FitBox.Top - tmp.FitBox.Bottom) / 10.0;
                float left = (float)_view.ViewHandler.XPositionToPixel(tmp.FitBox.Left - margin);
                float top = (float)_view.ViewHandler.YPositionToPixel(tmp.FitBox.Top + margin);
                float right = (float)_view.ViewHandler.XPositionToPixel(tmp.FitBox.Right + margin);
                float bottom = (float)_view.ViewHandler.YPositionToPixel(tmp.FitBox.Bottom - margin);

                graphics.FillRectangle(m_brush, left, top, right - left, bottom - top);
            }
        }
    }
}

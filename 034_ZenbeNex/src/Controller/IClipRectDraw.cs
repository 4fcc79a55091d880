/*
 * Contract for a clip rectangle dragged out with the mouse. Mouse and key events feed it two
 * corner points (Point1, Point2), it exposes the resulting ClipRectangle, and it can redraw itself
 * on a Graphics.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.Kernel;



namespace ZenbeNex.Controller
{
    public interface IClipRectDraw
    {
        void OnMouseDown(MouseEventArgs e);

        void OnMouseMove(MouseEventArgs e);

        void OnMouseUp(MouseEventArgs e);

        void OnKeyDown(KeyEventArgs e);

        void Update();

        void Redraw(System.Drawing.Graphics graphics);

        IRectangle2D ClipRectangle { get; }

        Point Point1 { get; }

        Point Point2 { get; }

        bool CanDraw { get; }

        bool CanClip { get; }

        bool IntersectAndContainsSelect { get; }

    }
}

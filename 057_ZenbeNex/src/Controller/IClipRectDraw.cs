/*
 * Lets a rectangle be dragged out with the mouse. Mouse down, move and up events and key events
 * feed it, Update and Redraw refresh and paint it, and callers read back the two corner points,
 * the resulting clip rectangle, whether it can be drawn or used to clip, and one extra selection
 * flag.
 */
using System.Windows.Forms;
using System.Drawing;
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
		
		void Redraw(Graphics graphics);

        IRectangle2D ClipRectangle
        {
            get;
        }

        Point Point1
        {
            get;
        }

        Point Point2
        {
            get;
        }

        bool CanDraw
        {
            get;
        }

        bool CanClip
        {
            get;
        }

        bool IntersectAndContainsSelect
        {
            get;
        }
    }
}

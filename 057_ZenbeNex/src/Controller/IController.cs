/*
 * A view controller takes mouse, double-click and key events, refreshes through Update, paints
 * into a Graphics in Redraw and reports CanDraw.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZenbeNex.Controller
{
    public interface IController
    {
        void OnMouseDown(MouseEventArgs e);

		void OnMouseDoubleDown(MouseEventArgs e);

		void OnMouseMove(MouseEventArgs e);

		void OnMouseUp(MouseEventArgs e);

		void OnKeyDown(KeyEventArgs e);

		void Update();
		
		void Redraw(Graphics graphics);

	    bool CanDraw
	    {
	        get;
	    }
    }
}

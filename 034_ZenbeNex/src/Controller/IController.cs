/*
 * Contracts for the top-level input controller, which takes mouse and key events and redraws on a
 * Graphics, and for IDrawer, which is anything that paints itself on a Graphics.
 */
using System.Windows.Forms;
using ZenbeNex.View;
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

        void Redraw(System.Drawing.Graphics graphics);

        bool CanDraw { get;}
    }




    public interface IDrawer
    {
        void Draw(Graphics graphics);
    }
}

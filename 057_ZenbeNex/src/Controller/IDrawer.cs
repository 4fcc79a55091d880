/*
 * Describes anything that paints itself onto a given Graphics surface.
 */
using System.Drawing;

namespace ZenbeNex.Controller
{
    public interface IDrawer
    {
        void Draw(Graphics graphics);
    }
}

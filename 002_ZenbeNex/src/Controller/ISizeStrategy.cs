// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Receives a drag on one control point of a figure, identified by sizeCategory, and reshapes
    /// the figure to follow it.
    /// </summary>
    public interface ISizeStrategy
    {
        void DoControl(int sizeCategory, double movePosX, double movePosY);
    }
}

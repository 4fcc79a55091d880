using Lemonade.Mathmatics;
using System.Drawing;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Moves one figure as the mouse moves.
    /// </summary>
    public interface IFigureMover
    {
        void Move(Point mouseLocation);

        /// <summary>
        /// MovePoint is the world point of the latest move.
        /// </summary>
        PointD MovePoint
        {
            get;
        }

        /// <summary>
        /// at RedrawFigureController method, you must call SaveMoveStartLocation() before call this method.
        /// </summary>
        IFigure Figure
        {
            get;
            set;
        }
    }
}

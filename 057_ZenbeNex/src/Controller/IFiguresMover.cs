using System.Collections.Generic;
using System.Drawing;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Moves several figures together as the mouse moves.
    /// </summary>
    public interface IFiguresMover
    {
        void Move(Point mouseLocation);

        /// <summary>
        /// MovePoint is the world point of the latest move, shared by every figure moved.
        /// </summary>
        PointD MovePoint
        {
            get;
        }

        /// <summary>
        /// at RedrawFigureController method, you must call SaveMoveStartLocation() before call this method.
        /// </summary>
        IEnumerable<IFigure> Figures
        {
            get;
            set;
        }
    }
}

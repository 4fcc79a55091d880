/*
 * Moves one figure so that it follows a mouse location, and exposes the resulting logical move
 * point.
 */
using System.Drawing;
using Lemonade.Mathmatics;



namespace ZenbeNex.Controller
{
    public interface IFigureMover
    {
		void Move(Point mouseLocation);
		
		PointD MovePoint { get; }

		IFigure Figure { get; set; }
    }
}

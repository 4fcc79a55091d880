/*
 * Works like the single-figure mover, but a sequence of figures follows the mouse location
 * together.
 */
using System.Collections.Generic;
using System.Drawing;
using Lemonade.Mathmatics;



namespace ZenbeNex.Controller
{
    public interface IFiguresMover
    {
		void Move(Point mouseLocation);

		PointD MovePoint { get; }

		IEnumerable<IFigure> Figures { get; set; }
    }
}

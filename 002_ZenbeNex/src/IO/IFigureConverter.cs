/*
 * Produces a list of figures from whatever an implementation holds.
 */
using System.Collections.Generic;

namespace ZenbeNex.IO
{
    public interface IFigureConverter
    {
        IList<IFigure> Convert();
    }
}

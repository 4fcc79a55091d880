/*
 * Holds a settable list of member figures.
 */
using System.Collections.Generic;


namespace ZenbeNex
{
    public interface ICompoundFigure
    {
         List<IFigure> Figures { get; set; }
    }
}

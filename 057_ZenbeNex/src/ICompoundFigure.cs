/*
 * Exposes a settable list of the figures a compound figure is built from.
 */
using System.Collections.Generic;

namespace ZenbeNex
{
    public interface ICompoundFigure
    {
        List<IFigure> Figures
        {
            get;
            set;
        }
    }
}

/*
 * Compound figure subtype that forwards both constructors unchanged and adds no behaviour of its
 * own.
 */
using System.Collections.Generic;
using ZenbeNex.Util;
using ZenbeNex.View;

namespace ZenbeNex
{
    public class CustomHitFigure : CompoundFigure
    {
        public CustomHitFigure(IEnumerable<IFigure> figures) : base(figures)
        {
        }

        public CustomHitFigure()
        {
        }
    }
}

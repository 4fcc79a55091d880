/*
 * Exposes the figures of a hatch as a List behind a getter.
 */
using System.Collections.Generic;

namespace ZenbeNex.Kernel
{
    public interface IHatchInstance
    {
        List<IFigure> Figures
        {
            get;
        }
    }
}

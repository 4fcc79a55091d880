/*
 * Holds the list of figures that make up one hatch.
 */
using System.Collections.Generic;
using ZenbeNex;




namespace ZenbeNex.Kernel
{
    public interface IHatchInstance
    {
        List<IFigure> Figures { get; }
    }
}

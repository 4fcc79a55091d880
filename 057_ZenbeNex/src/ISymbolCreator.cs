/*
 * Creates a figure, lists pivot boundary rectangles, and carries a settable SymbolCreationInfo
 * holding origin, grid and direction.
 */
using System.Collections.Generic;
using ZenbeNex.Kernel;

namespace ZenbeNex
{
    public interface ISymbolCreator
    {
        IFigure Create();

        IList<IRectangle2D> PivotBoundaries
        {
            get;
        }

        SymbolCreationInfo CreationInfo
        {
            get;
            set;
        }
    }
}

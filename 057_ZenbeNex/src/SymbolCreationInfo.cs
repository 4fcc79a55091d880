/*
 * Holds where and how a symbol is placed: an origin, a grid and a direction, all settable after
 * construction.
 */
using Lemonade.Mathmatics;

namespace ZenbeNex
{
    public class SymbolCreationInfo
    {
        /// <summary>
        /// Stores the three values as given, without checks; the two-argument constructor below
        /// chains here with Direction.None.
        /// </summary>
        public SymbolCreationInfo(PointD origin, PointD grid, Direction dir)
        {
            this.Origin    = origin;

            this.Grid      = grid;

            this.Direction = dir;
        }

        /// <summary>
        /// Placement without a direction (Direction.None), as the harness joint symbols are made.
        /// </summary>
        public SymbolCreationInfo(PointD origin, PointD grid)
            : this(origin, grid, Direction.None)
        {
        }

        public PointD Origin
        {
            get;
            set;
        }

        public PointD Grid
        {
            get;
            set;
        }

        public Direction Direction
        {
            get;
            set;
        }
    }
}

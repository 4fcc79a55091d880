/*
 * Holds the origin, grid and direction given at construction for symbol subclasses. The pen style
 * field is not set here.
 */
using Lemonade.Mathmatics;
using ZenbeNex;

namespace ZenbeNex
{
    public abstract class BaseSymbol
    {
        protected PointD m_origin;
        protected PointD m_grid;
        protected PenStyle m_penStyle;
        protected Direction m_direction = unchecked((Direction)(-1));

        protected BaseSymbol(PointD origin, PointD grid, Direction dir)
        {
            m_origin = origin;
            m_grid = grid;
            m_direction = dir;
        }
    }
}

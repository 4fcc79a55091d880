/*
 * Abstract figure base that stores an origin point, a grid point and a direction, all set once by
 * the protected constructor; the pen style field is left at its default here.
 */
using Lemonade.Mathmatics;

namespace ZenbeNex
{
    /// <summary>
    /// Abstract base class of all basic figures.
    /// </summary>
    public abstract class BaseSymbol
    {
        #region Data Members

        protected PointD m_origin;
        protected PointD m_grid;

        protected PenStyle m_penStyle;

        protected Direction m_direction = Direction.Invalid;
        #endregion

        protected BaseSymbol(PointD origin, PointD grid, Direction dir)
        {
            m_origin = origin;
            m_grid = grid;
            m_direction = dir;
        }
    }
}

/*
 * Carries one hit test. The screen point is held as a Point and as X and Y ints, and the world
 * point as an IPoint and as X and Y doubles. It also holds the hit rectangle's pixel width and
 * half width and a collision rectangle. IFigure.HitTest receives it.
 */
using System.Drawing;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace ZenbeNex.View
{
    public interface IHitTestInfo
    {
        Point ScreenPoint
        {
            get;
            set;
        }

        int ScreenPointX
        {
            get;
            set;
        }

        int ScreenPointY
        {
            get;
            set;
        }

        IPoint WorldPoint
        {
            get;
            set;
        }

        double WorldPointX
        {
            get;
            set;
        }

        double WorldPointY
        {
            get;
            set;
        }

        double HitTestRectPixelWidth
        {
            get;
            set;
        }

        /// <summary>
        /// Set independently of the full width, so nothing here keeps it at half of
        /// HitTestRectPixelWidth.
        /// </summary>
        double HitTestRectHalfPixelWidth
        {
            get;
            set;
        }

        IRectangle2D CollisionRectangle
        {
            get;
            set;
        }
    }
}

/*
 * Describes one hit-test query: the point in screen pixels and in world coordinates, each also as
 * separate X and Y, the hit rectangle's width and half width in pixels, and a collision rectangle.
 */
using Lemonade.Mathmatics;
using System.Drawing;
using ZenbeNex.Kernel;



namespace ZenbeNex.View
{
    public interface IHitTestInfo
    {
        Point ScreenPoint { get; set; }

        int ScreenPointX { get; set; }

        int ScreenPointY { get; set; }

        IPoint WorldPoint { get; set; }

        double WorldPointX { get; set; }

        double WorldPointY { get; set; }

        double HitTestRectPixelWidth { get; set; }

        double HitTestRectHalfPixelWidth { get; set; }

        IRectangle2D CollisionRectangle { get; set; }
    }
}

/*
 * Converts between logical positions and pixels for a viewport given through SetViewPort. It
 * exposes the current bounds and origin, whether conversion and rendering are possible, and the
 * virtual mouse positions.
 */
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;



namespace ZenbeNex.View
{
    public interface IViewHandler
    {
        /// <summary>
        /// ViewPort is a struct, so the handler gets a copy; later changes to the caller's variable
        /// do not reach it.
        /// </summary>
        void SetViewPort(ViewPort viewPort);

        double XPositionToPixel(double xPosition);

        double YPositionToPixel(double yPosition);

        double XPixelToPosition(double xPixel);

        double YPixelToPosition(double yPixel);

        double MinX { get; set; }

        double MaxX { get; set; }

        double MinY { get; set; }

        double MaxY { get; set; }

        double OriginX { get; set; }

        double OriginY { get; set; }

		double MaxControlSize { get; set; }

        bool IsVisibleRegion(IRectangle2D region);

        bool CanConvertPixel { get; }

        bool Renderable { get; }

        System.Drawing.Point VirtualMousePos { get; set; }

        System.Drawing.Point MouseMoveStartPos { get; set; }

        void SetMouseMovePosition(int x, int y);
    }
}

/*
 * Zooms to the document area of a figure container. The view and its surface width and height go
 * to BaseZoomAreaAction, and each GetZoomArea call reads the container's current DocumentArea.
 */
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)

namespace ZenbeNex.Action
{
    public class ZoomDocumentAreaAction : BaseZoomAreaAction
    {
        private readonly IFigureContainer m_figureCtner;

        public ZoomDocumentAreaAction(
            IFigureContainer ctner, 
            IView view) : base(view, view.SurfaceWidth, view.SurfaceHeight)
        {
            m_figureCtner = ctner;
        }

        public override IMinMaxBox GetZoomArea()
        {
            return m_figureCtner.DocumentArea;
        }
    }
}

/*
 * Zooms the view to the container's document area, which is read again on each run so the fit
 * follows the current contents. A null area makes the run return false.
 */
using System;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Core;
using Lemonade.Mathmatics;

namespace ZenbeNex.Action
{
    public class ZoomDocumentAreaAction : BaseZoomAreaAction
    {
        private readonly IFigureContainer m_figureCtner;
        
        public ZoomDocumentAreaAction(IFigureContainer ctner,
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

/*
 * A controller factory that hands out one shared NullFigureController. It is created lazily by the
 * first Create call, using that call's figure. Later calls return the same instance, whatever
 * figure they pass. Clear does nothing and RemoveControllerInCache always returns false, so cache
 * cleanup through this factory has no effect.
 */
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Represents a null figure controller factory.
    /// </summary>
    public class NullFigureControllerFactory : IFigureControllerFactory
    {
        private readonly IView m_view;
        private IFigureContainer m_ctner;
        private readonly ISelectionService m_selSvc;
        private NullFigureController m_nullController;

        public NullFigureControllerFactory(ISelectionService selSvc, IFigureContainer ctner, IView view)
        {
            m_selSvc = selSvc;
            m_ctner = ctner;
            m_view = view;
        }
        
        /// <summary>
        /// Takes the selection service, container and view from the presenter; a null presenter
        /// throws before the body runs.
        /// </summary>
        public NullFigureControllerFactory(ICadPresentor cp) : this(cp.SelectionService, cp.FigureContainer, cp.View)
        {
        }
        
        public IFigureController Create(IFigure figure)
        {
            if (m_nullController == null) m_nullController = new NullFigureController(figure);
            return m_nullController;
        }
        
        public IFigureContainer FigureContainer
        {
            set { m_ctner = value; }
        }

        public void Clear()
        {
        }

        public bool RemoveControllerInCache(string figureId)
        {
            return false;
        }
    }
}

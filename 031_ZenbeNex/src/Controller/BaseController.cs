namespace ZenbeNex.Controller
{
    /// <summary>
    /// Holds the figure container and the view shared by controllers.
    /// </summary>
    public abstract class BaseController
    {
        /// <summary>
        /// figure container
        /// </summary>
        protected IFigureContainer m_figureCtner;
        /// <summary>
        /// view
        /// </summary>
        protected View.IView m_view;      

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="ctner">figure container</param>
        /// <param name="view">view</param>
        protected BaseController(IFigureContainer ctner, View.IView view)
        {
            m_figureCtner = ctner;
            m_view = view;
        }
    }
}

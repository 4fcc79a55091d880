/*
 * Holds the figure container and view handed in by a derived controller, so subclasses reach both
 * through protected fields.
 */
using ZenbeNex.Kernel;

namespace ZenbeNex.Controller
{
    public abstract class BaseController
    {
        protected IFigureContainer m_figureCtner;
        protected ZenbeNex.View.IView m_view;

        protected BaseController(IFigureContainer ctner, ZenbeNex.View.IView view)
        {
            m_figureCtner = ctner;
            m_view = view;
        }
    }
}

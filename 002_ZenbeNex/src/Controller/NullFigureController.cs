using ZenbeNex.View;
using ZenbeNex;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
// using ZenbeNex.SimpleFigure; (no file declares this namespace)
using System.Drawing.Drawing2D;

namespace ZenbeNex.Controller
{
    /// <summary>도형없이 만들기 연산을 수행할 수 있도록 하는 컨트롤러</summary>
    public class NullFigureController : BaseFigureController
    {
        public NullFigureController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure)
        {
        }

        /// <summary>
        /// cp is dereferenced here, so it must not be null.
        /// </summary>
        public NullFigureController(ICadPresentor cp, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
        }

        /// <summary>
        /// Only the figure is given; view, container and selection service are passed as null.
        /// </summary>
        public NullFigureController(IFigure figure) : this(null, null, null, figure) { }
    }
}

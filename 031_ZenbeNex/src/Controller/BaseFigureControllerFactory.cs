/*
 * Hands out one controller per figure, keyed by the figure's UniqueName, and builds it on the
 * first request by matching the figure's runtime type. Later requests with the same name return
 * the cached instance until RemoveControllerInCache or Clear drops it. Each new controller
 * receives the view, figure container and selection service held by the factory at the moment it
 * is built.
 */
using System.Collections.Generic;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
    /// <summary>   
    /// Cache &lt;id, figure controller&gt;, Must Clear the memory with Clear()
    /// with [Clear] method when no longer uses. 
    /// 기능 : 피규어에 상응하는 컨트롤러를 반환 하고 캐쉬에 담아둠.
    /// </summary>
    public class BaseFigureControllerFactory : IFigureControllerFactory
    {       
        private readonly IView m_view; 
        /// <summary>
        /// Not readonly because the FigureContainer setter replaces it.
        /// </summary>
        private IFigureContainer m_ctner;
        private readonly ISelectionService m_selSvc;
        /// <summary>
        /// Cache from UniqueName to controller; entries stay until removed by name or cleared.
        /// </summary>
        private readonly IDictionary<string, IFigureController> m_dicFigureController;
        public BaseFigureControllerFactory(ISelectionService selSvc, IFigureContainer ctner, IView view)
        {
            m_selSvc = selSvc;
            m_ctner = ctner;
            m_view = view;

            m_dicFigureController = new Dictionary<string, IFigureController>();
        }

        public BaseFigureControllerFactory(ICadPresentor cp) : this(cp.SelectionService, cp.FigureContainer, cp.View)
        {
        }

        public IFigureController Create(IFigure figure)
        {
            // 프로퍼티에서 자료를 가져온다.
            if (m_dicFigureController.ContainsKey(figure.UniqueName))
            {
                return m_dicFigureController[figure.UniqueName];
            }
            
            // GetFigureController ends with a NullFigureController fallback, so it does not return
            // null.
            IFigureController fc = GetFigureController(figure);
            System.Diagnostics.Debug.Assert(fc != null);

            // 캐쉬에 담아둔다.
            m_dicFigureController.Add(figure.UniqueName, fc);

            return fc;
        }

        /// <summary>
        /// Returns true only when an entry for figureId existed and was removed.
        /// </summary>
        public bool RemoveControllerInCache(string figureId)
        {
            if (m_dicFigureController.ContainsKey(figureId))
            {
                m_dicFigureController.Remove(figureId);
                return true;
            }
            return false;
        }

        public IFigureContainer FigureContainer
        {
            // Only controllers built after this call get the new container; this setter does not
            // change cached ones.
            set { m_ctner = value;}
        }
        
        /// <summary>
        /// Delete cache space
        /// </summary>
        public void Clear()
        {
            // Empties the cache; the next Create for any figure builds a new controller.
            m_dicFigureController.Clear();
        }

        /// <summary>
        /// Return the fittest figure controller for giving figure
        /// </summary>
        /// <param name="figure"> </param>
        /// <returns></returns>
        private IFigureController GetFigureController(IFigure figure)
        {
            // The first match wins, so order matters: ArcFigure is excluded from the CircleFigure
            // branch so an arc still reaches ArcFigureController, segment and polyline types share
            // a controller class with their Rich variants, and anything unmatched gets
            // NullFigureController.
            if (figure is SegmentFigure) return new SegmentFigureController(m_view,
                m_ctner, m_selSvc, figure);
            else if (figure is RichSegmentFigure) return new SegmentFigureController(m_view,
                m_ctner, m_selSvc,figure);
            else if (figure is RectangleFigure) return new RectFigureController(m_view,
                m_ctner, m_selSvc, figure);
            else if (figure is CircleFigure && !(figure is ArcFigure))
                return new CircleFigureController(m_view, m_ctner, m_selSvc, figure);
            else if (figure is ArcFigure) return new ArcFigureController(m_view,
                m_ctner, m_selSvc, figure);
            else if (figure is TextFigure) return new TextFigureController(m_view, m_ctner, m_selSvc, figure);
            else if (figure is BezierSplineFigure) return new SplineFigureController(m_view,
                m_ctner, m_selSvc, figure);
            else if (figure is PolylineFigure) return new PolylineFigureController(m_view,
                m_ctner, m_selSvc, figure);
            else if (figure is RichPolylineFigure) return new PolylineFigureController(m_view,
                m_ctner, m_selSvc, figure);
            else if (figure is CompoundFigure)
                return new CompoundFigureController(m_view, m_ctner, m_selSvc,
                    figure);
            else if (figure is EllipseFigure) return new EllipseFigureController(m_view,
                m_ctner, m_selSvc, figure);
            else if (figure is ImageFigure) return new ImageFigureController(m_view,
                m_ctner, m_selSvc, figure);
            else if (figure is PixelCircleFigure) return new PixelCircleController(m_view,
                m_ctner, m_selSvc, figure);
            else if (figure is TableFigure) return new TableFigureController(m_view, m_ctner,
                m_selSvc, figure);
            else return new NullFigureController(m_view, m_ctner, m_selSvc, figure);
        }
        
    }
}

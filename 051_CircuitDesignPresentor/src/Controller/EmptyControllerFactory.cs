/*
 * Supplies one controller per figure, keyed by the figure's UniqueName, and every controller it
 * builds is a NullFigureController. The controller's view, figure container and selection service
 * come from the CadControl. Create returns a cached controller after re-initialising it, or
 * builds, initialises and caches a new one. RemoveControllerInCache and Clear drop cached entries
 * so that the next Create builds a fresh controller.
 */
using ZenbeNex ;
using ZenbeNex.Controller ;
using ZenbeNex.View ;
using ZenbeNex.Util ;
using System.Collections.Generic ;
using System.Diagnostics ;

namespace CircuitDesignPresentor.Controller
{
	/// <summary>
    /// EmptyControllerFactory 빈 컨트롤러 
	/// </summary>
    public class EmptyControllerFactory : IFigureControllerFactory
	{
        private readonly CadControl m_Cad;
        private IFigureContainer m_figureContainer;
        /// <summary>
        /// Cache of controllers keyed by figure UniqueName.
        /// </summary>
        private readonly IDictionary<string, IFigureController> m_dicFigureController;
        private readonly IDictionary<int, int> m_dicAnnotationControllerCatg;
        public EmptyControllerFactory(CadControl cad)
		{
			m_Cad = cad;
			m_dicFigureController = new Dictionary<string , IFigureController>() ;
			m_dicAnnotationControllerCatg = new Dictionary<int, int>() ;
			m_dicAnnotationControllerCatg.Add(-1000, 0) ;
		}
        public IFigureController Create(IFigure figure)
        {
            IFigureController figureController;
            // A cached controller is still re-initialised on every request, so callers always get
            // it in its reset state.
            if(m_dicFigureController.ContainsKey(figure.UniqueName)) 
            {
				IFigureController ctrl = m_dicFigureController[figure.UniqueName] ;
				ctrl.Initialize() ;
                return m_dicFigureController[figure.UniqueName];
            }
            figureController = GetFigureController(figure);
            // Debug.Assert only checks in debug builds.
            Debug.Assert(figureController != null);
			figureController.Initialize() ;
            // Cannot throw on a duplicate key, because the key was checked just above.
            m_dicFigureController.Add(figure.UniqueName, figureController);
            return figureController;
        }
		/// <summary>
		/// 기존에 생성된 컨트롤러가 존재하는지 검사해서 있으면 제거한다.
		/// </summary>
		public bool RemoveControllerInCache(string figureId)
		{
			if(m_dicFigureController.ContainsKey(figureId))
			{
				m_dicFigureController.Remove(figureId) ;
				return true ;
			}
			else return false ;
		}
		public IFigureContainer FigureContainer
		{
			set
			{
				m_figureContainer = value ;
			}
		}
		public void Clear()
		{
			m_dicFigureController.Clear() ;
		}
        private IFigureController GetFigureController(IFigure figure)
        {
            IView view = m_Cad.View;
            // The container is read from the CadControl at creation time, not from the
            // FigureContainer property set below.
            IFigureContainer figureContainer = m_Cad.FigureContainer;
            ISelectionService selectionService = m_Cad.SelectionService;
            return new NullFigureController(view, figureContainer, selectionService, figure);
        }
	}
}

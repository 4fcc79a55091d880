/*
 * Creates controllers for figures and keeps them in a cache, from which one can be removed by
 * figure id.
 */
namespace ZenbeNex.Controller
{
	public interface IFigureControllerFactory
	{
		IFigureController Create(IFigure figure);

		IFigureContainer FigureContainer { set; }

		bool RemoveControllerInCache(string figureId);

		void Clear();

	}
}

/*
 * Builds a controller for a figure, and lets callers drop a cached controller by figure id or
 * clear all of them.
 */
namespace ZenbeNex.Controller
{
    public interface IFigureControllerFactory
    {
        IFigureController Create(IFigure figure);

        IFigureContainer FigureContainer
        {
            set;
        }

        bool RemoveControllerInCache(string figureId);

        void Clear();
    }
}

/*
 * Tells per figure whether it is filtered, with a flag for one-time application.
 */
namespace ZenbeNex.Controller
{
    public interface ISelectFigureFilter
    {
        bool IsFilterd(IFigure figure);

        bool IsApplyOnce
        {
            get;
            set;
        }
    }
}

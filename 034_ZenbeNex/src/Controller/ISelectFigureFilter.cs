/*
 * Decides whether a figure is filtered, and carries an IsApplyOnce flag.
 */
namespace ZenbeNex.Controller
{
    public interface ISelectFigureFilter
    {
        bool IsFilterd(IFigure figure);


        bool IsApplyOnce { get; set; }
    }
}

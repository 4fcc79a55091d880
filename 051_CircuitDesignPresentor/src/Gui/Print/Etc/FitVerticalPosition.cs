/*
 * Vertical fit position on a page: top, center or bottom.
 */
namespace CircuitDesignPresentor.Gui.Print.Etc
{
    public enum FitVerticalPosition
    {
        Top,
        Center,
        Bottom
    }
}

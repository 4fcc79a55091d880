/*
 * Vertical placement choices when fitting: top, center or bottom.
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

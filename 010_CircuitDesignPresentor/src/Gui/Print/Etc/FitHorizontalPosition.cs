/*
 * Horizontal placement choices when fitting: left, center or right.
 */
namespace CircuitDesignPresentor.Gui.Print.Etc
{
    public enum FitHorizontalPosition
    {
        Left,
        Center,
        Right
    }
}

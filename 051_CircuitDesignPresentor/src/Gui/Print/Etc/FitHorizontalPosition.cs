/*
 * Horizontal fit position on a page: left, center or right.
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

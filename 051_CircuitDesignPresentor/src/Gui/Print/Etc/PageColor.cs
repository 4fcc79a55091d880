/*
 * Page color mode: color, mono or gray scale.
 */
namespace CircuitDesignPresentor.Gui.Print.Etc
{
    public enum PageColor
    {
        Color,
        Mono,
        GrayScale
    }
}

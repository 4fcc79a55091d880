/*
 * Page color modes for printing: color, mono or grayscale.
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

/*
 * Page orientation for printing: landscape or portrait.
 */
namespace CircuitDesignPresentor.Gui.Print.Etc
{
    public enum PageDir
    {
        Landscape,
        Portrait
    }
}

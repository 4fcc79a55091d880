/*
 * Measurement units for print settings: mm or inch.
 */
namespace CircuitDesignPresentor.Gui.Print.Etc
{
    public enum Units
    {
        mm,
        inch
    }
}

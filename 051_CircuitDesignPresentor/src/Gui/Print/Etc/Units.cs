/*
 * Print measurement units, lowercase as declared: mm or inch.
 */
namespace CircuitDesignPresentor.Gui.Print.Etc
{
    public enum Units
    {
        mm,
        inch
    }
}

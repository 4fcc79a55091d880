/*
 * Refresh outcome categories: same, different, new, none, or error.
 */
namespace CircuitDesignPresentor
{
    public enum RefreshCatg
    {
        Same,

        Different,

        New,

        None,

        Error
    }
}

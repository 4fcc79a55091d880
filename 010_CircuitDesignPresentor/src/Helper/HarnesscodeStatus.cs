/*
 * Outcome of a harness code check: OK, undefined or duplicated.
 */
namespace CircuitDesignPresentor.Helper
{
    public enum HarnesscodeStatus
    {
        OK,
        UndefinedHarnesscode,
        DuplicatedHarnesscode
    }
}

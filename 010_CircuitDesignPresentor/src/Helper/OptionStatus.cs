/*
 * Outcome of an option check: OK or undefined option.
 */
namespace CircuitDesignPresentor.Helper
{
    public enum OptionStatus
    {
        OK,
        UndefinedOption
    }
}

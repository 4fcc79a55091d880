/*
 * Filter input source: the current selection or user input.
 */
namespace CircuitDesignPresentor.Tool
{
    public enum FilterOption
    {
        Selection,
        UserInput,
    }
}

/*
 * Selection kinds: only free, only grid, mixed, or none.
 */
namespace CircuitDesignPresentor.Edit
{
    public enum SelectionType
    {
        OnlyFree,
        
        OnlyGrid,

        Mixed,

        None
    }
}

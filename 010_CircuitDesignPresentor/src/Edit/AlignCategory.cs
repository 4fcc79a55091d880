/*
 * Names four alignment edges: left, right, top and bottom.
 */
namespace CircuitDesignPresentor.Edit
{
    public enum AlignCategory
    {
        Left,
        Right,
        Top,
        Bottom
    }
}

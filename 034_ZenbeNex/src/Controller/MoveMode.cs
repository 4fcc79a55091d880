/*
 * Chooses between free dragging and dragging in grid steps.
 */
namespace ZenbeNex.Controller
{
    public enum MoveMode
    {
        Free,

        GridStep,
    }
}

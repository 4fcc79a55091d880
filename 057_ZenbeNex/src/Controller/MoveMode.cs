/*
 * Two move modes, free or grid step; IFigureMoveOffset holds one as MoveMode.
 */
namespace ZenbeNex.Controller
{
    public enum MoveMode
    {
        Free,
        GridStep
    }
}

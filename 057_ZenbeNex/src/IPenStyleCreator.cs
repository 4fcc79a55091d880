/*
 * Produces a PenStyle; a bare PenStyle starts with flat caps, width 1.2 and a solid dash.
 */
namespace ZenbeNex
{
    public interface IPenStyleCreator
    {
        PenStyle Make();
    }
}

/*
 * Factory that produces a PenStyle.
 */
namespace ZenbeNex
{
    public interface IPenStyleCreator
    {
        PenStyle Make();
    }
}

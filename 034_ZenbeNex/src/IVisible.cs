/*
 * Exposes a settable visibility flag named CanSee.
 */
namespace ZenbeNex
{
    public interface IVisible
    {
        bool CanSee { get; set; }
    }
}

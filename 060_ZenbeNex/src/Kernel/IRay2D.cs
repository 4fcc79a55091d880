/*
 * Declares a ray as a settable origin vector and direction vector.
 */
namespace ZenbeNex.Kernel
{
    using Lemonade.Mathmatics;

    public interface IRay2D
    {
        Vector2D Origin { get;  set; }

        Vector2D Direction { get;  set; }
    }
}

// Written from its callers in 038_MECMOD because no file of the tree held it: a base interface of
// the embedded CATIA automation interop types. The interface ID of the real type library is not in
// the tree, so it is declared as a plain interface; the derived local types keep their own Guid.
namespace MECMOD
{
    /// <summary>
    /// Base of the 2D sketch curves (Line2D, Circle2D).
    /// </summary>
    public interface Curve2D : Geometry2D
    {
    }
}

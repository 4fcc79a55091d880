// Written from its callers in 038_MECMOD because no file of the tree held it: a base interface of
// the embedded CATIA automation interop types. The interface ID of the real type library is not in
// the tree, so it is declared as a plain interface; the derived local types keep their own Guid.
namespace PARTITF
{
    /// <summary>
    /// Base of the swept solid features such as Rib, found among the shapes of a body.
    /// </summary>
    public interface Sweep : MECMOD.Shape
    {
    }
}

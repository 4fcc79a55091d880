// Written from its callers in 038_MECMOD because no file of the tree held it: a base interface of
// the embedded CATIA automation interop types. The interface ID of the real type library is not in
// the tree, so it is declared as a plain interface; the derived local types keep their own Guid.
namespace INFITF
{
    /// <summary>
    /// Base of the single automation objects (documents, parts, bodies, shapes, ...); callers cast
    /// it to the concrete interface, as with Editor.ActiveObject.
    /// </summary>
    public interface AnyObject : CATBaseDispatch
    {
    }
}

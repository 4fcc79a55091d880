// Written from its callers in 038_MECMOD because no file of the tree held it: a base interface of
// the embedded CATIA automation interop types. The interface ID of the real type library is not in
// the tree, so it is declared as a plain interface; the derived local types keep their own Guid.
using System.Collections;

namespace INFITF
{
    /// <summary>
    /// Base of the automation collections; the derived collections redeclare GetEnumerator with the
    /// enumerator marshaler so that foreach works over them.
    /// </summary>
    public interface Collection : CATBaseDispatch
    {
        IEnumerator GetEnumerator();
    }
}

// Written from its callers in 038_MECMOD because no file of the tree held it: a base interface of
// the embedded CATIA automation interop types. The interface ID of the real type library is not in
// the tree, so it is declared as a plain interface; the derived local types keep their own Guid.
namespace PLMModelerBaseIDL
{
    /// <summary>
    /// Base of the collections of PLM entities (VPMPublications, VPMRepInstances).
    /// </summary>
    public interface PLMEntities : INFITF.Collection
    {
    }
}

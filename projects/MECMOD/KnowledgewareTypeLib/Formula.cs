// Written from its callers in 038_MECMOD because no file of the tree held it: one of the embedded
// CATIA automation interop types, used only in type tests and declarations. The interface ID of the
// real type library is not in the tree, so it is declared as a plain interface.
namespace KnowledgewareTypeLib
{
    /// <summary>
    /// The relation that Relations.CreateFormula adds to a part.
    /// </summary>
    public interface Formula : INFITF.AnyObject
    {
    }
}

// Written from its callers because no file of the tree held it: DevxSymbolMainTree (037) compares
// node levels with SymbolTreeCompositor.Level. Its 073 twin compares the same places with 0 for a
// project node and with IDX_LEVEL (2) for a design node.
namespace ProjectSystem.Action
{
    public partial class SymbolTreeCompositor
    {
        /// <summary>
        /// Levels of the symbol tree nodes the compositor builds rows for.
        /// </summary>
        public enum Level
        {
            Project = 0,
            Design = 2,
        }
    }
}

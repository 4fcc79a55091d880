// Written from its callers (051 Sub/SubCheckHelper.cs) because no file of the tree held it. The
// sub-assembly check looks Whpa models up by kind and name (SubExClass.WhpaByName): connectors are
// the -8000 models, wires the -6998 ones, as ChangeDesignForSub and SubHelper store them (see
// Helper/MFG/MfgCodes.cs).
namespace CircuitDesignPresentor.Sub
{
    /// <summary>
    /// Whpa kinds of a sub-assembly (part) drawing, as plain ints.
    /// </summary>
    public static class MFGType
    {
        public const int CONNECTORS = -8000;
        public const int HARNESS_SYM = -6998;
    }
}

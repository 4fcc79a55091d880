// Written from its callers because no file of the tree held it: the members are the values the
// callers name (007/049 CreateObjectCommand, 010/051 Create/MFG/ObjectCreator, 037 EditUtil,
// which names it CircuitDesignPackage.AssignParentType); "no parent kind" is spelt None, NONE
// and UNKNOWN, and the rest follow in the order the callers first name them.
namespace CircuitDesignPackage
{
    /// <summary>
    /// Kind of parent a manufacturing part is placed on when it is created (a node, a bundle, a
    /// clip, a wire harness part attachment, ...), which decides the layer it goes to.
    /// </summary>
    public enum AssignParentType
    {
        None = 0,
        NONE = None,
        UNKNOWN = None,
        NEXUS,
        ELECTRIC_BARREL,
        SELECT_MANY_ELECTRIC_BARREL,
        ELECTRIC_CONNECTOR,
        Clip,
        ClipHolder,
        Whpa,
        Prepreg,
        KeptOut,
        Zone,
        Wire,
        BundleTube,
        PartSymbol,
        ObjectSymbol,
        ParentUniqueNameFrom,
    }
}

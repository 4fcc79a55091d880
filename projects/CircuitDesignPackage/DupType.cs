// Written from its callers because no file of the tree held it: the members are the values the
// callers across the tree name, in the order the callers first name them.
namespace CircuitDesignPackage
{
    /// <summary>
    /// Result of a name check: whether, and where, a name is already taken or not allowed
    /// (BoolQueries.ExistSameName, IsAllowName, the tree-rename checks).
    /// </summary>
    public enum DupType
    {
        None,
        NotAllowCharacter,
        SelectorId,
        Name,
        General,
        Empty,
        Shared,
        NotDup,
        NotAllowed,
        ShareAndDesign,
        Design,
        Share,
        NameRule,
        InputValue,
        InCache,
        Null,
        Top,
        Sub,
        NOT_EXIST,
        InvalidFormat,
        Instance,
        Pin,
        InsSchematicSolo,
        LocalName,
        ShareName,
        AllowedToName,
        Not,
        EntitySelf,
        EntityOther,
        LogicalOther,
        TableOther,
        TableSelf,
        NoDup,
        DifferDup,
        SameDup,
        All,
        ErrorRule,
        Global,
        Local,
        NotModify,
        NameInEqualType1,
        NameInEqualType2,
        NotAllowdName,
    }
}

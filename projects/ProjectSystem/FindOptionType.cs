// Written from its callers because no file of the tree held it: LinkDataViewer.Do (073) picks the
// figures to select by entity id or by schematic id, and AboveApp (037 and 073) asks for them with
// ShowLinkData (entity ids) and ShowLinkDataUsingSchmIds (schematic ids).
namespace ProjectSystem
{
    /// <summary>
    /// What the ids handed to LinkDataViewer are: entity ids or schematic ids.
    /// </summary>
    public enum FindOptionType
    {
        Entity,
        Schm,

        // The names AboveApp uses: ShowLinkData passes entity ids, ShowLinkDataUsingSchmIds
        // passes schematic ids.
        LinkIds = Entity,
        SchmIds = Schm,

        // The names the 037 AboveApp uses for the same two calls.
        ByIds = Entity,
        Network = Schm,
    }
}

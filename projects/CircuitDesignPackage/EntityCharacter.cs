// Written from its callers because no file of the tree held it: the members are the values the
// callers across the tree name, and the numbers are those the code stores and compares where it
// shows them; the rest follow in the order the callers first name them. The names the copies
// give the shared character are one value (Share, which EntityConn.Shared reads): the 051
// convertors and creators store SharedEntity, SHARED or SelfContainedEntity where their 010
// twins store Shared, and the unshare command looks for ShareEntity.
namespace CircuitDesignPackage
{
    /// <summary>
    /// Character of an entity: normal, shared between designs, and the like.
    /// </summary>
    public enum EntityCharacter
    {
        Normal = 0,
        CoreLine = 1,
        CoreMulticore = 2,
        ShareEntity = Share,
        Share = 4,
        Wire = 5,
        ShareInputOutput = 6,
        Cabling = 7,
        ENCLOSURE = 8,
        SHARE_MONO = 9,
        Symbol = 10,
        Shared = Share,
        MultiCore = 12,
        InterConnWire = 13,
        DeviceClip = 14,
        Linear = 15,
        SHARED = Share,
        ORIGINAL = 17,
        SelfEntity = 18,
        Private = 19,
        CalculationEntity = 20,
        CavityAssy = 21,
        Alone = 22,
        Connectorr = 23,
        EC_ACC = 24,
        SharedDeviceMark = 25,
        Super = 26,
        ShareConnection = 27,
        Internal = 28,
        External = 29,
        OFFPAGE = 30,
        PinOwner = 31,
        JCT = 32,
        PIN = 33,
        SharedEntity = Share,
        SelfContainedEntity = Share,
        Source = 36,
        COMMON = 37,
        GENERAL = 38,
        SystemEntity = 39,
        Electric = 40,
        GlobalShared = 41,
        SchematicWire = 42,
        Pin = 43,
        Independent = 44,
        CONVI = 45,
        Segment = 46,
        conductor = 47,
        Manager = 48,
        Standard = 49,
        DEFAULT = 50,
        ConductorConn = 51,
        Device = 52,
    }
}

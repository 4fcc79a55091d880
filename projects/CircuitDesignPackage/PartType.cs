// Written from its callers because no file of the tree held it: the members are the values the
// callers across the tree name (TypeUtil, the request panel and controller, the symbol and part
// library code; not WiringSystem's own Bom.PartType), in the order the callers first name them.
// TypeUtil converts to EntityType member by member. The part library tables (051 MemCachedPartLib
// .LstDt) are keyed by these members, and their callers pass entity codes (3000, 2000, 5003, an
// entity's Type), so the parts with a stored code take it (connector, wire, device, electrical
// device, MFG connector); the others keep their order. The table names are the members' names
// (ToString), so no two members share a value.
namespace CircuitDesignPackage
{
    /// <summary>
    /// Kind of a library part or of a request (the kRequest* values) as the symbol and part
    /// library and the request tree name it; TypeUtil.GetEntityTypeFromSymbolType gives the
    /// matching EntityType.
    /// </summary>
    public enum PartType
    {
        Device = 0,
        ElectricDevice = 1,
        PowerUnit = 2,
        Capacitor = 3,
        Inductor = 4,
        Resistor = 5,
        Fuse = 6,
        Relay = 7,
        Switch = 8,
        Diode = 9,
        Motor = 10,
        GND = 11,
        Connector = 3000,   // a connector part: 051 MemCachedPartLib.LstDt, callers pass 3000 (009 Entity/ConnectorEntity.cs)
        ETC = 13,
        Terminal = 14,
        Tube = 15,
        Tape = 16,
        Clip = 17,
        Joint = 18,
        Jig = 19,
        Exterior = 20,
        Bracket = 21,
        Retainer = 22,
        Bulb = 23,
        Label = 24,
        RingTerminal = 25,
        SubItem = 26,
        Undefined = 27,
        Power = 28,
        Unknown = 29,
        ElecInstrument = 30,
        Split = 31,
        ElecSplit = 32,
        kRequestConn = 33,
        kRequestDev = 100,   // the request module: 045 PnlRequestList stores a new request group (the module) with Type 100
        kRequestInvisibleConn = 35,
        kRequestModuleSym = 36,
        kRequestPowerSym = 37,
        kRequestSym = 38,
        kRequestSheetSym = 39,
        kRequestPowerMap = 40,
        Lbl = 41,
        FieldUtility = 42,
        MFGWireMaterial = 43,
        Sleeve = 44,
        Grommet = 45,
        Accessory = 46,
        Pinout = -8000,   // the MFG connector (ObjectNames.A_Connector): LstDt shares the connector table, as the 010 copy does for -8000
        Wire = 5003,   // a wire part: LstDt, callers pass 5003 (009/052 Entity/WireEntity.cs)
        Cable = 49,
        CableWithoutWire = 50,
        Electronic = 2000,   // a device part: 051 MemCachedPartLib.LstDt gives the Device table for it; callers pass 2000 (ObjectNames.A_Device)
        IC = 2001,   // an electrical device part: LstDt gives the Device table; the 010 copy searches 2001 in its place
        Cable_MD_Original = 53,
        Cable_MD = 54,
        Cable_WD = 55,
        ICTransparent = 56,
        Clip_MD = 57,
        Tape_MD = 58,
        Clip_WD = 59,
        Tape_WD = 60,
        CrimpFamily = 61,
        Seal = 62,
        None = 63,
    }
}

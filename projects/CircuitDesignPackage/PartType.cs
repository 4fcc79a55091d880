// Written from its callers because no file of the tree held it: the members are the values the
// callers across the tree name (TypeUtil, the request panel and controller, the symbol and part
// library code; not WiringSystem's own Bom.PartType), in the order the callers first name them.
// No caller shows a number: TypeUtil converts to EntityType member by member, and requests keep
// the value as an int (UnitRequest.Type) that is only compared with these members.
namespace CircuitDesignPackage
{
    /// <summary>
    /// Kind of a library part or of a request (the kRequest* values) as the symbol and part
    /// library and the request tree name it; TypeUtil.GetEntityTypeFromSymbolType gives the
    /// matching EntityType.
    /// </summary>
    public enum PartType
    {
        Device,
        ElectricDevice,
        PowerUnit,
        Capacitor,
        Inductor,
        Resistor,
        Fuse,
        Relay,
        Switch,
        Diode,
        Motor,
        GND,
        Connector,
        ETC,
        Terminal,
        Tube,
        Tape,
        Clip,
        Joint,
        Jig,
        Exterior,
        Bracket,
        Retainer,
        Bulb,
        Label,
        RingTerminal,
        SubItem,
        Undefined,
        Power,
        Unknown,
        ElecInstrument,
        Split,
        ElecSplit,
        kRequestConn,
        kRequestDev,
        kRequestInvisibleConn,
        kRequestModuleSym,
        kRequestPowerSym,
        kRequestSym,
        kRequestSheetSym,
        kRequestPowerMap,
        Lbl,
        FieldUtility,
        MFGWireMaterial,
        Sleeve,
        Grommet,
        Accessory,
        Pinout,
        Wire,
        Cable,
        CableWithoutWire,
        Electronic,
        IC,
        Cable_MD_Original,
        Cable_MD,
        Cable_WD,
        ICTransparent,
        Clip_MD,
        Tape_MD,
        Clip_WD,
        Tape_WD,
        CrimpFamily,
        Seal,
        None,
    }
}

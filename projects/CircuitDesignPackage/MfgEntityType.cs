// Written from its callers (CircuitDesignPresentor's MFGHelper: the 051 copy names GND, the 010
// copy names it CircuitDesignPackage.MfgEntityType and MConn) because no file of the tree held it.
// MConn is the connector model of a manufacturing design, stored as -8000 (the number the MFG
// helpers compare Whpa.Type with); GND is the Whpa named after a wire that the HarnessCS module
// reads from the WHPA layer, the -6998 wire models of a part drawing (CircuitType.MFG_WirePartNumber).
namespace CircuitDesignPackage
{
    /// <summary>
    /// Kinds of the Whpa models of a manufacturing design, as EntityPack.Type holds them.
    /// </summary>
    public enum MfgEntityType
    {
        MConn = -8000,
        GND = -6998,
    }
}

// Written from its callers because no file of the tree held it: the members are the values the
// callers across the tree name, and the numbers are those the code stores and compares where it
// shows them; the rest follow in the order the callers first name them.
namespace CircuitDesignPackage
{
    /// <summary>
    /// Kind of a library symbol. Kept as an int code; TypeUtil maps it to and from the catalogue
    /// part-type names (SymbolAppUtils.ConvertSymbolToPartType lists the codes).
    /// </summary>
    public enum SymbolType
    {
        None = 0,
        Device = 100,
        Connector = 200,   // "Housing" in the catalogue
        Clip = 300,
        Retainer = 301,
        Bracket = 302,
        Bulb = 303,
        Label = 304,
        Tube = 400,
        Terminal = 500,
        Tape = 600,
        Jig = 700,
        Joint = 800,
        Exterior = 900,
        ETC = 1000,
        SelfTemplate = 1100,   // a symbol page template: the template category of the symbol tree (NewSymbolDiagramCreator: 1100)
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
        SMARTMARK = 12,
        SPLICE = 13,
        SYMBOL_FILE = 14,
        SYMBOL_SHEET_TECH = 15,
        SYMBOL_SHEET_TITLE = 16,
        MarkerSeg = 17,
        ALL = 18,
        NONE = 19,
        Marker = 20,
        SlotNPort = 21,
    }
}

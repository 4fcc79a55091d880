// Written from its callers because no file of the tree held it: the members are the values the
// callers across the tree name, and the numbers are those the code stores and compares where it
// shows them; the rest follow in the order the callers first name them.
namespace CircuitDesignPackage
{
    /// <summary>
    /// View of a symbol (front, side, rear, ...); symbols are kept per view.
    /// </summary>
    public enum SymbolViewType
    {
        Front = 0,
        Side = 1,
        Rear = 2,
        MAIN = 3,
        FrontView = 4,
        SCH = 5,
        TwoD = 6,
        Undefined = 7,
        Alternate = 8,
        MainView = 9,
        Plan = 10,
        Symbol = 11,
        Default = 12,
        BackSize = 13,
        Original = 14,
        Top = 15,
        All = 16,
        Landscape = 17,
        Portrait = 18,
        Both = 19,
        Schematic = 20,
        General = 21,
        PlaceType = 22,
        Filled = 23,
        Wire = 24,
        BySchematic = 25,
        Main = 26,
        Border = 27,
        SymbolOnly = 28,
        _ALL = 29,
        Pin = 30,
        IO = 31,
    }
}

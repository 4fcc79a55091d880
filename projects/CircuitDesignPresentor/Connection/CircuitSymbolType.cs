// Written from its callers (010 SegmentPointLinker) because no file of the tree held it: the codes
// a pin owner's schematic Type holds for each kind of symbol, as the callers' comments give them
// (Jack P2000, Plug P2001, terminal strips P3000-P3003, connector symbols P4000-P4002). The callers
// use them as case labels and compare them with int Types, so they are int constants.
namespace CircuitDesignPresentor.Connection
{
    /// <summary>
    /// Schematic type codes of the pin-owner symbols whose pins a segment end is linked to.
    /// </summary>
    public static class CircuitSymbolType
    {
        public const int Jack = 2000;
        public const int Plug = 2001;
        public const int TerminalCt = 3000;
        public const int CablingForceMajorCt = 3001;
        public const int CalbleForceMajorCt = 3002;
        public const int PairCalbleForceMajorCt = 3003;
        public const int Connector = 4000;
        public const int FeedThrough = 4001;
        public const int DeviceSymbol = 4002;
    }
}

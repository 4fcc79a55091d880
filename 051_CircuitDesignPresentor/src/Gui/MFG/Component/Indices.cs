/*
 * Column positions in the wire input grid that DeleteAction and PasteAction use when writing row
 * values back into grid cells.
 */
namespace CircuitDesignPresentor.Gui.MFG.Component
{
    class Indices
    {
        public const int CvtId = 0;
        public const int CvtNum = 1;
        public const int Name = 2;
        public const int Mat = 3;
        public const int CSA = 4;
        public const int Col = 5;
        public const int OptionExp = 6;
        public const int AdjLen = 7;
        public const int Direction = 8;

    }
}

/*
 * Holds report constants with no behaviour: CheckerType lists the kinds of checks, StAssemble
 * gives two string codes, and LibType lists library categories. Neither enum sets explicit values,
 * so members are numbered from zero in declaration order. Inserting or reordering a member shifts
 * the integer value of every member after it; for example, WireInfo is currently 11 in
 * CheckerType.
 */
namespace WiringSystem.Presentor.Report.Data
{
    //원선 분석 검토
    public enum CheckerType
    {
        Connector,
        ConnectorLink,
        ConnectorRetainer,
        NodeLink,
        JointBranch,
        JointConnection,
        JointSubBranch,
        JointLinkSwap,
        JointReverse,
        Library,
        Option,
        WireInfo,
        NotFoundWire,
        WirePair,
        PartList,
        ShieldStrip,
        DuplicateBranch,
        Pattern,
        Shortbar,
        ToolingList,
        FuseRelay,
        ERPCode,
        KeyCode
    }
    public static class StAssemble
    {
        public const string GR = "GR";
        public const string GR_DIM = "GR_DIM";
    }

    public enum LibType
    {
        Connector,
        TubeSpecSize,
        TubeTape,
        MarkingTape,
        OptionTape,
        CrossTape,
        TapeSetManager,
        Terminal,
        WireSeal,
        Clip,
        Protect,
        Grommet,
        Etc,
        GeneralWire,
        SpecialWire,
        ShrinkTube,
        Library,
        SubList,
        WireList,
        MiddleStripJoint
    }
}

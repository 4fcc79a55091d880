using MongoRepository;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model
{
    /// <summary>
    /// Stored as int in Category; the numbers are persisted, so existing values must never change.
    /// </summary>
    public enum ItemCategory
    {
        /// <summary>
        /// Master item categories run up from 999 to 1049.
        /// </summary>
        None = 999,
        Approval = 1000,
        Change = 1001,
        Creation = 1002,
        ProcessingInstruction = 1003,
        InstallationInstruction = 1004,
        Unit = 1005,
        WireColor = 1006,
        Material = 1007,
        Circuit = 1008,
        ContactPoint = 1009,
        WiringGroup = 1010,
        AssemblyPart = 1011,
        Cavity = 1012,
        CavityPlug = 1013,
        CavitySeal = 1014,
        Component = 1015,
        ConnectorHousing = 1016,
        Core = 1017,
        GeneralTerminal = 1018,
        GeneralWire = 1019,
        Slot = 1020,
        WireProtection = 1021,
        Tape = 1022,
        OptionTape = 1023,
        Tube = 1024,
        Jig = 1025,
        EtcPart = 1026,
        Node = 1027,
        ProtectionArea = 1028,
        Routing = 1029,
        Segment = 1030,
        Reference = 1031,
        UltraConnector = 1032,
        SpecialWire = 1033,
        GroupColor = 1034,
        ColorCodeElement = 1035,
        ShrinkTube = 1036,
        AddLength = 1037,
        FuseRelay = 1038,
        ConnectorCover = 1039,
        RevisionHistory = 1040,
        TerminalDirectional = 1041,
        ReworkKey = 1042,
        CustomCode = 1043,
        Grommet = 1044,
        Protector = 1045,
        Clip = 1046,
        DimAligned = 1047,
        Shortbar = 1048,
        ConnectorDummyCap = 1049,
        
        // Assignment
        ComponentAssignment = -9999,
        ConnectorAssignment = -9998,
        ClipAssignment = -9997,
        SlotAssignment = -9996,
        CavityAssignment = -9995,
        SpecialWireAssignment = -9994,
        WireAssignment = -9993,
        WireProtectionAssignment = -9992,
        CoreAssignment = -9991,
        StripSplitJointAssignment = -9990,
        DefaultAssignment = -9989,
        OptionTapeAssignment = -9988,
        MultiSegmentLocationAssignment = -9987,
        TapeAssignment = -9986,
        GrommetAssignment = -9985,
        ChildGrommetAssignment = -9984,
        MarkingTapeAssignment = -9983,
        Annotation = -9982,
        /// <summary>
        /// CircuitReference falls in the assignment range even though it is not an assignment
        /// subclass.
        /// </summary>
        CircuitReference = -9981,
        UltraSonicAssignment = -9980,
        ProtectionAssignment = -9979,
        CrossTapeAssignment = -9978,
        ChildMultiSegmentLocationAssignment = -9977,
        ChildProtectionAssignment = -9976,
        ChildWireProtectionAssignment = -9975,
        EtcAssignment = -9974,
        TubeAssignment = -9973,
        ShrinkTubeAssignment = -9972,
        FuseAssignment = -9971,
        RelayAssignment = -9970,
        DiodeAssignment = -9969,
        DeviceAssignment = -9968,
        SpliceAssignment = -9967,
        PinAssignment = -9966,
        IndicatorAssignment = -9965,
        JigAssignment = -9964,
        TemplateAssignment = -9963,
        UserMemoAssignment = -9962,

        // Names WiringSystem.Presentor gives some assignment categories (PartAssignmentContainer,
        // ToolTipText: a figure of category Fuse is looked up as a FuseAssignment, ...): aliases of
        // the assignment values above, not new codes.
        Wire = WireAssignment,
        Fuse = FuseAssignment,
        Relay = RelayAssignment,
        Diode = DiodeAssignment,
        ETC = EtcAssignment,

        // BOM part kinds PartAssignmentContainer registers a container for (and SubListWriteMediator
        // names as the searched part next to a cavity). No assignment class or master category of
        // this enum stands for them (GeneralTerminal and CavitySeal cannot take an alias: their
        // names are read back as part table names), so each has its own key in a block apart from
        // the others.
        Terminal = -21000,
        Seal = -20999,
        AssySeal = -20998,
        BoxSeal = -20997,
        Cap = -20996,
        Holder = -20995,
        SkinTape = -20994,
        Sleeve = -20993,
        MeltTape = -20992,
        Label = -20991,
        PutDown = -20990,
        Warn = -20989,
        ExtOption = -20988,
        TMKitNumber = -20987,
        ETCScrap = -20986,

        // Figure kinds WiringSystem.Presentor's part design generator looks up by class name
        // (ItemCategoryConverter.ToValue(typeof(ColorManagementAnnotation)), ...). No value above
        // stands for them, so they take the next free codes after the assignment kinds.
        ColorManagementAnnotation = -9961,
        FigureInfo = -9960,

        // Connector Table
        ConnectorTable = -20000,
        ConnectorTableSubjectCell = -19999,
        ConnectorTableSubjectCellTxt = -19998,
        ConnectorTableContentCell = -19997,
        ConnectorTableContentCellTxt = -19996,

        /// <summary>
        /// Sits apart from both negative blocks.
        /// </summary>
        NullAssignment = -1000,
    }

    /// <summary>
    /// Default numbering starts at 0, so reordering members changes any stored values.
    /// </summary>
    public enum DesignCategory
    {
        MFG,
        FBD,
        SUB,
        ASSEMBLE,
        VIEWER,
        COST,

        // The design kinds WiringSystem.Presentor's project tree, controllers and BOM tools name
        // (MainFormTreeInit, MultiSegmentLocationPartController, SegmentOnTextCreator, ...),
        // added after the stored ones.
        MAIN,
        BRANCH,
        Cable,
        DesignSheetTag,
        ProductDesign,
        FullBOM,
        Connector
    }
}

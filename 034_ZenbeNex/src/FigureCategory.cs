namespace ZenbeNex
{
    /// <summary>
    /// Figure kinds with negative codes from -101 to -56, one step apart. Existing values should be
    /// kept, because stored figures refer to them.
    /// </summary>
    public enum FigureCategory
    {
        None = -101,
        Point = -100, 
        LineSegment = -99,
        Rectangle = -98,
        FillRectangle = -97,
        Circle = -96,
        FillCircle = -95,
        Ellipse = -94,
        Arc = -93,
        Polyline = -92,
        FillPolyline = -91,
        Path = -90,
        Group = -89,
        Bezier = -88,

        BezierSpline = -87, 

        Text = -86,

        RichLineSegment = -85,

        Image = -84,

        BackFillText = -83,

        PixelCircle = -82,

        RichPolyline = -81,

        Table = -80,

        FillEllipse = -79,

        PolylineEdit = -78,

        AlignBoxText = -77,

        StripSplitJoint = -76,

        StripSplitJointSet = -75,

        Annotation = -74,

        // The kinds the harness controllers of WiringSystem.Presentor tell apart
        // (HarnessControllerFactory, DimAlignedController, FindHelper, FBDBranchPasteDrawTool):
        // table and block drawing elements, dimensions, jump wires, tapping-material labels and
        // harness part figures.
        TableSegment = -73,
        DimLine = -72,
        TableRectangle = -71,
        FcnBlockRectangle = -70,
        TableCircle = -69,
        TablePolygon = -68,
        HichartStrip = -67,
        HatchesPolyline = -66,
        TableArc = -65,
        TableText = -64,
        TableSpline = -63,
        FCB = -62,
        TableEclipse = -61,
        TableRasterImage = -60,
        JumpWire = -59,
        DimAligned = -58,
        TappingMaterial = -57,
        HarnessPartFigure = -56,

        // Harness figures WiringSystem.Presentor's tools set or test through this enum (topology
        // figures, part figures and bundle labels: FBDBranchPasteDrawCreation, EditControl_Connector,
        // SelectSlotTool, ViewBundleSizeTool, FBDBundleInfoCreation). A topology or part figure carries
        // the code of its model item (WiringSystem.Model.ItemCategory Node, Segment and the
        // ...Assignment codes), a bundle label the code WiringSystem.Presentor's HarnessCategory gives
        // it, so these take those numbers.
        Node = 1027,
        Segment = 1030,
        Connector = -9998,
        EtcAssignment = -9974,
        StripSplitJointAssignment = -9990,
        BundleInfo = -30007,
    }

    /// <summary>
    /// Each value is a distinct power of two, so values can be combined bit-wise even though the
    /// enum has no Flags attribute.
    /// </summary>
    public enum GeomTypes
    {
        None = 0,
        LineSegment = 1,
        Circle = 2,
        Arc = 4,
        Ellipse = 8,
        BezierSpline = 16,
        Polyline = 32, 
    }
}

namespace CircuitDesignPackage.Setting {
    /// <summary>
    /// Numbers are fixed up to Text = 35; later members count on implicitly, so InternalNumber is
    /// 36 and Date is 55.
    /// </summary>
    public enum SystemVariables {
        /// <summary>
        /// -1 keeps Default apart from every real entity type.
        /// </summary>
        Default = -1,
        Wire = 1,
        Net = 2,
        Indicator = 3,
        Device = 4,
        Plug = 5,
        Jack = 6,
        Inline = 7,
        Pin = 8,
        Splice = 9,
        CenterstripSplice = 10,
        SplitSplice = 11,
        Node = 12,
        Segment = 13,
        Connector = 14,
        Clip = 15,
        Jig = 16,
        Terminal = 17,
        Ferrule = 18,
        Tube = 19,
        Grommet = 20,
        Protector = 21,
        Sleeving = 22,
        Spiralwrap = 23,
        Tape = 24,
        LineSegment = 25,
        Polyline = 26,
        Polygon = 27,
        Circle = 28,
        Arc = 29,
        Ellipse = 30,
        Curve = 31,
        FillCircle = 32,
        FillPolygon = 33,
        FillEllipse = 34,
        Text = 35,

        //Property
        InternalNumber,
        VendorPartNumber,
        ManufacturerPartNumber,
        Title,
        Revision,
        Company,
        Author,
        Engineer,
        Designer,
        Time,
        SheetOrder,
        SheetDotColor,
        Page,
        Size,
        Date,

        IndicatorTwist,
        IndicatorShield,
        IndicatorCoax,
        
        //PinProperty
        PinPlateGold,
        PinPlateSilver,
        CSOLT,
        CSName,
        CSSeries,
        CSCustomerPN,
        CSVendorPN,

        // Text tag names the text dialog (020 DlgSinglelineText) offers; the first four only in the
        // FPGA module.
        _Type_xi,
        _Inst_xi,
        _Pin,
        _Package,
        _Ref_des,
        _value,
        _Device,
        _Dielectric_thickness,

        // Members the presentor names (written from its callers): a text creator's "no key
        // given" default, and the tag names of connector-symbol, drawing-frame and template
        // texts, read through ToString().
        NONE,
        INVALID,
        SYM_CON_NAME,
        SYM_PART_NUMBER,
        SYM_CUSTOMER_NUMBER,
        SYM_SERIES,
        DRAWING_NAME,
        REVISION,
        SHEET_SIZE_CHAR,
        SHEET_SIZE,
        OUTLINE_SEGMENT,
        OUTLINE_TITLE,
        CUSTOMER_PN,
        CUSTOMER_PN2,
        VENDOR_PN,
        // Style keys the creators look up in the project's pen, colour and fill sets.
        PlugConnector,
        PlugColor,
        CircuitNodeFillID,
        CircuitDrawPenID,
        // Tag names of the hole, guide, port, reference and hole-area figures of a connector
        // symbol, which the connector symbol drawing (051 WireColorViewer) leaves out; read through
        // ToString().
        SymbolHoleName,
        SymbolGuidName,
        SymbolPortName,
        SymbolReferenceName,
        SymbolHoleAreaName,
        // Tag names of the sheet texts a report template fills in (TemplateCreator), and of the
        // symbol figures in a symbol drawing report (PnlSymbolDrawing), read through ToString().
        SheetId,
        SheetCount,
        SheetPage,
        Today,
        Tag_Symbol,
        PlugText,
        // The drawing-frame tag of the drawing number, beside DRAWING_NAME (written from the 010
        // DiagramTemplateCreator, which fills it).
        DRAWING_NUMBER,
        DIAGRAM_FRAME_SEQUENCE // the drawing-frame tag of the diagram's sequence number (037 DevxLogicMainTree fills it)
    }
}

namespace CircuitDesignPackage.Report {
    /// <summary>
    /// Kinds of report that can be generated.
    /// </summary>
    public enum ReportType {
        SymbolDrawing,
        OptionList,
        ConnectorList,
        WireListWithDevice,
        WireList,
        WireList2,
        DRC,
        NetList,
        NetListWithDevice,
        ElectricDeviceList,
        PartnumberList,
        Wire,
        Connector,
        Option,
        Partnumber,
        Figure,
        SymbolList,

        // The kinds the report plug-ins (069, 070, 071) name for their reports.
        Bom,
        CABInfor,
        CabletReport,
        ConnectorCombinationReport,
        ConnectorListReport,
        OptionListReport,
        SymbolReport,
        XlsBOMReport,
        XlsGridExportReport,

        // Kinds the presentor's report screens, progress forms and exports name (written from
        // their callers; the values follow in the order they are first named).
        CustomWireList,
        PortingList,
        Tobe,
        MultiflexerBOM,
        PlugGauge,
        PlugLength,
        PartNumberLabel,
        PartNumberBOM,
        PartNumberDrawing,
        WireSchematic,
        ConnectorSchematic,
        ConnectorBOM,
        WireBOM,
        ERD,
        Panel,
        MCCB,
        LoadList,
        BoM,
        ConnectorLength,
        Bundle,
        TubingBom,
        TubingLength
    }
}

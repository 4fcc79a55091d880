namespace WiringSystem.Presentor
{
    /// <summary>
    /// Item code numbers with gaps, e.g. there is no 6, 13 or 15; keep the values fixed.
    /// </summary>
    public enum ItCode
    {
        Connector = 1,
        ConnectorSub = 2,
        Dummy = 3,
        Terminal = 4,
        WireSeal = 5,
        Tube = 7,
        Others = 8,
        GeneralWire = 9,
        SpecialWire = 10,
        /// <summary>
        /// Sorting codes are the base code plus 10, e.g. Terminal 4 gives SortingCavity 14.
        /// </summary>
        SortingConnector = 11,
        SortingConnectorSub = 12,
        SortingCavity = 14,
        SortingOthers = 18,
        SortingGnWire = 19,
        SortingScWire = 20,
        // Sorting kinds CommonExclusiveSubExcelSaver's BOM conversion names (they keep the work and
        // item code of the kind before them); no file fills them, so they take the next codes.
        SortingEtc = 21,
        SortingTerInnerSeal = 22,
        SortingOthers1 = 23,
    }
}

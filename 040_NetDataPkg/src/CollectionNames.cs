namespace NetDataPkg
{
    /// <summary>
    /// Names of database collections. Only the member names are shown here, and the j-prefixed
    /// names are a separate group of entries.
    /// </summary>
    public enum CollectionNames
    {
        CacheIds,
        OpenDiagramList,
        SzMicroDoc,
        SzSmallDoc,
        SzLargeDoc,
        SzReportDoc,
        SzDrawingDoc,
        SzImageFile,
        SzRole,
        SzUserGroup,
        SzUserStatistics,
        Revision,
        DrawingRevision,
        CavityData,
        ColorCodeElement,
        ETCData,
        ElectricalData,
        LibraryBasis,
        PhysicalData,
        RelationData,
        jConnector,
        jCavity,
        jWire,
        jTerminal,
        jSeal,
        jETC,
        jRevision,
        jColorCode,
        jManufacturer,
        jDevice,
        jCable,
        SzLock,
        SzPlugin,
        SzUser,
        SzUserDtl,
        LicenseManager,
        LicenseUsageManager,
        GroupData,
    }
}

namespace NetDataPkg
{
    /// <summary>
    /// Message table identifiers. Numbering starts at 1, so 0 is not a member, and each later
    /// member takes the next value in order. Inserting or reordering members shifts every value
    /// after it, so add new ones at the end.
    /// </summary>
    public enum Tables
    {
        MicroDocument = 1,
        SmallDocument,
        LargeDocument,
        DrawingDocument,
        AttachmentFile,
        ImageFile,
        Login,
        Logout,
        Lock,
        UserKey,
        User,
        Company,
        License,
        ServerTime,
        Wire,
        Connector,
        DWire,
        DConnector,
        SWire,
        SConnector,
        UpdateLog,
        DeleteLog,
        UpdateDrawingLog,
        DeleteDrawingLog,
        Revision,
        DrawingRevision,
        ColorCodeElement,
        NotSpecified,
        SzBlobMgrs,
        OpenDiagramList,
        ChunkChain,
        PatchFile,
        PatchFileList,
        UserDtl,
        Role,
        UserGroup,
        LibraryBasis,
        ElectricalData,
        ETCData,
        PhysicalData,
        RelationData,
        WorkLog,
        CavityData,
        PinData,
        ReportColumn,
        Plugin,
        UserStatistics,
        ReportDocument,
        LicenseMgrs,
        BookMark
    }
}

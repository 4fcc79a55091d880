namespace CircuitDesignPackage.Report.Error {
    /// <summary>
    /// Error kinds for report checks, grouped by missing id, data kind, database, colour and
    /// symbol.
    /// </summary>
    public enum ErrType {
        NullParentId,
        NullDesignId,
        NullId,
        Schm, Cvty, Enty,
        Db,
        Color,
        Symbol,

        // Kinds the presentor's reports and the report plug-ins name (written from their callers;
        // ReportMsg gives these the entity prefix alone).
        NotFound, Null, Missing, DanglingReference,
        CVTY_NOT_EXIST, ENTY_NOT_EXIST, PARENT_CHILD, SYM_NOT_EXIST,
        CONNECTOR, ENTITY, ENTITY_CONN, SCHM_CONN, PLUG_LIBRARY, STD_SYM,
        DoesntMatch, PartNumber, Attribute, Attributes, MasterNotFound, ERROR, ERR_NOT_VALID_REF,
        Object, CvtyObject, EntyObject, FileNotExist
    }
    /// <summary>
    /// Empty marks that no database kind applies.
    /// </summary>
    public enum DbType {
        Empty,
        Symbol,
        Schm,
        Cvty,
        Enty,
        ShareEnty,

        // Stores the presentor's reports and the report plug-ins name (written from their callers).
        SchmConn, EntityConn, LocalPin, EntityObject,
        SCHM, FIND, Library, LibraryMst, Connectivity, Entity, Schematichart, Mongo, Work, Model,
    }
}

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
        Symbol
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
    }
}

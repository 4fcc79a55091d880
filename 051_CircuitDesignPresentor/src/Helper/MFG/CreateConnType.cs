namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// Source used to create connectivity; None means none is created.
    /// </summary>
    public enum CreateConnType
    {
        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// Location으로 CreateConnectivity
        /// </summary>
        Location,

        /// <summary>
        /// Symbol 으로 CreateConnectivity
        /// </summary>
        Symbol,

        /// <summary>
        /// Table 으로 CreateConnectivity
        /// </summary>
        Table
    }
}

namespace CircuitDesignPackage.Report {
    /// <summary>
    /// Categories of design rule check results.
    /// </summary>
    public enum DrcResultType {
        Connectivity,
        Consistency,
        Custom,
        Naming,
        ElectricDevice,
        Net,
        UnitRequest,
        /// <summary>
        /// Results found on one entity; the DRC output always shows them with the error icon.
        /// </summary>
        EntityDrcResult
    }
}

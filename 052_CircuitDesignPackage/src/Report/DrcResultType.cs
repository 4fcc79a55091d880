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
        UnitRequest
    }
}

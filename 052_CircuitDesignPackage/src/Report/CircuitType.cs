namespace CircuitDesignPackage.Report {
    /// <summary>
    /// Main circuit versus branch circuit in reports.
    /// </summary>
    public enum CircuitType {
        MainCircuit,
        BranchCircuit
    }
}

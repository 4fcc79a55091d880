namespace CommPackage
{
    /// <summary>
    /// Enum of the suite's modules; none marks no module selected.
    /// </summary>
    public enum Apps
    {
        none,
        library,
        logic,
        symbol,
        mfg,
        cost,
        setting,
        revision,
        sub, 
        logicsimulation,
        MFGsimulation,
        // Named by CircuitDesignMain (Program.cs: licence program names; CADvizorMain: active module and
        // message app id), which use them by name only (ToString).
        Simview, Cable, Circuit, KSS, SLD, PID, CADvizor, User,
        // Named by CircuitDesignPackage (CircuitDesign.SetDiagramReportManager: app id), by name only.
        Wdm
    }

}

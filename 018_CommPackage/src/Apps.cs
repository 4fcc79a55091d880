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
        MFGsimulation
    }

}

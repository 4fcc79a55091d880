namespace CircuitDesignPresentor.Gui.Report
{
    /// <summary>
    /// report package division
    /// </summary>
    enum Division
    {
        /// <summary>
        /// Report package that a report belongs to.
        /// </summary>
        CHS, CADVISOR
    }
}

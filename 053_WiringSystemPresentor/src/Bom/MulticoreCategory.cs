namespace WiringSystem.Presentor.Bom
{
    /// <summary>
    /// Multicore kinds; None means the wire is not multicore.
    /// </summary>
    public enum MulticoreCategory
    {
        None,
        Shield,         //!<Shield Multicore
        Twist,          //!<Twist Multicore
        Ethernet,       //!<Ethernet Multicore
        Hybrid,         //!<Hybrid Multicore
        Highvolt
    }
}

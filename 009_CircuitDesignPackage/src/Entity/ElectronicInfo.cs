namespace CircuitDesignPackage.Entity
{
    /// <summary>
    /// Current (I) and voltage (V) limits, each with a minimum, maximum and normal value. No
    /// ordering between them is enforced.
    /// </summary>
    public class ElectronicInfo
    {
        public double IMin { get; set; }
        public double IMax { get; set; }
        public double INormal { get; set; }
        public double VMin { get; set; }
        public double VMax { get; set; }
        public double VNormal { get; set; }

        public ElectronicInfo() { }
    }
}

/*
 * Plain holder of minimum, maximum and normal current and voltage values, all 0 by default and
 * never checked against each other.
 */
namespace CircuitDesignPackage.Entity
{
    public class ElectronicInfo
    {
        public double IMin { get; set; }
        public double IMax { get; set; }
        public double INormal { get; set; }
        public double VMin { get; set; }
        public double VMax { get; set; }
        public double VNormal { get; set; }

        public ElectronicInfo()
        {
        }
    }
}

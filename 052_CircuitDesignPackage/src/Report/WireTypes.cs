/*
 * Names wire kinds and the from and to ends by fixed string values used for comparison.
 */
namespace CircuitDesignPackage.Report
{
    public class WireTypes
    {
        /// <summary>
        /// These are const, so their values are compiled into calling code; changing one needs the
        /// callers rebuilt.
        /// </summary>
        public const string SHIELDCORE_TYPE = "ShieldCore";
        public const string TWIST_TYPE = "Twist";
        public const string TWISTED_TYPE = "Twisted";
        public const string PRET_TYPE = "PRET";
        public const string HYBRID_TYPE = "HybridCable";
        public const string ETHERNET_TYPE = "Ethernet";
        public const string GENERAL_JOINT_TYPE = "Joint";
        public const string SHIELD_WIRE_TYPE = "Shield";
        public const string WIRE_SHEATH_TYPE = "WireSheath";
        public const string FROM_TYPE = "FROM_TYPE";
        public const string TO_TYPE = "TO_TYPE";
    }
}

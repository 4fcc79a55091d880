/*
 * String constants naming kinds of wire; because they are const, their values are compiled into
 * each place that uses them. TWIST_TYPE and TWISTED_TYPE are distinct values.
 */
namespace CircuitDesignPresentor.Create.MFGCrimp
{
    public class WireTypes
    {
        public const string SHIELDCORE_TYPE = "ShieldCore";
        public const string TWIST_TYPE = "Twist";
        public const string TWISTED_TYPE = "Twisted";
        public const string PRET_TYPE = "PRET";
        public const string HYBRID_TYPE = "HybridCable";
        public const string ETHERNET_TYPE = "Ethernet";
        public const string GENERAL_JOINT_TYPE = "Joint";
        public const string SHIELD_WIRE_TYPE = "Shield";
        public const string WIRE_SHEATH_TYPE = "WireSheath";
    }   // public class WireTypes
}   // namespace CircuitDesignPresentor.Create.MFGCrimp

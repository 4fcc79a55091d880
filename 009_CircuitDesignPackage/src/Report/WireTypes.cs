/*
 * Gives wire-type names as string constants so that comparisons share one spelling. Const values
 * are compiled into the callers, so callers in other assemblies must be rebuilt after a change.
 */
namespace CircuitDesignPackage.Report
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
	}
}

using System;
using System.Collections.Generic;
namespace WiringSystem.Presentor.Bom
{
    public class MulticoreInfo
    {
        public MulticoreInfo()
        {
            // Starts empty rather than null so callers can compare or concatenate without a null
            // check.
            this.PairId = "";
            this.PairWires = new List<string>();
            this.NumOfGeneralCores = 0;
        }

        /// <summary>
        /// A pair group with two multicores then can have unique id
        /// </summary>
        public string PairId
        {
            get;
            set;
        }

        /// <summary>
        /// Wire names contained in the pair
        /// </summary>
        public List<string> PairWires
        {
            get;
            set;
        }

        /// <summary>
        /// Get the pair wires except itself
        /// </summary>
        /// <param name="exceptWireName"></param>
        /// <returns></returns>
        public IEnumerable<string> GetPairWires(string exceptWireName)
        {
            foreach (string wire in PairWires)
            {
                // Ordinal, case-sensitive match; every entry equal to the excluded name is
                // skipped, so a name listed twice in the pair is dropped both times.
                if (wire.Equals(exceptWireName))
                    continue;

                yield return wire;
            }
        }

        /// <summary>
        /// Return core which are not connected with any special wire
        /// </summary>
        /// <param name="wri"></param>
        /// <returns></returns>
        public IEnumerable<string> OnlyGeneralCores(WireReferenceInfo wri)
        {
            foreach (string w in PairWires)
            {
                // Filtering is delegated to the given reference info on each call, so the result
                // follows its current state rather than a stored snapshot.
                if (wri.IsSpecialCore(w)) continue;

                yield return w;
            }
        }
        /// <summary>
        /// Only set by callers; it is not derived from PairWires or kept in step with
        /// OnlyGeneralCores.
        /// </summary>
        public int NumOfGeneralCores
        {
            get;
            set;
        }
    }
    public class JointWireInfo
    {
        public string ParentWireName
        {
            get;
            set;
        }
        public List<string> ChildWires
        {
            get;
            set;
        }

        public JointWireInfo(string parentWireName)
        {
            this.ParentWireName = parentWireName;
            // Starts empty so child wires can be added as soon as the joint is created.
            ChildWires = new List<string>();
        }
    }
    public class WireTypes
    {
        public const String SHIELDCORE_TYPE = "ShieldCore";
        public const String TWIST_TYPE = "Twist";
        /// <summary>
        /// Both Twist and Twisted are defined as distinct spellings; match each one exactly as
        /// written.
        /// </summary>
        public const String TWISTED_TYPE = "Twisted";
        public const String PRET_TYPE = "PRET";
        public const String HYBRID_TYPE = "HybridCable";
        public const String ETHERNET_TYPE = "Ethernet";
        public const String GENERAL_JOINT_TYPE = "Joint";
        public const String SHIELD_WIRE_TYPE = "Shield";
        public const String WIRE_SHEATH_TYPE = "WireSheath";
    }
}

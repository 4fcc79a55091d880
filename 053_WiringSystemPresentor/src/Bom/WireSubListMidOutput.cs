/*
 * Holds the intermediate results of building a wire sub-list for one part number: circuit union
 * nodes, split and segment maps, tube assignments, connection errors and joint lookups, plus two
 * queries over the joint maps. The constructor creates only some of the collections, and the
 * main-circuit split map, wire record, link, last-joint and joint-number maps and WireReferencer
 * stay null until a caller assigns them. IsLastJointCircuit and IsFirstJointCircuit read the
 * joint-number maps, so those maps must be set before either is called.
 */
using System.Collections.Generic;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;

namespace WiringSystem.Presentor.Bom
{
    public class WireSubListMidOutput
    {
        /// <summary>
        /// PartNumber starts as an empty string rather than null, and every collection created here
        /// starts empty.
        /// </summary>
        public WireSubListMidOutput()
        {
            SegmentContainCircuitInfoMap = new Dictionary<string, SegmentContainCicuitInfo>();
            CircuitUnionNodeMap = new Dictionary<string, CircuitUnionNode>();
            SortedCircuitUnionNodes = new List<CircuitUnionNode>();
            CutOffMainCircuitSplitInfoMap = new Dictionary<string, MainCircuitSplitInfo>();
            PartNumber = "";
            WireConnectionErrors = new List<WireConnectionError>();

            BrokenSharpCoreNames = new List<string>();
            SkipHolLengthAdjustmentCircuitMap = new Dictionary<string, string>();

            BeforeCrimpingTubesPerSegmentMap = new Dictionary<string, Lemonade.Pair<Segment, List<TubeAssignment>>>();
            BeforeCrimpingTubePartNumbersPerSegmentMap = new Dictionary<string, List<string>>();
            BeforeCrimpingTubeLibs = new List<BeforeCrimpingTubeLibInfo>();
        }

        public string PartNumber { get; set; }

        public List<CircuitUnionNode> SortedCircuitUnionNodes { get; set; }
        public Dictionary<string, CircuitUnionNode> CircuitUnionNodeMap { get; set; }
        public Dictionary<string, MainCircuitSplitInfo> MainCircuitSplitInfoMap { get; set; }
        public Dictionary<string, MainCircuitSplitInfo> CutOffMainCircuitSplitInfoMap { get; set; }
        public Dictionary<string, Management.WireList> WireRecordMap { get; set; }
        public Dictionary<string, LinkInfo> LinkInfoMap { get; set; }
        public Dictionary<string, string> LastJointCircuitNameMap { get; set; }
        public Dictionary<int, string> LastJointNumberToCircuitNameMap { get; set; }
        public Dictionary<int, string> FirstJointNumberToCircuitNameMap { get; set; }
        public Dictionary<string, SegmentContainCicuitInfo> SegmentContainCircuitInfoMap { get; set; }
        public Dictionary<string, string> SkipHolLengthAdjustmentCircuitMap { get; set; }
        public Dictionary<string, Lemonade.Pair<Segment, List<TubeAssignment>>> BeforeCrimpingTubesPerSegmentMap { get; set; }
        public Dictionary<string, List<string>> BeforeCrimpingTubePartNumbersPerSegmentMap { get; set; }
        public List<BeforeCrimpingTubeLibInfo> BeforeCrimpingTubeLibs { get; set; }
        public List<WireConnectionError> WireConnectionErrors { get; set; }
        public List<string> BrokenSharpCoreNames { get; set; }

        public WireReferenceInfo WireReferencer { get; set; }

        /// <summary>
        /// True only when jointNumber is positive, has an entry in LastJointNumberToCircuitNameMap,
        /// and that entry equals circuitName by ordinal, case-sensitive comparison. Example: with
        /// {5: "C1"}, (5, "C1") is true, while (5, "c1") and (6, "C1") are false.
        /// </summary>
        public bool IsLastJointCircuit(int jointNumber, string circuitName)
        {
            // Non-positive joint numbers are never looked up, so they can't match even if the map
            // held such a key.
            if (jointNumber <= 0)
                return false;

            if (!LastJointNumberToCircuitNameMap.ContainsKey(jointNumber))
                return false;

            var lastJointCircuitName = LastJointNumberToCircuitNameMap[jointNumber];
            return lastJointCircuitName.Equals(circuitName);
        }

        /// <summary>
        /// Same test as IsLastJointCircuit, run against FirstJointNumberToCircuitNameMap.
        /// </summary>
        public bool IsFirstJointCircuit(int jointNumber, string circuitName)
        {
            if (jointNumber <= 0)
                return false;

            if (!FirstJointNumberToCircuitNameMap.ContainsKey(jointNumber))
                return false;

            var firstJointCircuitName = FirstJointNumberToCircuitNameMap[jointNumber];
            return firstJointCircuitName.Equals(circuitName);
        }
    }
}

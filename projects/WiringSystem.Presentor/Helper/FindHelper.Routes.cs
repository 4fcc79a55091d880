// Written from their callers because no file of the tree held them. GetRouteCircuitListByCircuitName
// is the lookup the design tools (bundle size, segment options, part assignment, man-hour, the wire
// tree's addRouteRecords) use; its MFG variant (053 Helper/FindHelper.NearSegmentsAndMfgRoutes.cs) builds the routable pairs
// and already sorts not-routable pairs after them, and the callers of this one skip pairs whose
// Routable is false, so this lookup keeps the circuit reference pairs no route joins as such pairs.
// AddJointLossSegmentAndNodeIds is what the MFG variant subtracts from a route's length for each end
// that is a strip-split joint.
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Presentor.Helper
{
    public partial class FindHelper
    {
        /// <summary>
        /// All routes of the circuit between each two of its circuit references, as the MFG lookup
        /// finds them, followed by one pair with Routable false for every two references no route
        /// joins. Null when the circuit has a single reference (or the design is null).
        /// </summary>
        public static List<CircuitPair> GetRouteCircuitListByCircuitName(IHarnessDesign design, string circuitName)
        {
            List<CircuitPair> pairList = GetRouteCircuitListByCircuitNameforMFG(design, circuitName);
            if (pairList == null) return null;

            List<CircuitReference> circuitReferenceList = GetCircuitModelMapByCircuitName(design, circuitName).Values.ToList();
            for (int i = 0; i < circuitReferenceList.Count; i++)
            {
                for (int j = i + 1; j < circuitReferenceList.Count; j++)
                {
                    CircuitReference cr_i = circuitReferenceList[i];
                    CircuitReference cr_j = circuitReferenceList[j];
                    if (pairList.Any(p => p.FirstCircuitReference == cr_i && p.SecondCircuitReference == cr_j)) continue;

                    // Alternatives of one connector (same name, other option) never coexist, so
                    // they are no missing route (the MFG lookup skips them the same way).
                    ConnectorAssignment conModel1 = GetConnectorModelByCircuitModel(design, cr_i);
                    ConnectorAssignment conModel2 = GetConnectorModelByCircuitModel(design, cr_j);
                    if (conModel1 != null && conModel2 != null && conModel1.Id != conModel2.Id && conModel1.Name == conModel2.Name) continue;

                    pairList.Add(new CircuitPair() { FirstCircuitReference = cr_i, SecondCircuitReference = cr_j, Routable = false });
                }
            }
            return pairList;
        }

        /// <summary>
        /// The route lists of several circuits joined in the order of the names; circuits with a
        /// single reference add nothing.
        /// </summary>
        public static List<CircuitPair> GetRouteCircuitListByCircuitNames(IHarnessDesign design, List<string> circuitNames)
        {
            List<CircuitPair> pairList = new List<CircuitPair>();
            foreach (string circuitName in circuitNames)
            {
                List<CircuitPair> circuitPairs = GetRouteCircuitListByCircuitName(design, circuitName);
                if (circuitPairs != null) pairList.AddRange(circuitPairs);
            }
            return pairList;
        }

        /// <summary>
        /// For a route end that is a strip-split joint: the covered length of the joint side that
        /// carries the circuit (the wire is stripped and joined there, so that length is not wire
        /// to cut), and that side's head node added to every route that does not pass it. 0 for any
        /// other connector or a circuit the joint does not list.
        /// </summary>
        private static double AddJointLossSegmentAndNodeIds(IHarnessDesign design, ConnectorAssignment conModel, List<RoutePath> routes, string circuitName)
        {
            StripSplitJointAssignment joint = conModel as StripSplitJointAssignment;
            if (joint == null) return 0;

            SplitJointInfo side = null;
            if (joint.LeftJointInfo != null && joint.LeftJointInfo.Contains(circuitName)) side = joint.LeftJointInfo;
            else if (joint.RightJointInfo != null && joint.RightJointInfo.Contains(circuitName)) side = joint.RightJointInfo;
            if (side == null) return 0;

            if (!string.IsNullOrEmpty(side.HeadNodeId))
            {
                foreach (RoutePath route in routes)
                {
                    if (!route.NodeList.Contains(side.HeadNodeId)) route.NodeList.Add(side.HeadNodeId);
                }
            }
            return side.Length == null ? 0 : side.Length.Component;
        }
    }
}

// Written from its callers because no file of the tree held it: BOMHelper.CircuitUnions.cs, the BOM processors
// and the joint-length code call GetCavityModelMapByConnectorModel, GetCircuitModelMapByCavityModel
// and GetLengthByJointNodeToCircuit on the design (design.GetCavityModelMapByConnectorModel(c)),
// while FindHelper (053 Helper/FindHelper.ConnectorCavityAndSegmentModels.cs, FindHelper.NearSegmentsAndMfgRoutes.cs) holds them as static methods taking
// the design first; FindHelper is not a static class, so these extension forms pass the call on.
using System.Collections.Generic;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor
{
    public static class HarnessDesignExtensions
    {
        /// <summary>The cavities of a connector, by id (FindHelper.GetCavityModelMapByConnectorModel).</summary>
        public static Dictionary<string, CavityAssignment> GetCavityModelMapByConnectorModel(this IHarnessDesign design, ConnectorAssignment connectorModel)
        {
            return FindHelper.GetCavityModelMapByConnectorModel(design, connectorModel);
        }

        /// <summary>The circuits on a cavity, by id (FindHelper.GetCircuitModelMapByCavityModel).</summary>
        public static Dictionary<string, CircuitReference> GetCircuitModelMapByCavityModel(this IHarnessDesign design, CavityAssignment cavityModel)
        {
            return FindHelper.GetCircuitModelMapByCavityModel(design, cavityModel);
        }

        /// <summary>Length from a joint's node to a circuit (FindHelper.GetLengthByJointNodeToCircuit).</summary>
        public static double GetLengthByJointNodeToCircuit(this IHarnessDesign design, StripSplitJointAssignment joint, Node jointNode, CircuitReference circuit)
        {
            return FindHelper.GetLengthByJointNodeToCircuit(design, joint, jointNode, circuit);
        }
    }
}

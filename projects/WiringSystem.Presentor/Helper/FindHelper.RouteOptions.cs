// Written from its caller because no file of the tree held it: GetRouteCircuitListByCircuitNameforMFG
// (053 Helper/FindHelper.NearSegmentsAndMfgRoutes.cs) builds a PartListOfCases from getRouteOptList's result and then tests
// each case against the option expressions of both circuit references, both connectors and every
// segment property on the found routes, so the list has to hold all of those expressions.
using System.Collections.Generic;
using WiringSystem.Model.Topology;

namespace WiringSystem.Presentor.Helper
{
    public partial class FindHelper
    {
        /// <summary>
        /// The option expressions a route between two circuit ends depends on: the given ones (of the
        /// two circuit references and the two connectors) and those of the properties of every segment
        /// on the routes, each non-empty expression once, in that order.
        /// </summary>
        private static List<string> getRouteOptList(IHarnessDesign design, List<RoutePath> routes, params string[] options)
        {
            var result = new List<string>();
            foreach (string option in options)
            {
                if (!string.IsNullOrEmpty(option) && !result.Contains(option)) result.Add(option);
            }
            foreach (RoutePath path in routes)
            {
                foreach (string segmentId in path.SegmentList)
                {
                    Segment segment = design.Document.Topologies.FindItem<Segment>(segmentId);
                    if (segment == null) continue;
                    foreach (var property in segment.Properties)
                    {
                        string option = property.OptionExpression.Content;
                        if (!string.IsNullOrEmpty(option) && !result.Contains(option)) result.Add(option);
                    }
                }
            }
            return result;
        }
    }
}

// Written from its caller because no file of the tree held it: FindNodeToNodeToolMFG (053
// CreationTool/FindNodeToNodeToolMFG.cs) gives the properties of every segment of a node-to-node path
// (a segment has one property per option section) and sums the virtual lengths of each route it gets
// back, keeping the shortest. A route takes one property of each segment, in path order, so the
// routes are all such combinations.
using System.Collections.Generic;
using WiringSystem.Model.Topology;

namespace WiringSystem.Presentor.Helper
{
    public partial class FindHelper
    {
        /// <summary>
        /// Every way to pick one property from each segment of a path, in path order. Empty when
        /// the path has no segment or a segment has no property.
        /// </summary>
        public static List<List<SegmentProperty>> GetAllSegmentPropertyRoutes(List<SegmentProperty[]> segmentProperties)
        {
            var routes = new List<List<SegmentProperty>>();
            if (segmentProperties == null || segmentProperties.Count == 0) return routes;

            routes.Add(new List<SegmentProperty>());
            foreach (SegmentProperty[] properties in segmentProperties)
            {
                var next = new List<List<SegmentProperty>>();
                foreach (var route in routes)
                {
                    foreach (var property in properties)
                    {
                        var longer = new List<SegmentProperty>(route) { property };
                        next.Add(longer);
                    }
                }
                routes = next;
            }
            return routes;
        }
    }
}

/*
 * Holds one routing point: its name, x/y/z coordinates, two flags and the routes linked to it. The
 * constructor starts connectedRoute empty so callers can add routes at once.
 */
using System.Collections.Generic;

namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV6
{
    public class PointInfo
    {
        public string name { get; set; }
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
        public bool isExternal { get; set; }
        public bool notSet { get; set; }
        public List<RouteInfo> connectedRoute { get; set; }

        public PointInfo()
        {
            connectedRoute = new List<RouteInfo>();
        }
    }
}

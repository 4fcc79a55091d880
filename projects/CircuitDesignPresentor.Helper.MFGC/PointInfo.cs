// Written from its callers in 025 (ElecBodyRouteInfo) because no file of the tree held it; the V6
// class of the same name in 038_MECMOD served as the model.
using System.Collections.Generic;

namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5
{
    /// <summary>
    /// A named point read from a CATIA part: its local coordinates (x, y, z), its position in the
    /// root product (gx, gy, gz), the shape or reference it came from, and what is linked to it.
    /// </summary>
    public class PointInfo
    {
        public string name { get; set; }
        /// <summary>
        /// Name of the body or geometrical set that holds the point.
        /// </summary>
        public string bodyName { get; set; }
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
        public double gx { get; set; }
        public double gy { get; set; }
        public double gz { get; set; }
        public bool isExternal { get; set; }
        /// <summary>
        /// True while the point has only a name (a spline control point) and no coordinates yet.
        /// </summary>
        public bool notSet { get; set; }
        /// <summary>
        /// True for a point read from the cutting elements of a split; routes are cut there.
        /// </summary>
        public bool isSplit { get; set; }
        /// <summary>
        /// The shape the point was read from, or null when it came from a reference.
        /// </summary>
        public INFITF.AnyObject shape { get; set; }
        public INFITF.Reference reference { get; set; }
        public string ReferecnceName { get; set; }
        public string ReferenceDisplayName { get; set; }
        /// <summary>
        /// Points of other routes that lie at this point, so that the routes meet here.
        /// </summary>
        public List<PointInfo> connectedRoute { get; set; }
        /// <summary>
        /// Terminals (connectors, clips) bound to this point.
        /// </summary>
        public List<ProdPartInfo> connectedTerminal { get; set; }

        public PointInfo()
        {
            connectedRoute = new List<PointInfo>();
            connectedTerminal = new List<ProdPartInfo>();
        }
    }
}

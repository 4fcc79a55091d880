// Written from its callers in 025 (ElecBodyRouteInfo) because no file of the tree held it; the V6
// class of the same name in 038_MECMOD served as the model.
using System.Collections.Generic;

namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5
{
    /// <summary>
    /// A route (segment) read from a CATIA part: its points in order, its length as CATIA writes it
    /// (e.g. "116.385mm"), and the names of the points it starts and ends at.
    /// </summary>
    public class RouteInfo
    {
        private string _name;

        /// <summary>
        /// Setting name also overwrites OriginName, so callers set OriginName afterwards when it
        /// must differ; setName renames without touching OriginName.
        /// </summary>
        public string name
        {
            get => _name;
            set
            {
                _name = value;
                OriginName = value;
            }
        }

        /// <summary>
        /// Renames the route and keeps OriginName.
        /// </summary>
        public void setName(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Name of the body or curve the route was read from; pieces of a split route share it.
        /// </summary>
        public string OriginName { get; set; }
        /// <summary>
        /// Full path of the part document the route was read from.
        /// </summary>
        public string FilePath { get; set; }
        public string Length { get; set; }
        /// <summary>
        /// Length of the route this piece was split from.
        /// </summary>
        public string OriginLength { get; set; }
        /// <summary>
        /// True for a piece of a route split at its split points.
        /// </summary>
        public bool isDivided { get; set; }
        public double Diameter { get; set; }
        public string FromPointName { get; set; }
        public string ToPointName { get; set; }
        /// <summary>
        /// Never null after construction; it starts as an empty list.
        /// </summary>
        public List<PointInfo> Points { get; set; }

        public RouteInfo()
        {
            Points = new List<PointInfo>();
        }
    }
}

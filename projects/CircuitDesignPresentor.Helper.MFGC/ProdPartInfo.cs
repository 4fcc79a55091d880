// Written from its callers in 025 (ElecBodyRouteInfo) because no file of the tree held it; the V6
// class of the same name in 038_MECMOD served as the model.
using System.Collections.Generic;

namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5
{
    /// <summary>
    /// A terminal (connector or clip) product: its placement, its published points and geometry
    /// points, and the route point it is bound to.
    /// </summary>
    public class ProdPartInfo
    {
        public string prodName { get; set; }
        public string fullName { get; set; }
        /// <summary>
        /// Read-only alias of prodName.
        /// </summary>
        public string name => prodName;
        public string PartNumber { get; set; }
        /// <summary>
        /// Name of the assembly product the terminal belongs to.
        /// </summary>
        public string AssemName { get; set; }
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
        public double[] oriPoint { get; set; }
        public double[] axis { get; set; }
        public double[] angle { get; set; }
        public bool isRoutingUsed { get; set; }
        public List<string> publicationList { get; set; }
        /// <summary>
        /// Points of the product's publications, with local and global coordinates.
        /// </summary>
        public List<PointInfo> PublicationPointList { get; set; }
        /// <summary>
        /// Named points of the product's part geometry.
        /// </summary>
        public List<PointInfo> GeoPointList { get; set; }
        /// <summary>
        /// The route point the terminal is bound to, or null.
        /// </summary>
        public PointInfo ConnectedPoint { get; set; }
        /// <summary>
        /// Name of the route end the terminal is bound to, as written to the connector list.
        /// </summary>
        public string ConnectedPointName { get; set; }
        /// <summary>
        /// "Connector" or "Clip"; empty until the terminal is classified.
        /// </summary>
        public string TermialClipGbn { get; set; }

        public double MaxBoundaryLimit { get; set; }

        public ProdPartInfo()
        {
            PublicationPointList = new List<PointInfo>();
            GeoPointList = new List<PointInfo>();
            TermialClipGbn = "";
        }
    }
}

// Written from its callers in 025 (ElecBodyRouteInfo) because no file of the tree held it.
using System.Collections.Generic;

namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV5
{
    /// <summary>
    /// The routes read from one routed product, with the assembly it belongs to.
    /// </summary>
    public class RouteInfoWithAssem
    {
        /// <summary>
        /// Name of the assembly product; terminals of the same assembly are bound to these routes.
        /// </summary>
        public string AssemName { get; set; }
        /// <summary>
        /// Name of the product whose part holds the routes.
        /// </summary>
        public string ProductName { get; set; }
        public List<RouteInfo> RouteInfos { get; set; }

        public RouteInfoWithAssem(string AssemName, string ProductName)
        {
            this.AssemName = AssemName;
            this.ProductName = ProductName;
            RouteInfos = new List<RouteInfo>();
        }
    }
}

/*
 * Bundles the inputs of a wire trim-then-split step: owner figures by key, the edge list, a
 * bounding box and the string map WireSchmIds. Executable reports whether all four inputs are
 * present.
 */
using System.Collections.Generic;

using CircuitDesignPackage.Connectivity;

using ZenbeNex.Kernel;
using ZenbeNex;

namespace CircuitDesignPackage.Data
{
    public class WireTrimThenSplitterInfo
    {
        public Dictionary<string, IFigure> OwnerFigures { get; set; }
        public List<EdgeInfo> Edges { get; set; }
        public IRectangle2D Box { get; set; }
        public Dictionary<string, string> WireSchmIds { get; set; }

        public WireTrimThenSplitterInfo(
            Dictionary<string, IFigure> ownerFig,
            List<EdgeInfo> edges,
            IRectangle2D box,
            Dictionary<string, string> wireSchmIds)
        {
            OwnerFigures = ownerFig;
            Edges = edges;
            Box = box;
            WireSchmIds = wireSchmIds;
        }

        /// <summary>
        /// Box stays null here, so Executable returns false until Box is assigned.
        /// </summary>
        public WireTrimThenSplitterInfo()
        {
            OwnerFigures = new Dictionary<string, IFigure>();
            Edges = new List<EdgeInfo>();
            WireSchmIds = new Dictionary<string, string>();
        }

        /// <summary>
        /// True only when all three collections are non-empty and Box is set. Each collection is
        /// read directly, so a null one passed to the four-argument constructor makes this throw.
        /// </summary>
        public bool Executable
        {
            get
            {
                if (OwnerFigures.Count == 0) return false;
                else if (WireSchmIds.Count == 0) return false;
                else if (Edges.Count == 0) return false;
                else if (Box == null) return false;
                else return true;
            }
        }
    }
}

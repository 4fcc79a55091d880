/*
 * Bundles the inputs for trimming wires and then splitting them: the owner figures, the edges, a
 * bounding box and the wire schematic ids. Executable tells whether every input is present before
 * the operation runs.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class WireTrimThenSplitterInfo
    {
        /// <summary>
        /// The passed collections are stored as given, so later changes the caller makes to them
        /// show here.
        /// </summary>
        public WireTrimThenSplitterInfo(Dictionary<string, IFigure> ownerFig, List<EdgeInfo> edges, IRectangle2D box, Dictionary<string, string> wireSchmIds)
        {
            //맵으로 변경
            OwnerFigures = ownerFig; //WirkerKeyCommand에서 호출할 때, Owner는 연속 실행을 방지하기 위해 여러 개 체크
            Edges = edges;
            Box = box;
            WireSchmIds = wireSchmIds;
        }

        /// <summary>
        /// Box is left null here, so Executable stays false until a box is assigned.
        /// </summary>
        public WireTrimThenSplitterInfo()
        {
            //맵으로 변경
            OwnerFigures = new Dictionary<string, IFigure>(); //WirkerKeyCommand에서 호출할 때, Owner는 연속 실행을 방지하기 위해 여러 개 체크
            Edges = new List<EdgeInfo>();
            WireSchmIds = new Dictionary<string, string>();
        }

        public Dictionary<string, IFigure> OwnerFigures { get; set; }
        public List<EdgeInfo> Edges { get; set; }
        public IRectangle2D Box { get; set; }
        public Dictionary<string, string> WireSchmIds { get; set; }

        public bool Executable
        {
            get
            {
                if (OwnerFigures.Count == 0)
                    return false;

                if (WireSchmIds.Count == 0)
                    return false;

                if (Edges.Count == 0)
                    return false;

                if (Box == null)
                    return false;

                return true;
            }
        }
    }
}

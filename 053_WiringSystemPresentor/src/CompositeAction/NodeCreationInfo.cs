/*
 * Carries what NodeCreation needs: the circle to draw, the node model, the fill colour and two
 * flags. New instances start with both flags false and a MediumTurquoise colour.
 */
using ZenbeNex.Kernel;
using WiringSystem.Model.Topology;
// using WiringSystem.Model.Timings; (no file declares this namespace)

namespace WiringSystem.Presentor.CompositeAction
{
    public class NodeCreationInfo
    {
        public NodeCreationInfo()
        {
            isBatch = false;
            isDivide = false;
            NodeColor = System.Drawing.Color.MediumTurquoise;
        }
        public ICircle Circle { get; set; }

        public Node Node { get; set; }

        public System.Drawing.Color NodeColor { get; set; }

        public bool isDivide { get; set; }


        public bool isBatch { get; set; }
    }
}

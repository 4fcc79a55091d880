/*
 * Holds a segment between two named nodes and their points. The constructor starts the names
 * empty, the points at the origin and the length at zero, and Length is never derived from the
 * points.
 */
using Lemonade.Mathmatics;

namespace WiringSystem.Presentor.Report
{
    public class DSI_Segment
    {
        public DSI_Segment()
        {
            Fr_node = string.Empty;
            Fr_Point = new PointD(0, 0);
            To_node = string.Empty;
            To_Point = new PointD(0, 0);
            Length = 0;
        }
        public string Fr_node { get; set; }
        public PointD Fr_Point { get; set; }
        public string To_node { get; set; }
        public PointD To_Point { get; set; }
        public int Length { get; set; }
        
    }
}

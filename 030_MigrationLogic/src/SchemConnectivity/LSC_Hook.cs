/*
 * Schematic hook tied to a node id and carrying two points, (X1, Y1) and (X2, Y2), all starting at
 * zero.
 */
using System;

namespace Migration.Logic.SchemConnectivity
{
    public class LSC_Hook : LSC_Base
    {
        public LSC_Hook()
        {
            BaseId = "";
            NodeId = "";
            X1 = 0;
            X2 = 0;
            Y1 = 0;
            Y2 = 0;
        }

        public String NodeId { get; set; }

        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }

        /// <summary>
        /// Shifts both points by the same offset; for example, (0,0)-(2,1) moved by dx 3 and dy -1
        /// becomes (3,-1)-(5,0).
        /// </summary>
        public void MoveHookPoints(double dx, double dy)
        {
            X1 += dx;
            Y1 += dy;

            X2 += dx;
            Y2 += dy;
        }
    }
}

/*
 * Stores a cubic Bézier curve as four control points, P0 to P3, and can cut it into two cubic
 * curves. Both constructors fill each point with a new PointD. Split also builds every output
 * point as a new PointD, so later edits to one of the halves do not reach the source curve.
 */
using Lemonade.Mathmatics;

namespace ZenbeNex.Kernel
{
    public class Bezier : IBezier
    {
        #region Constructors..

        public Bezier(PointD p0, PointD p1, PointD p2, PointD p3)
        {
            P0 = new PointD(p0);
            P1 = new PointD(p1);
            P2 = new PointD(p2);
            P3 = new PointD(p3);
        }

        public Bezier()
        {
            P0 = new PointD(0,0);
            P1 = new PointD(0,0);
            P2 = new PointD(0,0);
            P3 = new PointD(0,0);
        }

        #endregion

        #region Methods..
        /// <summary>
        /// Laid out as de Casteljau subdivision: B0 starts at P0 and B1 ends at P3. Points built
        /// from neighbouring pairs, with sm built from P1 and P2, are then combined again, so that
        /// B0.P3 comes from B0.P2 and B1.P1.
        /// </summary>
        public Bezier[] Split()
        {
            Bezier[] beziers = new[] {new Bezier(), new Bezier()};
            Bezier B0 = beziers[0];
            Bezier B1 = beziers[1];

            B0.P0 = new PointD(P0);
            B1.P3 = new PointD(P3);

            B0.P1 = new PointD(P0, P1);
            B1.P2 = new PointD(P2, P3);

            PointD sm = new PointD(P1, P2);

            B0.P2 = new PointD(B0.P1, sm);
            B1.P1 = new PointD(sm, B1.P2);

            B0.P3 = new PointD(B0.P2, B1.P1);
            // B1 starts at a copy of B0's end point, so the two halves meet at the same
            // coordinates.
            B1.P0 = new PointD(B0.P3);

            return beziers;
        }

        #endregion

        #region BezierImpls..

        public PointD P0 { get; set; }

        public PointD P1 { get; set; }

        public PointD P2 { get; set; }

        public PointD P3 { get; set; }
        #endregion
    }
}

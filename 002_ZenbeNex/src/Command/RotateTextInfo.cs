/*
 * Plain data holder that pairs a rotation angle, given at construction but settable later, with
 * fit and visible boxes, a hit-test path and align-box corner coordinates that callers fill in.
 */
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace ZenbeNex.Command
{
    public class RotateTextInfo
    {
        public RotateTextInfo(double rotateAngle)
        {
            RotateAngle = rotateAngle;
        }

        public double RotateAngle { get; set; }
        public Rectangle2D FitBox { get; set; }
        public Rectangle2D VisibleBox { get; set; }
        public PointD[] HitTestPath { get; set; }
        public double AlignBoxX1 { get; set; }
        public double AlignBoxY1 { get; set; }
        public double AlignBoxX2 { get; set; }
        public double AlignBoxY2 { get; set; }
    }
}

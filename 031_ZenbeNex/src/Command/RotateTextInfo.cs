/*
 * One rotation state of a text figure: angle, fit and visible boxes, optional hit-test path, and
 * align box corners. The corners stay 0 unless the figure is an AlignBoxTextFigure.
 */
using ZenbeNex.Kernel;
using ZenbeNex.View;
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

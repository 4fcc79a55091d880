/*
 * Holds an arc as a center point, a radius, and start and end angles, all as plain settable
 * doubles. Nothing is checked or normalized, so a negative radius or a start angle above the end
 * angle is stored as given.
 */
namespace ZenbeNex.Kernel
{
    /// <summary>
    /// 弧が有効某角度で定義された形状を表します。
    /// </summary>
    public class Arc:IArc
    {
        /// <summary>
        /// Assigns through the properties, so the arc is fully set once construction ends and can
        /// still be changed afterwards.
        /// </summary>
        public Arc(double cx,double cy,double r,double startAngle,double endAngle)
        {
            this.CenterX = cx;
            this.CenterY = cy;
            this.Radius = r;
            this.StartAngle = startAngle;
            this.EndAngle = endAngle;
        }

        private double cx;
        public double CenterX
        {
            get { return cx; }
            set { cx = value; }
        }
        private double cy;
        public double CenterY
        {
            get { return cy; }
            set { cy = value; }
        }
        private double radius;
        public double Radius
        {
            get { return radius; }
            set { radius = value; }
        }
        private double startAngle;
        public double StartAngle
        {
            get { return startAngle; }
            set { startAngle = value; }
        }
        private double endAngle;
        public double EndAngle
        {
            get { return endAngle; }
            set { endAngle = value; }
        }
    }
}

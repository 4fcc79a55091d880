// Written from its callers (GeometryUtil.GetUnitRotateAngle*Param, the draw tools, FigureItemUtil)
// because no file of the tree held it.
namespace ZenbeNex.Kernel
{
    using Lemonade.Mathmatics;

    /// <summary>
    /// Result of a unit-angle rotation snap: the snapped angle (degrees), the distance from the
    /// pivot, and the snapped location at that distance and angle.
    /// </summary>
    public class RotateParameter
    {
        public double Angle { get; set; }

        public double Radius { get; set; }

        public double LocationX { get; set; }

        public double LocationY { get; set; }

        public PointD Location
        {
            get { return new PointD(LocationX, LocationY); }
            set { LocationX = value.X; LocationY = value.Y; }
        }
    }
}

// Written from its callers (DirectionUtil, NetCreator, NetSegmentUpdator, CSTemplateTagUpdator and
// the SizeChange updators of 010/051 CircuitDesignPresentor) because no file of the tree held it.
// DirectionUtil.GetCoordinate gives Horizontal, Vertical or Diagonal; the older copies read a
// horizontal segment as Width and pass Width to GetMinMaxPoints, which tests it against X, so
// X and Width name the horizontal axis, Y and Height the vertical one; the callers test "neither
// horizontal nor vertical" as None, NON, NONE or NotDefined.
namespace CircuitDesignPackage
{
    /// <summary>
    /// Axis a line segment runs along, or the axis a list of points is measured on.
    /// </summary>
    public enum Coordinate
    {
        Horizontal = 0,
        Vertical = 1,
        Diagonal = 2,

        X = Horizontal, Width = Horizontal,
        Y = Vertical, Height = Vertical,
        None = Diagonal, NON = Diagonal, NONE = Diagonal, NotDefined = Diagonal
    }
}

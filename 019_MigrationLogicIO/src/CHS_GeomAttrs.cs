/*
 * Holds the lowercase XML attribute names that CHS_Convertor looks up for positions, sizes, angles
 * and transforms, and the element names it compares against XmlNode.Name to find geometry nodes.
 */
namespace Migration.Logic.IO
{
    public class CHS_GeomAttrs
    {
        /// <summary>
        /// Matched exactly against keys built by ToDictionary, whose comparer is case-sensitive, so
        /// the case here must match the file.
        /// </summary>
        public static readonly string X = "x";
        public static readonly string Y = "y";
        public static readonly string Radius = "radius";
        public static readonly string Width = "width";
        public static readonly string Height = "height";
        public static readonly string X1 = "x1";
        public static readonly string Y1 = "y1";
        public static readonly string X2 = "x2";
        public static readonly string Y2 = "y2";
        public static readonly string Rotation = "rotation";
        public static readonly string StartAngle = "startangle";
        public static readonly string TranvelAngle = "travelangle";
        /// <summary>
        /// Names the attribute holding the space-separated matrix numbers that GetTransform parses.
        /// </summary>
        public static readonly string Transform = "transform";
    }

    /// <summary>
    /// Compared against element names with string equality, so case and spelling must match
    /// exactly.
    /// </summary>
    public class CHS_GeomNodes
    {
        public static readonly string Arc = "arc";
        public static readonly string Circle = "circle";
        public static readonly string Line = "line";
        /// <summary>
        /// GetPolylinePoints reads only child elements with this name.
        /// </summary>
        public static readonly string Point = "point";
        public static readonly string Points = "points";
        public static readonly string Polyline = "polyline";
        public static readonly string Polygon = "polygon";
        public static readonly string Rectangle = "rectangle";
        public static readonly string Spline = "?";
        public static readonly string Comment = "comment";
        public static readonly string Graphics = "gfx";
        public static readonly string GraphicsGroup = "gfxgroup";
    }
}

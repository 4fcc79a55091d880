// Written from its callers (CHS_Convertor.GetTransform/GetMultiply/Transform, CHS_AttrTextConvertor, CHS_SpliceConvertor,
// CHS_PropertiedGraphicConvertor, CHS_CommentSymbolConvertor and the CHS_*Converter classes of 019_MigrationLogicIO):
// no file of the tree held it.
using Lemonade.Mathmatics;

namespace Migration.Logic.IO
{
    /// <summary>
    /// The placement of a CHS schematic element: a 2x2 linear part (XX XY / YX YY, read from the
    /// first four numbers of a "transform" attribute) and a translation DV. A point is mapped as a
    /// row vector: x' = x*XX + y*YX + DV.X, y' = x*XY + y*YY + DV.Y, so {0,-1,1,0} turns an east
    /// pointing element to the south (as CHS_AttrTextConvertor.GetDirection names it).
    /// </summary>
    public class CHS_Matrix
    {
        /// <summary>Identity with no translation.</summary>
        public CHS_Matrix() : this(1, 0, 0, 1, 0, 0)
        {
        }

        /// <summary>The six numbers in the order of a transform attribute: xx xy yx yy dx dy.</summary>
        public CHS_Matrix(double xx, double xy, double yx, double yy, double dx, double dy)
        {
            XX = xx;
            XY = xy;
            YX = yx;
            YY = yy;
            DV = new Vector2D(dx, dy);
        }

        public double XX { get; set; }
        public double XY { get; set; }
        public double YX { get; set; }
        public double YY { get; set; }

        /// <summary>The translation.</summary>
        public Vector2D DV { get; set; }

        /// <summary>True when the linear part is the identity (a translation may remain).</summary>
        public bool IsIdentity
        {
            get { return XX == 1 && XY == 0 && YX == 0 && YY == 1; }
        }

        /// <summary>Identity linear part and no translation.</summary>
        public void SetIdentity()
        {
            XX = 1;
            XY = 0;
            YX = 0;
            YY = 1;
            DV = new Vector2D(0, 0);
        }

        public PointD Transform(double x, double y)
        {
            return new PointD(x * XX + y * YX + DV.X, x * XY + y * YY + DV.Y);
        }

        public PointD Transform(PointD p)
        {
            return Transform(p.X, p.Y);
        }

        /// <summary>XX, XY, YX, YY, DV.X, DV.Y.</summary>
        public double[] ToArray()
        {
            return new[] { XX, XY, YX, YY, DV.X, DV.Y };
        }

        public override string ToString()
        {
            return string.Join(" ", ToArray());
        }
    }
}

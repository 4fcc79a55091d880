// Stand-in for WW.Cad.Model.Entities of WoutWare CadLib (not the real library): the drawing
// entities with their DXF values, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using WW.Cad.Drawing;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Objects.MLeader;
using WW.Cad.Model.Tables;
using WW.Drawing;
using WW.Math;

namespace WW.Cad.Model.Entities
{
    public interface IEntityVisitor
    {
        void Visit(Dxf3DFace face);
        void Visit(Dxf3DSolid solid);
        void Visit(DxfArc arc);
        void Visit(DxfAttribute attribute);
        void Visit(DxfAttributeDefinition attributeDefinition);
        void Visit(DxfCircle circle);
        void Visit(DxfDimension.Aligned dimension);
        void Visit(DxfDimension.Angular3Point dimension);
        void Visit(DxfDimension.Angular4Point dimension);
        void Visit(DxfDimension.Diametric dimension);
        void Visit(DxfDimension.Linear dimension);
        void Visit(DxfDimension.Ordinate dimension);
        void Visit(DxfDimension.Radial dimension);
        void Visit(DxfEllipse ellipse);
        void Visit(DxfHatch hatch);
        void Visit(DxfImage image);
        void Visit(DxfWipeout wipeout);
        void Visit(DxfInsert insert);
        void Visit(WW.Cad.Model.InventorDrawing.DxfIDBlockReference insert);
        void Visit(DxfLeader leader);
        void Visit(DxfLine line);
        void Visit(DxfLwPolyline polyline);
        void Visit(DxfMeshFace meshFace);
        void Visit(DxfMLine mline);
        void Visit(DxfMText mtext);
        void Visit(DxfPoint point);
        void Visit(DxfPolyfaceMesh mesh);
        void Visit(DxfPolygonMesh mesh);
        void Visit(DxfPolygonSplineMesh mesh);
        void Visit(DxfPolyline2D polyline);
        void Visit(DxfPolyline2DSpline polyline);
        void Visit(DxfPolyline3D polyline);
        void Visit(DxfPolyline3DSpline polyline);
        void Visit(DxfRay ray);
        void Visit(DxfShape shape);
        void Visit(DxfRegion region);
        void Visit(DxfBody body);
        void Visit(DxfSequenceEnd sequenceEnd);
        void Visit(DxfSolid solid);
        void Visit(DxfSpline spline);
        void Visit(DxfTable table);
        void Visit(DxfText text);
        void Visit(DxfTolerance tolerance);
        void Visit(DxfVertex2D vertex);
        void Visit(DxfVertex3D vertex);
        void Visit(DxfViewport viewport);
        void Visit(DxfXLine xline);
        void Visit(DxfOle ole);
        void Visit(DxfMLeader mleader);
        void Visit(DxfProxyEntity proxyEntity);
    }

    public abstract class DxfEntity : DxfHandledObject
    {
        private DxfLineType lineType = DxfLineType.ByLayer;

        protected DxfEntity()
        {
            Color = EntityColor.ByLayer;
        }

        /// <summary>The DXF entity name, e.g. "LINE".</summary>
        public abstract string EntityType { get; }

        public EntityColor Color { get; set; }

        /// <summary>Null means layer "0"; models and the reader fill it in.</summary>
        public DxfLayer Layer { get; set; }

        public DxfLineType LineType
        {
            get { return lineType; }
            set { lineType = value ?? DxfLineType.ByLayer; }
        }

        public short LineWeight { get; set; }

        public abstract void Accept(IEntityVisitor visitor);

        /// <summary>The layer the entity is drawn on in the given context (layer "0" inherits the insert's).</summary>
        public DxfLayer GetLayer(DrawContext context)
        {
            if ((Layer == null || Layer.Name == "0") && context != null && context.InsertEntity != null)
                return context.InsertEntity.GetLayer(context.Parent);
            return Layer ?? (context != null && context.Model != null ? context.Model.ZeroLayer : null);
        }

        /// <summary>The colour the entity is drawn with in the given context.</summary>
        public ArgbColor GetColor(DrawContext context)
        {
            DxfIndexedColorSet colors = DxfIndexedColorSet.AcadClassicIndexedColors;
            if (Color.ColorType == ColorType.ByBlock && context != null && context.InsertEntity != null)
                return context.InsertEntity.GetColor(context.Parent);
            if (Color.ColorType == ColorType.ByLayer || Color.ColorType == ColorType.ByBlock)
            {
                DxfLayer layer = GetLayer(context);
                int argb = layer != null ? layer.Color.ToArgb(colors) : colors[7];
                return ArgbColor.FromArgb(argb);
            }
            return ArgbColor.FromArgb(Color.ToArgb(colors));
        }
    }

    public class DxfEntityCollection : Collection<DxfEntity>
    {
        private readonly DxfModel model;

        public DxfEntityCollection()
        {
        }

        internal DxfEntityCollection(DxfModel model)
        {
            this.model = model;
        }

        public void AddRange(IEnumerable<DxfEntity> items)
        {
            foreach (DxfEntity item in items)
                Add(item);
        }

        protected override void InsertItem(int index, DxfEntity item)
        {
            if (model != null && item != null && item.Layer == null)
                item.Layer = model.ZeroLayer;
            base.InsertItem(index, item);
        }
    }

    public static class DxfEntityExtensions
    {
    }

    public class DxfLine : DxfEntity
    {
        public DxfLine()
        {
        }

        public DxfLine(Point3D start, Point3D end)
        {
            Start = start;
            End = end;
        }

        public DxfLine(EntityColor color, Point3D start, Point3D end) : this(start, end)
        {
            Color = color;
        }

        public Point3D Start { get; set; }
        public Point3D End { get; set; }
        public override string EntityType { get { return "LINE"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfRay : DxfEntity
    {
        public Point3D Start { get; set; }
        public Vector3D Direction { get; set; }
        public override string EntityType { get { return "RAY"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfXLine : DxfEntity
    {
        public Point3D Start { get; set; }
        public Vector3D Direction { get; set; }
        public override string EntityType { get { return "XLINE"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfPoint : DxfEntity
    {
        public DxfPoint()
        {
        }

        public DxfPoint(Point3D position)
        {
            Position = position;
        }

        public DxfPoint(double x, double y, double z) : this(new Point3D(x, y, z))
        {
        }

        public Point3D Position { get; set; }
        public override string EntityType { get { return "POINT"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfCircle : DxfEntity
    {
        public DxfCircle()
        {
        }

        public DxfCircle(Point3D center, double radius)
        {
            Center = center;
            Radius = radius;
        }

        public DxfCircle(EntityColor color, Point3D center, double radius) : this(center, radius)
        {
            Color = color;
        }

        public Point3D Center { get; set; }
        public double Radius { get; set; }
        public override string EntityType { get { return "CIRCLE"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    /// <summary>Arc with angles in radians, counter-clockwise from StartAngle to EndAngle.</summary>
    public class DxfArc : DxfEntity
    {
        public DxfArc()
        {
        }

        public DxfArc(Point3D center, double radius, double startAngle, double endAngle)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public DxfArc(EntityColor color, Point3D center, double radius, double startAngle, double endAngle)
            : this(center, radius, startAngle, endAngle)
        {
            Color = color;
        }

        public Point3D Center { get; set; }
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public override string EntityType { get { return "ARC"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    /// <summary>Ellipse; parameters in radians, 0 to 2 pi for a full ellipse.</summary>
    public class DxfEllipse : DxfEntity
    {
        public DxfEllipse()
        {
            MinorToMajorRatio = 1;
            EndParameter = 2 * System.Math.PI;
        }

        public DxfEllipse(Point3D center, Vector3D majorAxisEndPoint, double minorToMajorRatio) : this()
        {
            Center = center;
            MajorAxisEndPoint = majorAxisEndPoint;
            MinorToMajorRatio = minorToMajorRatio;
        }

        public Point3D Center { get; set; }
        public Vector3D MajorAxisEndPoint { get; set; }
        public double MinorToMajorRatio { get; set; }
        public double StartParameter { get; set; }
        public double EndParameter { get; set; }
        public override string EntityType { get { return "ELLIPSE"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfSolid : DxfEntity
    {
        private readonly List<Point3D> points = new List<Point3D>();

        public DxfSolid()
        {
        }

        public DxfSolid(params Point3D[] corners)
        {
            points.AddRange(corners);
        }

        /// <summary>The corners in DXF order (the third and fourth are swapped against drawing order).</summary>
        public List<Point3D> Points { get { return points; } }
        public override string EntityType { get { return "SOLID"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class Dxf3DFace : DxfEntity
    {
        private readonly List<Point3D> points = new List<Point3D>();
        public List<Point3D> Points { get { return points; } }
        public override string EntityType { get { return "3DFACE"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfSpline : DxfEntity
    {
        private readonly List<Point3D> controlPoints = new List<Point3D>();
        private readonly List<Point3D> fitPoints = new List<Point3D>();
        private readonly List<double> knots = new List<double>();
        private readonly List<double> weights = new List<double>();

        public DxfSpline()
        {
            Degree = 3;
        }

        public DxfSpline(int degree)
        {
            Degree = degree;
        }

        public int Degree { get; set; }
        public bool Closed { get; set; }
        public List<Point3D> ControlPoints { get { return controlPoints; } }
        public List<Point3D> FitPoints { get { return fitPoints; } }
        public List<double> Knots { get { return knots; } }
        public List<double> Weights { get { return weights; } }
        public override string EntityType { get { return "SPLINE"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public enum TextHorizontalAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2,
        Aligned = 3,
        Middle = 4,
        Fit = 5
    }

    public enum TextVerticalAlignment
    {
        Baseline = 0,
        Bottom = 1,
        Middle = 2,
        Top = 3
    }

    public class DxfText : DxfEntity
    {
        public DxfText()
        {
            Height = 1;
            WidthFactor = 1;
            Text = string.Empty;
        }

        public DxfText(string text, Point3D alignmentPoint1, double height) : this()
        {
            Text = text;
            AlignmentPoint1 = alignmentPoint1;
            Height = height;
        }

        public string Text { get; set; }
        public double Height { get; set; }
        /// <summary>Rotation in radians.</summary>
        public double Rotation { get; set; }
        public double WidthFactor { get; set; }
        public double ObliqueAngle { get; set; }
        public DxfTextStyle Style { get; set; }
        public Point3D AlignmentPoint1 { get; set; }
        public Point3D? AlignmentPoint2 { get; set; }
        public TextHorizontalAlignment HorizontalAlignment { get; set; }
        public TextVerticalAlignment VerticalAlignment { get; set; }

        /// <summary>The text with control codes (%%d, %%c, %%p, %%u, %%o, %%%) resolved.</summary>
        public string SimplifiedText
        {
            get { return TextUtil.SimplifyText(Text); }
        }

        public override string EntityType { get { return "TEXT"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfAttributeDefinition : DxfText
    {
        public string TagString { get; set; }
        public string Prompt { get; set; }
        public bool Invisible { get; set; }
        public bool Constant { get; set; }
        public override string EntityType { get { return "ATTDEF"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfAttribute : DxfText
    {
        public DxfAttribute()
        {
        }

        public DxfAttribute(string tagString, string text)
        {
            TagString = tagString;
            Text = text;
        }

        public string TagString { get; set; }
        public bool Invisible { get; set; }
        public override string EntityType { get { return "ATTRIB"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public enum AttachmentPoint
    {
        TopLeft = 1,
        TopCenter = 2,
        TopRight = 3,
        MiddleLeft = 4,
        MiddleCenter = 5,
        MiddleRight = 6,
        BottomLeft = 7,
        BottomCenter = 8,
        BottomRight = 9
    }

    public class DxfMText : DxfEntity
    {
        public DxfMText()
        {
            Height = 1;
            LineSpacingFactor = 1;
            AttachmentPoint = AttachmentPoint.TopLeft;
            XAxis = Vector3D.XAxis;
            Text = string.Empty;
        }

        public DxfMText(string text, Point3D insertionPoint, double height) : this()
        {
            Text = text;
            InsertionPoint = insertionPoint;
            Height = height;
        }

        public string Text { get; set; }
        public Point3D InsertionPoint { get; set; }
        public double Height { get; set; }
        public Vector3D XAxis { get; set; }
        public AttachmentPoint AttachmentPoint { get; set; }
        public double LineSpacingFactor { get; set; }
        /// <summary>Reference rectangle width (0 = no wrapping).</summary>
        public double ReferenceRectangleWidth { get; set; }
        public DxfTextStyle Style { get; set; }

        /// <summary>Width of the text box: the reference width, or estimated from the longest line.</summary>
        public double BoxWidth
        {
            get
            {
                if (ReferenceRectangleWidth > 0) return ReferenceRectangleWidth;
                double factor = Style != null && Style.WidthFactor > 0 ? Style.WidthFactor : 1;
                int longest = 0;
                foreach (string line in Lines)
                    longest = System.Math.Max(longest, line.Length);
                return longest * Height * factor;
            }
        }

        /// <summary>Height of the text box: line count times the line spacing (5/3 of the text height).</summary>
        public double BoxHeight
        {
            get
            {
                int count = Lines.Length;
                if (count == 0) return 0;
                return Height + (count - 1) * Height * 5.0 / 3.0 * LineSpacingFactor;
            }
        }

        /// <summary>The text with formatting codes removed; paragraph breaks become "\r\n".</summary>
        public string SimplifiedText
        {
            get { return TextUtil.SimplifyMText(Text); }
        }

        private string[] Lines
        {
            get
            {
                string s = SimplifiedText;
                if (s.Length == 0) return new string[0];
                return s.Split(new[] { "\r\n" }, StringSplitOptions.None);
            }
        }

        public override string EntityType { get { return "MTEXT"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    internal static class TextUtil
    {
        public static string SimplifyText(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '%' && i + 2 < text.Length && text[i + 1] == '%')
                {
                    char c = char.ToLowerInvariant(text[i + 2]);
                    if (c == 'd') { sb.Append('\u00B0'); i += 2; continue; }
                    if (c == 'c') { sb.Append('\u2300'); i += 2; continue; }
                    if (c == 'p') { sb.Append('\u00B1'); i += 2; continue; }
                    if (c == '%') { sb.Append('%'); i += 2; continue; }
                    if (c == 'u' || c == 'o') { i += 2; continue; }
                }
                sb.Append(text[i]);
            }
            return sb.ToString();
        }

        public static string SimplifyMText(string text)
        {
            if (string.IsNullOrEmpty(text)) return string.Empty;
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == '{' || c == '}') { i++; continue; }
                if (c != '\\' || i + 1 >= text.Length) { sb.Append(c); i++; continue; }
                char code = text[i + 1];
                switch (code)
                {
                    case 'P':
                        sb.Append("\r\n");
                        i += 2;
                        break;
                    case '~':
                        sb.Append(' ');
                        i += 2;
                        break;
                    case '\\':
                    case '{':
                    case '}':
                        sb.Append(code);
                        i += 2;
                        break;
                    case 'L': case 'l': case 'O': case 'o': case 'K': case 'k': case 'N':
                        i += 2;
                        break;
                    case 'S':
                    {
                        int end = text.IndexOf(';', i + 2);
                        if (end < 0) end = text.Length;
                        string stacked = text.Substring(i + 2, end - i - 2);
                        sb.Append(stacked.Replace('^', '/').Replace('#', '/'));
                        i = end + 1;
                        break;
                    }
                    case 'U':
                        if (i + 6 < text.Length && text[i + 2] == '+')
                        {
                            int cp;
                            if (int.TryParse(text.Substring(i + 3, 4), System.Globalization.NumberStyles.HexNumber, null, out cp))
                            {
                                sb.Append((char)cp);
                                i += 7;
                                break;
                            }
                        }
                        sb.Append(code);
                        i += 2;
                        break;
                    default:
                    {
                        // \f..; \H..; \W..; \Q..; \T..; \A..; \C..; \c..; \p..; carry a value up to ';'
                        int end = text.IndexOf(';', i + 2);
                        i = end < 0 ? text.Length : end + 1;
                        break;
                    }
                }
            }
            return SimplifyText(sb.ToString());
        }
    }

    public class DxfInsert : DxfEntity
    {
        private readonly List<DxfAttribute> attributes = new List<DxfAttribute>();

        public DxfInsert()
        {
            ScaleFactor = new Vector3D(1, 1, 1);
            ZAxis = Vector3D.ZAxis;
            RowCount = 1;
            ColumnCount = 1;
        }

        public DxfInsert(DxfBlock block, Point3D insertionPoint) : this()
        {
            Block = block;
            InsertionPoint = insertionPoint;
        }

        public DxfBlock Block { get; set; }
        public Point3D InsertionPoint { get; set; }
        public Vector3D ScaleFactor { get; set; }
        /// <summary>Rotation in radians.</summary>
        public double Rotation { get; set; }
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }
        public double RowSpacing { get; set; }
        public double ColumnSpacing { get; set; }
        public Vector3D ZAxis { get; set; }
        public List<DxfAttribute> Attributes { get { return attributes; } }

        /// <summary>
        /// The block-to-world transformation of the insert (the first array cell).
        /// </summary>
        public Matrix4D BasicBlockInsertionTransformation
        {
            get { return GetCellTransformation(0, 0); }
        }

        /// <summary>
        /// One block-to-world transformation per array cell, indexed [row, column]: scale, then
        /// rotation, then translation to the cell position.
        /// </summary>
        public Matrix4D[,] AttributeInsertionTransformations
        {
            get
            {
                int rows = System.Math.Max(1, RowCount);
                int cols = System.Math.Max(1, ColumnCount);
                Matrix4D[,] result = new Matrix4D[rows, cols];
                for (int r = 0; r < rows; r++)
                    for (int c = 0; c < cols; c++)
                        result[r, c] = GetCellTransformation(r, c);
                return result;
            }
        }

        private Matrix4D GetCellTransformation(int row, int column)
        {
            Point3D basePoint = Block != null ? Block.BasePoint : Point3D.Zero;
            Matrix4D toOrigin = Transformation4D.Translation(-basePoint.X, -basePoint.Y, -basePoint.Z);
            Matrix4D scale = Transformation4D.Scaling(ScaleFactor.X, ScaleFactor.Y, ScaleFactor.Z);
            Matrix4D cell = Transformation4D.Translation(column * ColumnSpacing, row * RowSpacing, 0);
            Matrix4D rotate = Transformation4D.RotateZ(Rotation);
            Matrix4D move = Transformation4D.Translation(InsertionPoint.X, InsertionPoint.Y, InsertionPoint.Z);
            return move * rotate * cell * scale * toOrigin;
        }

        public override string EntityType { get { return "INSERT"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    [Flags]
    public enum DxfVertexFlags
    {
        None = 0,
        ExtraVertex = 1,
        CurveFitTangent = 2,
        SplineVertex = 8,
        SplineControlPoint = 16,
        Polyline3DVertex = 32,
        PolygonMesh3DVertex = 64,
        PolyfaceMeshVertex = 128
    }

    public abstract class DxfVertex : DxfEntity
    {
        public DxfVertexFlags Flags { get; set; }
        public override string EntityType { get { return "VERTEX"; } }
    }

    public class DxfVertex2D : DxfVertex
    {
        public DxfVertex2D()
        {
        }

        public DxfVertex2D(Point2D position)
        {
            Position = position;
        }

        public DxfVertex2D(double x, double y) : this(new Point2D(x, y))
        {
        }

        public Point2D Position { get; set; }
        public double X { get { return Position.X; } set { Position = new Point2D(value, Position.Y); } }
        public double Y { get { return Position.Y; } set { Position = new Point2D(Position.X, value); } }
        public double Bulge { get; set; }
        public double StartWidth { get; set; }
        public double EndWidth { get; set; }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfVertex3D : DxfVertex
    {
        public DxfVertex3D()
        {
        }

        public DxfVertex3D(Point3D position)
        {
            Position = position;
        }

        public Point3D Position { get; set; }
        public double X { get { return Position.X; } }
        public double Y { get { return Position.Y; } }
        public double Z { get { return Position.Z; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfSequenceEnd : DxfEntity
    {
        public override string EntityType { get { return "SEQEND"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    /// <summary>Base of the POLYLINE entities.</summary>
    public abstract class DxfPolyline : DxfEntity
    {
        public bool Closed { get; set; }
        public double Thickness { get; set; }
        public override string EntityType { get { return "POLYLINE"; } }
    }

    public abstract class DxfPolyline2DBase : DxfPolyline
    {
        private readonly List<DxfVertex2D> vertices = new List<DxfVertex2D>();

        public List<DxfVertex2D> Vertices { get { return vertices; } }
        public double Elevation { get; set; }
        public double DefaultStartWidth { get; set; }
        public double DefaultEndWidth { get; set; }
    }

    public class DxfPolyline2D : DxfPolyline2DBase
    {
        public DxfPolyline2D()
        {
        }

        public DxfPolyline2D(IEnumerable<Point2D> points)
        {
            foreach (Point2D p in points)
                Vertices.Add(new DxfVertex2D(p));
        }

        public DxfPolyline2D(EntityColor color, IEnumerable<Point2D> points) : this(points)
        {
            Color = color;
        }

        public DxfPolyline2D(params Point2D[] points) : this((IEnumerable<Point2D>)points)
        {
        }

        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfPolyline2DSpline : DxfPolyline2DBase
    {
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfPolyline3D : DxfPolyline
    {
        private readonly List<DxfVertex3D> vertices = new List<DxfVertex3D>();

        public DxfPolyline3D()
        {
        }

        public DxfPolyline3D(IEnumerable<Point3D> points)
        {
            foreach (Point3D p in points)
                vertices.Add(new DxfVertex3D(p));
        }

        public List<DxfVertex3D> Vertices { get { return vertices; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfPolyline3DSpline : DxfPolyline3D
    {
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    /// <summary>Polyface mesh: vertices and faces given as 1-based vertex indices (negative = invisible edge).</summary>
    public class DxfPolyfaceMesh : DxfPolyline
    {
        private readonly List<Point3D> vertices = new List<Point3D>();
        private readonly List<int[]> faces = new List<int[]>();

        public List<Point3D> Vertices { get { return vertices; } }
        public List<int[]> Faces { get { return faces; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfPolygonMesh : DxfPolyline
    {
        private readonly List<Point3D> vertices = new List<Point3D>();

        public int MVertexCount { get; set; }
        public int NVertexCount { get; set; }
        public List<Point3D> Vertices { get { return vertices; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfPolygonSplineMesh : DxfPolygonMesh
    {
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfLwPolyline : DxfEntity
    {
        public struct Vertex
        {
            public Vertex(Point2D position) : this()
            {
                Position = position;
            }

            public Vertex(double x, double y) : this(new Point2D(x, y))
            {
            }

            public Vertex(Point2D position, double bulge) : this(position)
            {
                Bulge = bulge;
            }

            public Point2D Position { get; set; }
            public double X { get { return Position.X; } }
            public double Y { get { return Position.Y; } }
            public double Bulge { get; set; }
            public double StartWidth { get; set; }
            public double EndWidth { get; set; }
        }

        private readonly List<Vertex> vertices = new List<Vertex>();

        public DxfLwPolyline()
        {
        }

        public DxfLwPolyline(IEnumerable<Point2D> points)
        {
            foreach (Point2D p in points)
                vertices.Add(new Vertex(p));
        }

        public List<Vertex> Vertices { get { return vertices; } }
        public bool Closed { get; set; }
        public double ConstantWidth { get; set; }
        public double Elevation { get; set; }
        public double Thickness { get; set; }
        public override string EntityType { get { return "LWPOLYLINE"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfLeader : DxfEntity
    {
        private readonly List<Point3D> vertices = new List<Point3D>();

        public List<Point3D> Vertices { get { return vertices; } }
        public bool ArrowHeadEnabled { get; set; }
        public override string EntityType { get { return "LEADER"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfMLine : DxfEntity
    {
        public class Segment
        {
            private readonly List<List<double>> elementParameters = new List<List<double>>();

            public Segment()
            {
            }

            public Segment(Point3D position, Vector3D direction, Vector3D miterDirection)
            {
                Position = position;
                Direction = direction;
                MiterDirection = miterDirection;
            }

            public Point3D Position { get; set; }
            public Vector3D Direction { get; set; }
            public Vector3D MiterDirection { get; set; }
            /// <summary>Per style element, the DXF area fill / element parameters (group 41).</summary>
            public List<List<double>> ElementParameters { get { return elementParameters; } }
        }

        private readonly List<Segment> segments = new List<Segment>();

        public DxfMLine()
        {
            ScaleFactor = 1;
        }

        public DxfMLineStyle Style { get; set; }
        public Point3D StartPoint { get; set; }
        public double ScaleFactor { get; set; }
        public bool Closed { get; set; }
        public List<Segment> Segments { get { return segments; } }
        public override string EntityType { get { return "MLINE"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    [Flags]
    public enum BoundaryPathType
    {
        Default = 0,
        External = 1,
        Polyline = 2,
        Derived = 4,
        Textbox = 8,
        Outermost = 16
    }

    public class DxfPattern
    {
        public class Line
        {
            private readonly List<double> dashLengths = new List<double>();

            public double Angle { get; set; }
            public Point2D BasePoint { get; set; }
            public Vector3D Offset { get; set; }
            public List<double> DashLengths { get { return dashLengths; } }
        }

        private readonly List<Line> lines = new List<Line>();

        public DxfPattern()
        {
        }

        public DxfPattern(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public List<Line> Lines { get { return lines; } }
    }

    public class DxfHatch : DxfEntity, IDisposable
    {
        public class BoundaryPath
        {
            public abstract class Edge
            {
            }

            public class LineEdge : Edge
            {
                public LineEdge()
                {
                }

                public LineEdge(Point2D start, Point2D end)
                {
                    Start = start;
                    End = end;
                }

                public Point2D Start { get; set; }
                public Point2D End { get; set; }
            }

            /// <summary>Arc edge; angles in radians.</summary>
            public class ArcEdge : Edge
            {
                public ArcEdge()
                {
                    CounterClockWise = true;
                }

                public Point2D Center { get; set; }
                public double Radius { get; set; }
                public double StartAngle { get; set; }
                public double EndAngle { get; set; }
                public bool CounterClockWise { get; set; }
            }

            /// <summary>Elliptic arc edge; angles in radians.</summary>
            public class EllipseEdge : Edge
            {
                public EllipseEdge()
                {
                    CounterClockWise = true;
                }

                public Point2D Center { get; set; }
                public Vector3D MajorAxisEndPoint { get; set; }
                public double MinorToMajorRatio { get; set; }
                public double StartAngle { get; set; }
                public double EndAngle { get; set; }
                public bool CounterClockWise { get; set; }
            }

            public class Polyline
            {
                public struct Vertex
                {
                    public Vertex(Point2D position) : this()
                    {
                        Position = position;
                    }

                    public Vertex(Point2D position, double bulge) : this(position)
                    {
                        Bulge = bulge;
                    }

                    public Vertex(double x, double y) : this(new Point2D(x, y))
                    {
                    }

                    public Point2D Position { get; set; }
                    public double X { get { return Position.X; } }
                    public double Y { get { return Position.Y; } }
                    public double Bulge { get; set; }
                }

                private readonly List<Vertex> vertices = new List<Vertex>();

                public Polyline()
                {
                    Closed = true;
                }

                public Polyline(IEnumerable<Vertex> vertices) : this()
                {
                    this.vertices.AddRange(vertices);
                }

                public List<Vertex> Vertices { get { return vertices; } }
                public bool Closed { get; set; }
            }

            private readonly List<Edge> edges = new List<Edge>();

            public BoundaryPath()
            {
            }

            public BoundaryPath(BoundaryPathType type)
            {
                Type = type;
            }

            public BoundaryPathType Type { get; set; }

            /// <summary>Set for polyline paths; null for paths made of edges.</summary>
            public Polyline PolylineData { get; set; }

            public List<Edge> Edges { get { return edges; } }

            public bool IsExternal
            {
                get { return (Type & BoundaryPathType.External) != 0; }
                set { Type = value ? (Type | BoundaryPathType.External) : (Type & ~BoundaryPathType.External); }
            }
        }

        private readonly List<BoundaryPath> boundaryPaths = new List<BoundaryPath>();

        public DxfHatch()
        {
            PatternScale = 1;
        }

        public List<BoundaryPath> BoundaryPaths { get { return boundaryPaths; } }

        /// <summary>Null for a solid fill.</summary>
        public DxfPattern Pattern { get; set; }
        public double PatternAngle { get; set; }
        public double PatternScale { get; set; }
        public bool SolidFill { get { return Pattern == null; } }
        public Vector3D ZAxis { get; set; }

        public void Dispose()
        {
            boundaryPaths.Clear();
        }

        public override string EntityType { get { return "HATCH"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    [Flags]
    public enum ImageDisplayFlags
    {
        None = 0,
        ShowImage = 1,
        Show = 1,
        ShowImageWhenNotAlignedWithScreen = 2,
        ShowWhenNotAligned = 2,
        UseClippingBoundary = 4,
        TransparencyOn = 8
    }

    public class DxfImage : DxfEntity
    {
        private readonly List<Point2D> boundaryVertices = new List<Point2D>();

        public DxfImage()
        {
            XAxis = Vector3D.XAxis;
            YAxis = Vector3D.YAxis;
            ImageDisplayFlags = ImageDisplayFlags.ShowImage | ImageDisplayFlags.ShowImageWhenNotAlignedWithScreen;
            Brightness = 50;
            Contrast = 50;
        }

        public DxfImageDef ImageDef { get; set; }
        public Point3D InsertionPoint { get; set; }
        /// <summary>World vector of one pixel along the image's U direction.</summary>
        public Vector3D XAxis { get; set; }
        /// <summary>World vector of one pixel along the image's V direction.</summary>
        public Vector3D YAxis { get; set; }
        /// <summary>Image size in pixels.</summary>
        public Size2D Size { get; set; }
        public ImageDisplayFlags ImageDisplayFlags { get; set; }
        public short Brightness { get; set; }
        public short Contrast { get; set; }
        public short Fade { get; set; }
        public List<Point2D> BoundaryVertices { get { return boundaryVertices; } }

        /// <summary>Rectangular clip boundary around the whole image, in pixel coordinates.</summary>
        public void SetDefaultBoundaryVertices()
        {
            Size2D size = Size;
            if ((size.X == 0 || size.Y == 0) && ImageDef != null)
                size = ImageDef.Size;
            boundaryVertices.Clear();
            boundaryVertices.Add(new Point2D(-0.5, -0.5));
            boundaryVertices.Add(new Point2D(size.X - 0.5, size.Y - 0.5));
        }

        /// <summary>Applies the matrix to the insertion point and both axes.</summary>
        public void TransformMe(TransformConfig config, Matrix4D matrix)
        {
            InsertionPoint = matrix.Transform(InsertionPoint);
            XAxis = matrix.Transform(XAxis);
            YAxis = matrix.Transform(YAxis);
        }

        public override string EntityType { get { return "IMAGE"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfWipeout : DxfImage
    {
        public override string EntityType { get { return "WIPEOUT"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    /// <summary>OLE2 frame; the OLE data is kept as the raw bytes of the DXF file.</summary>
    public class DxfOle : DxfEntity
    {
        public Point3D UpperLeft { get; set; }
        public Point3D LowerRight { get; set; }
        public Point3D UpperRight { get { return new Point3D(LowerRight.X, UpperLeft.Y, UpperLeft.Z); } }
        public Point3D LowerLeft { get { return new Point3D(UpperLeft.X, LowerRight.Y, UpperLeft.Z); } }
        public byte[] OleData { get; set; }
        public int HimetricWidth { get; set; }
        public int HimetricHeight { get; set; }

        /// <summary>
        /// Rendering embedded OLE objects needs the Windows OLE server of the object; this
        /// stand-in cannot do that and says so.
        /// </summary>
        public System.Drawing.Bitmap CreateBitmap(System.Drawing.Size size)
        {
            throw new NotSupportedException("Rendering OLE2FRAME objects is not supported by this WW.Cad stand-in.");
        }

        public override string EntityType { get { return "OLE2FRAME"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfShape : DxfEntity
    {
        public Point3D InsertionPoint { get; set; }
        public string Name { get; set; }
        public double Size { get; set; }
        public override string EntityType { get { return "SHAPE"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    /// <summary>ACIS-based entities; their SAT data is kept as text lines.</summary>
    public abstract class DxfModelerGeometry : DxfEntity
    {
        private readonly List<string> data = new List<string>();
        public List<string> Data { get { return data; } }
    }

    public class DxfRegion : DxfModelerGeometry
    {
        public override string EntityType { get { return "REGION"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfBody : DxfModelerGeometry
    {
        public override string EntityType { get { return "BODY"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class Dxf3DSolid : DxfModelerGeometry
    {
        public override string EntityType { get { return "3DSOLID"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfTolerance : DxfEntity
    {
        public Point3D InsertionPoint { get; set; }
        public string Text { get; set; }
        public override string EntityType { get { return "TOLERANCE"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfViewport : DxfEntity
    {
        public Point3D Center { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public override string EntityType { get { return "VIEWPORT"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfMeshFace : DxfEntity
    {
        private readonly List<Point3D> corners = new List<Point3D>();
        public List<Point3D> Corners { get { return corners; } }
        public override string EntityType { get { return "VERTEX"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    /// <summary>An entity of a type this library does not know; its DXF group codes are kept.</summary>
    public class DxfProxyEntity : DxfEntity
    {
        private readonly string entityType;
        private readonly List<KeyValuePair<int, string>> groups = new List<KeyValuePair<int, string>>();

        public DxfProxyEntity() : this("ACAD_PROXY_ENTITY")
        {
        }

        public DxfProxyEntity(string entityType)
        {
            this.entityType = entityType;
        }

        public List<KeyValuePair<int, string>> Groups { get { return groups; } }
        public override string EntityType { get { return entityType; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfMLeaderAnnotationContext
    {
        private readonly List<LeaderNode> leaderNodes = new List<LeaderNode>();

        public Content Content { get; set; }
        public Point3D ContentBasePoint { get; set; }
        public TextAttachment TextTopAttachment { get; set; }
        public TextAttachment TextBottomAttachment { get; set; }
        public TextAttachment TextLeftAttachment { get; set; }
        public TextAttachment TextRightAttachment { get; set; }
        public double LandingGap { get; set; }
        public double TextHeight { get; set; }
        /// <summary>The leaders, each with its leader lines.</summary>
        public List<LeaderNode> LeaderNodes { get { return leaderNodes; } }

        public class LeaderNode
        {
            private readonly List<List<Point3D>> leaderLines = new List<List<Point3D>>();

            /// <summary>The leader lines, each from the arrow point towards the landing.</summary>
            public List<List<Point3D>> LeaderLines { get { return leaderLines; } }
        }
    }

    public class DxfMLeader : DxfEntity
    {
        public DxfMLeader()
        {
            Content = new DxfMLeaderAnnotationContext();
        }

        public DxfMLeaderAnnotationContext Content { get; set; }
        public override string EntityType { get { return "MULTILEADER"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public class DxfContentFormat
    {
        public DxfContentFormat()
        {
            ContentColor = WW.Cad.Model.Color.ByBlock;
            TextHeight = 1;
        }

        public WW.Cad.Model.Color ContentColor { get; set; }
        public DxfTextStyle TextStyle { get; set; }
        public double TextHeight { get; set; }
        /// <summary>Rotation in radians.</summary>
        public double Rotation { get; set; }
    }

    public class DxfTableCellContent
    {
        public DxfTableCellContent()
        {
            Format = new DxfContentFormat();
        }

        public DxfTableCellContent(string value) : this()
        {
            Value = value;
        }

        public string Value { get; set; }
        public DxfContentFormat Format { get; set; }

        public override string ToString()
        {
            return Value ?? string.Empty;
        }
    }

    public class DxfTable : DxfEntity
    {
        public class Column
        {
            public double Width { get; set; }
        }

        public class Row
        {
            public double Height { get; set; }
        }

        private readonly List<Column> columns = new List<Column>();
        private readonly List<Row> rows = new List<Row>();
        private readonly Dictionary<long, List<DxfTableCellContent>> contents = new Dictionary<long, List<DxfTableCellContent>>();

        public Point3D InsertionPoint { get; set; }
        public List<Column> Columns { get { return columns; } }
        public List<Row> Rows { get { return rows; } }
        public int ColumnCount { get { return columns.Count; } }
        public int RowCount { get { return rows.Count; } }

        /// <summary>The content with that index in the cell, or null if the cell has none.</summary>
        public DxfTableCellContent GetCellContent(int row, int column, int contentIndex)
        {
            List<DxfTableCellContent> list;
            if (!contents.TryGetValue(Key(row, column), out list)) return null;
            return contentIndex >= 0 && contentIndex < list.Count ? list[contentIndex] : null;
        }

        public void AddCellContent(int row, int column, DxfTableCellContent content)
        {
            List<DxfTableCellContent> list;
            long key = Key(row, column);
            if (!contents.TryGetValue(key, out list))
            {
                list = new List<DxfTableCellContent>();
                contents.Add(key, list);
            }
            list.Add(content);
        }

        private static long Key(int row, int column)
        {
            return ((long)row << 32) | (uint)column;
        }

        public override string EntityType { get { return "ACAD_TABLE"; } }
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }

    public abstract class DxfDimension : DxfEntity
    {
        protected DxfDimension()
        {
        }

        /// <summary>The anonymous block holding the dimension's graphics.</summary>
        public DxfBlock Block { get; set; }
        public Point3D DefinitionPoint { get; set; }
        public Point3D TextMiddlePoint { get; set; }
        public string Text { get; set; }
        /// <summary>The DXF subclass of the dimension type, e.g. "AcDbRotatedDimension".</summary>
        public abstract string AcClass { get; }
        internal abstract int DimensionTypeCode { get; }

        public override string EntityType { get { return "DIMENSION"; } }

        public class Aligned : DxfDimension
        {
            public Point3D ExtensionLine1StartPoint { get; set; }
            public Point3D ExtensionLine2StartPoint { get; set; }
            public override string AcClass { get { return "AcDbAlignedDimension"; } }
            internal override int DimensionTypeCode { get { return 1; } }
            public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
        }

        public class Linear : Aligned
        {
            /// <summary>Rotation of the dimension line in radians.</summary>
            public double Rotation { get; set; }
            public override string AcClass { get { return "AcDbRotatedDimension"; } }
            internal override int DimensionTypeCode { get { return 0; } }
            public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
        }

        public class Angular4Point : DxfDimension
        {
            public override string AcClass { get { return "AcDb2LineAngularDimension"; } }
            internal override int DimensionTypeCode { get { return 2; } }
            public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
        }

        public class Diametric : DxfDimension
        {
            public override string AcClass { get { return "AcDbDiametricDimension"; } }
            internal override int DimensionTypeCode { get { return 3; } }
            public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
        }

        public class Radial : DxfDimension
        {
            public override string AcClass { get { return "AcDbRadialDimension"; } }
            internal override int DimensionTypeCode { get { return 4; } }
            public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
        }

        public class Angular3Point : DxfDimension
        {
            public override string AcClass { get { return "AcDb3PointAngularDimension"; } }
            internal override int DimensionTypeCode { get { return 5; } }
            public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
        }

        public class Ordinate : DxfDimension
        {
            public override string AcClass { get { return "AcDbOrdinateDimension"; } }
            internal override int DimensionTypeCode { get { return 6; } }
            public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
        }

        /// <summary>Arc length dimension; the visitor interface has no overload for it.</summary>
        public class Arc : DxfDimension
        {
            public override string AcClass { get { return "AcDbArcDimension"; } }
            internal override int DimensionTypeCode { get { return 5; } }
            public override void Accept(IEntityVisitor visitor) { }
        }
    }
}

namespace WW.Cad.Model.InventorDrawing
{
    using WW.Cad.Model.Entities;

    /// <summary>Block reference from an Inventor drawing; behaves as an insert.</summary>
    public class DxfIDBlockReference : DxfInsert
    {
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
    }
}

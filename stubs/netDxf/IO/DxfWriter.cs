// Stand-in for netDxf 0.x (not the real library): the writer of ASCII DXF files behind DxfDocument.Save, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using netDxf.Blocks;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;

namespace netDxf.IO
{
    /// <summary>
    /// Writes a DXF file with the HEADER, TABLES (line types, layers, text styles), BLOCKS and
    /// ENTITIES sections. Release 12 files carry no handles or subclass markers and, lacking
    /// those entities, get LWPOLYLINE, ELLIPSE and SPLINE as 2D POLYLINEs (ellipses and splines
    /// as point runs along the curve). Later versions get handles and subclass markers; the
    /// file holds no OBJECTS section, which lenient readers accept but AutoCAD itself may not.
    /// </summary>
    internal sealed class DxfWriter
    {
        private const int CurveSegments = 72;

        private readonly DxfVersion m_version;
        private readonly bool m_isRelease12;
        private TextWriter m_output;
        private int m_nextHandle = 0x20;

        public DxfWriter(DxfVersion version)
        {
            m_version = version;
            m_isRelease12 = version == DxfVersion.AutoCad12;
        }

        public void Write(string file, IList<Block> blocks, IList<IEntityObject> entities)
        {
            Dictionary<string, Layer> layers = new Dictionary<string, Layer>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, TextStyle> styles = new Dictionary<string, TextStyle>(StringComparer.OrdinalIgnoreCase);
            layers["0"] = new Layer("0");
            styles["Standard"] = new TextStyle("Standard", "txt");
            List<IEntityObject> all = new List<IEntityObject>(entities);
            foreach (Block block in blocks)
                all.AddRange(block.Entities);
            foreach (IEntityObject entity in all)
            {
                if (entity.Layer != null && !layers.ContainsKey(entity.Layer.Name))
                    layers.Add(entity.Layer.Name, entity.Layer);
                Text text = entity as Text;
                if (text != null && !styles.ContainsKey(text.Style.Name))
                    styles.Add(text.Style.Name, text.Style);
            }

            // The body is written first so that the header can give the next free handle.
            StringWriter body = new StringWriter(CultureInfo.InvariantCulture);
            m_output = body;
            WriteTables(layers.Values, styles.Values);
            WriteBlocks(blocks);
            Pair(0, "SECTION");
            Pair(2, "ENTITIES");
            foreach (IEntityObject entity in entities)
                WriteEntity(entity);
            Pair(0, "ENDSEC");
            Pair(0, "EOF");

            Encoding encoding = m_version == DxfVersion.AutoCad2007 ? new UTF8Encoding(false) : Encoding.ASCII;
            using (StreamWriter writer = new StreamWriter(file, false, encoding))
            {
                writer.NewLine = "\r\n";
                m_output = writer;
                WriteHeader();
                writer.Write(body.ToString());
            }
            m_output = null;
        }

        private void WriteHeader()
        {
            Pair(0, "SECTION");
            Pair(2, "HEADER");
            Pair(9, "$ACADVER");
            Pair(1, VersionName());
            if (m_version != DxfVersion.AutoCad2007)
            {
                Pair(9, "$DWGCODEPAGE");
                Pair(3, "ANSI_1252");
            }
            if (!m_isRelease12)
            {
                Pair(9, "$HANDSEED");
                Pair(5, m_nextHandle.ToString("X", CultureInfo.InvariantCulture));
            }
            Pair(0, "ENDSEC");
        }

        private string VersionName()
        {
            switch (m_version)
            {
                case DxfVersion.AutoCad12:
                    return "AC1009";
                case DxfVersion.AutoCad2000:
                    return "AC1015";
                case DxfVersion.AutoCad2004:
                    return "AC1018";
                default:
                    return "AC1021";
            }
        }

        private void WriteTables(ICollection<Layer> layers, ICollection<TextStyle> styles)
        {
            Pair(0, "SECTION");
            Pair(2, "TABLES");

            BeginTable("LTYPE", 1);
            BeginTableEntry("LTYPE", "AcDbLinetypeTableRecord");
            Pair(2, "CONTINUOUS");
            Pair(70, 0);
            Pair(3, "Solid line");
            Pair(72, 65);
            Pair(73, 0);
            Pair(40, 0.0);
            Pair(0, "ENDTAB");

            BeginTable("LAYER", layers.Count);
            foreach (Layer layer in layers)
            {
                BeginTableEntry("LAYER", "AcDbLayerTableRecord");
                Pair(2, layer.Name);
                Pair(70, 0);
                Pair(62, layer.Color.Index >= 1 && layer.Color.Index <= 255 ? layer.Color.Index : (short)7);
                Pair(6, "CONTINUOUS");
            }
            Pair(0, "ENDTAB");

            BeginTable("STYLE", styles.Count);
            foreach (TextStyle style in styles)
            {
                BeginTableEntry("STYLE", "AcDbTextStyleTableRecord");
                Pair(2, style.Name);
                Pair(70, 0);
                Pair(40, 0.0);
                Pair(41, 1.0);
                Pair(50, 0.0);
                Pair(71, 0);
                Pair(42, 2.5);
                // A style made with an empty font name is taken to name its font after itself.
                Pair(3, style.Font.Length > 0 ? style.Font : style.Name);
                Pair(4, string.Empty);
            }
            Pair(0, "ENDTAB");

            Pair(0, "ENDSEC");
        }

        private void BeginTable(string name, int count)
        {
            Pair(0, "TABLE");
            Pair(2, name);
            if (!m_isRelease12)
            {
                Pair(5, NextHandle());
                Pair(100, "AcDbSymbolTable");
            }
            Pair(70, count);
        }

        private void BeginTableEntry(string type, string subclass)
        {
            Pair(0, type);
            if (!m_isRelease12)
            {
                Pair(5, NextHandle());
                Pair(100, "AcDbSymbolTableRecord");
                Pair(100, subclass);
            }
        }

        private void WriteBlocks(IList<Block> blocks)
        {
            Pair(0, "SECTION");
            Pair(2, "BLOCKS");
            foreach (Block block in blocks)
            {
                Pair(0, "BLOCK");
                if (!m_isRelease12)
                {
                    Pair(5, NextHandle());
                    Pair(100, "AcDbEntity");
                }
                Pair(8, "0");
                if (!m_isRelease12)
                    Pair(100, "AcDbBlockBegin");
                Pair(2, block.Name);
                Pair(70, 0);
                Pair(10, 0.0);
                Pair(20, 0.0);
                Pair(30, 0.0);
                Pair(3, block.Name);
                foreach (IEntityObject entity in block.Entities)
                    WriteEntity(entity);
                Pair(0, "ENDBLK");
                if (!m_isRelease12)
                {
                    Pair(5, NextHandle());
                    Pair(100, "AcDbEntity");
                }
                Pair(8, "0");
                if (!m_isRelease12)
                    Pair(100, "AcDbBlockEnd");
            }
            Pair(0, "ENDSEC");
        }

        private void WriteEntity(IEntityObject entity)
        {
            switch (entity.Type)
            {
                case EntityType.Point:
                    {
                        Point point = (Point)entity;
                        BeginEntity("POINT", entity, "AcDbPoint");
                        Vector(10, point.Location);
                        Thickness(point.Thickness);
                        break;
                    }
                case EntityType.Line:
                    {
                        Line line = (Line)entity;
                        BeginEntity("LINE", entity, "AcDbLine");
                        Thickness(line.Thickness);
                        Vector(10, line.StartPoint);
                        Vector(11, line.EndPoint);
                        break;
                    }
                case EntityType.Circle:
                    {
                        Circle circle = (Circle)entity;
                        BeginEntity("CIRCLE", entity, "AcDbCircle");
                        Thickness(circle.Thickness);
                        Vector(10, circle.Center);
                        Pair(40, circle.Radius);
                        break;
                    }
                case EntityType.Arc:
                    {
                        Arc arc = (Arc)entity;
                        BeginEntity("ARC", entity, "AcDbCircle");
                        Thickness(arc.Thickness);
                        Vector(10, arc.Center);
                        Pair(40, arc.Radius);
                        Subclass("AcDbArc");
                        Pair(50, arc.StartAngle);
                        Pair(51, arc.EndAngle);
                        break;
                    }
                case EntityType.Ellipse:
                    WriteEllipse((Ellipse)entity);
                    break;
                case EntityType.LightweightPolyline:
                    {
                        LightWeightPolyline polyline = (LightWeightPolyline)entity;
                        List<Vector2f> points = new List<Vector2f>();
                        foreach (LightWeightPolylineVertex vertex in polyline.Vertexes)
                            points.Add(vertex.Location);
                        if (m_isRelease12)
                        {
                            WritePolyline(entity, points, polyline.IsClosed, polyline.Thickness);
                        }
                        else
                        {
                            BeginEntity("LWPOLYLINE", entity, "AcDbPolyline");
                            Pair(90, points.Count);
                            Pair(70, polyline.IsClosed ? 1 : 0);
                            Thickness(polyline.Thickness);
                            foreach (Vector2f point in points)
                            {
                                Pair(10, point.X);
                                Pair(20, point.Y);
                            }
                        }
                        break;
                    }
                case EntityType.Polyline:
                    {
                        Polyline polyline = (Polyline)entity;
                        List<Vector2f> points = new List<Vector2f>();
                        foreach (PolylineVertex vertex in polyline.Vertexes)
                            points.Add(vertex.Location);
                        WritePolyline(entity, points, polyline.IsClosed, 0);
                        break;
                    }
                case EntityType.NurbsCurve:
                    WriteSpline((NurbsCurve)entity);
                    break;
                case EntityType.Solid:
                    {
                        Solid solid = (Solid)entity;
                        BeginEntity("SOLID", entity, "AcDbTrace");
                        Vector(10, solid.FirstVertex);
                        Vector(11, solid.SecondVertex);
                        Vector(12, solid.ThirdVertex);
                        Vector(13, solid.FourthVertex);
                        break;
                    }
                case EntityType.Text:
                    WriteText((Text)entity);
                    break;
            }
        }

        private void WriteEllipse(Ellipse ellipse)
        {
            double rotation = ellipse.Rotation * Math.PI / 180.0;
            if (m_isRelease12)
            {
                List<Vector2f> points = new List<Vector2f>();
                for (int i = 0; i < CurveSegments; i++)
                {
                    double t = 2 * Math.PI * i / CurveSegments;
                    double x = ellipse.MajorAxis * Math.Cos(t);
                    double y = ellipse.MinorAxis * Math.Sin(t);
                    points.Add(new Vector2f(
                        (float)(ellipse.Center.X + x * Math.Cos(rotation) - y * Math.Sin(rotation)),
                        (float)(ellipse.Center.Y + x * Math.Sin(rotation) + y * Math.Cos(rotation))));
                }
                WritePolyline(ellipse, points, true, 0);
                return;
            }

            BeginEntity("ELLIPSE", ellipse, "AcDbEllipse");
            Vector(10, ellipse.Center);
            Pair(11, ellipse.MajorAxis * Math.Cos(rotation));
            Pair(21, ellipse.MajorAxis * Math.Sin(rotation));
            Pair(31, 0.0);
            Pair(40, ellipse.MajorAxis == 0 ? 1.0 : (double)ellipse.MinorAxis / ellipse.MajorAxis);
            Pair(41, 0.0);
            Pair(42, 2 * Math.PI);
        }

        private void WriteSpline(NurbsCurve curve)
        {
            if (m_isRelease12 || curve.ControlPoints.Count < 2)
            {
                int spans = Math.Max(1, curve.ControlPoints.Count - curve.EffectiveDegree);
                WritePolyline(curve, curve.Evaluate(spans * 16), false, curve.Thickness);
                return;
            }

            bool rational = curve.ControlPoints.Exists(v => v.Weight != 1);
            List<double> knots = curve.GetKnots();
            BeginEntity("SPLINE", curve, "AcDbSpline");
            Pair(210, 0.0);
            Pair(220, 0.0);
            Pair(230, 1.0);
            Pair(70, 8 | (rational ? 4 : 0));
            Pair(71, curve.EffectiveDegree);
            Pair(72, knots.Count);
            Pair(73, curve.ControlPoints.Count);
            Pair(74, 0);
            foreach (double knot in knots)
                Pair(40, knot);
            foreach (NurbsVertex vertex in curve.ControlPoints)
            {
                Pair(10, vertex.Location.X);
                Pair(20, vertex.Location.Y);
                Pair(30, 0.0);
            }
            if (rational)
            {
                foreach (NurbsVertex vertex in curve.ControlPoints)
                    Pair(41, vertex.Weight);
            }
        }

        private void WriteText(Text text)
        {
            int horizontal;
            int vertical;
            ToGroupCodes(text.Alignment, out horizontal, out vertical);

            BeginEntity("TEXT", text, "AcDbText");
            Vector(10, text.BasePoint);
            Pair(40, text.Height);
            Pair(1, text.Value);
            Pair(7, text.Style.Name);
            Pair(72, horizontal);
            if (horizontal != 0 || vertical != 0)
                Vector(11, text.BasePoint);
            Subclass("AcDbText");
            Pair(73, vertical);
        }

        private static void ToGroupCodes(TextAlignment alignment, out int horizontal, out int vertical)
        {
            switch (alignment)
            {
                case TextAlignment.TopLeft: horizontal = 0; vertical = 3; break;
                case TextAlignment.TopCenter: horizontal = 1; vertical = 3; break;
                case TextAlignment.TopRight: horizontal = 2; vertical = 3; break;
                case TextAlignment.MiddleLeft: horizontal = 0; vertical = 2; break;
                case TextAlignment.MiddleCenter: horizontal = 1; vertical = 2; break;
                case TextAlignment.MiddleRight: horizontal = 2; vertical = 2; break;
                case TextAlignment.BottomLeft: horizontal = 0; vertical = 1; break;
                case TextAlignment.BottomCenter: horizontal = 1; vertical = 1; break;
                case TextAlignment.BottomRight: horizontal = 2; vertical = 1; break;
                case TextAlignment.BaselineCenter: horizontal = 1; vertical = 0; break;
                case TextAlignment.BaselineRight: horizontal = 2; vertical = 0; break;
                default: horizontal = 0; vertical = 0; break;
            }
        }

        /// <summary>A 2D POLYLINE with its VERTEX records and SEQEND.</summary>
        private void WritePolyline(IEntityObject entity, List<Vector2f> points, bool isClosed, float thickness)
        {
            BeginEntity("POLYLINE", entity, "AcDb2dPolyline");
            Pair(66, 1);
            Pair(10, 0.0);
            Pair(20, 0.0);
            Pair(30, 0.0);
            Thickness(thickness);
            Pair(70, isClosed ? 1 : 0);
            foreach (Vector2f point in points)
            {
                Pair(0, "VERTEX");
                if (!m_isRelease12)
                {
                    Pair(5, NextHandle());
                    Pair(100, "AcDbEntity");
                }
                Pair(8, LayerName(entity));
                if (!m_isRelease12)
                {
                    Pair(100, "AcDbVertex");
                    Pair(100, "AcDb2dVertex");
                }
                Pair(10, point.X);
                Pair(20, point.Y);
                Pair(30, 0.0);
            }
            Pair(0, "SEQEND");
            if (!m_isRelease12)
            {
                Pair(5, NextHandle());
                Pair(100, "AcDbEntity");
            }
            Pair(8, LayerName(entity));
        }

        private void BeginEntity(string type, IEntityObject entity, string subclass)
        {
            Pair(0, type);
            if (!m_isRelease12)
            {
                Pair(5, NextHandle());
                Pair(100, "AcDbEntity");
            }
            Pair(8, LayerName(entity));
            if (entity.Color != null && entity.Color.Index != AciColor.ByLayerIndex)
                Pair(62, entity.Color.Index);
            Subclass(subclass);
        }

        private static string LayerName(IEntityObject entity)
        {
            return entity.Layer != null ? entity.Layer.Name : "0";
        }

        private void Subclass(string name)
        {
            if (!m_isRelease12)
                Pair(100, name);
        }

        private void Thickness(float thickness)
        {
            if (thickness != 0)
                Pair(39, thickness);
        }

        private void Vector(int code, Vector3f vector)
        {
            Pair(code, vector.X);
            Pair(code + 10, vector.Y);
            Pair(code + 20, vector.Z);
        }

        private string NextHandle()
        {
            return (m_nextHandle++).ToString("X", CultureInfo.InvariantCulture);
        }

        private void Pair(int code, double value)
        {
            Pair(code, value.ToString("R", CultureInfo.InvariantCulture));
        }

        private void Pair(int code, float value)
        {
            Pair(code, ((double)value).ToString("R", CultureInfo.InvariantCulture));
        }

        private void Pair(int code, int value)
        {
            Pair(code, value.ToString(CultureInfo.InvariantCulture));
        }

        private void Pair(int code, string value)
        {
            m_output.Write(code.ToString(CultureInfo.InvariantCulture).PadLeft(3));
            m_output.Write("\r\n");
            m_output.Write(m_version == DxfVersion.AutoCad2007 ? value : Escape(value));
            m_output.Write("\r\n");
        }

        /// <summary>Versions before AC1021 are written in ASCII with \U+XXXX escapes for other characters.</summary>
        private static string Escape(string value)
        {
            StringBuilder builder = null;
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (c < 128)
                {
                    if (builder != null)
                        builder.Append(c);
                    continue;
                }
                if (builder == null)
                    builder = new StringBuilder(value, 0, i, value.Length + 16);
                builder.Append("\\U+").Append(((int)c).ToString("X4", CultureInfo.InvariantCulture));
            }
            return builder != null ? builder.ToString() : value;
        }
    }
}

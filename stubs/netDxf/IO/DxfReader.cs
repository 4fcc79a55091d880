// Stand-in for netDxf 0.x (not the real library): the reader of ASCII DXF files behind DxfDocument.Load, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using netDxf.Blocks;
using netDxf.Entities;
using netDxf.Tables;

namespace netDxf.IO
{
    /// <summary>
    /// Reads the layers, text styles, blocks and entities of an ASCII DXF file. Entities of
    /// kinds other than those of the Entities namespace are skipped.
    /// </summary>
    internal sealed class DxfReader
    {
        private readonly Dictionary<string, Layer> m_layers = new Dictionary<string, Layer>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, TextStyle> m_styles = new Dictionary<string, TextStyle>(StringComparer.OrdinalIgnoreCase);
        private List<KeyValuePair<int, string>> m_pairs;
        private int m_position;

        public List<Block> Blocks { get; } = new List<Block>();

        public List<IEntityObject> Entities { get; } = new List<IEntityObject>();

        public void Read(string file)
        {
            m_pairs = ReadPairs(File.ReadAllBytes(file));
            m_position = 0;

            while (m_position < m_pairs.Count)
            {
                KeyValuePair<int, string> pair = m_pairs[m_position];
                if (pair.Key == 0 && pair.Value == "SECTION" && m_position + 1 < m_pairs.Count && m_pairs[m_position + 1].Key == 2)
                {
                    string section = m_pairs[m_position + 1].Value;
                    m_position += 2;
                    if (section == "TABLES")
                        ReadTables();
                    else if (section == "BLOCKS")
                        ReadBlocks();
                    else if (section == "ENTITIES")
                        ReadEntities(Entities, "ENDSEC");
                    else
                        SkipToEndOfSection();
                }
                else
                {
                    m_position++;
                }
            }
        }

        private void ReadTables()
        {
            while (m_position < m_pairs.Count && !IsAt("ENDSEC"))
            {
                Record record = NextRecord();
                if (record.Type == "LAYER" && record.Has(2))
                {
                    Layer layer = GetLayer(record.GetString(2, "0"));
                    // In DXF a negative color in a LAYER record marks the layer as off; Math.Abs
                    // keeps only the color number, so the off state is lost here.
                    layer.Color = new AciColor((short)Math.Abs(record.GetInt(62, 7)));
                }
                else if (record.Type == "STYLE" && record.Has(2))
                {
                    string name = record.GetString(2, "Standard");
                    m_styles[name] = new TextStyle(name, record.GetString(3, string.Empty));
                }
            }
        }

        private void ReadBlocks()
        {
            while (m_position < m_pairs.Count && !IsAt("ENDSEC"))
            {
                Record record = NextRecord();
                if (record.Type == "BLOCK")
                {
                    // The block's base point (code 10) is not read.
                    Block block = new Block(record.GetString(2, string.Empty));
                    ReadEntities(block.Entities, "ENDBLK");
                    if (IsAt("ENDBLK"))
                        NextRecord();
                    Blocks.Add(block);
                }
            }
        }

        private void SkipToEndOfSection()
        {
            while (m_position < m_pairs.Count && !IsAt("ENDSEC"))
                m_position++;
        }

        /// <summary>Reads entities up to (not including) the record of type end or the end of the section.</summary>
        private void ReadEntities(List<IEntityObject> target, string end)
        {
            while (m_position < m_pairs.Count && !IsAt(end) && !IsAt("ENDSEC"))
            {
                Record record = NextRecord();
                IEntityObject entity = ReadEntity(record);
                if (entity == null)
                    continue;

                entity.Layer = GetLayer(record.GetString(8, "0"));
                entity.Color = new AciColor((short)record.GetInt(62, AciColor.ByLayerIndex));
                target.Add(entity);
            }
        }

        private IEntityObject ReadEntity(Record record)
        {
            float thickness = (float)record.GetDouble(39, 0);
            switch (record.Type)
            {
                case "POINT":
                    return new Point(record.GetVector(10)) { Thickness = thickness };
                case "LINE":
                    return new Line(record.GetVector(10), record.GetVector(11)) { Thickness = thickness };
                case "CIRCLE":
                    return new Circle(record.GetVector(10), (float)record.GetDouble(40, 0)) { Thickness = thickness };
                case "ARC":
                    return new Arc(record.GetVector(10), (float)record.GetDouble(40, 0),
                        (float)record.GetDouble(50, 0), (float)record.GetDouble(51, 360)) { Thickness = thickness };
                // Codes 41 and 42, the start and end parameters of a DXF ellipse, are not read, so
                // an elliptical arc comes back as a whole ellipse. The Z part of the axis in code
                // 11 is ignored when the length and angle are taken, and code 39 is not applied to
                // an ellipse.
                case "ELLIPSE":
                    {
                        Vector3f axis = record.GetVector(11);
                        double major = Math.Sqrt(axis.X * axis.X + axis.Y * axis.Y);
                        double rotation = Math.Atan2(axis.Y, axis.X) * 180.0 / Math.PI;
                        return new Ellipse(record.GetVector(10), (float)major,
                            (float)(major * record.GetDouble(40, 1)), (float)rotation);
                    }
                case "SOLID":
                    {
                        Vector3f third = record.GetVector(12);
                        Vector3f fourth = record.Has(13) ? record.GetVector(13) : third;
                        return new Solid(record.GetVector(10), record.GetVector(11), third, fourth);
                    }
                case "LWPOLYLINE":
                    {
                        List<LightWeightPolylineVertex> vertexes = new List<LightWeightPolylineVertex>();
                        List<double> xs = record.GetAll(10);
                        List<double> ys = record.GetAll(20);
                        // Vertex bulges (code 42) and widths (codes 40, 41 and 43) are not read,
                        // so arc segments come back straight. The elevation (code 38) is also
                        // dropped.
                        for (int i = 0; i < xs.Count && i < ys.Count; i++)
                            vertexes.Add(new LightWeightPolylineVertex((float)xs[i], (float)ys[i]));
                        bool closed = (record.GetInt(70, 0) & 1) != 0;
                        return new LightWeightPolyline(vertexes, closed) { Thickness = thickness };
                    }
                case "POLYLINE":
                    {
                        List<PolylineVertex> vertexes = new List<PolylineVertex>();
                        // Only X and Y of each VERTEX are kept; its Z and bulge (code 42) are
                        // dropped. Of flag 70, only bit 1 (closed) is read, so the bits that mark
                        // 3D polylines and meshes are ignored.
                        while (m_position < m_pairs.Count && IsAt("VERTEX"))
                        {
                            Record vertex = NextRecord();
                            Vector3f location = vertex.GetVector(10);
                            vertexes.Add(new PolylineVertex(location.X, location.Y));
                        }
                        if (IsAt("SEQEND"))
                            NextRecord();
                        bool closed = (record.GetInt(70, 0) & 1) != 0;
                        return new Polyline(vertexes, closed);
                    }
                case "SPLINE":
                    {
                        List<NurbsVertex> controlPoints = new List<NurbsVertex>();
                        List<double> xs = record.GetAll(10);
                        List<double> ys = record.GetAll(20);
                        List<double> weights = record.GetAll(41);
                        for (int i = 0; i < xs.Count && i < ys.Count; i++)
                        {
                            NurbsVertex vertex = new NurbsVertex((float)xs[i], (float)ys[i]);
                            if (i < weights.Count)
                                vertex.Weight = (float)weights[i];
                            controlPoints.Add(vertex);
                        }
                        // Fit points (codes 11 and 21) and the spline flags (code 70), including
                        // the closed and periodic bits, are not read. Only the control points,
                        // weights, degree and knots are taken.
                        NurbsCurve curve = new NurbsCurve(controlPoints, Math.Max(1, record.GetInt(71, 3))) { Thickness = thickness };
                        curve.SetKnots(record.GetAll(40));
                        return curve;
                    }
                case "TEXT":
                    {
                        int horizontal = record.GetInt(72, 0);
                        int vertical = record.GetInt(73, 0);
                        TextAlignment alignment = ToAlignment(horizontal, vertical);
                        Vector3f basePoint = alignment != TextAlignment.BaselineLeft && record.Has(11)
                            ? record.GetVector(11)
                            : record.GetVector(10);
                        // The rotation (code 50), width factor (code 41) and oblique angle (code
                        // 51) of the TEXT are not read.
                        Text text = new Text(record.GetString(1, string.Empty), basePoint,
                            (float)record.GetDouble(40, 1), GetStyle(record.GetString(7, "Standard")));
                        text.Alignment = alignment;
                        return text;
                    }
                default:
                    return null;
            }
        }

        private static TextAlignment ToAlignment(int horizontal, int vertical)
        {
            // Code 72 values 3 (aligned) and 5 (fit) fall into the left column, and 4 (middle)
            // into the center column. With code 73 at 0, middle text gets the baseline row,
            // although DXF centers such text vertically as well.
            int column = horizontal == 1 || horizontal == 4 ? 1 : horizontal == 2 ? 2 : 0;
            switch (vertical)
            {
                case 3:
                    return column == 0 ? TextAlignment.TopLeft : column == 1 ? TextAlignment.TopCenter : TextAlignment.TopRight;
                case 2:
                    return column == 0 ? TextAlignment.MiddleLeft : column == 1 ? TextAlignment.MiddleCenter : TextAlignment.MiddleRight;
                case 1:
                    return column == 0 ? TextAlignment.BottomLeft : column == 1 ? TextAlignment.BottomCenter : TextAlignment.BottomRight;
                default:
                    return column == 0 ? TextAlignment.BaselineLeft : column == 1 ? TextAlignment.BaselineCenter : TextAlignment.BaselineRight;
            }
        }

        private Layer GetLayer(string name)
        {
            if (string.IsNullOrEmpty(name))
                name = "0";
            Layer layer;
            if (!m_layers.TryGetValue(name, out layer))
            {
                layer = new Layer(name);
                m_layers.Add(name, layer);
            }
            return layer;
        }

        private TextStyle GetStyle(string name)
        {
            if (string.IsNullOrEmpty(name))
                name = "Standard";
            TextStyle style;
            if (!m_styles.TryGetValue(name, out style))
            {
                style = new TextStyle(name, "txt");
                m_styles.Add(name, style);
            }
            return style;
        }

        private bool IsAt(string type)
        {
            KeyValuePair<int, string> pair = m_pairs[m_position];
            return pair.Key == 0 && pair.Value == type;
        }

        /// <summary>Reads the record starting at the current (0, type) pair up to the next code 0.</summary>
        private Record NextRecord()
        {
            Record record = new Record(m_pairs[m_position].Value);
            m_position++;
            while (m_position < m_pairs.Count && m_pairs[m_position].Key != 0)
            {
                record.Pairs.Add(m_pairs[m_position]);
                m_position++;
            }
            return record;
        }

        /// <summary>Splits the file into (group code, value) pairs.</summary>
        private static List<KeyValuePair<int, string>> ReadPairs(byte[] bytes)
        {
            string start = Encoding.ASCII.GetString(bytes, 0, Math.Min(bytes.Length, 22));
            if (start.StartsWith("AutoCAD Binary DXF", StringComparison.Ordinal))
                throw new NotSupportedException("Binary DXF files are not supported; save the drawing as ASCII DXF.");

            string text = Decode(bytes);
            string[] lines = text.Split('\n');
            List<KeyValuePair<int, string>> pairs = new List<KeyValuePair<int, string>>(lines.Length / 2);
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                string codeText = lines[i].Trim();
                int code;
                if (!int.TryParse(codeText, NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
                    throw new InvalidDataException("Line " + (i + 1) + " of the DXF file is not a group code: \"" + codeText + "\".");
                string value = lines[i + 1].TrimEnd('\r');
                if (code == 0 || code == 2 || code == 8)
                    value = value.Trim();
                pairs.Add(new KeyValuePair<int, string>(code, Unescape(value)));
                if (code == 0 && value.Trim() == "EOF")
                    break;
            }
            return pairs;
        }

        /// <summary>
        /// UTF-8 for AC1021 and later; before that the code page named by $DWGCODEPAGE
        /// (Latin-1 when it is unknown here).
        /// </summary>
        private static string Decode(byte[] bytes)
        {
            string latin = Encoding.GetEncoding(28591).GetString(bytes);
            string version = HeaderValue(latin, "$ACADVER");
            if (version != null && string.CompareOrdinal(version, "AC1021") >= 0)
                return new UTF8Encoding(false).GetString(bytes);

            string codePage = HeaderValue(latin, "$DWGCODEPAGE");
            int number;
            if (codePage != null && codePage.StartsWith("ANSI_", StringComparison.OrdinalIgnoreCase)
                && int.TryParse(codePage.Substring(5), out number))
            {
                try
                {
                    return Encoding.GetEncoding(number).GetString(bytes);
                }
                catch (ArgumentException)
                {
                }
                catch (NotSupportedException)
                {
                }
            }
            return latin;
        }

        private static string HeaderValue(string text, string name)
        {
            int index = text.IndexOf(name, StringComparison.Ordinal);
            if (index < 0)
                return null;
            string[] next = text.Substring(index, Math.Min(200, text.Length - index)).Split('\n');
            return next.Length > 2 ? next[2].Trim() : null;
        }

        /// <summary>Turns the \U+XXXX escapes of older DXF versions back into characters.</summary>
        private static string Unescape(string value)
        {
            if (value.IndexOf("\\U+", StringComparison.OrdinalIgnoreCase) < 0)
                return value;
            StringBuilder builder = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                int code;
                if (value[i] == '\\' && i + 6 < value.Length && (value[i + 1] == 'U' || value[i + 1] == 'u') && value[i + 2] == '+'
                    && int.TryParse(value.Substring(i + 3, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
                {
                    builder.Append((char)code);
                    i += 6;
                }
                else
                {
                    builder.Append(value[i]);
                }
            }
            return builder.ToString();
        }

        /// <summary>The group codes of one DXF record (entity or table entry).</summary>
        private sealed class Record
        {
            public Record(string type)
            {
                Type = type;
            }

            public string Type { get; private set; }

            public List<KeyValuePair<int, string>> Pairs { get; } = new List<KeyValuePair<int, string>>();

            public bool Has(int code)
            {
                return Pairs.Exists(p => p.Key == code);
            }

            public string GetString(int code, string defaultValue)
            {
                foreach (KeyValuePair<int, string> pair in Pairs)
                {
                    if (pair.Key == code)
                        return pair.Value;
                }
                return defaultValue;
            }

            public double GetDouble(int code, double defaultValue)
            {
                string text = GetString(code, null);
                double value;
                if (text != null && double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    return value;
                return defaultValue;
            }

            public int GetInt(int code, int defaultValue)
            {
                string text = GetString(code, null);
                int value;
                if (text != null && int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                    return value;
                return defaultValue;
            }

            /// <summary>The point of codes (code, code + 10, code + 20).</summary>
            public Vector3f GetVector(int code)
            {
                return new Vector3f((float)GetDouble(code, 0), (float)GetDouble(code + 10, 0), (float)GetDouble(code + 20, 0));
            }

            /// <summary>Every value of a repeated numeric code, in file order.</summary>
            public List<double> GetAll(int code)
            {
                List<double> values = new List<double>();
                foreach (KeyValuePair<int, string> pair in Pairs)
                {
                    double value;
                    if (pair.Key == code && double.TryParse(pair.Value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                        values.Add(value);
                }
                return values;
            }
        }
    }
}

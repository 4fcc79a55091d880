// Stand-in for WW.Cad.IO of WoutWare CadLib (not the real library): reads an ASCII DXF file into
// a model with the entity types this project uses, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;
using WW.Math;

namespace WW.Cad.IO
{
    public class DxfReader
    {
        private struct Group
        {
            public int Code;
            public string Value;
        }

        private readonly List<Group> groups = new List<Group>();
        private int pos;
        private readonly DxfModel model = new DxfModel(DxfVersion.AutoCad2000);
        private readonly List<KeyValuePair<DxfInsert, string>> insertBlocks = new List<KeyValuePair<DxfInsert, string>>();
        private readonly List<KeyValuePair<DxfDimension, string>> dimensionBlocks = new List<KeyValuePair<DxfDimension, string>>();
        private readonly List<KeyValuePair<DxfImage, string>> imageDefRefs = new List<KeyValuePair<DxfImage, string>>();
        private readonly Dictionary<string, DxfImageDef> imageDefsByHandle = new Dictionary<string, DxfImageDef>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, DxfBlock> blocksByName = new Dictionary<string, DxfBlock>(StringComparer.OrdinalIgnoreCase);

        public static DxfModel Read(string filename)
        {
            using (FileStream stream = File.OpenRead(filename))
            {
                DxfModel model = Read(stream);
                model.Filename = filename;
                return model;
            }
        }

        public static DxfModel Read(Stream stream)
        {
            byte[] data;
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                data = ms.ToArray();
            }
            // CadLib's DxfReader also reads binary DXF, but this stub rejects any data that opens
            // with the binary DXF sentinel before parsing anything.
            if (data.Length > 22 && Encoding.ASCII.GetString(data, 0, 18) == "AutoCAD Binary DXF")
                throw new NotSupportedException("Binary DXF is not supported by this WW.Cad stand-in.");
            DxfReader reader = new DxfReader();
            reader.Parse(data);
            reader.ReadSections();
            reader.Resolve();
            return reader.model;
        }

        private void Parse(byte[] data)
        {
            string text = Decode(data);
            using (StringReader sr = new StringReader(text))
            {
                string codeLine;
                while ((codeLine = sr.ReadLine()) != null)
                {
                    string value = sr.ReadLine();
                    if (value == null) break;
                    int code;
                    if (!int.TryParse(codeLine.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
                        throw new InvalidDataException("Not a valid DXF file: bad group code '" + codeLine + "'.");
                    groups.Add(new Group { Code = code, Value = value });
                }
            }
        }

        // Files of AutoCAD 2007 and later are UTF-8; older ones use the code page of $DWGCODEPAGE.
        private static string Decode(byte[] data)
        {
            string ascii = Encoding.ASCII.GetString(data, 0, System.Math.Min(data.Length, 4096));
            Match version = Regex.Match(ascii, @"\$ACADVER\s*\r?\n\s*1\s*\r?\n(AC\d+)");
            bool utf8 = version.Success && string.CompareOrdinal(version.Groups[1].Value, "AC1021") >= 0;
            if (utf8) return new UTF8Encoding(false).GetString(data);
            try
            {
                UTF8Encoding strict = new UTF8Encoding(false, true);
                return strict.GetString(data);
            }
            catch (DecoderFallbackException)
            {
                Match cp = Regex.Match(ascii, @"\$DWGCODEPAGE\s*\r?\n\s*3\s*\r?\n\s*ANSI_(\d+)");
                int codePage = cp.Success ? int.Parse(cp.Groups[1].Value, CultureInfo.InvariantCulture) : 1252;
                try
                {
                    return Encoding.GetEncoding(codePage).GetString(data);
                }
                catch (Exception)
                {
                    return Encoding.GetEncoding(28591).GetString(data);
                }
            }
        }

        private bool AtEnd { get { return pos >= groups.Count; } }
        private Group Current { get { return groups[pos]; } }
        private bool Is(int code, string value) { return !AtEnd && Current.Code == code && Current.Value.Trim() == value; }

        private void ReadSections()
        {
            while (!AtEnd)
            {
                if (Is(0, "SECTION"))
                {
                    pos++;
                    string name = !AtEnd && Current.Code == 2 ? Current.Value.Trim() : string.Empty;
                    pos++;
                    if (name == "HEADER") ReadHeader();
                    else if (name == "TABLES") ReadTables();
                    else if (name == "BLOCKS") ReadBlocks();
                    else if (name == "ENTITIES") ReadEntities(model.Entities, "ENDSEC");
                    else if (name == "OBJECTS") ReadObjects();
                    else SkipTo("ENDSEC");
                }
                else if (Is(0, "EOF"))
                {
                    break;
                }
                else
                {
                    pos++;
                }
            }
        }

        private void SkipTo(string marker)
        {
            while (!AtEnd && !Is(0, marker)) pos++;
            pos++;
        }

        /// <summary>The groups of one object: from its 0 group up to the next 0 group.</summary>
        private List<Group> TakeObject()
        {
            List<Group> list = new List<Group>();
            list.Add(Current);
            pos++;
            while (!AtEnd && Current.Code != 0)
            {
                list.Add(Current);
                pos++;
            }
            return list;
        }

        private void ReadHeader()
        {
            string variable = null;
            while (!AtEnd && !Is(0, "ENDSEC"))
            {
                Group g = Current;
                if (g.Code == 9) variable = g.Value.Trim();
                else if (variable == "$ACADVER" && g.Code == 1) model.Version = VersionOf(g.Value.Trim());
                else if (variable == "$INSUNITS" && g.Code == 70) model.Header.InsUnits = (DrawingUnits)ToInt(g.Value);
                else if (variable == "$PSTYLEMODE" && g.Code == 290)
                    model.Header.PlotStyleMode = ToInt(g.Value) == 1 ? PlotStyleMode.ColorDependent : PlotStyleMode.UseNamedPlotStyleTables;
                pos++;
            }
            pos++;
        }

        private static DxfVersion VersionOf(string acadVer)
        {
            switch (acadVer)
            {
                case "AC1009": return DxfVersion.Dxf12;
                case "AC1012": return DxfVersion.Dxf13;
                case "AC1014": return DxfVersion.Dxf14;
                case "AC1015": return DxfVersion.Dxf15;
                case "AC1018": return DxfVersion.Dxf18;
                case "AC1021": return DxfVersion.Dxf21;
                case "AC1024": return DxfVersion.Dxf24;
                default: return string.CompareOrdinal(acadVer, "AC1027") >= 0 ? DxfVersion.Dxf27 : DxfVersion.Dxf15;
            }
        }

        private void ReadTables()
        {
            while (!AtEnd && !Is(0, "ENDSEC"))
            {
                if (Current.Code != 0)
                {
                    pos++;
                    continue;
                }
                string type = Current.Value.Trim();
                List<Group> g = TakeObject();
                // Only these four table types are read; DIMSTYLE, UCS, VIEW, APPID and
                // BLOCK_RECORD entries are passed over, while CadLib also loads tables such as
                // dimension styles into the model.
                if (type == "LAYER") ReadLayer(g);
                else if (type == "LTYPE") ReadLineType(g);
                else if (type == "STYLE") ReadStyle(g);
                else if (type == "VPORT") ReadVPort(g);
            }
            pos++;
        }

        private void ReadLayer(List<Group> g)
        {
            string name = Str(g, 2, "0");
            DxfLayer layer = model.GetOrAddLayer(name);
            int index = Int(g, 62, 7);
            layer.Enabled = index >= 0;
            layer.Color = ColorOf(g, Color.CreateFromColorIndex((short)System.Math.Abs(index)));
            int flags = Int(g, 70, 0);
            layer.Frozen = (flags & 1) != 0;
            layer.Locked = (flags & 4) != 0;
            layer.LineWeight = (short)Int(g, 370, -3);
            string lt = Str(g, 6, null);
            if (lt != null) layer.LineType = LineType(lt);
        }

        private void ReadLineType(List<Group> g)
        {
            string name = Str(g, 2, null);
            if (name == null) return;
            DxfLineType lt = model.LineTypes[name];
            if (lt == null)
            {
                lt = new DxfLineType(name);
                model.LineTypes.Add(lt);
            }
            else if (lt == DxfLineType.ByLayer || lt == DxfLineType.ByBlock || lt == DxfLineType.Continuous)
            {
                return;
            }
            lt.Description = Str(g, 3, null);
            lt.Elements.Clear();
            foreach (Group x in g)
            {
                if (x.Code == 49) lt.Elements.Add(new DxfLineType.Element(ToDouble(x.Value)));
            }
        }

        private void ReadStyle(List<Group> g)
        {
            string name = Str(g, 2, null);
            if (string.IsNullOrEmpty(name)) return;
            DxfTextStyle style = model.TextStyles[name];
            if (style == null)
            {
                style = new DxfTextStyle(name, Str(g, 3, string.Empty));
                model.TextStyles.Add(style);
            }
            style.FontFilename = Str(g, 3, string.Empty);
            style.BigFontFilename = Str(g, 4, null);
            style.Height = Dbl(g, 40, 0);
            style.WidthFactor = Dbl(g, 41, 1);
            style.ObliqueAngle = Dbl(g, 50, 0) * System.Math.PI / 180;
        }

        private void ReadVPort(List<Group> g)
        {
            string name = Str(g, 2, "*Active");
            DxfVPort vp = null;
            foreach (DxfVPort v in model.VPorts)
            {
                if (string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase)) vp = v;
            }
            if (vp == null)
            {
                vp = new DxfVPort(name);
                model.VPorts.Add(vp);
            }
            vp.Center = new Point2D(Dbl(g, 12, 0), Dbl(g, 22, 0));
            vp.Height = Dbl(g, 40, vp.Height);
            vp.AspectRatio = Dbl(g, 41, vp.AspectRatio);
        }

        private void ReadBlocks()
        {
            while (!AtEnd && !Is(0, "ENDSEC"))
            {
                if (Is(0, "BLOCK"))
                {
                    List<Group> g = TakeObject();
                    string name = Str(g, 2, string.Empty);
                    DxfBlock block = new DxfBlock(name);
                    block.BasePoint = P3(g, 10);
                    block.Handle = Handle(g);
                    ReadEntities(block.Entities, "ENDBLK");
                    if (!name.StartsWith("*Model_Space", StringComparison.OrdinalIgnoreCase) &&
                        !name.StartsWith("*Paper_Space", StringComparison.OrdinalIgnoreCase))
                    {
                        model.Blocks.Add(block);
                        blocksByName[name] = block;
                    }
                }
                else
                {
                    pos++;
                }
            }
            pos++;
        }

        private void ReadObjects()
        {
            while (!AtEnd && !Is(0, "ENDSEC"))
            {
                if (Is(0, "IMAGEDEF"))
                {
                    List<Group> g = TakeObject();
                    DxfImageDef def = new DxfImageDef(model);
                    def.Handle = Handle(g);
                    def.Filename = Str(g, 1, string.Empty);
                    def.Size = new Size2D(Dbl(g, 10, 0), Dbl(g, 20, 0));
                    def.DefaultPixelSize = new Size2D(Dbl(g, 11, 1), Dbl(g, 21, 1));
                    def.ImageIsLoaded = Int(g, 280, 0) == 1;
                    model.Images.Add(def);
                    imageDefsByHandle[Str(g, 5, string.Empty)] = def;
                }
                else
                {
                    // Every object other than IMAGEDEF is stepped over one group at a time, so
                    // dictionaries and layouts never reach the model, unlike CadLib, which reads
                    // them.
                    pos++;
                }
            }
            pos++;
        }

        /// <summary>Reads entities up to the marker (ENDSEC or ENDBLK) and steps over the marker object.</summary>
        private void ReadEntities(IList<DxfEntity> target, string marker)
        {
            while (!AtEnd && !Is(0, marker))
            {
                if (Current.Code != 0)
                {
                    pos++;
                    continue;
                }
                string type = Current.Value.Trim();
                List<Group> g = TakeObject();
                DxfEntity e = ReadEntity(type, g);
                if (e != null) target.Add(e);
            }
            if (!AtEnd) TakeObject();
        }

        private DxfEntity ReadEntity(string type, List<Group> g)
        {
            DxfEntity e;
            switch (type)
            {
                case "LINE":
                    e = new DxfLine(P3(g, 10), P3(g, 11));
                    break;
                case "CIRCLE":
                    e = new DxfCircle(P3(g, 10), Dbl(g, 40, 0));
                    break;
                case "ARC":
                    e = new DxfArc(P3(g, 10), Dbl(g, 40, 0), Dbl(g, 50, 0) * System.Math.PI / 180, Dbl(g, 51, 0) * System.Math.PI / 180);
                    break;
                case "ELLIPSE":
                {
                    DxfEllipse el = new DxfEllipse(P3(g, 10), V3(g, 11), Dbl(g, 40, 1));
                    el.StartParameter = Dbl(g, 41, 0);
                    el.EndParameter = Dbl(g, 42, 2 * System.Math.PI);
                    e = el;
                    break;
                }
                case "POINT":
                    e = new DxfPoint(P3(g, 10));
                    break;
                case "SOLID":
                    e = new DxfSolid(P3(g, 10), P3(g, 11), P3(g, 12), P3(g, 13));
                    break;
                case "3DFACE":
                {
                    Dxf3DFace face = new Dxf3DFace();
                    face.Points.AddRange(new[] { P3(g, 10), P3(g, 11), P3(g, 12), P3(g, 13) });
                    e = face;
                    break;
                }
                case "LWPOLYLINE":
                    e = ReadLwPolyline(g);
                    break;
                case "POLYLINE":
                    e = ReadPolyline(g);
                    break;
                case "SPLINE":
                    e = ReadSpline(g);
                    break;
                case "TEXT":
                    e = ReadText(new DxfText(), g, 73);
                    break;
                case "ATTDEF":
                {
                    DxfAttributeDefinition def = (DxfAttributeDefinition)ReadText(new DxfAttributeDefinition(), g, 74);
                    def.TagString = Str(g, 2, string.Empty);
                    def.Prompt = Str(g, 3, string.Empty);
                    int flags = Int(g, 70, 0);
                    def.Invisible = (flags & 1) != 0;
                    def.Constant = (flags & 2) != 0;
                    e = def;
                    break;
                }
                case "MTEXT":
                    e = ReadMText(g);
                    break;
                case "INSERT":
                    e = ReadInsert(g);
                    break;
                case "HATCH":
                    e = ReadHatch(g);
                    break;
                case "IMAGE":
                    e = ReadImage(g);
                    break;
                case "LEADER":
                {
                    DxfLeader leader = new DxfLeader();
                    leader.ArrowHeadEnabled = Int(g, 71, 1) == 1;
                    leader.Vertices.AddRange(P3List(g, 10));
                    e = leader;
                    break;
                }
                case "DIMENSION":
                    e = ReadDimension(g);
                    break;
                default:
                    // Any entity type without a case here gives null, and ReadEntities then leaves
                    // it out without an error, whereas CadLib reads many more entity types than
                    // these.
                    return null;
            }
            ReadCommon(e, g);
            return e;
        }

        private void ReadCommon(DxfEntity e, List<Group> g)
        {
            // Only the handle, layer, line type and colour are taken from the common groups;
            // CadLib's entities also get line weight, line type scale and extended data from the
            // file.
            e.Handle = Handle(g);
            e.Layer = model.GetOrAddLayer(Str(g, 8, "0"));
            string lt = Str(g, 6, null);
            if (lt != null) e.LineType = LineType(lt);
            e.Color = ColorOf(g, Color.CreateFromColorIndex((short)Int(g, 62, 256)));
        }

        private DxfLineType LineType(string name)
        {
            DxfLineType lt = model.LineTypes[name];
            if (lt == null)
            {
                lt = new DxfLineType(name);
                model.LineTypes.Add(lt);
            }
            return lt;
        }

        private static Color ColorOf(List<Group> g, Color indexed)
        {
            foreach (Group x in g)
            {
                if (x.Code == 420) return Color.CreateFromRgb(ToInt(x.Value));
            }
            return indexed;
        }

        private DxfEntity ReadLwPolyline(List<Group> g)
        {
            DxfLwPolyline pl = new DxfLwPolyline();
            pl.Closed = (Int(g, 70, 0) & 1) != 0;
            pl.ConstantWidth = Dbl(g, 43, 0);
            pl.Elevation = Dbl(g, 38, 0);
            pl.Thickness = Dbl(g, 39, 0);
            DxfLwPolyline.Vertex v = new DxfLwPolyline.Vertex();
            bool have = false;
            double x = 0;
            foreach (Group gr in g)
            {
                switch (gr.Code)
                {
                    case 10:
                        if (have) pl.Vertices.Add(v);
                        v = new DxfLwPolyline.Vertex();
                        have = true;
                        x = ToDouble(gr.Value);
                        break;
                    case 20:
                        v.Position = new Point2D(x, ToDouble(gr.Value));
                        break;
                    case 40:
                        v.StartWidth = ToDouble(gr.Value);
                        break;
                    case 41:
                        v.EndWidth = ToDouble(gr.Value);
                        break;
                    case 42:
                        v.Bulge = ToDouble(gr.Value);
                        break;
                }
            }
            if (have) pl.Vertices.Add(v);
            return pl;
        }

        private DxfEntity ReadPolyline(List<Group> g)
        {
            int flags = Int(g, 70, 0);
            List<List<Group>> vertices = new List<List<Group>>();
            while (!AtEnd && Is(0, "VERTEX")) vertices.Add(TakeObject());
            if (Is(0, "SEQEND")) TakeObject();

            if ((flags & 64) != 0)
            {
                DxfPolyfaceMesh mesh = new DxfPolyfaceMesh();
                foreach (List<Group> v in vertices)
                {
                    int vf = Int(v, 70, 0);
                    if ((vf & 64) != 0) mesh.Vertices.Add(P3(v, 10));
                    else
                    {
                        List<int> face = new List<int>();
                        foreach (int code in new[] { 71, 72, 73, 74 })
                        {
                            int index = Int(v, code, 0);
                            if (index != 0) face.Add(index);
                        }
                        mesh.Faces.Add(face.ToArray());
                    }
                }
                return mesh;
            }
            if ((flags & 16) != 0)
            {
                DxfPolygonMesh mesh = new DxfPolygonMesh();
                mesh.MVertexCount = Int(g, 71, 0);
                mesh.NVertexCount = Int(g, 72, 0);
                foreach (List<Group> v in vertices) mesh.Vertices.Add(P3(v, 10));
                return mesh;
            }
            if ((flags & 8) != 0)
            {
                DxfPolyline3D pl3 = (flags & 4) != 0 ? new DxfPolyline3DSpline() : new DxfPolyline3D();
                pl3.Closed = (flags & 1) != 0;
                foreach (List<Group> v in vertices)
                {
                    if ((Int(v, 70, 0) & 16) != 0) continue;
                    pl3.Vertices.Add(new DxfVertex3D(P3(v, 10)));
                }
                return pl3;
            }
            DxfPolyline2DBase pl = (flags & 4) != 0 ? new DxfPolyline2DSpline() : new DxfPolyline2D();
            pl.Closed = (flags & 1) != 0;
            pl.Elevation = Dbl(g, 30, 0);
            pl.Thickness = Dbl(g, 39, 0);
            pl.DefaultStartWidth = Dbl(g, 40, 0);
            pl.DefaultEndWidth = Dbl(g, 41, 0);
            foreach (List<Group> v in vertices)
            {
                DxfVertex2D vertex = new DxfVertex2D(Dbl(v, 10, 0), Dbl(v, 20, 0));
                vertex.Flags = (DxfVertexFlags)Int(v, 70, 0);
                if ((vertex.Flags & DxfVertexFlags.SplineControlPoint) != 0) continue;
                vertex.Bulge = Dbl(v, 42, 0);
                vertex.StartWidth = Dbl(v, 40, 0);
                vertex.EndWidth = Dbl(v, 41, 0);
                vertex.Handle = Handle(v);
                pl.Vertices.Add(vertex);
            }
            return pl;
        }

        private DxfEntity ReadSpline(List<Group> g)
        {
            DxfSpline s = new DxfSpline(Int(g, 71, 3));
            s.Closed = (Int(g, 70, 0) & 1) != 0;
            foreach (Group x in g)
            {
                if (x.Code == 40) s.Knots.Add(ToDouble(x.Value));
                else if (x.Code == 41) s.Weights.Add(ToDouble(x.Value));
            }
            s.ControlPoints.AddRange(P3List(g, 10));
            s.FitPoints.AddRange(P3List(g, 11));
            return s;
        }

        private DxfText ReadText(DxfText t, List<Group> g, int verticalCode)
        {
            t.AlignmentPoint1 = P3(g, 10);
            if (Has(g, 11)) t.AlignmentPoint2 = P3(g, 11);
            t.Height = Dbl(g, 40, 1);
            t.Text = TextValue(g);
            t.Rotation = Dbl(g, 50, 0) * System.Math.PI / 180;
            t.WidthFactor = Dbl(g, 41, 1);
            t.ObliqueAngle = Dbl(g, 51, 0) * System.Math.PI / 180;
            t.Style = Style(Str(g, 7, "Standard"));
            t.HorizontalAlignment = (TextHorizontalAlignment)Int(g, 72, 0);
            t.VerticalAlignment = (TextVerticalAlignment)Int(g, verticalCode, 0);
            return t;
        }

        private DxfTextStyle Style(string name)
        {
            DxfTextStyle style = model.TextStyles[name];
            if (style == null)
            {
                style = new DxfTextStyle(name, string.Empty);
                model.TextStyles.Add(style);
            }
            return style;
        }

        private static string TextValue(List<Group> g)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Group x in g)
            {
                if (x.Code == 3) sb.Append(x.Value);
            }
            sb.Append(Str(g, 1, string.Empty));
            return Unescape(sb.ToString());
        }

        private static string Unescape(string s)
        {
            return Regex.Replace(s, @"\\U\+([0-9A-Fa-f]{4})", m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString());
        }

        private DxfEntity ReadMText(List<Group> g)
        {
            DxfMText t = new DxfMText(TextValue(g), P3(g, 10), Dbl(g, 40, 1));
            t.ReferenceRectangleWidth = Dbl(g, 41, 0);
            t.AttachmentPoint = (AttachmentPoint)Int(g, 71, 1);
            t.Style = Style(Str(g, 7, "Standard"));
            t.LineSpacingFactor = Dbl(g, 44, 1);
            if (Has(g, 11)) t.XAxis = V3(g, 11);
            else if (Has(g, 50))
            {
                double a = Dbl(g, 50, 0) * System.Math.PI / 180;
                t.XAxis = new Vector3D(System.Math.Cos(a), System.Math.Sin(a), 0);
            }
            return t;
        }

        private DxfEntity ReadInsert(List<Group> g)
        {
            DxfInsert insert = new DxfInsert();
            insert.InsertionPoint = P3(g, 10);
            insert.ScaleFactor = new Vector3D(Dbl(g, 41, 1), Dbl(g, 42, 1), Dbl(g, 43, 1));
            insert.Rotation = Dbl(g, 50, 0) * System.Math.PI / 180;
            insert.ColumnCount = Int(g, 70, 1);
            insert.RowCount = Int(g, 71, 1);
            insert.ColumnSpacing = Dbl(g, 44, 0);
            insert.RowSpacing = Dbl(g, 45, 0);
            if (Has(g, 210)) insert.ZAxis = V3(g, 210);
            insertBlocks.Add(new KeyValuePair<DxfInsert, string>(insert, Str(g, 2, string.Empty)));
            if (Int(g, 66, 0) == 1)
            {
                while (!AtEnd && Is(0, "ATTRIB"))
                {
                    List<Group> ag = TakeObject();
                    DxfAttribute a = (DxfAttribute)ReadText(new DxfAttribute(), ag, 74);
                    a.TagString = Str(ag, 2, string.Empty);
                    a.Invisible = (Int(ag, 70, 0) & 1) != 0;
                    ReadCommon(a, ag);
                    insert.Attributes.Add(a);
                }
                if (Is(0, "SEQEND")) TakeObject();
            }
            return insert;
        }

        private DxfEntity ReadHatch(List<Group> g)
        {
            DxfHatch hatch = new DxfHatch();
            int i = 0;
            int pathCount = 0;
            for (; i < g.Count; i++)
            {
                if (g[i].Code == 91)
                {
                    pathCount = ToInt(g[i].Value);
                    i++;
                    break;
                }
            }
            for (int p = 0; p < pathCount && i < g.Count; p++)
            {
                while (i < g.Count && g[i].Code != 92) i++;
                if (i >= g.Count) break;
                DxfHatch.BoundaryPath path = new DxfHatch.BoundaryPath((BoundaryPathType)ToInt(g[i].Value));
                i++;
                if ((path.Type & BoundaryPathType.Polyline) != 0)
                {
                    bool hasBulge = Next(g, ref i, 72) == 1;
                    DxfHatch.BoundaryPath.Polyline pl = new DxfHatch.BoundaryPath.Polyline();
                    pl.Closed = Next(g, ref i, 73) == 1;
                    int count = (int)Next(g, ref i, 93);
                    for (int k = 0; k < count; k++)
                    {
                        double x = Next(g, ref i, 10), y = Next(g, ref i, 20);
                        double bulge = 0;
                        if (hasBulge && i < g.Count && g[i].Code == 42) bulge = Next(g, ref i, 42);
                        pl.Vertices.Add(new DxfHatch.BoundaryPath.Polyline.Vertex(new Point2D(x, y), bulge));
                    }
                    path.PolylineData = pl;
                }
                else
                {
                    int count = (int)Next(g, ref i, 93);
                    for (int k = 0; k < count; k++)
                    {
                        int edgeType = (int)Next(g, ref i, 72);
                        if (edgeType == 1)
                        {
                            Point2D a = new Point2D(Next(g, ref i, 10), Next(g, ref i, 20));
                            Point2D b = new Point2D(Next(g, ref i, 11), Next(g, ref i, 21));
                            path.Edges.Add(new DxfHatch.BoundaryPath.LineEdge(a, b));
                        }
                        else if (edgeType == 2)
                        {
                            DxfHatch.BoundaryPath.ArcEdge arc = new DxfHatch.BoundaryPath.ArcEdge();
                            arc.Center = new Point2D(Next(g, ref i, 10), Next(g, ref i, 20));
                            arc.Radius = Next(g, ref i, 40);
                            arc.StartAngle = Next(g, ref i, 50) * System.Math.PI / 180;
                            arc.EndAngle = Next(g, ref i, 51) * System.Math.PI / 180;
                            arc.CounterClockWise = Next(g, ref i, 73) == 1;
                            path.Edges.Add(arc);
                        }
                        else if (edgeType == 3)
                        {
                            DxfHatch.BoundaryPath.EllipseEdge el = new DxfHatch.BoundaryPath.EllipseEdge();
                            el.Center = new Point2D(Next(g, ref i, 10), Next(g, ref i, 20));
                            el.MajorAxisEndPoint = new Vector3D(Next(g, ref i, 11), Next(g, ref i, 21), 0);
                            el.MinorToMajorRatio = Next(g, ref i, 40);
                            el.StartAngle = Next(g, ref i, 50) * System.Math.PI / 180;
                            el.EndAngle = Next(g, ref i, 51) * System.Math.PI / 180;
                            el.CounterClockWise = Next(g, ref i, 73) == 1;
                            path.Edges.Add(el);
                        }
                        else
                        {
                            // Spline edges are skipped up to the next edge or path.
                            while (i < g.Count && g[i].Code != 72 && g[i].Code != 92 && g[i].Code != 97) i++;
                        }
                    }
                }
                hatch.BoundaryPaths.Add(path);
            }
            if (Int(g, 70, 1) == 0)
            {
                DxfPattern pattern = new DxfPattern(Str(g, 2, string.Empty));
                hatch.PatternAngle = Dbl(g, 52, 0) * System.Math.PI / 180;
                hatch.PatternScale = Dbl(g, 41, 1);
                DxfPattern.Line line = null;
                for (; i < g.Count; i++)
                {
                    Group x = g[i];
                    if (x.Code == 53)
                    {
                        line = new DxfPattern.Line();
                        line.Angle = ToDouble(x.Value) * System.Math.PI / 180;
                        pattern.Lines.Add(line);
                    }
                    else if (line != null && x.Code == 43) line.BasePoint = new Point2D(ToDouble(x.Value), line.BasePoint.Y);
                    else if (line != null && x.Code == 44) line.BasePoint = new Point2D(line.BasePoint.X, ToDouble(x.Value));
                    else if (line != null && x.Code == 45) line.Offset = new Vector3D(ToDouble(x.Value), line.Offset.Y, 0);
                    else if (line != null && x.Code == 46) line.Offset = new Vector3D(line.Offset.X, ToDouble(x.Value), 0);
                    else if (line != null && x.Code == 49) line.DashLengths.Add(ToDouble(x.Value));
                }
                hatch.Pattern = pattern;
            }
            return hatch;
        }

        /// <summary>Value of the group at i if it has the code (then i moves on), else 0.</summary>
        private static double Next(List<Group> g, ref int i, int code)
        {
            if (i < g.Count && g[i].Code == code)
            {
                double v = ToDouble(g[i].Value);
                i++;
                return v;
            }
            return 0;
        }

        private DxfEntity ReadImage(List<Group> g)
        {
            DxfImage image = new DxfImage();
            image.InsertionPoint = P3(g, 10);
            image.XAxis = V3(g, 11);
            image.YAxis = V3(g, 12);
            image.Size = new Size2D(Dbl(g, 13, 0), Dbl(g, 23, 0));
            image.ImageDisplayFlags = (ImageDisplayFlags)Int(g, 70, 3);
            image.Brightness = (short)Int(g, 281, 50);
            image.Contrast = (short)Int(g, 282, 50);
            image.Fade = (short)Int(g, 283, 0);
            List<double> xs = new List<double>(), ys = new List<double>();
            foreach (Group x in g)
            {
                if (x.Code == 14) xs.Add(ToDouble(x.Value));
                else if (x.Code == 24) ys.Add(ToDouble(x.Value));
            }
            for (int k = 0; k < xs.Count && k < ys.Count; k++) image.BoundaryVertices.Add(new Point2D(xs[k], ys[k]));
            string defHandle = Str(g, 340, null);
            if (defHandle != null) imageDefRefs.Add(new KeyValuePair<DxfImage, string>(image, defHandle));
            return image;
        }

        private DxfEntity ReadDimension(List<Group> g)
        {
            DxfDimension dim;
            switch (Int(g, 70, 0) & 7)
            {
                case 0: dim = new DxfDimension.Linear { Rotation = Dbl(g, 50, 0) * System.Math.PI / 180 }; break;
                case 1: dim = new DxfDimension.Aligned(); break;
                case 2: dim = new DxfDimension.Angular4Point(); break;
                case 3: dim = new DxfDimension.Diametric(); break;
                case 4: dim = new DxfDimension.Radial(); break;
                case 5: dim = new DxfDimension.Angular3Point(); break;
                default: dim = new DxfDimension.Ordinate(); break;
            }
            foreach (Group x in g)
            {
                if (x.Code == 100 && x.Value.Trim() == "AcDbArcDimension") dim = new DxfDimension.Arc();
            }
            dim.DefinitionPoint = P3(g, 10);
            dim.TextMiddlePoint = P3(g, 11);
            dim.Text = Str(g, 1, null);
            DxfDimension.Aligned aligned = dim as DxfDimension.Aligned;
            if (aligned != null)
            {
                aligned.ExtensionLine1StartPoint = P3(g, 13);
                aligned.ExtensionLine2StartPoint = P3(g, 14);
            }
            dimensionBlocks.Add(new KeyValuePair<DxfDimension, string>(dim, Str(g, 2, string.Empty)));
            return dim;
        }

        private void Resolve()
        {
            foreach (KeyValuePair<DxfInsert, string> pair in insertBlocks)
            {
                DxfBlock block;
                if (blocksByName.TryGetValue(pair.Value, out block)) pair.Key.Block = block;
            }
            foreach (KeyValuePair<DxfDimension, string> pair in dimensionBlocks)
            {
                DxfBlock block;
                if (blocksByName.TryGetValue(pair.Value, out block)) pair.Key.Block = block;
            }
            foreach (KeyValuePair<DxfImage, string> pair in imageDefRefs)
            {
                DxfImageDef def;
                if (imageDefsByHandle.TryGetValue(pair.Value, out def)) pair.Key.ImageDef = def;
            }
        }

        private static bool Has(List<Group> g, int code)
        {
            foreach (Group x in g)
            {
                if (x.Code == code) return true;
            }
            return false;
        }

        private static string Str(List<Group> g, int code, string fallback)
        {
            foreach (Group x in g)
            {
                if (x.Code == code) return x.Value;
            }
            return fallback;
        }

        private static double Dbl(List<Group> g, int code, double fallback)
        {
            string s = Str(g, code, null);
            return s == null ? fallback : ToDouble(s);
        }

        private static int Int(List<Group> g, int code, int fallback)
        {
            string s = Str(g, code, null);
            return s == null ? fallback : ToInt(s);
        }

        private static ulong Handle(List<Group> g)
        {
            string s = Str(g, 5, null) ?? Str(g, 105, null);
            ulong h;
            return s != null && ulong.TryParse(s.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out h) ? h : 0;
        }

        private static Point3D P3(List<Group> g, int code)
        {
            return new Point3D(Dbl(g, code, 0), Dbl(g, code + 10, 0), Dbl(g, code + 20, 0));
        }

        private static Vector3D V3(List<Group> g, int code)
        {
            return new Vector3D(Dbl(g, code, 0), Dbl(g, code + 10, 0), Dbl(g, code + 20, 0));
        }

        /// <summary>All points given by repeated x/y/z groups of the code.</summary>
        private static List<Point3D> P3List(List<Group> g, int code)
        {
            List<Point3D> list = new List<Point3D>();
            for (int i = 0; i < g.Count; i++)
            {
                if (g[i].Code != code) continue;
                double x = ToDouble(g[i].Value), y = 0, z = 0;
                if (i + 1 < g.Count && g[i + 1].Code == code + 10) y = ToDouble(g[i + 1].Value);
                if (i + 2 < g.Count && g[i + 2].Code == code + 20) z = ToDouble(g[i + 2].Value);
                list.Add(new Point3D(x, y, z));
            }
            return list;
        }

        private static double ToDouble(string s)
        {
            double d;
            return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        private static int ToInt(string s)
        {
            int i;
            if (int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
            return (int)ToDouble(s);
        }
    }

    public static class DwgReader
    {
        /// <summary>DWG is a closed binary format; this stand-in cannot read it.</summary>
        public static DxfModel Read(string filename)
        {
            throw new NotSupportedException("DWG files are not supported here (WW.Cad stand-in); open a DXF file instead.");
        }

        /// <summary>
        /// Like the file overload, this always throws without reading the stream, whereas CadLib's
        /// DwgReader loads DWG data into a DxfModel.
        /// </summary>
        public static DxfModel Read(Stream stream)
        {
            throw new NotSupportedException("DWG files are not supported here (WW.Cad stand-in); open a DXF file instead.");
        }
    }
}

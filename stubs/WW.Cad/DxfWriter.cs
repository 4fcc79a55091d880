// Stand-in for WW.Cad.IO of WoutWare CadLib (not the real library): writes a model as an ASCII
// DXF file (R2000 layout or later), written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;
using WW.Math;

namespace WW.Cad.IO
{
    public class DxfWriter
    {
        private readonly TextWriter w;
        private readonly DxfModel model;
        private readonly bool unicodeEscapes;
        private ulong nextHandle = 0x100;
        private readonly Dictionary<object, ulong> handles = new Dictionary<object, ulong>();
        private readonly List<DxfLineType> lineTypes = new List<DxfLineType>();
        private readonly List<DxfLayer> layers = new List<DxfLayer>();
        private readonly List<DxfTextStyle> styles = new List<DxfTextStyle>();
        private readonly List<DxfBlock> blocks = new List<DxfBlock>();
        private readonly List<DxfImageDef> imageDefs = new List<DxfImageDef>();

        private DxfWriter(TextWriter writer, DxfModel model)
        {
            w = writer;
            this.model = model;
            unicodeEscapes = model.Version < DxfVersion.Dxf21;
        }

        public static void Write(string filename, DxfModel model)
        {
            Write(filename, model, false);
        }

        public static void Write(string filename, DxfModel model, bool binary)
        {
            using (FileStream stream = File.Create(filename))
            {
                Write(stream, model, binary);
            }
        }

        /// <summary>Writes the model as DXF text; binary DXF is not supported.</summary>
        public static void Write(Stream stream, DxfModel model, bool binary)
        {
            if (model == null) throw new ArgumentNullException("model");
            // Asking for binary output throws here, unlike CadLib, whose DxfWriter writes binary
            // DXF when this flag is true.
            if (binary)
                throw new NotSupportedException("Binary DXF is not supported by this WW.Cad stand-in; write ASCII DXF instead.");
            Encoding encoding = model.Version >= DxfVersion.Dxf21 ? new UTF8Encoding(false) : Encoding.ASCII;
            StreamWriter sw = new StreamWriter(stream, encoding);
            sw.NewLine = "\r\n";
            new DxfWriter(sw, model).WriteModel();
            sw.Flush();
        }

        private static string AcadVersionString(DxfVersion version)
        {
            if (version >= DxfVersion.Dxf27) return "AC1027";
            if (version >= DxfVersion.Dxf24) return "AC1024";
            if (version >= DxfVersion.Dxf21) return "AC1021";
            if (version >= DxfVersion.Dxf18) return "AC1018";
            return "AC1015";
        }

        private void WriteModel()
        {
            Collect();
            WriteHeader();
            WriteClasses();
            WriteTables();
            WriteBlocks();
            Section("ENTITIES");
            foreach (DxfEntity e in model.Entities)
                WriteEntity(e, BlockRecordHandle("*Model_Space"));
            Pair(0, "ENDSEC");
            WriteObjects();
            Pair(0, "EOF");
        }

        private void Collect()
        {
            foreach (DxfLineType lt in model.LineTypes) AddUnique(lineTypes, lt);
            foreach (DxfLayer l in model.Layers) AddUnique(layers, l);
            foreach (DxfTextStyle s in model.TextStyles) AddUnique(styles, s);
            foreach (DxfBlock b in model.Blocks) AddUnique(blocks, b);
            foreach (DxfImageDef d in model.Images) AddUnique(imageDefs, d);
            if (!ContainsName(layers, "0")) layers.Insert(0, new DxfLayer("0"));
            foreach (DxfEntity e in model.Entities) CollectEntity(e, 0);
            for (int i = 0; i < blocks.Count; i++)
            {
                foreach (DxfEntity e in blocks[i].Entities) CollectEntity(e, 0);
            }
            foreach (DxfLayer l in layers) AddUnique(lineTypes, l.LineType ?? DxfLineType.Continuous);
            foreach (string name in new[] { "ByBlock", "ByLayer", "Continuous" })
            {
                if (!ContainsName(lineTypes, name)) lineTypes.Insert(0, new DxfLineType(name));
            }
            if (!ContainsName(styles, "Standard")) styles.Insert(0, new DxfTextStyle("Standard", "txt"));
        }

        private void CollectEntity(DxfEntity e, int depth)
        {
            if (e == null || depth > 32) return;
            if (e.Layer != null && !ContainsName(layers, e.Layer.Name)) layers.Add(e.Layer);
            if (!ContainsName(lineTypes, e.LineType.Name)) lineTypes.Add(e.LineType);
            DxfText text = e as DxfText;
            if (text != null && text.Style != null && !ContainsName(styles, text.Style.Name)) styles.Add(text.Style);
            DxfMText mtext = e as DxfMText;
            if (mtext != null && mtext.Style != null && !ContainsName(styles, mtext.Style.Name)) styles.Add(mtext.Style);
            DxfImage image = e as DxfImage;
            if (image != null && image.ImageDef != null) AddUnique(imageDefs, image.ImageDef);
            DxfInsert insert = e as DxfInsert;
            if (insert != null)
            {
                foreach (DxfAttribute a in insert.Attributes) CollectEntity(a, depth + 1);
                if (insert.Block != null && !blocks.Contains(insert.Block))
                {
                    if (string.IsNullOrEmpty(insert.Block.Name)) insert.Block.Name = "*U" + blocks.Count;
                    blocks.Add(insert.Block);
                    foreach (DxfEntity child in insert.Block.Entities) CollectEntity(child, depth + 1);
                }
            }
            DxfDimension dim = e as DxfDimension;
            if (dim != null && dim.Block != null && !blocks.Contains(dim.Block))
            {
                if (string.IsNullOrEmpty(dim.Block.Name)) dim.Block.Name = "*D" + blocks.Count;
                blocks.Add(dim.Block);
                foreach (DxfEntity child in dim.Block.Entities) CollectEntity(child, depth + 1);
            }
        }

        private static void AddUnique<T>(List<T> list, T item) where T : class
        {
            if (item != null && !list.Contains(item)) list.Add(item);
        }

        private static bool ContainsName<T>(List<T> list, string name) where T : INamedObject
        {
            foreach (T item in list)
            {
                if (string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        private ulong HandleOf(object o)
        {
            ulong h;
            if (handles.TryGetValue(o, out h)) return h;
            DxfHandledObject ho = o as DxfHandledObject;
            h = nextHandle++;
            if (ho != null) ho.Handle = h;
            handles.Add(o, h);
            return h;
        }

        private ulong BlockRecordHandle(string name)
        {
            return HandleOf("BLOCK_RECORD:" + name.ToUpperInvariant());
        }

        private void Pair(int code, string value)
        {
            w.WriteLine(code.ToString(CultureInfo.InvariantCulture).PadLeft(3));
            w.WriteLine(value);
        }

        private void Pair(int code, int value) { Pair(code, value.ToString(CultureInfo.InvariantCulture)); }

        private void Pair(int code, double value) { Pair(code, value.ToString("0.0###############", CultureInfo.InvariantCulture)); }

        private void Text(int code, string value)
        {
            value = value ?? string.Empty;
            if (unicodeEscapes)
            {
                StringBuilder sb = new StringBuilder();
                foreach (char c in value)
                {
                    if (c > 126) sb.Append("\\U+").Append(((int)c).ToString("X4"));
                    else sb.Append(c);
                }
                value = sb.ToString();
            }
            value = value.Replace("\r\n", "\\P").Replace("\n", "\\P").Replace("\r", string.Empty);
            // Group values are limited to 255 characters: long text goes in leading code-3 chunks.
            if (code == 1 && value.Length > 250)
            {
                int i = 0;
                for (; value.Length - i > 250; i += 250) Pair(3, value.Substring(i, 250));
                value = value.Substring(i);
            }
            Pair(code, value);
        }

        private void Hex(int code, ulong handle) { Pair(code, handle.ToString("X")); }

        private void Point(int code, Point3D p)
        {
            Pair(code, p.X);
            Pair(code + 10, p.Y);
            Pair(code + 20, p.Z);
        }

        private void Point(int code, Vector3D v) { Point(code, new Point3D(v.X, v.Y, v.Z)); }

        private void Point2(int code, Point2D p)
        {
            Pair(code, p.X);
            Pair(code + 10, p.Y);
        }

        private void Section(string name)
        {
            Pair(0, "SECTION");
            Pair(2, name);
        }

        private void WriteHeader()
        {
            Section("HEADER");
            Pair(9, "$ACADVER");
            Pair(1, AcadVersionString(model.Version));
            Pair(9, "$DWGCODEPAGE");
            Pair(3, "ANSI_1252");
            Pair(9, "$INSUNITS");
            Pair(70, (int)model.Header.InsUnits);
            Pair(9, "$PSTYLEMODE");
            Pair(290, model.Header.PlotStyleMode == PlotStyleMode.ColorDependent ? 1 : 0);
            Pair(9, "$HANDSEED");
            Pair(5, "FFFFF");
            Pair(0, "ENDSEC");
        }

        private void WriteClasses()
        {
            Section("CLASSES");
            if (imageDefs.Count > 0)
            {
                WriteClass("IMAGEDEF", "AcDbRasterImageDef", 0, false);
                WriteClass("IMAGE", "AcDbRasterImage", 127, true);
            }
            Pair(0, "ENDSEC");
        }

        private void WriteClass(string dxfName, string cppName, int flags, bool isEntity)
        {
            Pair(0, "CLASS");
            Pair(1, dxfName);
            Pair(2, cppName);
            Pair(3, "ISM");
            Pair(90, flags);
            Pair(280, 0);
            Pair(281, isEntity ? 1 : 0);
        }

        private ulong BeginTable(string name, int count)
        {
            ulong h = HandleOf("TABLE:" + name);
            Pair(0, "TABLE");
            Pair(2, name);
            Hex(5, h);
            Hex(330, 0);
            Pair(100, "AcDbSymbolTable");
            Pair(70, count);
            return h;
        }

        private void TableRecord(string type, object owner, ulong table, string subclass)
        {
            Pair(0, type);
            Hex(5, HandleOf(owner));
            Hex(330, table);
            Pair(100, "AcDbSymbolTableRecord");
            Pair(100, subclass);
        }

        private void WriteTables()
        {
            Section("TABLES");

            ulong t = BeginTable("VPORT", model.VPorts.Count);
            foreach (DxfVPort vp in model.VPorts)
            {
                TableRecord("VPORT", vp, t, "AcDbViewportTableRecord");
                Pair(2, vp.Name);
                Pair(70, 0);
                Point2(10, new Point2D(0, 0));
                Point2(11, new Point2D(1, 1));
                Point2(12, vp.Center);
                Pair(40, vp.Height);
                Pair(41, vp.AspectRatio);
            }
            Pair(0, "ENDTAB");

            t = BeginTable("LTYPE", lineTypes.Count);
            foreach (DxfLineType lt in lineTypes)
            {
                TableRecord("LTYPE", lt, t, "AcDbLinetypeTableRecord");
                Pair(2, lt.Name);
                Pair(70, 0);
                Text(3, lt.Description ?? (lt.Elements.Count == 0 ? "Solid line" : string.Empty));
                Pair(72, 65);
                Pair(73, lt.Elements.Count);
                Pair(40, lt.PatternLength);
                foreach (DxfLineType.Element e in lt.Elements)
                {
                    Pair(49, e.Length);
                    Pair(74, 0);
                }
            }
            Pair(0, "ENDTAB");

            t = BeginTable("LAYER", layers.Count);
            foreach (DxfLayer l in layers)
            {
                TableRecord("LAYER", l, t, "AcDbLayerTableRecord");
                Text(2, l.Name);
                Pair(70, (l.Frozen ? 1 : 0) | (l.Locked ? 4 : 0));
                WriteColor(l.Color, l.Enabled ? 1 : -1);
                Text(6, (l.LineType ?? DxfLineType.Continuous).Name);
                Pair(370, l.LineWeight);
                Hex(390, HandleOf("PLACEHOLDER:Normal"));
            }
            Pair(0, "ENDTAB");

            t = BeginTable("STYLE", styles.Count);
            foreach (DxfTextStyle s in styles)
            {
                TableRecord("STYLE", s, t, "AcDbTextStyleTableRecord");
                Text(2, s.Name);
                Pair(70, 0);
                Pair(40, s.Height);
                Pair(41, s.WidthFactor);
                Pair(50, s.ObliqueAngle * 180 / System.Math.PI);
                Pair(71, 0);
                Pair(42, 2.5);
                Text(3, s.FontFilename ?? string.Empty);
                Text(4, s.BigFontFilename ?? string.Empty);
            }
            Pair(0, "ENDTAB");

            BeginTable("VIEW", 0);
            Pair(0, "ENDTAB");
            BeginTable("UCS", 0);
            Pair(0, "ENDTAB");

            t = BeginTable("APPID", 1);
            TableRecord("APPID", "APPID:ACAD", t, "AcDbRegAppTableRecord");
            Pair(2, "ACAD");
            Pair(70, 0);
            Pair(0, "ENDTAB");

            t = BeginTable("DIMSTYLE", 1);
            Pair(100, "AcDbDimStyleTable");
            Pair(0, "DIMSTYLE");
            Pair(105, HandleOf("DIMSTYLE:Standard").ToString("X"));
            Hex(330, t);
            Pair(100, "AcDbSymbolTableRecord");
            Pair(100, "AcDbDimStyleTableRecord");
            Pair(2, "Standard");
            Pair(70, 0);
            Pair(0, "ENDTAB");

            List<string> recordNames = new List<string> { "*Model_Space", "*Paper_Space" };
            foreach (DxfBlock b in blocks) recordNames.Add(b.Name);
            t = BeginTable("BLOCK_RECORD", recordNames.Count);
            foreach (string name in recordNames)
            {
                Pair(0, "BLOCK_RECORD");
                Hex(5, BlockRecordHandle(name));
                Hex(330, t);
                Pair(100, "AcDbSymbolTableRecord");
                Pair(100, "AcDbBlockTableRecord");
                Text(2, name);
            }
            Pair(0, "ENDTAB");

            Pair(0, "ENDSEC");
        }

        private void WriteBlocks()
        {
            Section("BLOCKS");
            WriteBlock("*Model_Space", Point3D.Zero, null, new DxfEntity[0]);
            WriteBlock("*Paper_Space", Point3D.Zero, null, new DxfEntity[0]);
            foreach (DxfBlock b in blocks)
                WriteBlock(b.Name, b.BasePoint, b, b.Entities);
            Pair(0, "ENDSEC");
        }

        private void WriteBlock(string name, Point3D basePoint, DxfBlock block, IEnumerable<DxfEntity> entities)
        {
            ulong record = BlockRecordHandle(name);
            Pair(0, "BLOCK");
            Hex(5, block != null ? HandleOf(block) : HandleOf("BLOCK:" + name));
            Hex(330, record);
            Pair(100, "AcDbEntity");
            Text(8, "0");
            Pair(100, "AcDbBlockBegin");
            Text(2, name);
            int flags = name.StartsWith("*") ? 1 : 0;
            foreach (DxfEntity e in entities)
            {
                if (e is DxfAttributeDefinition) flags |= 2;
            }
            Pair(70, flags);
            Point(10, basePoint);
            Text(3, name);
            Pair(1, string.Empty);
            foreach (DxfEntity e in entities)
                WriteEntity(e, record);
            Pair(0, "ENDBLK");
            Hex(5, HandleOf("ENDBLK:" + name));
            Hex(330, record);
            Pair(100, "AcDbEntity");
            Text(8, "0");
            Pair(100, "AcDbBlockEnd");
        }

        private void WriteColor(Color color, int sign)
        {
            switch (color.ColorType)
            {
                case ColorType.ByLayer:
                    Pair(62, 256);
                    break;
                case ColorType.ByBlock:
                    Pair(62, 0);
                    break;
                case ColorType.ByColor:
                    Pair(62, sign * DxfIndexedColorSet.AcadClassicIndexedColors.GetNearestIndex(
                        (byte)(color.Data >> 16), (byte)(color.Data >> 8), (byte)color.Data));
                    Pair(420, color.Data);
                    break;
                default:
                    Pair(62, sign * color.ColorIndex);
                    break;
            }
        }

        private void EntityHeader(DxfEntity e, string dxfName, ulong owner, string subclass)
        {
            Pair(0, dxfName);
            Hex(5, HandleOf(e));
            Hex(330, owner);
            Pair(100, "AcDbEntity");
            Text(8, e.Layer != null ? e.Layer.Name : "0");
            if (!string.Equals(e.LineType.Name, "ByLayer", StringComparison.OrdinalIgnoreCase))
                Text(6, e.LineType.Name);
            if (e.Color.ColorType != ColorType.ByLayer)
                WriteColor(e.Color, 1);
            if (subclass != null)
                Pair(100, subclass);
        }

        private void WriteEntity(DxfEntity e, ulong owner)
        {
            if (e == null) return;
            // Entities of any type not matched below are skipped without an error in this stub,
            // whereas CadLib writes the other entity types its model supports.
            if (e is DxfLine) WriteLine((DxfLine)e, owner);
            else if (e is DxfCircle) WriteCircle((DxfCircle)e, owner);
            else if (e is DxfArc) WriteArc((DxfArc)e, owner);
            else if (e is DxfEllipse) WriteEllipse((DxfEllipse)e, owner);
            else if (e is DxfPoint) WritePoint((DxfPoint)e, owner);
            else if (e is DxfSolid) WriteSolid((DxfSolid)e, owner);
            else if (e is DxfLwPolyline) WriteLwPolyline((DxfLwPolyline)e, owner);
            else if (e is DxfPolyline2DBase) WritePolyline2D((DxfPolyline2DBase)e, owner);
            else if (e is DxfSpline) WriteSpline((DxfSpline)e, owner);
            else if (e is DxfAttributeDefinition) WriteText((DxfText)e, owner, "ATTDEF");
            else if (e is DxfAttribute) WriteText((DxfText)e, owner, "ATTRIB");
            else if (e is DxfText) WriteText((DxfText)e, owner, "TEXT");
            else if (e is DxfMText) WriteMText((DxfMText)e, owner);
            else if (e is DxfInsert) WriteInsert((DxfInsert)e, owner);
            else if (e is DxfHatch) WriteHatch((DxfHatch)e, owner);
            else if (e is DxfImage && !(e is DxfWipeout)) WriteImage((DxfImage)e, owner);
            // Other entity types are not written by this stand-in.
        }

        private void WriteLine(DxfLine e, ulong owner)
        {
            EntityHeader(e, "LINE", owner, "AcDbLine");
            Point(10, e.Start);
            Point(11, e.End);
        }

        private void WriteCircle(DxfCircle e, ulong owner)
        {
            EntityHeader(e, "CIRCLE", owner, "AcDbCircle");
            Point(10, e.Center);
            Pair(40, e.Radius);
        }

        private void WriteArc(DxfArc e, ulong owner)
        {
            EntityHeader(e, "ARC", owner, "AcDbCircle");
            Point(10, e.Center);
            Pair(40, e.Radius);
            Pair(100, "AcDbArc");
            Pair(50, e.StartAngle * 180 / System.Math.PI);
            Pair(51, e.EndAngle * 180 / System.Math.PI);
        }

        private void WriteEllipse(DxfEllipse e, ulong owner)
        {
            EntityHeader(e, "ELLIPSE", owner, "AcDbEllipse");
            Point(10, e.Center);
            Point(11, e.MajorAxisEndPoint);
            Pair(40, e.MinorToMajorRatio);
            Pair(41, e.StartParameter);
            Pair(42, e.EndParameter);
        }

        private void WritePoint(DxfPoint e, ulong owner)
        {
            EntityHeader(e, "POINT", owner, "AcDbPoint");
            Point(10, e.Position);
        }

        private void WriteSolid(DxfSolid e, ulong owner)
        {
            EntityHeader(e, "SOLID", owner, "AcDbTrace");
            for (int i = 0; i < 4; i++)
            {
                Point3D p = e.Points.Count == 0 ? Point3D.Zero : e.Points[System.Math.Min(i, e.Points.Count - 1)];
                Point(10 + i, p);
            }
        }

        private void WriteLwPolyline(DxfLwPolyline e, ulong owner)
        {
            EntityHeader(e, "LWPOLYLINE", owner, "AcDbPolyline");
            Pair(90, e.Vertices.Count);
            Pair(70, e.Closed ? 1 : 0);
            Pair(43, e.ConstantWidth);
            if (e.Elevation != 0) Pair(38, e.Elevation);
            if (e.Thickness != 0) Pair(39, e.Thickness);
            foreach (DxfLwPolyline.Vertex v in e.Vertices)
            {
                Point2(10, v.Position);
                if (v.StartWidth != 0) Pair(40, v.StartWidth);
                if (v.EndWidth != 0) Pair(41, v.EndWidth);
                if (v.Bulge != 0) Pair(42, v.Bulge);
            }
        }

        private void WritePolyline2D(DxfPolyline2DBase e, ulong owner)
        {
            EntityHeader(e, "POLYLINE", owner, "AcDb2dPolyline");
            Pair(66, 1);
            Point(10, new Point3D(0, 0, e.Elevation));
            if (e.Thickness != 0) Pair(39, e.Thickness);
            Pair(70, e.Closed ? 1 : 0);
            if (e.DefaultStartWidth != 0) Pair(40, e.DefaultStartWidth);
            if (e.DefaultEndWidth != 0) Pair(41, e.DefaultEndWidth);
            foreach (DxfVertex2D v in e.Vertices)
            {
                if (v.Layer == null) v.Layer = e.Layer;
                EntityHeader(v, "VERTEX", HandleOf(e), "AcDbVertex");
                Pair(100, "AcDb2dVertex");
                Point(10, new Point3D(v.X, v.Y, e.Elevation));
                if (v.StartWidth != 0) Pair(40, v.StartWidth);
                if (v.EndWidth != 0) Pair(41, v.EndWidth);
                if (v.Bulge != 0) Pair(42, v.Bulge);
                Pair(70, (int)v.Flags);
            }
            SequenceEnd(e, HandleOf(e));
        }

        private void SequenceEnd(DxfEntity parent, ulong owner)
        {
            Pair(0, "SEQEND");
            Hex(5, HandleOf(new object()));
            Hex(330, owner);
            Pair(100, "AcDbEntity");
            Text(8, parent.Layer != null ? parent.Layer.Name : "0");
        }

        private void WriteSpline(DxfSpline e, ulong owner)
        {
            EntityHeader(e, "SPLINE", owner, "AcDbSpline");
            List<double> knots = e.Knots;
            if (e.ControlPoints.Count > 0 && knots.Count != e.ControlPoints.Count + e.Degree + 1)
                knots = new List<double>(BSplineD.CreateDefaultKnotValues(e.Degree, e.ControlPoints.Count, e.Closed));
            bool rational = e.Weights.Count == e.ControlPoints.Count && e.Weights.Count > 0;
            Pair(70, (e.Closed ? 1 : 0) | (e.Closed ? 2 : 0) | (rational ? 4 : 0) | 8);
            Pair(71, e.Degree);
            Pair(72, knots.Count);
            Pair(73, e.ControlPoints.Count);
            Pair(74, e.FitPoints.Count);
            foreach (double k in knots) Pair(40, k);
            if (rational)
            {
                foreach (double wt in e.Weights) Pair(41, wt);
            }
            foreach (Point3D p in e.ControlPoints) Point(10, p);
            foreach (Point3D p in e.FitPoints) Point(11, p);
        }

        private void WriteText(DxfText e, ulong owner, string dxfName)
        {
            EntityHeader(e, dxfName, owner, "AcDbText");
            Point(10, e.AlignmentPoint1);
            Pair(40, e.Height);
            Text(1, e.Text);
            if (e.Rotation != 0) Pair(50, e.Rotation * 180 / System.Math.PI);
            if (e.WidthFactor != 1) Pair(41, e.WidthFactor);
            if (e.ObliqueAngle != 0) Pair(51, e.ObliqueAngle * 180 / System.Math.PI);
            Text(7, e.Style != null ? e.Style.Name : "Standard");
            if (e.HorizontalAlignment != TextHorizontalAlignment.Left) Pair(72, (int)e.HorizontalAlignment);
            if (e.AlignmentPoint2.HasValue) Point(11, e.AlignmentPoint2.Value);
            DxfAttributeDefinition def = e as DxfAttributeDefinition;
            DxfAttribute att = e as DxfAttribute;
            if (def != null)
            {
                Pair(100, "AcDbAttributeDefinition");
                Text(3, def.Prompt ?? string.Empty);
                Text(2, def.TagString ?? string.Empty);
                Pair(70, (def.Invisible ? 1 : 0) | (def.Constant ? 2 : 0));
                if (e.VerticalAlignment != TextVerticalAlignment.Baseline) Pair(74, (int)e.VerticalAlignment);
            }
            else if (att != null)
            {
                Pair(100, "AcDbAttribute");
                Text(2, att.TagString ?? string.Empty);
                Pair(70, att.Invisible ? 1 : 0);
                if (e.VerticalAlignment != TextVerticalAlignment.Baseline) Pair(74, (int)e.VerticalAlignment);
            }
            else
            {
                Pair(100, "AcDbText");
                if (e.VerticalAlignment != TextVerticalAlignment.Baseline) Pair(73, (int)e.VerticalAlignment);
            }
        }

        private void WriteMText(DxfMText e, ulong owner)
        {
            EntityHeader(e, "MTEXT", owner, "AcDbMText");
            Point(10, e.InsertionPoint);
            Pair(40, e.Height);
            Pair(41, e.ReferenceRectangleWidth);
            Pair(71, (int)e.AttachmentPoint);
            Pair(72, 1);
            Text(1, e.Text);
            Text(7, e.Style != null ? e.Style.Name : "Standard");
            Point(11, e.XAxis);
            Pair(44, e.LineSpacingFactor);
        }

        private void WriteInsert(DxfInsert e, ulong owner)
        {
            EntityHeader(e, "INSERT", owner, "AcDbBlockReference");
            if (e.Attributes.Count > 0) Pair(66, 1);
            Text(2, e.Block != null ? e.Block.Name : string.Empty);
            Point(10, e.InsertionPoint);
            Pair(41, e.ScaleFactor.X);
            Pair(42, e.ScaleFactor.Y);
            Pair(43, e.ScaleFactor.Z);
            if (e.Rotation != 0) Pair(50, e.Rotation * 180 / System.Math.PI);
            if (e.ColumnCount > 1) Pair(70, e.ColumnCount);
            if (e.RowCount > 1) Pair(71, e.RowCount);
            if (e.ColumnSpacing != 0) Pair(44, e.ColumnSpacing);
            if (e.RowSpacing != 0) Pair(45, e.RowSpacing);
            if (e.ZAxis.X != 0 || e.ZAxis.Y != 0 || e.ZAxis.Z != 1) Point(210, e.ZAxis);
            if (e.Attributes.Count > 0)
            {
                foreach (DxfAttribute a in e.Attributes)
                {
                    if (a.Layer == null) a.Layer = e.Layer;
                    WriteText(a, HandleOf(e), "ATTRIB");
                }
                SequenceEnd(e, HandleOf(e));
            }
        }

        private void WriteHatch(DxfHatch e, ulong owner)
        {
            EntityHeader(e, "HATCH", owner, "AcDbHatch");
            Point(10, Point3D.Zero);
            Point(210, Vector3D.ZAxis);
            Pair(2, e.Pattern != null && !string.IsNullOrEmpty(e.Pattern.Name) ? e.Pattern.Name : "SOLID");
            Pair(70, e.Pattern == null ? 1 : 0);
            Pair(71, 0);
            Pair(91, e.BoundaryPaths.Count);
            foreach (DxfHatch.BoundaryPath path in e.BoundaryPaths)
            {
                BoundaryPathType type = path.Type;
                if (path.PolylineData != null) type |= BoundaryPathType.Polyline;
                else type &= ~BoundaryPathType.Polyline;
                Pair(92, (int)type);
                if (path.PolylineData != null)
                {
                    bool hasBulge = false;
                    foreach (DxfHatch.BoundaryPath.Polyline.Vertex v in path.PolylineData.Vertices)
                        hasBulge |= v.Bulge != 0;
                    Pair(72, hasBulge ? 1 : 0);
                    Pair(73, path.PolylineData.Closed ? 1 : 0);
                    Pair(93, path.PolylineData.Vertices.Count);
                    foreach (DxfHatch.BoundaryPath.Polyline.Vertex v in path.PolylineData.Vertices)
                    {
                        Point2(10, v.Position);
                        if (hasBulge) Pair(42, v.Bulge);
                    }
                }
                else
                {
                    Pair(93, path.Edges.Count);
                    foreach (DxfHatch.BoundaryPath.Edge edge in path.Edges)
                        WriteEdge(edge);
                }
                Pair(97, 0);
            }
            Pair(75, 0);
            Pair(76, 1);
            if (e.Pattern != null)
            {
                Pair(52, e.PatternAngle * 180 / System.Math.PI);
                Pair(41, e.PatternScale);
                Pair(77, 0);
                Pair(78, e.Pattern.Lines.Count);
                foreach (DxfPattern.Line line in e.Pattern.Lines)
                {
                    Pair(53, line.Angle * 180 / System.Math.PI);
                    Point2(43, line.BasePoint);
                    Pair(45, line.Offset.X);
                    Pair(46, line.Offset.Y);
                    Pair(79, line.DashLengths.Count);
                    foreach (double d in line.DashLengths) Pair(49, d);
                }
            }
            Pair(98, 0);
        }

        private void WriteEdge(DxfHatch.BoundaryPath.Edge edge)
        {
            DxfHatch.BoundaryPath.LineEdge le = edge as DxfHatch.BoundaryPath.LineEdge;
            DxfHatch.BoundaryPath.ArcEdge ae = edge as DxfHatch.BoundaryPath.ArcEdge;
            DxfHatch.BoundaryPath.EllipseEdge ee = edge as DxfHatch.BoundaryPath.EllipseEdge;
            if (le != null)
            {
                Pair(72, 1);
                Point2(10, le.Start);
                Point2(11, le.End);
            }
            else if (ae != null)
            {
                Pair(72, 2);
                Point2(10, ae.Center);
                Pair(40, ae.Radius);
                Pair(50, ae.StartAngle * 180 / System.Math.PI);
                Pair(51, ae.EndAngle * 180 / System.Math.PI);
                Pair(73, ae.CounterClockWise ? 1 : 0);
            }
            else if (ee != null)
            {
                Pair(72, 3);
                Point2(10, ee.Center);
                Point2(11, new Point2D(ee.MajorAxisEndPoint.X, ee.MajorAxisEndPoint.Y));
                Pair(40, ee.MinorToMajorRatio);
                Pair(50, ee.StartAngle * 180 / System.Math.PI);
                Pair(51, ee.EndAngle * 180 / System.Math.PI);
                Pair(73, ee.CounterClockWise ? 1 : 0);
            }
        }

        private void WriteImage(DxfImage e, ulong owner)
        {
            EntityHeader(e, "IMAGE", owner, "AcDbRasterImage");
            Pair(90, 0);
            Point(10, e.InsertionPoint);
            Point(11, e.XAxis);
            Point(12, e.YAxis);
            Size2D size = e.Size;
            if ((size.X == 0 || size.Y == 0) && e.ImageDef != null) size = e.ImageDef.Size;
            Point2(13, new Point2D(size.X, size.Y));
            if (e.ImageDef != null) Hex(340, HandleOf(e.ImageDef));
            Pair(70, (int)e.ImageDisplayFlags);
            Pair(280, 0);
            Pair(281, e.Brightness);
            Pair(282, e.Contrast);
            Pair(283, e.Fade);
            if (e.BoundaryVertices.Count >= 2)
            {
                Pair(71, e.BoundaryVertices.Count == 2 ? 1 : 2);
                Pair(91, e.BoundaryVertices.Count);
                foreach (Point2D p in e.BoundaryVertices) Point2(14, p);
            }
        }

        private void WriteObjects()
        {
            Section("OBJECTS");
            ulong root = HandleOf("DICTIONARY:ROOT");
            ulong groups = HandleOf("DICTIONARY:ACAD_GROUP");
            ulong imageDict = HandleOf("DICTIONARY:ACAD_IMAGE_DICT");
            Pair(0, "DICTIONARY");
            Hex(5, root);
            Hex(330, 0);
            Pair(100, "AcDbDictionary");
            Pair(281, 1);
            Pair(3, "ACAD_GROUP");
            Hex(350, groups);
            if (imageDefs.Count > 0)
            {
                Pair(3, "ACAD_IMAGE_DICT");
                Hex(350, imageDict);
            }
            Pair(0, "DICTIONARY");
            Hex(5, groups);
            Hex(330, root);
            Pair(100, "AcDbDictionary");
            Pair(281, 1);
            if (imageDefs.Count > 0)
            {
                Pair(0, "DICTIONARY");
                Hex(5, imageDict);
                Hex(330, root);
                Pair(100, "AcDbDictionary");
                Pair(281, 1);
                for (int i = 0; i < imageDefs.Count; i++)
                {
                    string name = Path.GetFileNameWithoutExtension(imageDefs[i].Filename ?? ("IMAGE" + i));
                    Text(3, name + "_" + i);
                    Hex(350, HandleOf(imageDefs[i]));
                }
                foreach (DxfImageDef d in imageDefs)
                {
                    Pair(0, "IMAGEDEF");
                    Hex(5, HandleOf(d));
                    Hex(330, imageDict);
                    Pair(100, "AcDbRasterImageDef");
                    Pair(90, 0);
                    Text(1, d.Filename ?? string.Empty);
                    Point2(10, new Point2D(d.Size.X, d.Size.Y));
                    Point2(11, new Point2D(d.DefaultPixelSize.X, d.DefaultPixelSize.Y));
                    Pair(280, 1);
                    Pair(281, 0);
                }
            }
            Pair(0, "ENDSEC");
        }
    }

    /// <summary>
    /// Both overloads always throw in this stub, unlike CadLib, whose DwgWriter writes the model as
    /// a DWG file.
    /// </summary>
    public static class DwgWriter
    {
        /// <summary>DWG is a closed binary format; this stand-in cannot write it.</summary>
        public static void Write(string filename, DxfModel model)
        {
            throw new NotSupportedException("DWG files are not supported here (WW.Cad stand-in); save the drawing as DXF instead.");
        }

        public static void Write(Stream stream, DxfModel model)
        {
            throw new NotSupportedException("DWG files are not supported here (WW.Cad stand-in); save the drawing as DXF instead.");
        }
    }
}

// Stand-in for WW.Cad.Model of WoutWare CadLib (not the real library): the drawing model, its
// header, colours and collections, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Objects;
using WW.Cad.Model.Tables;

namespace WW.Cad.Model
{
    /// <summary>
    /// Holds a drawing model for DXF output: its version, plot-style and unit settings, colours,
    /// named tables and entities. The 256-entry index palette is built once when the type loads,
    /// from ten fixed colours, 240 generated hue and brightness steps and six greys.
    /// GetNearestIndex searches that palette by squared RGB distance and returns the first closest
    /// entry from 1 to 255. Color and EntityColor keep a colour type plus one integer, either an
    /// index or packed RGB, and turn it into ARGB through a palette; any colour that is neither
    /// indexed nor true RGB comes out as entry 7. DxfNamedCollection finds items by a linear,
    /// case-insensitive name search and gives null when no name matches. DxfModel starts with
    /// AutoCad2000, colour-dependent plot styles, millimetres, layer "0", three line types, the
    /// "Standard" text style and one "*Active" viewport, and GetOrAddLayer adds missing layers on
    /// first use.
    /// </summary>
    public enum DxfVersion
    {
        Dxf12 = 12,
        Dxf13 = 13,
        Dxf14 = 14,
        Dxf15 = 15,
        Dxf18 = 18,
        Dxf21 = 21,
        Dxf24 = 24,
        Dxf27 = 27,
        AutoCad12 = Dxf12,
        AutoCad13 = Dxf13,
        AutoCad14 = Dxf14,
        AutoCad2000 = Dxf15,
        AutoCAD2000 = Dxf15,
        AutoCad2004 = Dxf18,
        AutoCad2007 = Dxf21,
        AutoCad2010 = Dxf24,
        AutoCad2013 = Dxf27,
        AutoCad2014 = Dxf27
    }

    public enum PlotStyleMode
    {
        UseNamedPlotStyleTables = 0,
        ColorDependent = 1,
        Use_StyleID = 0
    }

    public enum DrawingUnits
    {
        Unitless = 0,
        Inches = 1,
        Feet = 2,
        Miles = 3,
        Millimeters = 4,
        Millimeter = 4,
        Centimeters = 5,
        Meters = 6
    }

    public enum ColorType
    {
        ByLayer,
        ByBlock,
        ByColor,
        ByColorIndex,
        None
    }

    /// <summary>The 256 AutoCAD colour indices as ARGB values.</summary>
    public sealed class DxfIndexedColorSet
    {
        private readonly int[] argb;

        private DxfIndexedColorSet(int[] argb)
        {
            this.argb = argb;
        }

        public static readonly DxfIndexedColorSet AcadClassicIndexedColors = new DxfIndexedColorSet(BuildClassic());

        public int this[int index]
        {
            get { return argb[index & 0xFF]; }
        }

        /// <summary>Index of the palette entry nearest to the given RGB value (1..255).</summary>
        public short GetNearestIndex(byte r, byte g, byte b)
        {
            int best = 7;
            long bestDist = long.MaxValue;
            for (int i = 1; i < 256; i++)
            {
                int c = argb[i];
                long dr = ((c >> 16) & 0xFF) - r, dg = ((c >> 8) & 0xFF) - g, db = (c & 0xFF) - b;
                long d = dr * dr + dg * dg + db * db;
                if (d < bestDist)
                {
                    bestDist = d;
                    best = i;
                }
            }
            return (short)best;
        }

        // Indices 1-9 are fixed colours, 10-249 are 24 hues in steps of 15 degrees with five
        // brightness levels each in a full and a half saturated variant, 250-255 are greys.
        private static int[] BuildClassic()
        {
            int[] t = new int[256];
            int[][] fixedColors =
            {
                new[] { 0, 0, 0 }, new[] { 255, 0, 0 }, new[] { 255, 255, 0 }, new[] { 0, 255, 0 },
                new[] { 0, 255, 255 }, new[] { 0, 0, 255 }, new[] { 255, 0, 255 }, new[] { 255, 255, 255 },
                new[] { 128, 128, 128 }, new[] { 192, 192, 192 }
            };
            for (int i = 0; i < 10; i++)
                t[i] = Pack(fixedColors[i][0], fixedColors[i][1], fixedColors[i][2]);
            double[] values = { 255, 204, 153, 127, 76 };
            for (int i = 10; i < 250; i++)
            {
                double hue = (i / 10 - 1) * 15.0;
                int j = i % 10;
                double v = values[j / 2];
                double s = (j % 2 == 0) ? 1.0 : 0.5;
                t[i] = FromHsv(hue, s, v);
            }
            int[] greys = { 51, 91, 132, 173, 214, 255 };
            for (int i = 0; i < 6; i++)
                t[250 + i] = Pack(greys[i], greys[i], greys[i]);
            return t;
        }

        private static int FromHsv(double h, double s, double v)
        {
            double c = v * s;
            double hp = h / 60.0;
            double x = c * (1 - System.Math.Abs(hp % 2 - 1));
            double r = 0, g = 0, b = 0;
            if (hp < 1) { r = c; g = x; }
            else if (hp < 2) { r = x; g = c; }
            else if (hp < 3) { g = c; b = x; }
            else if (hp < 4) { g = x; b = c; }
            else if (hp < 5) { r = x; b = c; }
            else { r = c; b = x; }
            double m = v - c;
            return Pack((int)(r + m), (int)(g + m), (int)(b + m));
        }

        private static int Pack(int r, int g, int b)
        {
            return unchecked((int)0xFF000000) | (r << 16) | (g << 8) | b;
        }
    }

    /// <summary>A colour as stored in DXF: by layer, by block, an index (1..255) or true RGB.</summary>
    public struct Color
    {
        private readonly ColorType colorType;
        private readonly int data;

        private Color(ColorType colorType, int data)
        {
            this.colorType = colorType;
            this.data = data;
        }

        public static readonly Color ByLayer = new Color(ColorType.ByLayer, 256);
        public static readonly Color ByBlock = new Color(ColorType.ByBlock, 0);

        public ColorType ColorType { get { return colorType; } }
        public short ColorIndex { get { return colorType == ColorType.ByColorIndex ? (short)data : (short)-1; } }
        public int Data { get { return data; } }

        public static Color CreateFromColorIndex(short index)
        {
            if (index == 0) return ByBlock;
            if (index == 256) return ByLayer;
            return new Color(ColorType.ByColorIndex, index);
        }

        public static Color CreateFromRgb(byte r, byte g, byte b)
        {
            return new Color(ColorType.ByColor, (r << 16) | (g << 8) | b);
        }

        public static Color CreateFromRgb(int rgb)
        {
            return new Color(ColorType.ByColor, rgb & 0xFFFFFF);
        }

        /// <summary>ARGB of this colour; by-layer and by-block colours give white (index 7).</summary>
        public int ToArgb(DxfIndexedColorSet colors)
        {
            switch (colorType)
            {
                case ColorType.ByColor: return unchecked((int)0xFF000000) | data;
                case ColorType.ByColorIndex: return colors[data];
                default: return colors[7];
            }
        }

        public System.Drawing.Color ToSystemDrawingColor()
        {
            return System.Drawing.Color.FromArgb(ToArgb(DxfIndexedColorSet.AcadClassicIndexedColors));
        }

        public System.Drawing.Color ToSystemDrawingColor(DxfIndexedColorSet colors)
        {
            return System.Drawing.Color.FromArgb(ToArgb(colors));
        }

        public static bool operator ==(Color a, Color b) { return a.colorType == b.colorType && a.data == b.data; }
        public static bool operator !=(Color a, Color b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Color && this == (Color)obj; }
        public override int GetHashCode() { return ((int)colorType << 24) ^ data; }
        public override string ToString() { return colorType + ":" + data; }
    }

    /// <summary>The colour of an entity; same values as <see cref="Color"/>.</summary>
    public struct EntityColor
    {
        private readonly Color color;

        private EntityColor(Color color)
        {
            this.color = color;
        }

        public static readonly EntityColor ByLayer = new EntityColor(Color.ByLayer);
        public static readonly EntityColor ByBlock = new EntityColor(Color.ByBlock);

        public ColorType ColorType { get { return color.ColorType; } }
        public short ColorIndex { get { return color.ColorIndex; } }
        public int Data { get { return color.Data; } }

        /// <summary>Red, green and blue of the colour (an indexed colour through the default palette).</summary>
        public byte R { get { return color.ToSystemDrawingColor().R; } }
        public byte G { get { return color.ToSystemDrawingColor().G; } }
        public byte B { get { return color.ToSystemDrawingColor().B; } }

        public static EntityColor CreateFromColorIndex(short index)
        {
            return new EntityColor(Color.CreateFromColorIndex(index));
        }

        public static EntityColor CreateFromColorIndex(ColorType colorType, short index)
        {
            if (colorType == ColorType.ByLayer) return ByLayer;
            if (colorType == ColorType.ByBlock) return ByBlock;
            return new EntityColor(Color.CreateFromColorIndex(index));
        }

        public static EntityColor CreateFromRgb(byte r, byte g, byte b)
        {
            return new EntityColor(Color.CreateFromRgb(r, g, b));
        }

        public static EntityColor CreateFromRgb(int rgb)
        {
            return new EntityColor(Color.CreateFromRgb(rgb));
        }

        public int ToArgb(DxfIndexedColorSet colors)
        {
            return color.ToArgb(colors);
        }

        public System.Drawing.Color ToSystemDrawingColor()
        {
            return color.ToSystemDrawingColor();
        }

        public Color ToColor()
        {
            return color;
        }

        public static implicit operator Color(EntityColor c) { return c.color; }
        public static implicit operator EntityColor(Color c) { return new EntityColor(c); }
        public static bool operator ==(EntityColor a, EntityColor b) { return a.color == b.color; }
        public static bool operator !=(EntityColor a, EntityColor b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is EntityColor && this == (EntityColor)obj; }
        public override int GetHashCode() { return color.GetHashCode(); }
        public override string ToString() { return color.ToString(); }
    }

    /// <summary>An object of the drawing with a handle (0 until the model is written or read).</summary>
    public abstract class DxfHandledObject
    {
        public ulong Handle { get; set; }
    }

    /// <summary>A list that keeps its items in order and finds them by name as well.</summary>
    public class DxfNamedCollection<T> : Collection<T> where T : class, INamedObject
    {
        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                {
                    if (string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase))
                        return item;
                }
                return null;
            }
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }

        public bool TryGetValue(string name, out T value)
        {
            value = this[name];
            return value != null;
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
                Add(item);
        }
    }

    public interface INamedObject
    {
        string Name { get; }
    }

    public class DxfHeader
    {
        public DxfVersion AcadVersion { get; set; }
        public PlotStyleMode PlotStyleMode { get; set; }
        public DrawingUnits InsUnits { get; set; }
        public WW.Math.Point3D ExtMin { get; set; }
        public WW.Math.Point3D ExtMax { get; set; }
    }

    public class DxfModel : IDisposable
    {
        private readonly DxfEntityCollection entities;
        private readonly DxfNamedCollection<DxfBlock> blocks = new DxfNamedCollection<DxfBlock>();
        private readonly DxfNamedCollection<DxfLayer> layers = new DxfNamedCollection<DxfLayer>();
        private readonly DxfNamedCollection<DxfTextStyle> textStyles = new DxfNamedCollection<DxfTextStyle>();
        private readonly DxfNamedCollection<DxfLineType> lineTypes = new DxfNamedCollection<DxfLineType>();
        private readonly List<DxfVPort> vports = new List<DxfVPort>();
        private readonly List<DxfImageDef> images = new List<DxfImageDef>();
        private readonly DxfHeader header = new DxfHeader();

        public DxfModel() : this(DxfVersion.AutoCad2000)
        {
        }

        public DxfModel(DxfVersion version)
        {
            header.AcadVersion = version;
            header.PlotStyleMode = PlotStyleMode.ColorDependent;
            header.InsUnits = DrawingUnits.Millimeters;
            entities = new DxfEntityCollection(this);
            layers.Add(new DxfLayer("0"));
            lineTypes.Add(DxfLineType.ByLayer);
            lineTypes.Add(DxfLineType.ByBlock);
            lineTypes.Add(DxfLineType.Continuous);
            textStyles.Add(new DxfTextStyle("Standard", "txt"));
            vports.Add(new DxfVPort("*Active"));
        }

        public DxfVersion Version
        {
            get { return header.AcadVersion; }
            set { header.AcadVersion = value; }
        }

        public string Filename { get; set; }
        public DxfHeader Header { get { return header; } }
        public DxfEntityCollection Entities { get { return entities; } }
        public DxfNamedCollection<DxfBlock> Blocks { get { return blocks; } }
        public DxfNamedCollection<DxfLayer> Layers { get { return layers; } }
        public DxfNamedCollection<DxfTextStyle> TextStyles { get { return textStyles; } }
        public DxfNamedCollection<DxfLineType> LineTypes { get { return lineTypes; } }
        public List<DxfVPort> VPorts { get { return vports; } }
        public List<DxfImageDef> Images { get { return images; } }

        public DxfLayer ZeroLayer { get { return layers["0"]; } }

        /// <summary>The "Standard" text style, added again if it was removed.</summary>
        public DxfTextStyle DefaultTextStyle
        {
            get
            {
                DxfTextStyle style = textStyles["Standard"];
                if (style == null)
                {
                    style = new DxfTextStyle("Standard", "txt");
                    textStyles.Add(style);
                }
                return style;
            }
        }

        /// <summary>Gives the layer of that name, adding it to the model if it is not there yet.</summary>
        public DxfLayer GetOrAddLayer(string name)
        {
            if (string.IsNullOrEmpty(name)) name = "0";
            DxfLayer layer = layers[name];
            if (layer == null)
            {
                layer = new DxfLayer(name);
                layers.Add(layer);
            }
            return layer;
        }

        public void Dispose()
        {
            entities.Clear();
            blocks.Clear();
        }
    }
}

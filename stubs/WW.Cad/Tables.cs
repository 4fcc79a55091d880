// Stand-in for WW.Cad.Model.Tables and WW.Cad.Model.Objects of WoutWare CadLib (not the real
// library): layers, text styles, line types, blocks, viewports, image definitions and
// multileader content, written from the calls this project makes.
using System.Collections.Generic;
using WW.Cad.Model.Entities;
using WW.Math;

namespace WW.Cad.Model.Tables
{
    public class DxfLayer : DxfHandledObject, INamedObject
    {
        /// <summary>A layer without a name yet; the caller sets <see cref="Name"/>.</summary>
        public DxfLayer() : this(null)
        {
        }

        public DxfLayer(string name)
        {
            Name = name;
            Color = Color.CreateFromColorIndex(7);
            LineType = DxfLineType.Continuous;
            LineWeight = -3;
        }

        public string Name { get; set; }
        public Color Color { get; set; }
        public DxfLineType LineType { get; set; }
        /// <summary>Line weight in 1/100 mm; -3 is the default weight.</summary>
        public short LineWeight { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Frozen { get; set; }
        public bool Locked { get; set; }
    }

    public class DxfLineType : DxfHandledObject, INamedObject
    {
        public class Element
        {
            public Element()
            {
            }

            public Element(double length)
            {
                Length = length;
            }

            /// <summary>Dash length; negative for a gap, 0 for a dot.</summary>
            public double Length { get; set; }
        }

        private readonly List<Element> elements = new List<Element>();

        public DxfLineType(string name)
        {
            Name = name;
        }

        public DxfLineType(string name, params double[] lengths) : this(name)
        {
            foreach (double length in lengths)
                elements.Add(new Element(length));
        }

        public static readonly DxfLineType ByLayer = new DxfLineType("ByLayer");
        public static readonly DxfLineType ByBlock = new DxfLineType("ByBlock");
        public static readonly DxfLineType Continuous = new DxfLineType("Continuous");

        public string Name { get; set; }
        public string Description { get; set; }
        public List<Element> Elements { get { return elements; } }

        public double PatternLength
        {
            get
            {
                double sum = 0;
                foreach (Element e in elements)
                    sum += System.Math.Abs(e.Length);
                return sum;
            }
        }
    }

    public class DxfTextStyle : DxfHandledObject, INamedObject
    {
        /// <summary>A style without a font file yet; the caller sets <see cref="FontFilename"/>.</summary>
        public DxfTextStyle(string name) : this(name, null)
        {
        }

        public DxfTextStyle(string name, string fontFilename)
        {
            Name = name;
            FontFilename = fontFilename;
            WidthFactor = 1;
        }

        public string Name { get; set; }
        public string FontFilename { get; set; }
        public string BigFontFilename { get; set; }
        public double Height { get; set; }
        public double WidthFactor { get; set; }
        public double ObliqueAngle { get; set; }

        /// <summary>The installed font family named by the font file (without extension), or the generic sans serif family.</summary>
        public System.Drawing.FontFamily FontFamily
        {
            get
            {
                string name = System.IO.Path.GetFileNameWithoutExtension(FontFilename ?? string.Empty);
                foreach (System.Drawing.FontFamily family in System.Drawing.FontFamily.Families)
                {
                    if (string.Equals(family.Name, name, System.StringComparison.OrdinalIgnoreCase))
                        return family;
                }
                return System.Drawing.FontFamily.GenericSansSerif;
            }
        }
    }

    public class DxfBlock : DxfHandledObject, INamedObject
    {
        private readonly DxfEntityCollection entities = new DxfEntityCollection();

        public DxfBlock()
        {
        }

        public DxfBlock(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public Point3D BasePoint { get; set; }
        public DxfEntityCollection Entities { get { return entities; } }
        public DxfLayer Layer { get; set; }
    }

    public class DxfVPort : DxfHandledObject, INamedObject
    {
        public DxfVPort(string name)
        {
            Name = name;
            Height = 100;
            AspectRatio = 1.5;
            Center = new Point2D(0, 0);
        }

        public string Name { get; set; }
        public Point2D Center { get; set; }
        public double Height { get; set; }
        public double AspectRatio { get; set; }
    }

    public class DxfMLineStyle : DxfHandledObject, INamedObject
    {
        public class Element
        {
            public Element()
            {
            }

            public Element(double offset)
            {
                Offset = offset;
            }

            public double Offset { get; set; }
            public Color Color { get; set; }
        }

        private readonly List<Element> elements = new List<Element>();

        public DxfMLineStyle(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public List<Element> Elements { get { return elements; } }
    }
}

namespace WW.Cad.Model.Objects
{
    public class DxfImageDef : DxfHandledObject
    {
        public DxfImageDef()
        {
            DefaultPixelSize = new Size2D(1, 1);
        }

        public DxfImageDef(DxfModel model) : this()
        {
            Model = model;
        }

        public DxfModel Model { get; private set; }
        /// <summary>Path of the image file.</summary>
        public string Filename { get; set; }
        /// <summary>Size of a pixel in drawing units.</summary>
        public Size2D DefaultPixelSize { get; set; }
        /// <summary>Image size in pixels.</summary>
        public Size2D Size { get; set; }
        public bool ImageIsLoaded { get; set; }
    }
}

namespace WW.Cad.Model.Objects.MLeader
{
    public enum TextAttachment
    {
        TopOfTopLine = 0,
        MiddleOfTop = 1,
        Middle = 2,
        MiddleOfBottom = 3,
        BottomOfBottomLine = 4,
        BottomLine = 5,
        BottomOfTopLineUnderlineBottomLine = 6,
        BottomOfTopLineUnderlineTopLine = 7,
        BottomOfTopLineUnderlineAll = 8,
        CenterOfText = 9,
        CenterOfTextOverline = 10,
        BottomOfTopLine = 11,
        TopAndBottomLineDistributed = 12
    }

    public abstract class Content
    {
        /// <summary>Where the content sits.</summary>
        public WW.Math.Point3D Location { get; set; }
    }

    public class ContentText : Content
    {
        public ContentText()
        {
            TextColor = Color.ByBlock;
            LineSpacingFactor = 1;
        }

        public WW.Cad.Model.Tables.DxfTextStyle TextStyle { get; set; }
        public string TextLabel { get; set; }
        public Color TextColor { get; set; }
        public double LineSpacingFactor { get; set; }
    }
}

namespace WW.Cad.Base
{
    /// <summary>Named by a using alias in the callers; no members are used.</summary>
    public static class DxfConstantValue
    {
    }
}

namespace WW
{
    internal static class NamespacePlaceholder
    {
    }
}

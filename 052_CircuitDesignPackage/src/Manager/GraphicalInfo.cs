/*
 * Captures drawing attributes (stroke colour, fill colour, thickness or text height, dash style
 * and font) from a CAD figure so they can be stored and compared apart from the figure. The figure
 * constructor branches on the figure's runtime type, and only the text branches build a FontInfo
 * from the figure. FontInfo holds family, style, colour, height and a scale taken from application
 * settings. Both classes have an Equals overload that compares only some of their fields.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using CADSystemAPI;
using ZenbeNex;
using MsgPack.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace CircuitDesignPackage.Manager
{
    public class GraphicalInfo
    {
        public Color Color { get; set; }

        public Color FillColor { get; set; }

        public float Height { get; set; }

        public DashStyle Dashstyle { get; set; }

        public FontInfo Font { get; set; }

        public GraphicalInfo()
        {
            Color = Color.Empty;
            FillColor = Color.Empty;
            Height = 0.0f;
            Dashstyle = DashStyle.Solid;
            Font = new FontInfo();
        }

        /// <summary>
        /// A null figure returns before any assignment, so every property keeps its type default
        /// (Font included).
        /// </summary>
        public GraphicalInfo(IFigure fig)
        {
            if (fig == null) return;

            Dashstyle = DashStyle.Solid;

            // A compound figure takes its stroke from its first child only, so it must have at
            // least one child figure.
            if (fig is CompoundFigure)
            {
                IFigure f = (fig as CompoundFigure).Figures[0];
                Color = f.StrokeColor;
                Height = f.StrokeThickness;
                Dashstyle = f.StrokeDashStyle;
            }
            else if (fig is BackFillTextFigure)
            {
                BackFillTextFigure f = fig as BackFillTextFigure;
                Color = f.FillColor;
                Height = (float)f.Height;
                Font = new FontInfo(f.FontFamilyName, f.FontStyle, f.Height, f.FillColor);
                // SetFont is called with the figure's own family and style, re-applying its
                // current font.
                f.SetFont(f.FontFamilyName, f.FontStyle);
            }
            else if (fig is TextFigure)
            {
                TextFigure f = fig as TextFigure;
                Color = f.FillColor;
                Height = (float)f.Height;
                Font = new FontInfo(f.FontFamilyName, f.FontStyle, f.Height, f.FillColor);
                f.SetFont(f.FontFamilyName, f.FontStyle);
            }
            else
            {
                Color = fig.StrokeColor;

                // Only these four filled shapes set FillColor; any other shape keeps the default
                // empty colour.
                if (fig is FillRectFigure) FillColor = (fig as FillRectFigure).FillColor;
                if (fig is FillCircleFigure) FillColor = (fig as FillCircleFigure).FillColor;
                if (fig is FillEllipseFigure) FillColor = (fig as FillEllipseFigure).FillColor;
                if (fig is FillPolylineFigure) FillColor = (fig as FillPolylineFigure).FillColor;

                Height = fig.StrokeThickness;
                Dashstyle = fig.StrokeDashStyle;
            }
        }

        public GraphicalInfo(GraphicalInfo p)
        {
            Color = p.Color;
            FillColor = p.FillColor;
            Height = p.Height;
            Dashstyle = p.Dashstyle;

            // FontInfo's copy constructor falls back to its defaults when p.Font is null.
            Font = new FontInfo(p.Font);
        }

        /// <summary>
        /// Colours are compared by ARGB value, so Color.Red equals Color.FromArgb(255, 255, 0, 0)
        /// even though only one is a named colour. Font is not compared. A null gi throws.
        /// </summary>
        public bool Equals(GraphicalInfo gi)
        {
            if (Color.ToArgb() != gi.Color.ToArgb())
                return false;
            if (FillColor.ToArgb() != gi.FillColor.ToArgb())
                return false;
            if (Height != gi.Height)
                return false;
            if (Dashstyle != gi.Dashstyle)
                return false;

            return true;
        }
    }

    public class FontInfo
    {
        public Color Color { get; set; }

        public string FontFamily { get; set; }

        public FontStyle FontStyle { get; set; }

        public double Scale { get; set; }

        public double Height { get; set; }

        /// <summary>
        /// Defaults are cyan Arial Regular with height 0. Scale comes from
        /// CircuitAppSettings.TextScale at construction time.
        /// </summary>
        public FontInfo()
        {
            Color = Color.Cyan;
            FontFamily = "Arial";
            FontStyle = FontStyle.Regular;
            Scale = CircuitAppSettings.TextScale;
            Height = 0.0;
        }

        /// <summary>
        /// Chaining to this() means a null fi yields the default font instead of throwing.
        /// </summary>
        public FontInfo(FontInfo fi)
            : this()
        {
            if (fi != null)
            {
                this.Color = fi.Color;
                this.FontFamily = fi.FontFamily;
                this.FontStyle = fi.FontStyle;
                this.Scale = fi.Scale;
                this.Height = fi.Height;
            }
        }

        /// <summary>
        /// Scale is not a parameter and keeps the settings default.
        /// </summary>
        public FontInfo(string font, FontStyle fs, double h, Color color)
            : this()
        {
            Color = color;
            FontFamily = font;
            FontStyle = fs;
            Height = h;
        }

        /// <summary>
        /// Only family and style are compared, so fonts that differ in colour, scale or height
        /// still count as equal.
        /// </summary>
        public bool Equals(FontInfo fi)
        {
            if (FontFamily != fi.FontFamily)
                return false;
            if (FontStyle != fi.FontStyle)
                return false;

            return true;
        }

        /// <summary>
        /// True only when Height is strictly positive; zero or a negative height counts as absent.
        /// </summary>
        public bool ExistHeight
        {
            get
            {
                if (Height > 0.0)
                    return true;

                return false;
            }
        }
    }
}

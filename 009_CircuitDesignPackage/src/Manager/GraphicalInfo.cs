/*
 * Captures a figure's drawing attributes (stroke color, fill color, a height, dash style and font)
 * so they can be copied and compared apart from the figure. The parameterless constructor gives
 * empty colors, zero height, solid dashes and a default font. The figure constructor reads a
 * ZenbeNex figure by its kind, and Equals compares everything except the font.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

namespace CircuitDesignPackage.Manager
{
    public class GraphicalInfo
    {
        Color _color;
        public Color Color { get { return _color; } set { _color = value; } }
        Color _fillColor;
        public Color FillColor { get { return _fillColor; } set { _fillColor = value; } }
        float _height;
        public float Height { get { return _height; } set { _height = value; } }
        DashStyle _dashStyle;
        public DashStyle Dashstyle { get { return _dashStyle; } set { _dashStyle = value; } }

        FontInfo _font;
        public FontInfo Font { get { return _font; } set { _font = value; } }

        public GraphicalInfo()
        {
            Color = Color.Empty;
            FillColor = Color.Empty;
            Height = 0.0f;
            Dashstyle = System.Drawing.Drawing2D.DashStyle.Solid;
            Font = new FontInfo();
        }
        public GraphicalInfo(ZenbeNex.IFigure fig)
        {
            // A null figure returns at once: both colors stay Color.Empty, height stays zero, the
            // dash style is Solid (the enum's zero value) and Font stays null.
            if (fig == null) return;

            Dashstyle = System.Drawing.Drawing2D.DashStyle.Solid;

            if (fig is ZenbeNex.CompoundFigure)
            {
                // Only the first child figure supplies stroke color, thickness and dash style.
                var f = (fig as ZenbeNex.CompoundFigure).Figures[0];
                Color = f.StrokeColor;
                Height = f.StrokeThickness;
                Dashstyle = f.StrokeDashStyle;
            }
            else if (fig is ZenbeNex.BackFillTextFigure)
            {
                // Tested before TextFigure, so a figure that matches both kinds takes this branch.
                var f = (fig as ZenbeNex.BackFillTextFigure);
                Color = f.FillColor;
                // For text, Height holds the figure's height rather than a stroke thickness.
                Height = (float)f.Height;
                Font = new FontInfo(f.FontFamilyName, f.FontStyle, f.Height, f.FillColor);
                f.SetFont(f.FontFamilyName, f.FontStyle);
            }
            else if (fig is ZenbeNex.TextFigure)
            {
                var f = (fig as ZenbeNex.TextFigure);
                Color = f.FillColor;
                Height = (float)f.Height;
                Font = new FontInfo(f.FontFamilyName, f.FontStyle, f.Height, f.FillColor);
                f.SetFont(f.FontFamilyName, f.FontStyle);
            }
            else
            {
                Color = fig.StrokeColor;
                // Fill color is read only for these four fill kinds; for any other figure it stays
                // Color.Empty and Font stays null.
                if (fig is ZenbeNex.FillRectFigure)
                    FillColor = (fig as ZenbeNex.FillRectFigure).FillColor;
                if (fig is ZenbeNex.FillCircleFigure)
                    FillColor = (fig as ZenbeNex.FillCircleFigure).FillColor;
                if (fig is ZenbeNex.FillEllipseFigure)
                    FillColor = (fig as ZenbeNex.FillEllipseFigure).FillColor;
                if (fig is ZenbeNex.FillPolylineFigure)
                    FillColor = (fig as ZenbeNex.FillPolylineFigure).FillColor;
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
            Font = new FontInfo(p.Font);
        }
        /// <summary>
        /// Colors compare by ARGB value, so Color.Red and Color.FromArgb(255, 0, 0) count as equal
        /// although Color.Equals differs. Height is compared exactly as a float, and a null
        /// argument throws.
        /// </summary>
        public bool Equals(GraphicalInfo gi)
        {
            if (Color.ToArgb() != gi.Color.ToArgb())
                return false;
            else if (FillColor.ToArgb() != gi.FillColor.ToArgb())
                return false;
            else if (Height != gi.Height)
                return false;
            else if (Dashstyle != gi.Dashstyle)
                return false;
            else
                return true;
        }
    }
}

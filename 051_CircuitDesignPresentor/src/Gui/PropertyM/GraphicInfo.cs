/*
 * GraphicInfo carries the drawing attributes of one item: colors, line size, dash style, arrow
 * settings, a text font and an optional figure. TextFontInfo carries the text attributes. Both
 * copy constructors produce copies whose font object is separate from the source, so editing a
 * copy's font leaves the original alone.
 */
using CircuitDesignPackage;
using CircuitDesignPresentor.Util;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    public class GraphicInfo
    {
        public string UniqueName { get; set; }
        public bool Type { get; set; }
        public Color Color { get; set; }
        public Color FillColor { get; set; }
        public float Size { get; set; }
        public DashStyle Dashstyle { get; set; }
        public TextFontInfo Font { get; set; }
        public IFigure Figure { get; set; }
        public Color ArrowColor { get; set; }
        public float ArrowSize { get; set; }
        #region Constructor Method        
        public GraphicInfo()
        {
            UniqueName = String.Empty;
            Type = false;
            Color = Color.Empty;
            FillColor = Color.Empty;
            Size = 0;
            Dashstyle = DashStyle.Solid;
            Font = new TextFontInfo();
            Figure = null;
            ArrowColor = Color.Empty;
            ArrowSize = 0;
        }
        /// <summary>
        /// Requires a non-null p whose Font is also non-null, because the TextFontInfo copy
        /// constructor reads fi's members directly.
        /// </summary>
        public GraphicInfo(GraphicInfo p)
        {
            UniqueName = p.UniqueName;
            Type = p.Type;
            Color = p.Color;
            FillColor = p.FillColor;
            Size = p.Size;
            Dashstyle = p.Dashstyle;
            Font = new TextFontInfo(p.Font);
            ArrowColor = p.ArrowColor;
            ArrowSize = p.ArrowSize;
            // Figure is duplicated through Copy only when present; otherwise it keeps its default
            // null.
            if (p.Figure != null) Figure = p.Figure.Copy();
        }
        #endregion

        #region Helper Method
        /// <summary>
        /// Reports whether fs is among the styles in Font.FontStyle, as decided by
        /// GUIUtil.ExistStyle.
        /// </summary>
        public bool GetFontStyle(FontStyle fs)
        {
            if (GUIUtil.ExistStyle(Font.FontStyle, fs)) return true;
            else return false;
        }
        #endregion
    }
    public class TextFontInfo
    {
        #region Auto Property
        public Color Color { get; set; }
        public String FontFamily { get; set; }
        public FontStyle FontStyle { get; set; }
        public double Scale { get; set; }
        public double Height { get; set; }
        #endregion
        #region Constructor Method
        public TextFontInfo()
        {
            Color = Color.Cyan;
            FontFamily = "Arial";
            FontStyle = FontStyle.Regular;
            // The application text scale is read once here, so later changes to the setting do not
            // reach fonts that already exist.
            Scale = CircuitAppSettings.TextScale;
            Height = 0d;
        }
        public TextFontInfo(TextFontInfo fi)
        {
            Color = fi.Color;
            FontFamily = fi.FontFamily;
            FontStyle = fi.FontStyle;
            Scale = fi.Scale;
            Height = fi.Height;
        }
        #endregion
    }
}

/*
 * Describes how text is drawn: color, font family, style, scale and height. The parameterless
 * constructor sets defaults: cyan, Arial, regular, the application text scale and height 0. The
 * other constructors chain to it before overwriting fields, so any value they do not supply keeps
 * its default.
 */
using System.Drawing;

namespace CircuitDesignPackage.Manager
{
    public class FontInfo
    {
        #region Fields

        private Color color;
        private string fontFamily;
        private FontStyle fontStyle;
        private double scale;
        /// <summary>
        /// A height of 0 or less counts as unset, and ExistHeight reports whether a positive height
        /// is set.
        /// </summary>
        private double height;

        #endregion

        #region Properties

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public string FontFamily
        {
            get { return fontFamily; }
            set { fontFamily = value; }
        }

        public FontStyle FontStyle
        {
            get { return fontStyle; }
            set { fontStyle = value; }
        }

        public double Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        #endregion

        #region Constructors

        public FontInfo()
        {
            Color = Color.Cyan;
            FontFamily = "Arial";
            FontStyle = FontStyle.Regular;
            Scale = CircuitAppSettings.TextScale;
            Height = 0;
        }

        public FontInfo(FontInfo fi)
            : this()
        {
            // A null source leaves the defaults in place instead of throwing.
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
        /// Scale is not a parameter here, so it stays at CircuitAppSettings.TextScale.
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
        /// Compares only family and style, so two fonts that differ only in color, scale or height
        /// count as equal. This overload does not override object.Equals.
        /// </summary>
        public bool Equals(FontInfo fi)
        {
            if (FontFamily != fi.FontFamily)
                return false;

            if (FontStyle != fi.FontStyle)
                return false;

            return true;
        }

        public bool ExistHeight
        {
            get { if (Height > 0) return true; else return false; }
        }

        #endregion
    }
}

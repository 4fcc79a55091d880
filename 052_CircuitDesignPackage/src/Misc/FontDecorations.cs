/*
 * Stores a System.Drawing font's style flags, size and family name as plain properties, and can
 * rebuild a Font from them. FS combines the four flags into a FontStyle, and NewFont uses FS to
 * create the Font.
 */
using System.Drawing;

namespace CircuitDesignPackage.Misc
{
    public class FontDecorations
    {
        public FontDecorations()
        {
        }
        /// <summary>
        /// Copies the flags, the size and the family name from f.
        /// </summary>
        public FontDecorations(Font f)
        {
            Bold = f.Bold;
            Italic = f.Italic;
            Underline = f.Underline;
            Strikeout = f.Strikeout;

            Size = f.Size;
            FontFamily = f.FontFamily.Name;
        }

        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Strikeout { get; set; }

        public float Size { get; set; }
        public string FontFamily { get; set; }

        /// <summary>
        /// Starts from Regular and ORs in each set flag; for example, Bold and Underline give Bold
        /// | Underline.
        /// </summary>
        public FontStyle FS
        {
            get
            {
                FontStyle fs = FontStyle.Regular;
                if (Bold) fs |= FontStyle.Bold;
                if (Italic) fs |= FontStyle.Italic;
                if (Underline) fs |= FontStyle.Underline;
                if (Strikeout) fs |= FontStyle.Strikeout;
                return fs;
            }
        }

        /// <summary>
        /// Each read creates a new Font, which is IDisposable and belongs to the caller.
        /// </summary>
        public Font NewFont
        {
            get
            {
                FontStyle fs = FS;
                Font font = new Font(FontFamily, Size, fs);
                return font;
            }
        }
    }
}

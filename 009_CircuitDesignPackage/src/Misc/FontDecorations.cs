/*
 * Stores font settings as plain properties so they can be saved, copied from a System.Drawing
 * Font, and turned back into a Font. FS folds the four boolean flags into a FontStyle, and NewFont
 * combines that with the family name and size.
 */
using System.Drawing;

namespace CircuitDesignPackage.Misc
{
    /// <summary>
    /// Font Decorations 세팅값들을 보관하고 있는 class 
    /// </summary>
    public class FontDecorations
    {
        private bool bold;
        private bool italic;
        private bool underline;
        private bool strikeout;
        private float size;
        private string fontFamily;

        public FontDecorations()
        {
        }

        /// <summary>
        /// Only the family name is copied, not the FontFamily object, so the captured values
        /// outlive the source Font.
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

        public bool Bold
        {
            get { return bold; }
            set { bold = value; }
        }

        public bool Italic
        {
            get { return italic; }
            set { italic = value; }
        }

        public bool Underline
        {
            get { return underline; }
            set { underline = value; }
        }

        public bool Strikeout
        {
            get { return strikeout; }
            set { strikeout = value; }
        }

        public float Size
        {
            get { return size; }
            set { size = value; }
        }

        public string FontFamily
        {
            get { return fontFamily; }
            set { fontFamily = value; }
        }

        public FontStyle FS 
        {
            get 
            {
                // Flags are OR-ed onto Regular, which is zero. For example, Bold and Underline
                // give Bold | Underline, and all four false give Regular.
                FontStyle fs = FontStyle.Regular;

                if (this.Bold)
                    fs |= FontStyle.Bold;

                if (this.Italic)
                    fs |= FontStyle.Italic;

                if (this.Underline)
                    fs |= FontStyle.Underline;

                if (this.Strikeout)
                    fs |= FontStyle.Strikeout;

                return fs;
            }
        }

        /// <summary>
        /// Each read creates a new Font, and Font is IDisposable, so the caller owns and should
        /// dispose every instance. This constructor interprets Size in points.
        /// </summary>
        public Font NewFont
        {
            get 
            {
                FontStyle fs = this.FS;

                Font f = new Font(this.FontFamily, this.Size, fs); 

                return f;
            }
        }
    }

    
}

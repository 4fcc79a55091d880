/*
 * Captures the look of a text figure as plain values: height, text content, font family, fill
 * colour, font style, a string tag and an alignment category. It also gives the class value
 * equality. The IText constructor copies the drawing attributes, and the IFigure constructor adds
 * the tag on top. Equals and GetHashCode treat two instances as the same text style when these
 * values match.
 */
using System;
using System.Drawing;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using ZenbeNex;


namespace CircuitDesignPackage.Data
{
    public class TextProperties
    {
        private double _height;
        private string _content;
        private string _font;
        private Color _color;
        private FontStyle _style;
        private string _tag;
        private int _alignCatg;

        public TextProperties()
        {
        }

        /// <summary>
        /// Tag is not set here and stays null, and AlignCatg is fixed at 0.
        /// </summary>
        public TextProperties(IText t)
        {
            Height = t.Height;
            Content = t.Text;
            FontFamily = t.FontFamilyName;
            Color = t.FillColor;
            Style = t.FontStyle;
            AlignCatg = 0;
        }

        /// <summary>
        /// When f is not an IText, the cast yields null and the chained constructor throws on
        /// reading t.Height. When the figure's Tag is not a string, the "as" cast leaves Tag null
        /// instead of throwing.
        /// </summary>
        public TextProperties(IFigure f)
            : this(f as IText)
        {
            Tag = f.Tag as string;
            AlignCatg = 0;
        }

        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        public string FontFamily
        {
            get { return _font; }
            set { _font = value; }
        }

        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        public FontStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        public string Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public int AlignCatg
        {
            get { return _alignCatg; }
            set { _alignCatg = value; }
        }

        public override int GetHashCode()
        {
            // Height is left out because Equals compares it with a tolerance.
            unchecked
            {
                // Each field is folded in as hash * 31 + fieldHash, starting from 17, with null
                // strings counted as 0. Unchecked lets the multiplication wrap on overflow, so it
                // does not throw in a checked build.
                int hash = 17;
                hash = hash * 31 + (Content == null ? 0 : Content.GetHashCode());
                hash = hash * 31 + (FontFamily == null ? 0 : FontFamily.GetHashCode());
                hash = hash * 31 + Color.GetHashCode();
                hash = hash * 31 + Style.GetHashCode();
                hash = hash * 31 + (Tag == null ? 0 : Tag.GetHashCode());
                hash = hash * 31 + AlignCatg;
                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            TextProperties toComp = obj as TextProperties;
            if (toComp == null) return false;
            // Heights count as equal within 0.001: for example, 10.0 against 10.0005 differs by
            // 0.0005 and passes, while 10.0 against 10.002 fails.
            double heightDiff = Math.Abs(this.Height - toComp.Height);
            if (heightDiff > 0.001) return false;
            if (!this.Content.Equals(toComp.Content)) return false;
            if (!this.FontFamily.Equals(toComp.FontFamily)) return false;
            if (!this.Color.Equals(toComp.Color)) return false;
            if (!this.Style.Equals(toComp.Style)) return false;
            // The string == operator compares values and treats two null tags as equal.
            if (this.Tag != toComp.Tag) return false;
            if (!(this.AlignCatg == toComp.AlignCatg)) return false;
            return true;
        }
    }
}

/*
 * Captures a text figure's height, content, font, color, style, tag and alignment category, so
 * that two texts can be compared by value through Equals.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System;
using System.Drawing;

namespace CircuitDesignPackage.Data
{
    public class TextProperties
    {
        public TextProperties() { }
        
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
        /// The figure must implement IText, because the chained constructor reads its properties.
        /// Tag is kept only when it is a string; otherwise it is null.
        /// </summary>
        public TextProperties(IFigure f) : this(f as IText)   
        {
            Tag = f.Tag as string;
            AlignCatg = 0;
        }

        public double Height { get; set; }
        public string Content { get; set; }
        public string FontFamily { get; set; }
        public System.Drawing.Color Color { get; set; }
        public FontStyle Style { get; set; }
        public string Tag { get; set; }
        //텍스트 3F 옵션 변경으로 인한 추가
        public int AlignCatg { get; set; }   

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            TextProperties tp = obj as TextProperties;

            if (tp == null)
                return false;

            // Heights within 0.001 of each other count as equal, so 2.0 and 2.0005 match while 2.0
            // and 2.002 do not.
            double heightDirence = Math.Abs(Height - tp.Height);
            if (heightDirence > 0.001) return false;
            if (!Content.Equals(tp.Content)) return false;
            if (!FontFamily.Equals(tp.FontFamily)) return false;
            if (!Color.Equals(tp.Color)) return false;
            if (!Style.Equals(tp.Style)) return false;
            // The string operators compare Tag by value and treat two null tags as equal.
            if (Tag != tp.Tag) return false;
            if (AlignCatg != tp.AlignCatg) return false;

            return true;
        }
    }
}

/*
 * Wraps a TextFigure as an IText. Text, height, position, fill color and width ratio are copied
 * once at construction and can be changed without touching the figure. Font, FontFamilyName,
 * FontStyle and SetFont go straight to the wrapped TextFigure, so SetFont changes that figure's
 * font.
 */
using ZenbeNex.Kernel;
using ZenbeNex.Model.Figure;
using System.Drawing;

namespace ZenbeNex
{
    public class TempImpText : IText
    {
        private readonly IText m_txt;
        public TempImpText(TextFigure tf, string content, double height)
        {
            m_txt = tf;
            Text = content;
            Height = height;
            X = tf.X;
            Y = tf.Y;
            FillColor = tf.FillColor;
            FontWidthRatio = tf.FontWidthRatio;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Height { get; set; }
        public string Text { get; set; }
        public Color FillColor { get; set; }
        public Font Font { get { return m_txt.Font; } }

        public void SetFont(string fontFamilyName, FontStyle fontStyle)
        {
            m_txt.SetFont(fontFamilyName, fontStyle);
        }

        public string FontFamilyName { get { return m_txt.FontFamilyName; } }
        public FontStyle FontStyle { get { return m_txt.FontStyle; } }
        public float FontWidthRatio { get; set; }
    }
}

/*
 * Serializes a text figure: a marker byte picked by category, then the ExpBasic header, position,
 * height, width ratio, font style and fill colour. The font family name and the text follow as
 * length-prefixed UTF-8 strings.
 */
using ZenbeNex;
using System;
using System.Collections.Generic;
using System.Text;

namespace CircuitDesignPresentor.IO
{
    public class ExpText : ExpBasic
    {
        public ExpText(GeomFileExporter gfe)
            : base(gfe)
        {
        }

        public override void Write(List<byte> bs, IFigure f)
        {
            WriteSelf(bs, f, 0);
        }

        /// <summary>
        /// Write always passes 0. Categories 1 and 2 change only the first byte, and any other
        /// value throws before anything is appended.
        /// </summary>
        protected void WriteSelf(List<byte> bs, IFigure f, int catg)
        {
            switch (catg)
            {
                case 0:
                    bs.Add((byte)6);
                    break;
                case 1:
                    bs.Add((byte)7);
                    break;
                case 2:
                    bs.Add((byte)19);
                    break;
                default:
                    throw new InvalidOperationException("This is not valid text type...");
            }
            base.Write(bs, f);
            TextFigure txtf = f as TextFigure;
            bs.AddRange(BitConverter.GetBytes(txtf.X));
            bs.AddRange(BitConverter.GetBytes(txtf.Y));
            bs.AddRange(BitConverter.GetBytes(txtf.Height));
            bs.AddRange(BitConverter.GetBytes(txtf.FontWidthRatio));
            // The font style is stored as its integer value and the colour as a packed ARGB int.
            int fontFamilyId = (int)txtf.FontStyle;            
            bs.AddRange(BitConverter.GetBytes(fontFamilyId));
            bs.AddRange(BitConverter.GetBytes(txtf.FillColor.ToArgb()));
            bs.Add((byte)31);
            // Each string is byte 31, then a four-byte byte count, then the bytes. The count is in
            // UTF-8 bytes, not characters, and a null name or text throws.
            byte[] fontFamilyNames = Encoding.UTF8.GetBytes(txtf.FontFamilyName);
            bs.AddRange(BitConverter.GetBytes(fontFamilyNames.Length));
            bs.AddRange(fontFamilyNames);
            bs.Add((byte)31);
            byte[] strs = Encoding.UTF8.GetBytes(txtf.Text);
            bs.AddRange(BitConverter.GetBytes(strs.Length));
            bs.AddRange(strs);
        }
    }
}

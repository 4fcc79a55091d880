/*
 * Appends a text figure record to the export buffer, choosing the leading tag from a category
 * code: 0 for circuit text, 1 for free text and 2 for a circuit text comment. Write always uses 0,
 * while the protected WriteSelf accepts all three. After the tag come the base exporter's fields,
 * then position, height, width ratio, font style and colour. The font family and the text follow
 * as strings.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
// using ZenbeNex.Figure; (no file declares this namespace)

namespace CircuitDesignPresentor.IO
{
    /// <summary>
    /// 文字匯出類別
    /// </summary>
    public class ExpText : ExpBasic
    {
        /// <summary>
        /// 初始化匯出類別
        /// </summary>
        /// <param name="gfe">檔案映射容器</param>
        public ExpText(GeomFileExporter gfe) : base(gfe) { }

        /// <summary>
        /// 輸出資料
        /// </summary>
        /// <param name="bs">容器</param>
        /// <param name="f">文字元件</param>
        public override void Write(List<byte> bs, IFigure f)
        {
            WriteSelf(bs, f, 0);
        }

        /// <summary>
        /// 輸出資料自己
        /// </summary>
        /// <param name="bs">容器</param>
        /// <param name="f">文字元件</param>
        /// <param name="catg">元件類別</param>
        protected void WriteSelf(List<byte> bs, IFigure f, int catg)
        {
            // Any other category throws InvalidOperationException before a byte is appended, so bs
            // is left unchanged.
            switch (catg)
            {
                case 0:
                    bs.Add((byte)MemMapEntry.CircuitText);
                    break;
                case 1:
                    bs.Add((byte)MemMapEntry.FreeText);
                    break;
                case 2:
                    bs.Add((byte)MemMapEntry.CircuitTextComment);
                    break;
                default:
                    throw new InvalidOperationException("This is not valid text type...");                    
            }           
            base.Write(bs, f);
            // f must be a TextFigure; otherwise txtf is null and the next line throws.
            TextFigure txtf = f as TextFigure;
            bs.AddRange(BitConverter.GetBytes(txtf.X));
            bs.AddRange(BitConverter.GetBytes(txtf.Y));
            bs.AddRange(BitConverter.GetBytes(txtf.Height));
            bs.AddRange(BitConverter.GetBytes(txtf.FontWidthRatio));
            int fontstyle = (int)txtf.FontStyle;
            bs.AddRange(BitConverter.GetBytes(fontstyle));
            bs.AddRange(BitConverter.GetBytes(txtf.FillColor.ToArgb()));
            // Each string is written as a 0x1F byte, then its UTF-8 byte count, then the bytes.
            // The count is in bytes, so a three-character Chinese text is usually counted as 9.
            bs.Add(0x1F);
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(txtf.FontFamilyName);
            bs.AddRange(BitConverter.GetBytes(bytes.Length));
            bs.AddRange(bytes);
            bs.Add(0x1F);
            bytes = System.Text.Encoding.UTF8.GetBytes(txtf.Text);
            bs.AddRange(BitConverter.GetBytes(bytes.Length));
            bs.AddRange(bytes);         
        }
    }
}

/*
 * Appends an image figure record to the export buffer. The record holds the CircuitImage tag, the
 * fields written by the base exporter, the two corner coordinates and the pixel sizes, then the
 * resource id and file path as strings.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
// using ZenbeNex.Figure; (no file declares this namespace)

namespace CircuitDesignPresentor.IO
{
    /// <summary>
    /// 圖片匯出類別
    /// </summary>
    public class ExpImage : ExpBasic
    {
        /// <summary>
        /// 初始化匯出類別
        /// </summary>
        /// <param name="gfe">檔案映射容器</param>
        public ExpImage(GeomFileExporter gfe) : base(gfe) { }

        /// <summary>
        /// 輸出資料
        /// </summary>
        /// <param name="bs">容器</param>
        /// <param name="f">圖片元件</param>
        public override void Write(List<byte> bs, IFigure f)
        {            
            bs.Add((byte)MemMapEntry.CircuitImage);
            base.Write(bs, f);
            // f must be an ImageFigure; for any other figure imf is null and the next read throws.
            ImageFigure imf = f as ImageFigure;
            bs.AddRange(BitConverter.GetBytes(imf.X1));
            bs.AddRange(BitConverter.GetBytes(imf.Y1));
            bs.AddRange(BitConverter.GetBytes(imf.X2));
            bs.AddRange(BitConverter.GetBytes(imf.Y2));
            bs.AddRange(BitConverter.GetBytes(imf.PixelSizeX));
            bs.AddRange(BitConverter.GetBytes(imf.PixelSizeY));
            bs.Add(0x1F);
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(imf.ImgResourceID);
            // Each string is written as a 0x1F byte, then a four-byte count of its UTF-8 bytes
            // (not characters), then those bytes. Neither string may be null, since
            // Encoding.GetBytes rejects null.
            bs.AddRange(BitConverter.GetBytes(bytes.Length));
            bs.AddRange(bytes);
            bs.Add(0x1F);
            bytes = System.Text.Encoding.UTF8.GetBytes(imf.FilePath);
            bs.AddRange(BitConverter.GetBytes(bytes.Length));
            bs.AddRange(bytes);          
        }
    }
}

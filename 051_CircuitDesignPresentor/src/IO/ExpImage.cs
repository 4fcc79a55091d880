/*
 * Writes an image record: the ImageF marker, the common ExpBasic fields, the corners X1, Y1, X2,
 * Y2, the X and Y pixel sizes, then two String0-tagged UTF-8 strings holding the image resource ID
 * and the file path.
 */
namespace CircuitDesignPresentor.IO {
    using System;
    using System.Collections.Generic;
    using ZenbeNex;

    public class ExpImage : ExpBasic {
        public ExpImage(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<Byte> bs, IFigure f) {
            bs.Add((Byte)ExpConst.ImageF);
            base.Write(bs, f);
            ImageFigure imgF = f as ImageFigure;
            bs.AddRange(BitConverter.GetBytes(imgF.X1));
            bs.AddRange(BitConverter.GetBytes(imgF.Y1));
            bs.AddRange(BitConverter.GetBytes(imgF.X2));
            bs.AddRange(BitConverter.GetBytes(imgF.Y2));
            bs.AddRange(BitConverter.GetBytes(imgF.PixelSizeX));
            bs.AddRange(BitConverter.GetBytes(imgF.PixelSizeY));
            bs.Add((Byte)ExpConst.String0);
            // Each string is written as a byte count and then the bytes. An empty string still
            // writes a count of 0, and a null one makes GetBytes throw.
            byte[] imgResID = System.Text.Encoding.UTF8.GetBytes(imgF.ImgResourceID);
            bs.AddRange(BitConverter.GetBytes(imgResID.Length));
            bs.AddRange(imgResID);
            bs.Add((Byte)ExpConst.String0);
            byte[] filePathB = System.Text.Encoding.UTF8.GetBytes(imgF.FilePath);
            bs.AddRange(BitConverter.GetBytes(filePathB.Length));
            bs.AddRange(filePathB);
        }
    }
}

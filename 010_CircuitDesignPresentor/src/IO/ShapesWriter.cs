/*
 * Writes figures into a byte list for a geometry export. Each Write adds a one-byte figure type
 * tag, then the fields written by ExpBasic, then the shape's own values as BitConverter bytes in
 * the machine's byte order. The order of these calls fixes the layout, so reordering them changes
 * the format. ExpPin shares the pixel-circle layout, tags pin figures as Pin, and hands other
 * figures to an ExpCircle.
 */
using System;
using System.Collections.Generic;
using System.Text;

using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Design.Geometry;
// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Presentation;
using CircuitDesignPresentor.ExtendFigure;

namespace CircuitDesignPresentor.IO
{
    public class ExpPixelCircle : ExpBasic
    {
        public ExpPixelCircle(GeomFileExporter gfe) : base(gfe) { }
        public override void Write(List<byte> bs, IFigure f)
        {
            bs.Add((byte)FigureTypes.PixelCircle);
            WriteInternal(bs, f);
        }

        /// <summary>
        /// Writes everything except the tag, so a subclass can put its own tag first and reuse this
        /// layout.
        /// </summary>
        protected void WriteInternal(List<byte> bs, IFigure f)
        {
            base.Write(bs, f);
            PixelCircleFigure pcf = f as PixelCircleFigure;
            bs.AddRange(BitConverter.GetBytes(pcf.CenterX));
            bs.AddRange(BitConverter.GetBytes(pcf.CenterY));
            bs.AddRange(BitConverter.GetBytes(pcf.Radius));
            bs.AddRange(BitConverter.GetBytes(pcf.CanSee));
        }
    }
    public class ExpPin : ExpPixelCircle
    {
        private ExpCircle _expC;
        public ExpPin(GeomFileExporter gfe) : base(gfe) 
        {
            _expC = new ExpCircle(gfe);
        }
        public override void Write(List<byte> bs, IFigure f)
        {
            PinFigure pf = f as PinFigure;
            // Figures that aren't pins are written by the circle exporter, with its own tag and
            // layout.
            if (pf == null)
            {
                _expC.Write(bs, f);
            }
            else
            {
                bs.Add((byte)FigureTypes.Pin);
                WriteInternal(bs, f);
            }
        }
    }
    public class ExpEllipse : ExpBasic
    {
        public ExpEllipse(GeomFileExporter gfe) : base(gfe) { }
        public override void Write(List<byte> bs, IFigure f)
        {
            bs.Add((byte)FigureTypes.Ellipse);
            base.Write(bs, f);
            EllipseFigure ef = f as EllipseFigure;
            bs.AddRange(BitConverter.GetBytes(ef.CenterX));
            bs.AddRange(BitConverter.GetBytes(ef.CenterY));
            bs.AddRange(BitConverter.GetBytes(ef.Major));
            bs.AddRange(BitConverter.GetBytes(ef.Minor));
        }
    }
}

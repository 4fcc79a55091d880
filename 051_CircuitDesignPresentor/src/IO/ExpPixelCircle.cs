/*
 * Writes a pixel circle record: the PixelCircleF marker, the common ExpBasic fields, then centre
 * X, centre Y, radius and the CanSee flag.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.IO {
    public class ExpPixelCircle : ExpBasic {
        public ExpPixelCircle(GeomFileExporter gfe) : base(gfe) { }
        
        public override void Write(List<Byte> bs, IFigure f) {
            bs.Add((Byte)ExpConst.PixelCircleF);
            this.WriteInternal(bs, f);
        }

        /// <summary>
        /// Split from Write so that ExpPin can write its own PinF marker and then reuse this same
        /// body.
        /// </summary>
        protected void WriteInternal(List<Byte> bs, IFigure f) {
            base.Write(bs, f);
            PixelCircleFigure pcf = f as PixelCircleFigure;
            bs.AddRange(BitConverter.GetBytes(pcf.CenterX));
            bs.AddRange(BitConverter.GetBytes(pcf.CenterY));
            bs.AddRange(BitConverter.GetBytes(pcf.Radius));
            bs.AddRange(BitConverter.GetBytes(pcf.CanSee));
        }
    }
}

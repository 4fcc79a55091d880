/*
 * Writes an arc record: the Arc marker byte, the common figure fields from ExpBasic, then centre X
 * and Y, radius, start angle and end angle, in that order.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;

namespace CircuitDesignPresentor.IO {
    public class ExpArc : ExpBasic {
        public ExpArc(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<Byte> bs, IFigure f) {
            // The type marker goes before base.Write so that it leads the record.
            bs.Add((Byte)ExpConst.Arc);
            base.Write(bs, f);
            ArcFigure arcF = f as ArcFigure;
            bs.AddRange(BitConverter.GetBytes(arcF.CenterX));
            bs.AddRange(BitConverter.GetBytes(arcF.CenterY));
            bs.AddRange(BitConverter.GetBytes(arcF.Radius));
            bs.AddRange(BitConverter.GetBytes(arcF.StartAngle));
            bs.AddRange(BitConverter.GetBytes(arcF.EndAngle));
        }
    }
}

/*
 * Writes a compound figure, then writes each child through the exporter GeomFileExporter returns
 * for that child's category. A PlugFigure is framed with the OpenCA marker and closing byte 153;
 * any other compound uses CompoundF and 152. Children whose category has no exporter are left out
 * without error.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using CircuitDesignPresentor.ExtendFigure;

namespace CircuitDesignPresentor.IO {
    public class ExpBlock : ExpBasic {
        public ExpBlock(GeomFileExporter gfe) : base(gfe) { }

        public override void Write(List<Byte> bs, IFigure f) {
            var pf = f as PlugFigure;
            // Any non-plug figure takes the normal path, which decides both the leading marker and
            // the closing byte.
            bool normal = pf == null;
            this.WriteInternal(bs, f, normal);
        }

        protected void WriteInternal(List<Byte> bs, IFigure f, bool normal) {
            if (normal) {
                bs.Add((Byte)ExpConst.CompoundF);
            } else {
                bs.Add((Byte)ExpConst.OpenCA);
            }
            base.Write(bs, f);
            // The plug path also reads through this CompoundFigure cast, so a PlugFigure must also
            // be a CompoundFigure for the pivot and children to be written.
            CompoundFigure compF = f as CompoundFigure;
            bs.AddRange(BitConverter.GetBytes(compF.PivotX));
            bs.AddRange(BitConverter.GetBytes(compF.PivotY));
            // Children are written in list order, between the pivot and the closing byte.
            foreach (IFigure if4a in compF.Figures) {
                ExpBasic exp = _gfe.GetExporter(if4a.Category);
                if (exp != null)
                    exp.Write(bs, if4a);
            }
            // The closing byte follows the last child record and matches the marker chosen at the
            // top.
            if (normal) {
                bs.Add((Byte)152);
            } else {
                bs.Add((Byte)153);
            }
        }
    }
}

/*
 * Writes a default layer: the DefaultLayerF marker, each saved figure through its category's
 * exporter, closing byte 151, then the String0-tagged layer name and the CanEditFigure and
 * CanVisible flags. Here the figures come before the name, unlike the grid layer record, where the
 * name comes first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenbeNex;

namespace CircuitDesignPresentor.IO {
    public class ExpDefaultLayer {
        protected readonly GeomFileExporter _gfe;

        public ExpDefaultLayer(GeomFileExporter gfe) {
            _gfe = gfe;
        }

        public void Write(List<Byte> bs, DefaultLayer dfl) {
            bs.Add((Byte)ExpConst.DefaultLayerF);
            byte[] nameData;

            // Figures with no exporter for their category are left out without error.
            foreach (IFigure f in dfl.SaveFigures) {
                ExpBasic exp = _gfe.GetExporter(f.Category);
                if (exp != null) {
                    exp.Write(bs, f);
                }
            }
            bs.Add((Byte)151);
            bs.Add((Byte)ExpConst.String0);
            // A null Name makes GetBytes throw, after the figures have already been appended to
            // bs.
            nameData = Encoding.UTF8.GetBytes(dfl.Name);
            // An empty name writes only the String0 marker, with no length, so the two flags
            // follow it directly.
            if (nameData.Length != 0) {
                // Name size and names
                bs.AddRange(BitConverter.GetBytes(nameData.Length));
                bs.AddRange(nameData);
            }
            // CanEditFigure
            bs.AddRange(BitConverter.GetBytes(dfl.CanEditFigure));
            // CanVisible
            bs.AddRange(BitConverter.GetBytes(dfl.CanVisible));
        }
    }
}

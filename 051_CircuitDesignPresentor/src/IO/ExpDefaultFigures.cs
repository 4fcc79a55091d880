/*
 * Writes the figures of a BasicFigureContainer between the OpenDFL marker and closing byte 151.
 * Each figure goes to the exporter GeomFileExporter returns for its category. Figures whose
 * category is in the filter, or has no exporter, are left out.
 */
namespace CircuitDesignPresentor.IO {
    using System;
    using System.Collections.Generic;
    using ZenbeNex;

    public class ExpDefaultFigures {
        protected readonly GeomFileExporter _gfe;
        /// <summary>
        /// Only the keys are read here: each key is a category to skip. Null means no filtering.
        /// </summary>
        protected readonly Dictionary<Int32, Int32> _filter;

        public ExpDefaultFigures(GeomFileExporter gfe ,Dictionary<Int32 ,Int32> filter) {
            _gfe = gfe;
            _filter = filter;
        }

        public void Write(List<Byte> bs, BasicFigureContainer bfc) {
            bs.Add((Byte)ExpConst.OpenDFL);
            foreach (IFigure f in bfc.SaveFigures) {
                if (_filter != null && _filter.ContainsKey(f.Category)) {
                    continue;
                }
                ExpBasic exp = _gfe.GetExporter(f.Category);
                if (exp != null) {
                    exp.Write(bs, f);
                }
            }
            // Written even when no figure was exported, so an empty list is just the two framing
            // bytes.
            bs.Add((Byte)151);
        }
    }
}

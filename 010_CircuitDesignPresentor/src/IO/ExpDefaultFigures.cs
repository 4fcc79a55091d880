/*
 * Writes a figure container as one block in a geometry file. The figures from SaveFigures are
 * placed between BLOCK_BEGIN and BLOCK_END markers, each through the exporter registered for its
 * category.
 */
using System.Collections.Generic;

using ZenbeNex;

namespace CircuitDesignPresentor.IO
{
    public class ExpDefaultFigures
    {
        protected readonly GeomFileExporter _gfe;
        protected readonly Dictionary<int, int> _filter;
        public ExpDefaultFigures(GeomFileExporter gfe, Dictionary<int, int> filter)
        {
            _gfe = gfe;
            _filter = filter;
        }

        public void Write(List<byte> bs, BasicFigureContainer bfc)
        {
            bs.Add((byte)GeomFileStatus.BLOCK_BEGIN);
            ExpBasic eb;

            foreach (IFigure f in bfc.SaveFigures)
            {
                // A category listed as a filter key is left out. A category with no exporter is
                // also dropped without notice, but an empty container still writes both markers.
                if (_filter != null && _filter.ContainsKey(f.Category))
                { }
                else
                {
                    eb = _gfe.GetExporter(f.Category);
                    if (eb != null)
                        eb.Write(bs, f);
                }
            }

            bs.Add((byte)GeomFileStatus.BLOCK_END);
        }
    }
}

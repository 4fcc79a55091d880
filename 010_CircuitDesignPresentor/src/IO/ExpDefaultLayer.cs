/*
 * Serializes one layer into a byte list: a Layer marker, then each saved figure through the
 * exporter that the shared GeomFileExporter returns for its category, then Split and Name markers,
 * the UTF-8 name with a length prefix, and the edit and visibility flags. The figure section has
 * no count, so a reader must rely on the Split marker to find its end.
 */
namespace CircuitDesignPresentor.IO
{
    using System.Collections.Generic;
    using ZenbeNex;

    /// <summary>
    /// 설계도면 모든 도형을 저장하는 레이어 생성
    /// </summary>
    public class ExpDefaultLayer
    {
        protected readonly GeomFileExporter _gfe;

        public ExpDefaultLayer(GeomFileExporter gfe)
        {
            _gfe = gfe;
        }
        public void Write(List<byte> bs, DefaultLayer dfl)
        {
            bs.Add((byte)GeomFileTitleType.Layer);
            ExpBasic eb;
            foreach (IFigure f in ((Layer)dfl).SaveFigures)
            {
                eb = _gfe.GetExporter(f.Category);
                // A figure whose category has no exporter is skipped and leaves no bytes in the
                // stream.
                if (eb != null)
                {
                    eb.Write(bs, f);
                }
            }
            bs.Add((byte)GeomFileTitleType.Split);
            bs.Add((byte)GeomFileTitleType.Name);
            byte[] bName = System.Text.Encoding.UTF8.GetBytes(((Layer)dfl).Name);
            // An empty name writes neither a length nor any bytes, so the two boolean flags follow
            // the Name marker directly.
            if (bName.Length > 0)
            {
                bs.AddRange(System.BitConverter.GetBytes(bName.Length));
                bs.AddRange(bName);
            }
            bs.AddRange(System.BitConverter.GetBytes(((Layer)dfl).CanEditFigure));
            bs.AddRange(System.BitConverter.GetBytes(((Layer)dfl).CanVisible));
        }
    }
}

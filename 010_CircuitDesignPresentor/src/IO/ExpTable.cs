/*
 * Serializes a table figure after the shared base header. A first marked section holds the count
 * of table info records, then each record's index, category and the two corner coordinates of its
 * figure. Row and column counts follow. A second marked section lists the keys of the cell-text
 * map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ZenbeNex;
// using Lemonade.IO.GeomFile; (no file declares this namespace)
using Lemonade.Mathmatics;


namespace CircuitDesignPresentor.IO
{
    public class ExpTable : ExpBasic
    {
        public ExpTable(GeomFileExporter gfe)
            : base(gfe)
        {
        }

        public override void Write(List<byte> bs, IFigure f)
        {
            bs.Add((byte)9);
            base.Write(bs, f);

            TableFigure t = f as TableFigure;
            bs.Add((byte)34);
            // The count is written before the records so a reader knows how many fixed-layout
            // records follow.
            bs.AddRange(BitConverter.GetBytes(t.TableInfos.Count));
            foreach (TableInfo ti in t.TableInfos)
            {
                bs.AddRange(BitConverter.GetBytes(ti.Index));
                bs.AddRange(BitConverter.GetBytes((int)ti.TableCatg));
                bs.AddRange(BitConverter.GetBytes(ti.Figure.X1));
                bs.AddRange(BitConverter.GetBytes(ti.Figure.Y1));
                bs.AddRange(BitConverter.GetBytes(ti.Figure.X2));
                bs.AddRange(BitConverter.GetBytes(ti.Figure.Y2));
            }

            bs.AddRange(BitConverter.GetBytes(t.Rows));
            bs.AddRange(BitConverter.GetBytes(t.Cols));

            bs.Add((byte)35);
            bs.AddRange(BitConverter.GetBytes(t.CellTextIds.Count));
            // Only the keys of CellTextIds are written, each as marker 31, its UTF-8 byte length,
            // then the bytes. The length counts bytes, not characters: a two-character Korean id
            // is written with length 6.
            foreach (string id in t.CellTextIds.Keys)
            {
                bs.Add((byte)31);
                byte[] codedId = System.Text.Encoding.UTF8.GetBytes(id);
                bs.AddRange(BitConverter.GetBytes(codedId.Length));
                bs.AddRange(codedId);
            }
        }
    }
}

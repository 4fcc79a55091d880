/*
 * Writes a table figure as a marker byte, then the ExpBasic header, then two tagged sections. The
 * first is the cell layout: each info's index, its category as an int and its corner coordinates,
 * followed by the row and column counts. The second is the set of cell text ids.
 */
using ZenbeNex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CircuitDesignPresentor.IO
{
    public class ExpTable : ExpBasic
    {
        public ExpTable(GeomFileExporter gfe)
            :base(gfe)
        {
        }

        public override void Write(List<byte> bs, IFigure f)
        {
            bs.Add((byte)9);
            base.Write(bs, f);
            TableFigure tf = f as TableFigure;
            bs.Add((byte)34);
            bs.AddRange(BitConverter.GetBytes(tf.TableInfos.Count));
            foreach(var info in tf.TableInfos)
            {
                bs.AddRange(BitConverter.GetBytes(info.Index));
                bs.AddRange(BitConverter.GetBytes((int)info.TableCatg));
                bs.AddRange(BitConverter.GetBytes(info.Figure.X1));
                bs.AddRange(BitConverter.GetBytes(info.Figure.Y1));
                bs.AddRange(BitConverter.GetBytes(info.Figure.X2));
                bs.AddRange(BitConverter.GetBytes(info.Figure.Y2));
            }
            bs.AddRange(BitConverter.GetBytes(tf.Rows));
            bs.AddRange(BitConverter.GetBytes(tf.Cols));


            // Only the dictionary keys are written, after the entry count. Each key is written as
            // byte 31, a four-byte length and its UTF-8 bytes; the values are not exported.
            bs.Add((byte)35);
            bs.AddRange(BitConverter.GetBytes(tf.CellTextIds.Count));
            foreach(string str in tf.CellTextIds.Keys)
            {
                bs.Add((byte)31);
                byte[] strs = Encoding.UTF8.GetBytes(str);
                bs.AddRange(BitConverter.GetBytes(strs.Length));
                bs.AddRange(strs);

            }

        }

    }
}

/*
 * Appends the ids of hidden figures as one tagged section: a marker byte, the id count, then each
 * id as a length-prefixed UTF-8 string.
 */
using ZenbeNex;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CircuitDesignPresentor.IO
{
    public class ExpUnvisibleFigures       
    {
        public ExpUnvisibleFigures()
        {
        }

        public void Write(List<byte>bs, Dictionary<string,string> ufs)
        {
            // A null or empty map writes nothing at all, not even the marker. Only the keys are
            // exported, never the values.
            if (ufs == null || ufs.Count == 0)
                return;
            bs.Add((byte)39);
            bs.AddRange(BitConverter.GetBytes(ufs.Count));
            foreach(string id in ufs.Keys)
            {
                bs.Add((byte)31);
                byte[] idBytes = Encoding.UTF8.GetBytes(id);
                bs.AddRange(BitConverter.GetBytes(idBytes.Length));
                bs.AddRange(idBytes);
            }
        }
    }
}

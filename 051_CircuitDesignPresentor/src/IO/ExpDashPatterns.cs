/*
 * Writes the named dash patterns as one block: the OpenDPS marker, the pattern count, then for
 * each pattern a String0-tagged UTF-8 name and a String1-tagged float array.
 */
namespace CircuitDesignPresentor.IO {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ExpDashPatterns {
        public ExpDashPatterns() { }

        public void Write(List<Byte> bs, Dictionary<string, float[]> dps) {
            // A null or empty dictionary writes nothing at all, not even the OpenDPS marker.
            if (dps == null || dps.Count == 0)
                return;
            bs.Add((Byte)ExpConst.OpenDPS);
            bs.AddRange(BitConverter.GetBytes(dps.Count));
            // Patterns are written in the dictionary's enumeration order.
            foreach (var pair in dps) {
                string name = pair.Key;
                bs.Add((Byte)ExpConst.String0);
                byte[] nameData = System.Text.Encoding.UTF8.GetBytes(name);
                bs.AddRange(BitConverter.GetBytes(nameData.Length));
                bs.AddRange(nameData);
                float[] dpVals = pair.Value;
                bs.Add((Byte)ExpConst.String1);
                int count = dpVals.Length;
                // The count is the number of floats, not bytes: a pattern {4, 2} writes 2 followed
                // by two 4-byte floats.
                bs.AddRange(BitConverter.GetBytes(count));
                for (int i = 0; i < count; ++i) {
                    bs.AddRange(BitConverter.GetBytes(dpVals[i]));
                }
            }
        }
    }
}

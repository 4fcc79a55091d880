using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ionic.Zlib;

namespace CircuitDesignPresentor.IO
{
    public class ExpDashPatterns
    {
        public ExpDashPatterns()
        {

        }

        /// <summary>
        /// 組合[Dash圖層輪廓]的副檔名為".dps"的檔案
        /// </summary>
        /// <param name="bs"></param>
        /// <param name="dps"></param>
        public void Write(List<byte> bs, Dictionary<string, float[]> dps)
        {
            if (dps == null || dps.Count == 0) return;

            // 0x26: 代表 [Dash圖層輪廓] 屬性
            bs.Add(0x26);

            // 4 Bytes: [Dash圖層長度]
            bs.AddRange(BitConverter.GetBytes(dps.Count));

            foreach (var dp in dps)
            {
                // 0x1F: 代表 圖面名稱 [value]
                string key = dp.Key;
                bs.Add(0x1F);

                // 4 Bytes: 圖面名稱長度
                // "length byte" Bytes: 圖面名稱字串
                byte[] s_bytes = Encoding.UTF8.GetBytes(key);
                // The prefix is the UTF-8 byte length, not the character count, so non-ASCII names
                // stay readable.
                bs.AddRange(BitConverter.GetBytes(s_bytes.Length));
                bs.AddRange(s_bytes);

                // 0x21: 代表 [圖層輪廓] 屬性
                float[] f_bytes = dp.Value;
                bs.Add(0x21);

                // 4 Bytes: [圖層輪廓長度]
                int iLength = f_bytes.Length;
                bs.AddRange(BitConverter.GetBytes(iLength));

                // 4 Bytes: [單一圖層輪廓]
                for (int i = 0; i < iLength; i++)
                {
                    // Each dash value takes 4 bytes, so a pattern of 3 floats adds 1 + 4 + 12
                    // bytes after its name.
                    bs.AddRange(BitConverter.GetBytes(f_bytes[i]));
                }
            }


        }



    }
}

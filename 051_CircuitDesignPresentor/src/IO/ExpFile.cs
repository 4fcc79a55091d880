/*
 * Writes and checks the file header: nine ASCII characters, then the major, minor and patch bytes
 * separated by '.' bytes. The index constants give each version byte's position in that layout.
 */
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.IO {
    public class ExpFile {
        /// <summary>
        /// For example, Write places major at 9, a dot at 10, minor at 11, a dot at 12 and patch at
        /// 13, which gives 14 bytes in total.
        /// </summary>
        public const Int32 IdxMajorVersion = 9;
        public const Int32 IdxMinorVersion = 11;
        public const Int32 IdxPatchVersion = 13;
        public const Int32 HeaderLength = 14;
        /// <summary>
        /// Each character is cast straight to a byte in Write, so the header must stay within
        /// ASCII.
        /// </summary>
        public Char[] Header;

        public ExpFile() {
            Header = new Char[] {
                'L',
                'e',
                'm',
                'o',
                'n',
                'G',
                'e',
                'o',
                'm'
            };
        }

        public void Write(List<Byte> bs, Byte major, Byte minor, Byte patch) {
            for (int idx = Header.Length, i = 0; i < idx; ++i) {
                bs.Add((Byte)Header[i]);
            }
            // The version numbers are stored as raw byte values, not digit characters: version
            // 1.2.3 becomes the bytes 1, '.', 2, '.', 3.
            bs.Add(major);
            bs.Add(46); // .
            bs.Add(minor);
            bs.Add(46); // .
            bs.Add(patch);
        }

        /// <summary>
        /// Checks only the leading nine characters; the version bytes are not looked at.
        /// </summary>
        public bool ExactHeader(Byte[] blob) {
            int totalSize = blob.Length;
            int minSize = Header.Length;
            // 如果小于最小要求，不满足
            if (totalSize < minSize) return false;
            for (int idx = 0; idx < minSize; ++idx) {
                if (!((char)blob[idx]).Equals(Header[idx]))
                    return false;
            }
            return true;
        }
    }
}

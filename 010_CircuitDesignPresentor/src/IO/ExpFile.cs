/*
 * Writes and checks a 14-byte file header: a nine-character signature followed by major, minor and
 * patch bytes separated by dots. This puts the version bytes at offsets 9, 11 and 13.
 */
using ZenbeNex;
using ZenbeNex.Helper;
// using Lemonade.Geom; (no file declares this namespace)
using System;
using System.Collections.Generic;
namespace CircuitDesignPresentor.IO
{
    public class ExpFile
    {
        public const int IdxMajorVersion = 9;
        public const int IdxMinorVersion = 11;
        public const int IdxPatchVersion = 13;
        public const int HeaderLength = 14;
        public char[] Header;

        public ExpFile()
        {
            Header = new char[] {'L', 'e', 'm', 'o', 'n', 'G', 'e', 'o', 'm'};
        }

        public void Write(List<byte> bs, byte major, byte minor, byte patch)
        {
            var n = Header.Length;
            for (int i = 0
            ; i < n
            ; i++) {
                // Each char is cast to a single byte, so each signature character takes exactly
                // one byte.
                bs.Add((byte)Header[i]);
            }

            // Version bytes are raw values, not digits: major 2 is written as byte 2, not the
            // character '2'.
            bs.Add(major);
            bs.Add((byte)'.');
            bs.Add(minor);
            bs.Add((byte)'.');
            bs.Add(patch);
        }

        /// <summary>
        /// Compares only the first nine bytes, the signature; version bytes are ignored, and a blob
        /// shorter than the signature is rejected.
        /// </summary>
        public bool ExactHeader(byte[] blob)
        {
            int nBlob = blob.Length,
                nOri = Header.Length;
            if ((nBlob < nOri)) {
                return false;
            }

            for (int i = 0
            ; i < nOri
            ; i++) {
                if ((!((blob[i] == Header[i])))) {
                    return false;
                }
            }

            return true;
        }
    }
}

/*
 * Converts colours to iTextSharp colours and splits text at CRLF pairs for multi-line PDF output;
 * SSIs calls SSI repeatedly, each time moving past the piece found and the line breaks after it.
 */
using System.Drawing;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Helper
{
    // One more piece of the partial class ConvertHelper (the ConvertHelper.*.cs files beside it hold the others): it alone has GetPDFColor, SSI and SSIs.
    public partial class ConvertHelper
    {
        public static System.Drawing.Color GetSystemColorFromLemonadeColor(Lemonade.Drawing.Color lemonadeColor)
        {
            return new System.Drawing.Color();
        }

        public static iTextSharp.text.Color GetPDFColor(System.Drawing.Color color)
        {
            // Alpha is passed through along with red, green and blue.
            return new iTextSharp.text.Color(color.R, color.G, color.B, color.A);
        }

        public static iTextSharp.text.Color GetPDFColor(Lemonade.Drawing.Color color)
        {
            return new iTextSharp.text.Color(color.R, color.G, color.B, color.A);
        }

        /// <summary>
        /// Returns the text from startPos up to the first CRLF run, together with how many CRLF
        /// pairs follow it; a lone CR or LF counts as text. E.g. "AB\r\n\r\nC" from 0 gives "AB"
        /// with 2.
        /// </summary>
        public static StrSplitInfo SSI(string txt, int startPos) {
            int length = txt.Length;
            int normalSplitCount = 0;
            int newLineCount = 0;
            for (int i = startPos; i < length; i++) {
                char c1 = txt[i];
                int n = i + 1;
                bool hasNext = n<length;
                if (hasNext && c1.Equals('\r') && txt[n].Equals('\n')) {
                    i += 1;
                    newLineCount++;
                }
                else if (newLineCount > 0) break;
                else normalSplitCount++;
            }
            var str = txt.Substring(startPos, normalSplitCount);
            return new StrSplitInfo(str, newLineCount);
        }

        public static List<StrSplitInfo> SSIs(string txt) {
            List<StrSplitInfo> ssList = new List<StrSplitInfo>();
            int startPos = 0;
            int length = txt.Length;
            while (startPos < length) {
                var ssi = SSI(txt, startPos);
                ssList.Add(ssi);
                // Each line break is two characters, so "AB" with 2 moves startPos from 0 to 6,
                // where "C" with 0 follows.
                startPos = startPos + (ssi.SingleText.Length + ssi.NextNewLineCount*2);
            }
            return ssList;
        }
    }
}

namespace WiringSystem.Presentor
{
    public class StrSplitInfo {
        public StrSplitInfo(string singleTxt, int nextNewLineCount) {
            SingleText = singleTxt;
            NextNewLineCount = nextNewLineCount;
        }

        public string SingleText { get; set; }
        public int NextNewLineCount { get; set; }
    }
}

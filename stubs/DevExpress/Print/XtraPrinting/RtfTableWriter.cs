// Stand-in for DevExpress printing (not the real library): writes a table of texts as an RTF document
// (a title paragraph and one table row per line, the first row bold), for the RTF exports this project makes.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DevExpress.XtraPrinting.Native
{
    internal static class RtfTableWriter
    {
        // Width of one column in twips (1/1440 inch).
        private const int ColumnWidth = 1800;

        public static void Write(string fileName, string title, IList<string[]> rows)
        {
            var rtf = new StringBuilder();
            rtf.Append(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fswiss Arial;}}\f0\fs20").AppendLine();
            if (!string.IsNullOrEmpty(title))
                rtf.Append(@"\pard\b ").Append(Escape(title)).Append(@"\b0\par").AppendLine();
            for (int r = 0; r < rows.Count; r++)
            {
                string[] row = rows[r];
                rtf.Append(@"\trowd\trgaph108");
                for (int c = 0; c < row.Length; c++)
                    rtf.Append(@"\clbrdrt\brdrs\clbrdrl\brdrs\clbrdrb\brdrs\clbrdrr\brdrs\cellx").Append((c + 1) * ColumnWidth);
                rtf.AppendLine();
                foreach (string cell in row)
                {
                    rtf.Append(@"\pard\intbl");
                    if (r == 0) rtf.Append(@"\b");
                    rtf.Append(' ').Append(Escape(cell ?? string.Empty));
                    if (r == 0) rtf.Append(@"\b0");
                    rtf.Append(@"\cell");
                }
                rtf.Append(@"\row").AppendLine();
            }
            rtf.Append(@"\pard\par}");
            File.WriteAllText(fileName, rtf.ToString(), Encoding.ASCII);
        }

        // RTF is 7-bit: braces and backslashes are escaped, other characters become \uN? (N a signed 16-bit code).
        private static string Escape(string text)
        {
            var sb = new StringBuilder(text.Length);
            foreach (char ch in text)
            {
                if (ch == '\\' || ch == '{' || ch == '}') sb.Append('\\').Append(ch);
                else if (ch == '\n') sb.Append(@"\line ");
                else if (ch == '\r') continue;
                else if (ch < 0x80) sb.Append(ch);
                else sb.Append(@"\u").Append((short)ch).Append('?');
            }
            return sb.ToString();
        }
    }
}

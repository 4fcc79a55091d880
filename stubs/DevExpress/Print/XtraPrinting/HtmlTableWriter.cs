// Stand-in for DevExpress printing (not the real library): writes a table of texts as an HTML page
// through System.Web's HtmlTextWriter, for the HTML exports this project makes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.UI;

namespace DevExpress.XtraPrinting.Native
{
    internal static class HtmlTableWriter
    {
        /// <summary>Writes the rows as one table; <paramref name="span"/> may give a cell's row and column span (0 hides a covered cell).</summary>
        public static void Write(string fileName, string title, IList<string[]> rows, Func<int, int, Tuple<int, int>> span = null)
        {
            using (var text = new StreamWriter(fileName, false, Encoding.UTF8))
            using (var html = new HtmlTextWriter(text))
            {
                html.WriteLine("<!DOCTYPE html>");
                html.RenderBeginTag(HtmlTextWriterTag.Html);
                html.RenderBeginTag(HtmlTextWriterTag.Head);
                html.AddAttribute("charset", "utf-8");
                html.RenderBeginTag(HtmlTextWriterTag.Meta);
                html.RenderEndTag();
                html.RenderBeginTag(HtmlTextWriterTag.Title);
                html.WriteEncodedText(title ?? string.Empty);
                html.RenderEndTag();
                html.RenderEndTag();
                html.RenderBeginTag(HtmlTextWriterTag.Body);
                html.AddAttribute(HtmlTextWriterAttribute.Border, "1");
                html.AddStyleAttribute(HtmlTextWriterStyle.BorderCollapse, "collapse");
                html.RenderBeginTag(HtmlTextWriterTag.Table);
                for (int r = 0; r < rows.Count; r++)
                {
                    html.RenderBeginTag(HtmlTextWriterTag.Tr);
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        Tuple<int, int> cellSpan = span == null ? null : span(r, c);
                        if (cellSpan != null)
                        {
                            if (cellSpan.Item1 == 0 || cellSpan.Item2 == 0) continue;
                            if (cellSpan.Item1 > 1) html.AddAttribute(HtmlTextWriterAttribute.Rowspan, cellSpan.Item1.ToString());
                            if (cellSpan.Item2 > 1) html.AddAttribute(HtmlTextWriterAttribute.Colspan, cellSpan.Item2.ToString());
                        }
                        html.RenderBeginTag(r == 0 && span == null ? HtmlTextWriterTag.Th : HtmlTextWriterTag.Td);
                        html.WriteEncodedText(rows[r][c] ?? string.Empty);
                        html.RenderEndTag();
                    }
                    html.RenderEndTag();
                }
                html.RenderEndTag();
                html.RenderEndTag();
                html.RenderEndTag();
            }
        }
    }
}

// Stand-in for DevExpress XtraGrid (not the real library): writes a table of texts as a minimal .xlsx workbook
// (Office Open XML in a zip), used by the views' ExportToXlsx, written from the calls this project makes.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Text;

namespace DevExpress.XtraGrid.Views.Base
{
    internal static partial class XlsxWriter
    {
        public static void Write(Stream stream, string sheetName, List<string[]> rows)
        {
            if (string.IsNullOrWhiteSpace(sheetName)) sheetName = "Sheet1";
            if (sheetName.Length > 31) sheetName = sheetName.Substring(0, 31);
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                Add(zip, "[Content_Types].xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"
                    + "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                    + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                    + "<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>"
                    + "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>"
                    + "</Types>");
                Add(zip, "_rels/.rels",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"
                    + "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/>"
                    + "</Relationships>");
                Add(zip, "xl/workbook.xml",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"
                    + "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">"
                    + "<sheets><sheet name=\"" + SecurityElement.Escape(sheetName) + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Add(zip, "xl/_rels/workbook.xml.rels",
                    "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>"
                    + "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/>"
                    + "</Relationships>");
                var sheet = new StringBuilder();
                sheet.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
                sheet.Append("<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
                for (int r = 0; r < rows.Count; r++)
                {
                    sheet.Append("<row r=\"").Append(r + 1).Append("\">");
                    for (int c = 0; c < rows[r].Length; c++)
                    {
                        string text = rows[r][c] ?? string.Empty;
                        string reference = ColumnName(c) + (r + 1);
                        // Only texts are written. Below the first row, a text that parses as a
                        // double in the invariant culture (e.g. "12.5", but not "12,5") becomes a
                        // number cell, and any other text becomes an inline string. The first row
                        // always stays text, and no styles, widths or number formats are written,
                        // whereas DevExpress's own ExportToXlsx exports cell formatting.
                        if (r > 0 && double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out _))
                            sheet.Append("<c r=\"").Append(reference).Append("\"><v>").Append(text).Append("</v></c>");
                        else
                            sheet.Append("<c r=\"").Append(reference).Append("\" t=\"inlineStr\"><is><t xml:space=\"preserve\">")
                                .Append(SecurityElement.Escape(text)).Append("</t></is></c>");
                    }
                    sheet.Append("</row>");
                }
                sheet.Append("</sheetData></worksheet>");
                Add(zip, "xl/worksheets/sheet1.xml", sheet.ToString());
            }
        }

        private static string ColumnName(int index)
        {
            string name = string.Empty;
            index++;
            while (index > 0)
            {
                int rest = (index - 1) % 26;
                name = (char)('A' + rest) + name;
                index = (index - 1) / 26;
            }
            return name;
        }

        private static void Add(ZipArchive zip, string name, string content)
        {
            var entry = zip.CreateEntry(name);
            using (var writer = new StreamWriter(entry.Open(), new UTF8Encoding(false))) writer.Write(content);
        }
    }
}

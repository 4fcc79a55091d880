// Written from its callers because no file of the tree holds it: the report panels PnlNetList,
// PnlConnectorList, PnlWireList and PnlWireListWithDevice hand it their lists and a spreadsheet
// document, and it writes the sheets their tabs show and saves them to the file the user chose.
// Like PlugSizeReduction beside it, it lives in CircuitDesignPackage.Report.Util of this assembly.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;

namespace CircuitDesignPackage.Report.Util
{
    /// <summary>
    /// Writes report lists into a spreadsheet document, one sheet for all rows and one per
    /// harness code, and saves the document as .xlsx.
    /// </summary>
    public class ExcelWriter
    {
        const string AllSheetName = "All";
        const string EmptySheetName = "_Empty";

        readonly string _fileName;

        public ExcelWriter(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// The net list: all nets, then one sheet per harness code. The harness column is left
        /// out, as in the panel's grids.
        /// </summary>
        public void WriteNetListToSpreadsheet(SpreadsheetControl spreadsheet, Dictionary<string, List<NetData>> netsByHnc)
        {
            if (spreadsheet == null || spreadsheet.Document == null || netsByHnc == null) return;

            var hidden = new HashSet<string> { "Id", "DesignId", "HARN" };
            var sheets = new List<KeyValuePair<string, List<NetData>>>();
            sheets.Add(new KeyValuePair<string, List<NetData>>(AllSheetName, netsByHnc.Values.SelectMany(v => v).ToList()));
            sheets.AddRange(netsByHnc);

            Write(spreadsheet.Document, sheets, hidden);
        }

        /// <summary>
        /// The connector list: the model's connectors sorted by harness and name (or, without
        /// them, every connector of the harness codes), then one sheet per harness code.
        /// </summary>
        public void WritePluglistToSpreadsheet(SpreadsheetControl spreadsheet, Dictionary<string, List<ConnectorData>> plugsPerHnc, Dictionary<string, List<ConnectorData>> plugs)
        {
            if (spreadsheet == null || spreadsheet.Document == null || plugsPerHnc == null) return;

            List<ConnectorData> all;
            if (plugs == null)
            {
                all = plugsPerHnc.Values.SelectMany(v => v).ToList();
            }
            else
            {
                all = plugs.Values.SelectMany(v => v).ToList();
                all.Sort((cd1, cd2) =>
                {
                    int sortClue = string.Compare(cd1.Harness, cd2.Harness, StringComparison.Ordinal);
                    return sortClue != 0 ? sortClue : string.Compare(cd1.Name, cd2.Name, StringComparison.Ordinal);
                });
            }

            var sheets = new List<KeyValuePair<string, List<ConnectorData>>>();
            sheets.Add(new KeyValuePair<string, List<ConnectorData>>(AllSheetName, all));
            sheets.AddRange(plugsPerHnc);

            Write(spreadsheet.Document, sheets, new HashSet<string> { "Id", "DesignId" });
        }

        /// <summary>
        /// The wire list: all wires (the model's list when given), then one sheet per harness
        /// code. Ids, library ids and the wire type are left out; the device columns only go
        /// into a WireListWithDevice report; the document's gauge unit (SQ or AWG) leaves out the
        /// column of the other unit.
        /// </summary>
        public void WriteWirelistToSpreadsheet(IWorkbook workbook, Dictionary<string, List<WireData>> wiresPerHnc, Dictionary<string, List<WireData>> wires, ReportDocument doc, ReportType type)
        {
            if (workbook == null || wiresPerHnc == null) return;

            var hidden = new HashSet<string> { "Id", "DesignId", "Pair", "WireType", "FROM_CONN_LIBID", "TO_CONN_LIBID", "MULTICORE_LIBID" };
            if (type != ReportType.WireListWithDevice)
            {
                hidden.UnionWith(new[] { "FROM_DEVICE", "TO_DEVICE", "DEV_PIN_ID1", "DEV_PIN_ID2" });
            }
            if (doc != null)
            {
                if (doc.SquareValue == "SQ") hidden.Add("AWG");
                else if (doc.SquareValue == "AWG") hidden.Add("SQUA");
            }

            var all = (wires ?? wiresPerHnc).Values.SelectMany(v => v).ToList();
            var sheets = new List<KeyValuePair<string, List<WireData>>>();
            sheets.Add(new KeyValuePair<string, List<WireData>>(AllSheetName, all));
            sheets.AddRange(wiresPerHnc);

            Write(workbook, sheets, hidden);
        }

        /// <summary>
        /// Replaces the document's sheets with one sheet per entry: a header row of the row
        /// type's public properties (less the hidden ones), then one row per item. Then saves.
        /// </summary>
        void Write<T>(IWorkbook workbook, List<KeyValuePair<string, List<T>>> sheets, HashSet<string> hidden)
        {
            PropertyInfo[] columns = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && !hidden.Contains(p.Name))
                .ToArray();

            var oldSheets = workbook.Worksheets.ToList();
            var usedNames = new HashSet<string>(oldSheets.Select(w => w.Name), StringComparer.OrdinalIgnoreCase);
            foreach (var sheet in sheets)
            {
                Worksheet ws = workbook.Worksheets.Add(SheetName(sheet.Key, usedNames));
                for (int c = 0; c < columns.Length; c++)
                    ws.Cells[0, c].Value = columns[c].Name;

                int row = 1;
                foreach (T item in sheet.Value ?? new List<T>())
                {
                    for (int c = 0; c < columns.Length; c++)
                    {
                        object value = columns[c].GetValue(item, null);
                        ws.Cells[row, c].Value = value == null ? string.Empty : value.ToString();
                    }
                    row++;
                }
            }
            // A new document starts with an empty sheet; only the written sheets are kept.
            foreach (Worksheet old in oldSheets)
            {
                if (workbook.Worksheets.Count > 1) workbook.Worksheets.Remove(old);
            }

            workbook.SaveDocument(_fileName, DocumentFormat.Xlsx);
        }

        /// <summary>
        /// A sheet name Excel accepts: "_Empty" for an empty harness code, the characters
        /// []:*?/\ replaced by '_', at most 31 characters, and made unique with a number.
        /// </summary>
        static string SheetName(string key, HashSet<string> usedNames)
        {
            string name = string.IsNullOrEmpty(key) ? EmptySheetName : key;
            foreach (char ch in new[] { '[', ']', ':', '*', '?', '/', '\\' })
                name = name.Replace(ch, '_');
            if (name.Length > 31) name = name.Substring(0, 31);

            string unique = name;
            for (int i = 2; !usedNames.Add(unique); i++)
            {
                string suffix = "(" + i + ")";
                unique = (name.Length + suffix.Length > 31 ? name.Substring(0, 31 - suffix.Length) : name) + suffix;
            }
            return unique;
        }
    }
}

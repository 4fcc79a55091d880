// Written from their callers because no file of the tree held them: the tooling list sheets of the
// formboard (FBD) tooling dialogs. Each is a window with a spreadsheet that it fills when it opens;
// Save writes the sheet as an .xlsx file to the path the dialog chose (into the folder chosen,
// named by the window's title; else the caller's path, with ".xlsx" added when it has no
// extension), and the workbook can be edited before. Layout in code;
// captions and headings plain English.
//   ToolingListSpreadsheet   CCJToolingListForm: the circuit-check jig list of the connectors
//                            (location, internal and manufacturer number, part name, colour,
//                            series, quantity, remark), the clip rows after them and a total;
//                            the heading names the brochure, user, date, production types and
//                            whether the list came from an uploaded file or from the design.
//   JToolingListSpreadsheet  ToolingListForm, assembly tooling: the jigs of the design by series and
//                            name with their number.
//   GToolingListSpreadsheet  ToolingListForm, structure tooling: the clips and other parts of the
//                            design by internal number with their number and library description;
//                            the heading names the type chosen (embedded or general), if any.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors;
using DevExpress.XtraSpreadsheet;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    /// <summary>A window with one spreadsheet and a Save button that writes it to a set path.</summary>
    public abstract class ToolingSpreadsheetFormBase : XtraForm
    {
        protected SpreadsheetControl spreadsheetControl;
        private SimpleButton m_save;
        private readonly string m_savePath;
        private bool m_filled;

        protected ToolingSpreadsheetFormBase(string savePath, string title)
        {
            m_savePath = Directory.Exists(savePath ?? "") ? Path.Combine(savePath, title + ".xlsx")
                : string.IsNullOrEmpty(Path.GetExtension(savePath ?? "")) ? (savePath ?? "ToolingList") + ".xlsx" : savePath;
            spreadsheetControl = new SpreadsheetControl { Dock = DockStyle.Fill };
            m_save = new SimpleButton { Text = "Save", Width = 90 };
            m_save.Click += (s, e) => Save();
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36, Padding = new Padding(4) };
            top.Controls.Add(m_save);
            top.Controls.Add(new LabelControl { Text = m_savePath, AutoSizeMode = LabelAutoSizeMode.Horizontal, Padding = new Padding(8, 6, 0, 0) });
            Controls.Add(spreadsheetControl);
            Controls.Add(top);
            Text = title;
            ClientSize = new Size(1100, 700);
            StartPosition = FormStartPosition.CenterParent;
            Shown += (s, e) => EnsureFilled();
        }

        /// <summary>The path Save writes to.</summary>
        public string SavePath => m_savePath;

        /// <summary>Writes the sheet; fills it first when it has not been shown.</summary>
        public void Save()
        {
            EnsureFilled();
            string folder = Path.GetDirectoryName(Path.GetFullPath(m_savePath));
            if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
            spreadsheetControl.SaveDocument(m_savePath, DocumentFormat.Xlsx);
            XtraMessageBox.Show("Saved to " + m_savePath);
        }

        private void EnsureFilled()
        {
            if (m_filled) return;
            m_filled = true;
            Fill();
        }

        protected Worksheet Sheet => spreadsheetControl.Document.Worksheets[0];

        /// <summary>Writes the heading, the column titles and the rows; returns the next free row.</summary>
        protected int WriteTable(string heading, string[] columns, IEnumerable<object[]> rows, int startRow = 0)
        {
            Worksheet sheet = Sheet;
            sheet.Cells[startRow, 0].Value = heading;
            sheet.Cells[startRow, 0].Font.Bold = true;
            int r = startRow + 2;
            for (int c = 0; c < columns.Length; c++)
            {
                sheet.Cells[r, c].Value = columns[c];
                sheet.Cells[r, c].Font.Bold = true;
            }
            r++;
            foreach (var row in rows)
            {
                for (int c = 0; c < row.Length && c < columns.Length; c++)
                {
                    object v = row[c];
                    if (v is int i) sheet.Cells[r, c].Value = i;
                    else if (v is double d) sheet.Cells[r, c].Value = d;
                    else sheet.Cells[r, c].Value = v == null ? "" : v.ToString();
                }
                r++;
            }
            return r;
        }

        protected abstract void Fill();
    }

    public class ToolingListSpreadsheet : ToolingSpreadsheetFormBase
    {
        private readonly Dictionary<string, ConnectorHousing> m_connDBMap;
        private readonly List<ToolingList> m_toolingList;
        private readonly List<ToolingList> m_clipToolingList;
        private readonly bool m_designCheck;
        private readonly string m_brochureName;
        private readonly string m_userName;
        private readonly ProductionType m_productionType;
        private readonly string m_date;
        private readonly bool m_isUpload;

        public ToolingListSpreadsheet(Dictionary<string, ConnectorHousing> allConnDBMap, List<ToolingList> toolingList, List<ToolingList> clipToolingList,
            bool designCheck, string brochureName, string userName, ProductionType pType, string savePath, string date, bool isUpload)
            : base(savePath, "Circuit Check Tooling List")
        {
            m_connDBMap = allConnDBMap ?? new Dictionary<string, ConnectorHousing>();
            m_toolingList = toolingList ?? new List<ToolingList>();
            m_clipToolingList = clipToolingList ?? new List<ToolingList>();
            m_designCheck = designCheck;
            m_brochureName = brochureName;
            m_userName = userName;
            m_productionType = pType;
            m_date = date;
            m_isUpload = isUpload;
        }

        protected override void Fill()
        {
            var types = new List<string>();
            if (m_productionType != null)
            {
                if (m_productionType.Slide) types.Add("Slide");
                if (m_productionType.FrontFix) types.Add("Front fix");
                if (m_productionType.Box) types.Add("Box");
                if (m_productionType.Socket) types.Add("Socket");
            }
            string heading = m_brochureName + "   (" + m_userName + ", " + m_date + ")   Production: " + (types.Count == 0 ? "-" : string.Join(", ", types))
                + "   Source: " + (m_designCheck ? "design" : m_isUpload ? "uploaded list" : "list");
            string[] columns = { "No", "Type", "Location", "Internal number", "Manufacturer number", "Part name", "Colour", "Series", "Quantity", "Remark" };
            int no = 0;
            var rows = m_toolingList.Concat(m_clipToolingList).Select(t =>
            {
                string partName = t.PartName;
                if (string.IsNullOrEmpty(partName))
                    partName = m_connDBMap.Values.FirstOrDefault(h => h.InternalNumber == t.InternalNumber)?.Description;
                return new object[] { ++no, t.Type, t.LocationNmae, t.InternalNumber, t.ManufacturerNumber, partName, t.Color, t.SeriesName, t.OrderQuantity, t.Remark };
            }).ToList();
            int next = WriteTable(heading, columns, rows);
            Sheet.Cells[next, 7].Value = "Total";
            Sheet.Cells[next, 8].Value = m_toolingList.Concat(m_clipToolingList).Sum(t => t.OrderQuantity);
        }
    }

    public class JToolingListSpreadsheet : ToolingSpreadsheetFormBase
    {
        private readonly IHarnessDesign m_design;

        public JToolingListSpreadsheet(IHarnessDesign design, Dictionary<string, EtcPart> etcDBMap, string savePath)
            : base(savePath, "Assembly Tooling List")
        {
            m_design = design;
        }

        protected override void Fill()
        {
            var jigs = m_design.Document.PartAssignments.GetItems<JigAssignment>() ?? new List<JigAssignment>();
            int no = 0;
            var rows = jigs.Where(j => j != null)
                .GroupBy(j => new { Series = j.JigSeries ?? "", Name = j.JigName ?? "" })
                .OrderBy(g => g.Key.Series).ThenBy(g => g.Key.Name)
                .Select(g => new object[] { ++no, g.Key.Series, g.Key.Name, g.Count() }).ToList();
            int next = WriteTable("Assembly tooling", new[] { "No", "Jig series", "Jig name", "Quantity" }, rows);
            Sheet.Cells[next, 2].Value = "Total";
            Sheet.Cells[next, 3].Value = jigs.Count(j => j != null);
        }
    }

    public class GToolingListSpreadsheet : ToolingSpreadsheetFormBase
    {
        private readonly IHarnessDesign m_design;
        private readonly Dictionary<string, EtcPart> m_etcDBMap;
        private readonly string m_type;

        public GToolingListSpreadsheet(IHarnessDesign design, Dictionary<string, EtcPart> etcDBMap, string savePath, string type)
            : base(savePath, "Structure Tooling List")
        {
            m_design = design;
            m_etcDBMap = etcDBMap ?? new Dictionary<string, EtcPart>();
            m_type = type;
        }

        protected override void Fill()
        {
            var parts = new List<PartAssignment>();
            parts.AddRange(m_design.Document.PartAssignments.GetItems<ClipAssignment>() ?? new List<ClipAssignment>());
            parts.AddRange(m_design.Document.PartAssignments.GetItems<EtcAssignment>() ?? new List<EtcAssignment>());
            int no = 0;
            var rows = parts.Where(p => p != null && !string.IsNullOrEmpty(p.InternalNumber))
                .GroupBy(p => p.InternalNumber).OrderBy(g => g.Key)
                .Select(g =>
                {
                    EtcPart lib = m_etcDBMap.Values.FirstOrDefault(e => e.InternalNumber == g.Key);
                    return new object[] { ++no, g.Key, g.First().ManufactureNumber, lib != null ? lib.Description : g.First().Description, g.Count() };
                }).ToList();
            string heading = "Structure tooling" + (string.IsNullOrEmpty(m_type) ? "" : " (" + m_type + ")");
            int next = WriteTable(heading, new[] { "No", "Internal number", "Manufacturer number", "Description", "Quantity" }, rows);
            Sheet.Cells[next, 3].Value = "Total";
            Sheet.Cells[next, 4].Value = rows.Sum(r => (int)r[4]);
        }
    }
}

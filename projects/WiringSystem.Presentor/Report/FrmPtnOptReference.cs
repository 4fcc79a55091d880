// Written from its caller because no file of the tree held it: when a BOM is sent to MIMS,
// FrmBomProgress (053 Report/FrmBomProgress.cs) builds new FrmPtnOptReference(revision part list,
// manufacturing revision, design id) and calls ExportToExcel(false, REF folder) with it, beside the
// BOM reference files FrmBomView writes there (folder + part number + "-USG.xlsx" ...). It is the
// part-number / option reference of the revision: one row per part number, one column per option
// code found in the part numbers' option cases (PartList.OptionFair), "O" where a case of the part
// number turns the option on. The file is named folder + "OPT-" + revision + ".xlsx" (name chosen for
// this build); with showDialog the user picks the file instead. The form shows the same table.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Report
{
    public class FrmPtnOptReference : XtraForm
    {
        private readonly string m_revision;
        private readonly string m_designId;
        private GridControl m_grid;
        private GridView m_view;

        public FrmPtnOptReference(IList<PartList> partList, string revision, string designId)
        {
            m_revision = revision ?? "";
            m_designId = designId;
            InitializeComponent();
            m_grid.DataSource = BuildTable(partList ?? new List<PartList>());
            m_view.BestFitColumns();
            Text = "Part Number / Option Reference (" + m_revision + ")";
        }

        /// <summary>One row per part number, one column per option; "O" where the option is on.</summary>
        public static DataTable BuildTable(IList<PartList> partList)
        {
            var table = new DataTable("OptionReference");
            table.Columns.Add("PartNumber");
            var options = partList.Where(p => p != null && p.OptionFair != null)
                .SelectMany(p => p.OptionFair).Where(c => c != null)
                .SelectMany(c => c.Keys).Distinct().OrderBy(o => o).ToList();
            foreach (var option in options) table.Columns.Add(option);
            foreach (var pn in partList.Where(p => p != null && !string.IsNullOrEmpty(p.PartNumber)))
            {
                DataRow row = table.NewRow();
                row["PartNumber"] = pn.PartNumber;
                foreach (var option in options)
                {
                    bool on = pn.OptionFair != null && pn.OptionFair.Any(c => c != null && c.ContainsKey(option) && c[option]);
                    row[option] = on ? "O" : "";
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>Writes the table to refFilePath + "OPT-" + revision + ".xlsx", or where the user says.</summary>
        public void ExportToExcel(bool showDialog, string refFilePath)
        {
            string path = (refFilePath ?? "") + "OPT-" + m_revision + ".xlsx";
            if (showDialog)
            {
                using (var dlg = new SaveFileDialog { Filter = "Excel (*.xlsx)|*.xlsx", FileName = System.IO.Path.GetFileName(path) })
                {
                    if (dlg.ShowDialog() != DialogResult.OK) return;
                    path = dlg.FileName;
                }
            }
            m_grid.ExportToXlsx(path);
        }

        private void InitializeComponent()
        {
            m_grid = new GridControl { Dock = DockStyle.Fill };
            m_view = new GridView();
            m_grid.MainView = m_view;
            m_grid.ViewCollection.Add(m_view);
            m_view.GridControl = m_grid;
            m_view.OptionsBehavior.Editable = false;
            m_view.OptionsView.ShowGroupPanel = false;
            var export = new SimpleButton { Text = "Export to Excel", Width = 120 };
            export.Click += (s, e) => ExportToExcel(true, "");
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            top.Controls.Add(export);
            Controls.Add(m_grid);
            Controls.Add(top);
            ClientSize = new Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}

// Written from its only caller (010 Gui/Property/Generator/PropertyProcessor.CheckLibraryForExcuting)
// because no file of the tree held it: a window that shows a library record as the design uses it
// next to the record as the library holds it now, after the property window found that the library
// changed. Layout in code; captions plain English.
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using NetDataPkg;

namespace CircuitDesignPresentor.Gui.Property.Panel
{
    /// <summary>
    /// Lists each field of two library records (saved and current) side by side.
    /// </summary>
    public class PnlHistoryLib : XtraForm
    {
        public PnlHistoryLib(SPart saved, SPart current)
        {
            Text = "Library changed";
            Size = new Size(520, 400);
            StartPosition = FormStartPosition.CenterParent;

            DataTable tbl = new DataTable();
            tbl.Columns.Add("Field", typeof(string));
            tbl.Columns.Add("Saved", typeof(string));
            tbl.Columns.Add("Library", typeof(string));
            foreach (var prop in typeof(SPart).GetProperties())
            {
                if (prop.PropertyType != typeof(string)) continue;
                tbl.Rows.Add(prop.Name,
                             saved == null ? string.Empty : (string)prop.GetValue(saved),
                             current == null ? string.Empty : (string)prop.GetValue(current));
            }

            GridControl grid = new GridControl() { Dock = DockStyle.Fill, DataSource = tbl };
            Controls.Add(grid);
        }
    }
}

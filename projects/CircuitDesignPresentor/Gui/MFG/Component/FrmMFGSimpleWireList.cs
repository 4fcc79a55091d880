// Written from its callers (051 MFGHelper.ViewWireList; the 010 copy opens it the same way)
// because no file of the tree held it: a small window that lists the manufacturing wire data of the
// given wire names of a design (the wires of a path or a connector the user asked to see), with the
// caller's text as its title. Layout in code.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class FrmMFGSimpleWireList : XtraForm
    {
        private GridControl gridControl1;
        private GridView gridView1;

        public FrmMFGSimpleWireList(ICircuitDesign design, List<string> wires, string text = "")
        {
            InitializeComponent();
            if (!string.IsNullOrEmpty(text)) Text = text;

            // Wires keep the order of the names asked for; names with no wire data are left out.
            var names = wires ?? new List<string>();
            var all = ReportQueries.FindWireList<MFGWireData>(design).ToList();
            var rows = new List<MFGWireData>();
            foreach (string name in names)
                rows.AddRange(all.Where(w => w.WIRE == name));
            gridControl1.DataSource = rows;
        }

        private void InitializeComponent()
        {
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.Columns.AddVisible("WIRE", "Wire");
            gridView1.Columns.AddVisible("FROM_CONNECTOR", "From");
            gridView1.Columns.AddVisible("PIN_ID1", "Pin");
            gridView1.Columns.AddVisible("TO_CONNECTOR", "To");
            gridView1.Columns.AddVisible("PIN_ID2", "Pin");
            gridView1.Columns.AddVisible("Len", "Length");
            gridView1.Columns.AddVisible("Item", "Item");
            gridControl1.Dock = DockStyle.Fill;

            ClientSize = new Size(640, 320);
            Controls.Add(gridControl1);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Wire List";
        }
    }
}

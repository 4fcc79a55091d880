// Written from its callers (051 Edit/MFG/ViewSegmentWireTool and FrmMFGPartDrawing_Single,
// ProjectSystem's ObjCxtMenuController) because no file of the tree held it: lists the wires that
// run through one bundle segment (MFGHelper.GetSegmentWireNameMap gives their names) with their
// manufacturing data, and the wire count. The segment viewing tool opens it as a tool window beside
// the drawing (true); the context menu opens it as a dialog (false). Layout in code.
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
    public class FrmMFGSegmentWire : XtraForm
    {
        private GridControl gridControl1;
        private GridView gridView1;
        private LabelControl lblCount;

        public FrmMFGSegmentWire(ICircuitDesign design, List<string> wireNames, bool toolWindow)
        {
            InitializeComponent();
            var names = wireNames ?? new List<string>();
            var rows = ReportQueries.FindWireList<MFGWireData>(design).Where(w => names.Contains(w.WIRE)).ToList();
            gridControl1.DataSource = rows;
            lblCount.Text = "Wires: " + rows.Count;
            if (toolWindow)
            {
                FormBorderStyle = FormBorderStyle.SizableToolWindow;
                TopMost = true;
                ShowInTaskbar = false;
            }
        }

        private void InitializeComponent()
        {
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            lblCount = new LabelControl();
            SuspendLayout();

            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.Columns.AddVisible("WIRE", "Wire");
            gridView1.Columns.AddVisible("FROM_CONNECTOR", "From");
            gridView1.Columns.AddVisible("TO_CONNECTOR", "To");
            gridView1.Columns.AddVisible("SQUA", "Sq");
            gridView1.Columns.AddVisible("COL", "Color");
            gridView1.Columns.AddVisible("Len", "Length");
            gridControl1.Dock = DockStyle.Fill;

            lblCount.Dock = DockStyle.Bottom;

            ClientSize = new Size(520, 300);
            Controls.Add(gridControl1);
            Controls.Add(lblCount);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Segment Wires";
            ResumeLayout(false);
        }
    }
}

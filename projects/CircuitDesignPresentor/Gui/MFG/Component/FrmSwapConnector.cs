// Written from its caller (051 Edit/MFG/SwapConnectorTool) because no file of the tree held it:
// after a connector swap (or a move of a connector to another node) the tool shows the wires of the
// connectors before and after the change; OK keeps the change, Cancel has the tool undo it. An
// empty new connector name means the connector moved to a node. Layout in code.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Report;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class FrmSwapConnector : XtraForm
    {
        private LabelControl lblBefore;
        private LabelControl lblAfter;
        private GridControl gcBefore;
        private GridView gvBefore;
        private GridControl gcAfter;
        private GridView gvAfter;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public FrmSwapConnector(string oldConn, string newConn, List<MFGWireData> dataBefore, List<MFGWireData> dataAfter)
        {
            InitializeComponent();
            lblBefore.Text = "Before: " + oldConn;
            lblAfter.Text = string.IsNullOrEmpty(newConn) ? "After: " + oldConn + " (moved)" : "After: " + newConn;
            gcBefore.DataSource = dataBefore ?? new List<MFGWireData>();
            gcAfter.DataSource = dataAfter ?? new List<MFGWireData>();
        }

        private static void SetColumns(GridView gv)
        {
            gv.OptionsBehavior.Editable = false;
            gv.OptionsView.ShowGroupPanel = false;
            gv.Columns.AddVisible("WIRE", "Wire");
            gv.Columns.AddVisible("FROM_CONNECTOR", "From");
            gv.Columns.AddVisible("PIN_ID1", "Pin");
            gv.Columns.AddVisible("TO_CONNECTOR", "To");
            gv.Columns.AddVisible("PIN_ID2", "Pin");
            gv.Columns.AddVisible("Len", "Length");
        }

        private void InitializeComponent()
        {
            lblBefore = new LabelControl();
            lblAfter = new LabelControl();
            gcBefore = new GridControl();
            gvBefore = new GridView();
            gcAfter = new GridControl();
            gvAfter = new GridView();
            btnOk = new SimpleButton();
            btnCancel = new SimpleButton();
            SuspendLayout();

            lblBefore.Location = new Point(12, 12);
            gcBefore.MainView = gvBefore;
            gvBefore.GridControl = gcBefore;
            SetColumns(gvBefore);
            gcBefore.Location = new Point(12, 32);
            gcBefore.Size = new Size(600, 180);

            lblAfter.Location = new Point(12, 222);
            gcAfter.MainView = gvAfter;
            gvAfter.GridControl = gcAfter;
            SetColumns(gvAfter);
            gcAfter.Location = new Point(12, 242);
            gcAfter.Size = new Size(600, 180);

            btnOk.Location = new Point(456, 432);
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;

            btnCancel.Location = new Point(537, 432);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;

            ClientSize = new Size(624, 467);
            Controls.Add(lblBefore);
            Controls.Add(gcBefore);
            Controls.Add(lblAfter);
            Controls.Add(gcAfter);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Swap Connector";
            ResumeLayout(false);
        }
    }
}

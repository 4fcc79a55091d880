// Written for this build because no file of the tree holds it: the grid that 010 FrmAddCircuit puts
// in the popup of its library box (PopUpLibEdit/PopUpLibCtrl, the wire spec of the circuit). It
// works as the popup mode of ConnectorGrid does: one column of names, and a click on a row writes the
// name to the popup's editor and closes the popup. The names are the part numbers of the library's
// wires.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor.Helper.Library;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class CircuitGrid : XtraUserControl
    {
        private readonly PopupContainerControl _pcc;
        private GridControl gridCircuitCtrl;
        private GridView gridCircuitView;

        public CircuitGrid(PopupContainerControl pcc)
        {
            InitializeComponent();
            _pcc = pcc;
            Dock = DockStyle.Fill;

            var names = new ArrayList(DBCommand.GetLibraryBasisByType("Wire").Values
                .Select(lb => lb.PARTNo).Where(n => !string.IsNullOrEmpty(n)).Distinct().OrderBy(n => n).ToList());
            gridCircuitCtrl.DataSource = names;
            gridCircuitView.BestFitColumns();
            gridCircuitView.MouseDown += gridCircuitView_MouseDown;
        }

        private void gridCircuitView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hit = gridCircuitView.CalcHitInfo(e.X, e.Y);
            if (!hit.InRow || _pcc.OwnerEdit == null) return;
            _pcc.OwnerEdit.Text = gridCircuitView.GetRow(hit.RowHandle) as string;
            _pcc.OwnerEdit.ClosePopup();
        }

        private void InitializeComponent()
        {
            gridCircuitCtrl = new GridControl();
            gridCircuitView = new GridView();
            ((ISupportInitialize)(gridCircuitCtrl)).BeginInit();
            ((ISupportInitialize)(gridCircuitView)).BeginInit();
            SuspendLayout();
            gridCircuitCtrl.Dock = DockStyle.Fill;
            gridCircuitCtrl.Location = new Point(0, 0);
            gridCircuitCtrl.MainView = gridCircuitView;
            gridCircuitCtrl.Name = "gridCircuitCtrl";
            gridCircuitCtrl.Size = new Size(510, 300);
            gridCircuitCtrl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridCircuitView });
            gridCircuitView.GridControl = gridCircuitCtrl;
            gridCircuitView.Name = "gridCircuitView";
            gridCircuitView.OptionsBehavior.Editable = false;
            gridCircuitView.OptionsBehavior.ReadOnly = true;
            gridCircuitView.OptionsView.ShowGroupPanel = false;
            gridCircuitView.OptionsView.ShowIndicator = false;
            Controls.Add(gridCircuitCtrl);
            Name = "CircuitGrid";
            Size = new Size(510, 300);
            ((ISupportInitialize)(gridCircuitCtrl)).EndInit();
            ((ISupportInitialize)(gridCircuitView)).EndInit();
            ResumeLayout(false);
        }
    }
}

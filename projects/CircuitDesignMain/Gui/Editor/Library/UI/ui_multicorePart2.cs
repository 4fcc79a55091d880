// Written from its caller because no file of the tree holds it: the dialog of the
// data view's wire form (ucWireObj) that picks the single wires a multicore wire is made of, once a
// multicore sub-type is chosen. On OK, WireIds are the ids of the chosen wires; the caller stores
// them as the part's child ids and their count as the sub-wire number. The wires listed are the
// library's Wire parts (DBCommand.GetBaseDatas("Wire"), as the data view lists a category). Layout
// in code.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper.Library;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CircuitDesignMain.Gui.Editor.Library.UI
{
    public class ui_multicorePart2 : XtraForm
    {
        private GridView _view;

        public ui_multicorePart2()
        {
            WireIds = new List<string>();
            _view = new GridView();
            var grid = new GridControl { Dock = DockStyle.Fill, MainView = _view, Name = "gcWire" };
            grid.ViewCollection.Add(_view);
            _view.GridControl = grid;
            _view.OptionsBehavior.Editable = false;
            _view.OptionsView.ShowGroupPanel = false;
            _view.OptionsSelection.MultiSelect = true;

            var table = new DataTable();
            table.Columns.Add("Id", typeof(string));
            table.Columns.Add(CommonCol.PartNo, typeof(string));
            table.Columns.Add(CommonCol.Manufacturer, typeof(string));
            var wires = DBCommand.GetBaseDatas("Wire");
            if (wires != null)
                foreach (var lb in wires) table.Rows.Add(lb.Id, lb.PARTNo, lb.Manufacturer);
            grid.DataSource = table;

            var ok = new SimpleButton { Text = "OK", Dock = DockStyle.Bottom, Name = "btnOk" };
            ok.Click += (s, e) =>
            {
                foreach (int row in _view.GetSelectedRows())
                {
                    var id = _view.GetRowCellValue(row, "Id") as string;
                    if (!string.IsNullOrEmpty(id)) WireIds.Add(id);
                }
                DialogResult = DialogResult.OK;
            };
            Controls.Add(grid);
            Controls.Add(ok);
            Name = "ui_multicorePart2";
            Text = "Multicore wires";
            ClientSize = new Size(500, 400);
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>The ids of the chosen wires.</summary>
        public List<string> WireIds { get; private set; }
    }
}

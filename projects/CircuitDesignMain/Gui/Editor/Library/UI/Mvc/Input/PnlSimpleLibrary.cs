// Written from its callers because no file of the tree holds it: the short part
// list of the library editor. The part input panel shows it in its linked-library popup to tick the
// parts this part is linked to (SetDataTable(list, MatchIds), then LinkIds on close); the wire input
// panel shows it to pick a part whose data the new wire takes (SelectId on close); the revision tab
// shows a part's linked parts in FrmSimpleLibrary (SetUI, SetDataTable(null, MatchIds): the list is
// read by those ids from the current parts, where the part form stores them). Columns: those of the panels' list (Id, Obsolete, SerialNo,
// PartNo) and a check column for the linked parts. Layout in code.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper.Library;
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CircuitDesignMain.Gui.Editor.Library.UI.Mvc.Input
{
    public class PnlSimpleLibrary : XtraUserControl
    {
        private const string LinkCol = "Link";
        private readonly PopupContainerControl _popup;
        private GridControl _grid;
        private GridView _view;
        private DataTable _table;

        public PnlSimpleLibrary() : this(null) { }

        public PnlSimpleLibrary(PopupContainerControl popup)
        {
            _popup = popup;
            SelectId = string.Empty;
            LinkIds = new List<string>();
            _view = new GridView();
            _grid = new GridControl { Dock = DockStyle.Fill, MainView = _view, Name = "gcSimpleLibrary" };
            _grid.ViewCollection.Add(_view);
            _view.GridControl = _grid;
            _view.OptionsView.ShowGroupPanel = false;
            _view.CellValueChanged += view_CellValueChanged;
            _view.DoubleClick += view_DoubleClick;
            Controls.Add(_grid);
            Name = "PnlSimpleLibrary";
        }

        /// <summary>The id of the part picked with a double-click; empty when none was picked.</summary>
        public string SelectId { get; set; }

        /// <summary>The ids of the ticked (linked) parts.</summary>
        public List<string> LinkIds { get; private set; }

        /// <summary>The list shown on its own (revision tab): read only.</summary>
        public void SetUI()
        {
            _view.OptionsBehavior.Editable = false;
        }

        /// <summary>Takes a copy of the list with the linked ids ticked; without a list, the parts of those ids.</summary>
        public void SetDataTable(DataTable table, List<string> ids)
        {
            LinkIds = ids == null ? new List<string>() : new List<string>(ids);
            _table = table != null ? table.Copy() : ReadParts(LinkIds);
            if (!_table.Columns.Contains(LinkCol)) _table.Columns.Add(LinkCol, typeof(bool)).SetOrdinal(0);
            foreach (DataRow row in _table.Rows) row[LinkCol] = LinkIds.Contains(row["Id"].ToString());
        }

        public void SetDataInGridControl()
        {
            _grid.DataSource = _table;
            _view.PopulateColumns();
            if (_view.Columns["Id"] != null) _view.Columns["Id"].Visible = false;
        }

        private static DataTable ReadParts(List<string> ids)
        {
            var table = new DataTable();
            table.PrimaryKey = new[] { table.Columns.Add("Id", typeof(string)) };
            table.Columns.Add(CommonCol.Obsolete, typeof(object));
            table.Columns.Add(CommonCol.SerialNo, typeof(string));
            table.Columns.Add(CommonCol.PartNo, typeof(string));
            var infos = ids.Count == 0 ? null : DBCommand.GetLibraryInfosByIds(ids, Apps.DataViewer);
            if (infos == null) return table;
            foreach (var info in infos.Values)
                if (info != null && info.LibBase != null && table.Rows.Find(info.LibBase.Id) == null)
                    table.Rows.Add(info.LibBase.Id, info.LibBase.Obsolete, info.LibBase.SerialNo, info.LibBase.PARTNo);
            return table;
        }

        private void view_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column == null || e.Column.FieldName != LinkCol) return;
            var id = _view.GetRowCellValue(e.RowHandle, "Id") as string;
            if (string.IsNullOrEmpty(id)) return;
            LinkIds.Remove(id);
            if (e.Value is bool && (bool)e.Value) LinkIds.Add(id);
        }

        private void view_DoubleClick(object sender, System.EventArgs e)
        {
            var id = _view.GetRowCellValue(_view.FocusedRowHandle, "Id") as string;
            if (string.IsNullOrEmpty(id)) return;
            SelectId = id;
            if (_popup != null && _popup.OwnerEdit != null) _popup.OwnerEdit.ClosePopup();
        }
    }
}

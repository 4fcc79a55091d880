// Written from its callers (008 ucDataView, ucPartObj, ucWireObj) because no file of the tree holds
// it: the grid of one part category on a tab of the library data view. ucDataView
// creates one per category (new ucDataGrid(app, view, category)), fills it with FormSetting(records)
// and, whenever the input panel is switched, calls SetData(-1). The part and wire forms read the
// focused record from NewLibrary, the category from _partType and the grid from gv_Data; the view
// compares OrgLibrary with NewLibrary on a tab switch and rewrites the row at RowHandle
// (ucDataView.RefreshData writes the CommonCol columns the grid has).
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper.Library;
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NetDataPkg.LibBaseData;
using ProjectSystem;

namespace Gui.Library.UC
{
    public class ucDataGrid : XtraUserControl
    {
        public GridControl gc_Data;
        public GridView gv_Data;
        public string _partType;
        public ucDataView _baseDataView;
        public LibraryInfo OrgLibrary { get; set; }
        public LibraryInfo NewLibrary { get; set; }
        public int RowHandle { get; set; } = -1;

        private readonly AboveApp _app;

        public ucDataGrid(AboveApp app, ucDataView view, string partType)
        {
            _app = app;
            _baseDataView = view;
            _partType = partType;
            gv_Data = new GridView();
            gc_Data = new GridControl { Dock = DockStyle.Fill, MainView = gv_Data };
            gc_Data.ViewCollection.Add(gv_Data);
            gv_Data.GridControl = gc_Data;
            gv_Data.OptionsBehavior.Editable = false;
            gv_Data.OptionsView.ShowGroupPanel = false;
            gv_Data.FocusedRowChanged += (s, e) => SetData(e.FocusedRowHandle);
            Controls.Add(gc_Data);
        }

        /// <summary>One row per base record of the category; the record id stays in a hidden "Id" column.</summary>
        public void FormSetting(List<LibraryBasis> records)
        {
            var table = new DataTable();
            table.Columns.Add("Id");
            foreach (var col in new[] { CommonCol.SerialName, CommonCol.SerialNo, CommonCol.PartName, CommonCol.PartNo, CommonCol.SubType, CommonCol.Manufacturer, CommonCol.Cost, CommonCol.Rev })
                table.Columns.Add(col, typeof(object));
            foreach (var b in records)
                table.Rows.Add(b.Id, b.SerialName, b.SerialNo, b.PARTName, b.PARTNo, b.SubType, b.Manufacturer, b.Cost, b.Rev);
            gc_Data.DataSource = table;
            gv_Data.PopulateColumns();
            if (gv_Data.Columns["Id"] != null) gv_Data.Columns["Id"].Visible = false;
        }

        /// <summary>
        /// Loads the record of the row into OrgLibrary and NewLibrary (through the view's InitData)
        /// and remembers the row; a row handle that is no data row (-1) clears both.
        /// </summary>
        public void SetData(int rowHandle)
        {
            RowHandle = rowHandle;
            var id = rowHandle >= 0 ? gv_Data.GetRowCellValue(rowHandle, "Id") as string : null;
            var infos = string.IsNullOrEmpty(id) ? null : DBCommand.GetLibraryInfosByIds(new[] { id }, Apps.DataViewer);
            var li = infos != null && infos.TryGetValue(id, out var found) ? found : null;
            OrgLibrary = li;
            NewLibrary = li;
            if (li != null)
                _baseDataView.InitData(li);
        }
    }
}

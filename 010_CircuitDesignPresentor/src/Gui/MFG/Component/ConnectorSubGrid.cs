/*
 * Shows a read-only list of library records of one type inside a popup and copies the record the
 * user double-clicks into a row owned by the caller. The constructor stores the popup, the owner
 * view, the owner DataRow, the record type, the owner row handle and a shared id list, then Init
 * loads the records through DBCommand.GetBaseDatas, turns them into a DataTable with GetData and
 * binds it. A double-click on a data row runs SetDataInfo. It writes the picked values into the
 * owner DataRow and appends the picked Id to the shared list. It then either mirrors the values
 * into the owner grid row or closes the popup.
 */
using CircuitDesignPackage.Data;
// using NetDataPkg.Document; (no file declares this namespace)
using NetDataPkg.LibBaseData;
// using CircuitDesignPresentor.Global; (no file declares this namespace)
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Network;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    [Localizable(true)]
    public partial class ConnectorSubGrid : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Owner grid view that receives the picked values; when it is null, a pick closes the
        /// popup instead.
        /// </summary>
        DevExpress.XtraGrid.Views.Grid.GridView _gv = null;
        PopupContainerControl _pcc = null;

        /// <summary>
        /// Caller's DataRow that receives Id, SymbolId and the six text values of each pick.
        /// </summary>
        DataRow _row = null;

        /// <summary>
        /// List owned by the caller; every pick appends its Id, so the caller sees the picks after
        /// the popup closes.
        /// </summary>
        List<string> _subIds = null;
        string _type = null;
        /// <summary>
        /// Row handle in _gv whose cells get the copied values; it is read only when _gv is not
        /// null.
        /// </summary>
        int _ownerRowHandle;


        /// <summary>
        /// PopupContainerControl를 통해 main Grid에서 Call되는 Constructor
        /// </summary>
        /// <param name="pcc"></param>
        /// <param name="type"></param>
        public ConnectorSubGrid(PopupContainerControl pcc, DevExpress.XtraGrid.Views.Grid.GridView gv, DataRow row, string type, int rowHandle,
            List<string> subIds)
        {
            // Must run first, because Init uses gridSubCtrl and gridSubView.
            InitializeComponent();

            _pcc = pcc;
            _gv = gv;
            _row = row;
            _type = type;
            _ownerRowHandle = rowHandle;

            _subIds = subIds;

            // Runs after every field is set, because Init reads _type.
            Init();
        }


        void Init()
        {
            
            // A null result leaves the grid unbound and without a double-click handler; an empty
            // list still builds an empty table with its columns.
            List<NetDataPkg.LibBaseData.LibraryBasis> datas = DBCommand.GetBaseDatas(_type);
            if (datas == null)
            {
                //NoData 조회.
                this.gridSubCtrl.DataSource = null;
            }
            else
            {
                DataTable dataTable = GetData(datas);

                gridSubCtrl.DataSource = null;
                // Clearing and then rebinding makes the view build its columns from the new table,
                // which the loop below walks.
                gridSubCtrl.DataSource = dataTable;
                foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridSubView.Columns)
                {
                    column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                    column.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Center;
                    column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;

                    // Id and SymbolId are hidden but stay in the view's Columns, so SetDataInfo
                    // can still read them by name.
                    if (column.FieldName == "Id" || column.FieldName == "SymbolId")                         
                        column.Visible = false;

                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                }

                this.gridSubCtrl.Refresh();
                gridSubView.BestFitColumns(); 

                // Attached only in this branch, so with no data a double-click does nothing.
                gridSubView.MouseDown += new MouseEventHandler(gridSubView_MouseDown);


            }

            
        }

        void gridSubView_MouseDown(object sender, MouseEventArgs e)
        {
            // Only second and later clicks of a click sequence pick a record; single clicks just
            // select.
            if (e.Clicks > 1)
            {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gridSubView.CalcHitInfo(e.X, e.Y);
                // Clicks on headers or empty space are not in a row and are ignored.
                if (!info.InRow) return;
                SetDataInfo(info.RowHandle);
            }

        }

        /// <summary>
        /// Data 셋팅
        /// </summary>
        /// <param name="rowHandle">double click 시점의 row handle</param>
        void SetDataInfo(int rowHandle)
        {
            object id = gridSubView.GetRowCellValue(rowHandle, this.gridSubView.Columns["Id"]);
            // A row with a null Id stops here before anything is written.
            if (id == null) return;

            // A null cell becomes string.Empty, so the owner row never receives null for these six
            // columns; for example, a missing Manufacturer is written as "".
            object serialName = this.gridSubView.GetRowCellValue(rowHandle, this.gridSubView.Columns[CommonCol.SerialName]) != null ?
                this.gridSubView.GetRowCellValue(rowHandle, this.gridSubView.Columns[CommonCol.SerialName]) : string.Empty;
            object serialNo = this.gridSubView.GetRowCellValue(rowHandle, this.gridSubView.Columns[CommonCol.SerialNo]) != null ?
                this.gridSubView.GetRowCellValue(rowHandle, this.gridSubView.Columns[CommonCol.SerialNo]) : string.Empty;

            object partName = this.gridSubView.GetRowCellValue(rowHandle, this.gridSubView.Columns[CommonCol.PartName]) != null ?
                this.gridSubView.GetRowCellValue(rowHandle, this.gridSubView.Columns[CommonCol.PartName]) : string.Empty;
            object partNo = this.gridSubView.GetRowCellValue(rowHandle, this.gridSubView.Columns[CommonCol.PartNo]) != null ?
                this.gridSubView.GetRowCellValue(rowHandle, this.gridSubView.Columns[CommonCol.PartNo]) : string.Empty;

            object manufacturer = this.gridSubView.GetRowCellValue(rowHandle, this.gridSubView.Columns[CommonCol.Manufacturer]) != null ?
                this.gridSubView.GetRowCellValue(rowHandle, this.gridSubView.Columns[CommonCol.Manufacturer]) : string.Empty;
            object customerNo = this.gridSubView.GetRowCellValue(rowHandle, this.gridSubView.Columns[CommonCol.CustomerNo]) != null ?
                this.gridSubView.GetRowCellValue(rowHandle, this.gridSubView.Columns[CommonCol.CustomerNo]) : string.Empty;

            // Id and SymbolId take the picked row's Id and SymbolId.
            object symbolId = this.gridSubView.GetRowCellValue(rowHandle, this.gridSubView.Columns["SymbolId"]);
            // Id is stored as text; a null SymbolId becomes an empty string.
            _row["Id"] = id.ToString();
            _row["SymbolId"] = symbolId != null ? symbolId.ToString() : string.Empty;

            _row[CommonCol.SerialName] = serialName;
            _row[CommonCol.SerialNo] = serialNo;

            _row[CommonCol.PartName] = partName;
            _row[CommonCol.PartNo] = partNo;

            _row[CommonCol.Manufacturer] = manufacturer;
            _row[CommonCol.CustomerNo] = customerNo;
            
            // List.Add keeps duplicates, so picking the same record twice adds its Id twice.
            _subIds.Add(id.ToString());

            // With an owner view, only the six text values are pushed into its row at
            // _ownerRowHandle; Id and SymbolId go only into _row, and the popup is not closed
            // here.
            if (_gv != null)
            {
                _gv.SetRowCellValue(_ownerRowHandle, _gv.Columns[CommonCol.SerialName], serialName);
                _gv.SetRowCellValue(_ownerRowHandle, _gv.Columns[CommonCol.SerialNo], serialNo);

                _gv.SetRowCellValue(_ownerRowHandle, _gv.Columns[CommonCol.PartName], partName);
                _gv.SetRowCellValue(_ownerRowHandle, _gv.Columns[CommonCol.PartNo], partNo);

                _gv.SetRowCellValue(_ownerRowHandle, _gv.Columns[CommonCol.Manufacturer], manufacturer);
                _gv.SetRowCellValue(_ownerRowHandle, _gv.Columns[CommonCol.CustomerNo], customerNo);

            }
            else if (_pcc.OwnerEdit != null)
            {
                // Without an owner view, the popup is closed through its owning editor, if it has
                // one.
                _pcc.OwnerEdit.ClosePopup();
            }
        }

        /// <summary>
        /// The column order here must match the value order in Rows.Add, and the names must match
        /// those read in SetDataInfo. The columns are added without a type, so they hold strings.
        /// PARTName and PARTNo fill the PartName and PartNo columns.
        /// </summary>
        DataTable GetData(List<LibraryBasis> datas)
        {
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add("Id");
            dataTable.Columns.Add("SymbolId");
            

            dataTable.Columns.Add(CommonCol.SerialName);
            dataTable.Columns.Add(CommonCol.SerialNo);

            dataTable.Columns.Add(CommonCol.PartName);
            dataTable.Columns.Add(CommonCol.PartNo);

            dataTable.Columns.Add(CommonCol.Manufacturer);
            dataTable.Columns.Add(CommonCol.CustomerNo);

            foreach (LibraryBasis d in datas)
            {
                dataTable.Rows.Add(d.Id, d.SymbolId, d.SerialName, d.SerialNo, d.PARTName, d.PARTNo, d.Manufacturer, d.CustomerNo);
            }

            return dataTable;
        }


    }
}

/*
 * Shows the part numbers of one diagram in an editable grid: one row per part number, with a
 * read-only number and description and one check-box column per project option. The constructor
 * reads the project's options to shape the table, then loads the diagram's part-number entities,
 * sorts them by number, binds them to the grid and styles the generated columns. Add, edit,
 * delete, save, paste and refresh requests are passed to subscribers as events carrying the
 * diagram id; the panel writes nothing to storage itself. Subscribers push results back through
 * UpdatePartNumberToGrid, UploadPartNumbertoTGrid and SetPartNumbersToGrid. Hidden OldPartNo and
 * RowId columns track each row's previous number and identity, and row ids registered as
 * duplicates are left out of copy and delete requests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using AccessConfigService;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
using CircuitDesignPackage.Foundation;
// using CadControl.Workspace; (no file declares this namespace)
using System.Collections.Concurrent;
using DevExpress.XtraEditors;

namespace PanelUI.ProjectMgr
{
    public class PnlPartNumberTable : DevExpress.XtraEditors.XtraUserControl
    {
        public delegate void SavePartNumberHandler( string diagramId, DataTable dt );
        public event SavePartNumberHandler SavePartNumberEvent;

        /// <summary>
        /// rowId is read from the grid's hidden RowId column, or is -1 when that cell is empty. dr
        /// carries the new values, and IsAdd tells a new row from an edit of an existing one.
        /// </summary>
        public delegate void UpdatePartNumberHandler( string diagramId, int rowId ,DataRow dr, List<Option> options, bool IsAdd );
        public event UpdatePartNumberHandler UpdatePartNumberEvent;

        public delegate void DeletePartNumberHandler( string diagramId, List<string> partNumbers );
        public event DeletePartNumberHandler DeletePartNumberEvent;

        public delegate void UploadPartNumberHandler();
        public event UploadPartNumberHandler UploadPartNumberEvent;

        public delegate void RefreshPartNumberHandler( string diagramId );
        public event RefreshPartNumberHandler RefreshPartNumberEvent;

        public delegate void PasteHncHandler( string diagramId, DataTable dt );
        public event PasteHncHandler PastePartNumberEvent;

        public string _projectId { get; set; }

        /// <summary>
        /// Set by a right-click on a row cell to that row's part number.
        /// </summary>
        private string _selPartNo;
        private string _diagramId;

        private IApp _app;
        private List<Option> _options;

        /// <summary>
        /// Clipboard for Ctrl+C / Ctrl+V. Its columns are fixed in the constructor from the options
        /// known then, and it is kept across copies and only cleared by the next copy.
        /// </summary>
        private DataTable _copyDataTable;
        /// <summary>
        /// Used as a set of row ids, where key and value are equal. Rows whose RowId is in it are
        /// skipped when copying and when building the delete list.
        /// </summary>
        private ConcurrentDictionary<int, int> _duplicatePartNumberRowIds = new ConcurrentDictionary<int, int>();
        private string _copyProjectId = string.Empty;
        private Localization.MenuLocalizer _lcz;

        private PartTableController _controller;

        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraGrid.GridControl Gc;
        private DevExpress.XtraGrid.Views.Grid.GridView Gv;
        private RepositoryItemCheckEdit ItemCheckEdit;
        private System.ComponentModel.IContainer components = null;

        public PnlPartNumberTable( IApp app, string projectId, string diagramId )
        {
            // Must run first, because every later step uses Gc, Gv or ItemCheckEdit.
            InitializeComponent();

            _app = app;
            _lcz = Localization.LocalizerUtil.GetMenuLocalizer();
            _options = new List<Option>();

            // _projectId must be set before the DataTable call below, because DataTable returns
            // null and adds no columns when the id is empty.
            _projectId = projectId;
            _diagramId = diagramId;

            _copyDataTable = new DataTable();
            // Gives the clipboard table the same columns as the grid table, so copied rows can
            // later be imported by column name.
            DataTable( _copyDataTable );

            _controller = new PartTableController( _app, this );

            InitEvent();

            // SetAttr must follow SetGrid, because it styles the columns that binding the data
            // source creates.
            SetGrid();
            SetAttr();
        }

        #region Initialize

        private void InitEvent()
        {
            ItemCheckEdit.EditValueChanged += ItemCheckEdit_EditValueChanged;
            Gv.MouseDown += Gv_MouseDown;
            Gv.KeyDown += Gv_KeyDown;
        }

        /// <summary>
        /// Builds the grid schema: PartNo and Description, one bool column per project option named
        /// by the option id, then the hidden OldPartNo and RowId columns. As a side effect it
        /// reloads _options, which every later row fill relies on. It returns null without touching
        /// dt when the project id is empty or the project is not found. Calling it twice on the
        /// same table would add the same columns again, so each call here gets a fresh table.
        /// </summary>
        private DataTable DataTable( DataTable dt = null )
        {
            if( string.IsNullOrEmpty( _projectId ) ) return null;

            // The project's option entities (ProjectManagerUtil.GetOptionList gives only their keys).
            var project = NetObjGetter.FindOneDocument<ProjectDB>( NetDataPkg.Tables.Projects, _projectId, AccessConfiguration.ActiveModule );
            if( project == null ) return null;
            var optionMgr = NetObjGetter.FindOneDocument<EntityManager>( NetDataPkg.Tables.EntityManagers, project.OptionMgrId, AccessConfiguration.ActiveModule );
            _options = new List<Option>();
            if( optionMgr != null ) foreach( var e in optionMgr.Entities.Values ) _options.Add( e as Option );

            if( dt == null ) dt = new DataTable();
            dt.Columns.Add( PartCol.PartNo );
            dt.Columns.Add( PartCol.Description );
            foreach( var o in _options ) dt.Columns.Add( o.Id, typeof( bool ) );
            dt.Columns.Add( "OldPartNo" );
            dt.Columns.Add( "RowId" );
            return dt;
        }

        private void SetGrid()
        {
            // A null table means no project, so the grid is left unbound.
            DataTable dt = DataTable( null );
            if( dt == null ) return;

            DesignDB design = NetObjGetter.FindOneDocument<DesignDB>( NetDataPkg.Tables.DesignDB, _diagramId, AccessConfiguration.ActiveModule );
            if( (object)design == null || string.IsNullOrEmpty( design.PartNumberMgrId ) ) return;

            EntityManager mgr = NetObjGetter.FindOneDocument<EntityManager>( NetDataPkg.Tables.EntityManager, design.PartNumberMgrId, AccessConfiguration.ActiveModule );
            if( (object)mgr == null ) return;

            if( mgr.Entities != null && mgr.Entities.Count != 0 )
            {
                List<CircuitDesignPackage.Manager.List.PartNumber> partnumbers = mgr.Convert<CircuitDesignPackage.Manager.List.PartNumber>();
                // Rows appear in part-number order, so the grid's initial row order follows PartNo
                // rather than storage order.
                partnumbers.Sort( ComparePartNumber );

                int cnt = partnumbers.Count;
                for( int i = 0; i < cnt; i++ )
                {
                    CircuitDesignPackage.Manager.List.PartNumber pn = partnumbers[i];

                    DataRow row = dt.NewRow();
                    row[PartCol.PartNo] = pn.PartNo;
                    row[PartCol.Description] = pn.Description;
                    // Every option column gets a value, so an option the part number does not list
                    // shows as unchecked (false) rather than empty.
                    foreach( var o in _options )
                    {
                        if( pn.Options.ContainsKey( o.Id ) )
                        {
                            bool value = pn.Options[o.Id];
                            row[o.Id] = value;
                        }else
                        {
                            row[o.Id] = false;
                        }
                    }
                    // OldPartNo starts equal to PartNo. Rows loaded here leave RowId empty, so
                    // RowId() returns -1 for them.
                    row["OldPartNo"] = pn.PartNo;
                    dt.Rows.Add( row );
                }
            }

            Gc.BeginUpdate();
            try
            {
                // Clearing the columns before rebinding lets the grid create columns from the new
                // table's schema, including options added since the last load.
                Gv.Columns.Clear();
                Gc.DataSource = null;
                Gc.DataSource = dt;
                Gv.BestFitColumns();
            }
            finally
            {
                Gc.EndUpdate();
            }
        }

        private void SetAttr()
        {
            // With no view there are no columns to style.
            if( Gc.Views.Count == 0 ) return;

            foreach( GridColumn col in Gv.Columns )
            {
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                col.AppearanceHeader.Options.UseFont = true;
                col.AppearanceHeader.TextOptions.Trimming = Trimming.None;

                // Number and description are changed only through the FrmCode dialog on
                // double-click, not by typing in the cell.
                if( col.FieldName == PartCol.PartNo || col.FieldName == PartCol.Description )
                {
                    col.OptionsColumn.ReadOnly = true;
                    col.OptionsColumn.AllowEdit = false;
                }else if( col.FieldName == "OldPartNo" || col.FieldName == "RowId" )
                {
                    col.Visible = false;
                }else
                {
                    col.OptionsColumn.ReadOnly = false;
                    col.OptionsColumn.AllowEdit = true;
                    col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    col.ColumnEdit = ItemCheckEdit;
                }
                col.BestFit();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// row is a grid row handle; -1 means a new part number. The dialog is prefilled from the
        /// row's number and description when editing. Nothing changes unless the dialog returns OK
        /// and a subscriber to UpdatePartNumberEvent exists.
        /// </summary>
        public void AddPartNumber( bool IsAdd, int row = -1 )
        {

            List<string> partNumInfo = new List<string>();

            if (row != -1)
            {
                DataRow dr = Gv.GetDataRow(row);

                partNumInfo.Add(dr[PartCol.PartNo].ToString());
                partNumInfo.Add(dr[PartCol.Description].ToString());

            }

            var Screen = this.PointToScreen(this.Location);


            FrmCode Fc = new FrmCode(IsAdd, Screen, partNumInfo);

            if (Fc.ShowDialog() == DialogResult.OK)
            {
                if (UpdatePartNumberEvent != null)
                {
                    DataTable dt = Gc.DataSource as DataTable;
                    if (dt == null) return;

                    int rowHandle = 0;
                    DataRow dr = null;
                    if( row == -1 )
                    {
                        // For an add, the row is created from the bound table but not inserted
                        // here; the subscriber receives it detached.
                        rowHandle = Gv.GetRowHandle( Gv.DataRowCount );
                        dr = dt.NewRow();
                    }else
                    {
                        rowHandle = row;
                        dr = Gv.GetDataRow( rowHandle );
                    }
                    if( dr == null ) return;

                    // Read before the cells are written, so the event carries the row's existing
                    // id.
                    int rowId = RowId( rowHandle );

                    dr[PartCol.PartNo] = Fc.Code;
                    dr[PartCol.Description] = Fc.Desc;
                    // The RowId stored in dr is the grid's current row count, e.g. 5 when five
                    // rows are visible.
                    dr["RowId"] = Gv.RowCount;

                    if( IsAdd )
                    {
                        foreach( var o in _options ) dr[o.Id] = false;

                        // For an edit, OldPartNo keeps the previous number so the subscriber can
                        // see both the old and the new value. For an add there is no previous
                        // number, so both match.
                        dr["OldPartNo"] = dr[PartCol.PartNo];
                    }

                    UpdatePartNumberEvent( _diagramId, rowId, dr,_options, IsAdd );

                }
            }
        }

        /// <summary>
        /// Builds the delete request from the selected rows with a non-empty part number and a
        /// RowId not registered as duplicate, raises the event, then removes all selected rows from
        /// the grid view, skipped ones included.
        /// </summary>
        public void RemovePartNumber()
        {
            int[] rows = Gv.GetSelectedRows();
            int RowCnt = rows.Length;
            if (RowCnt == 0) return;

             List<string> removePns = new List<string>();

             GridColumn col = Gv.Columns[PartCol.PartNo];

            for( int i = 0; i < RowCnt; i++ )
            {
                int rowHandle = rows[i];
                string pn = Gv.GetRowCellValue( rowHandle, col ) as string;
                if( string.IsNullOrEmpty( pn ) ) continue;

                int rowId = RowId( rowHandle );
                bool ret = ContainsDuplicateRowId( rowId );
                if( ret ) continue;

                removePns.Add( pn );
            }

            if( DeletePartNumberEvent != null )
            {
                DeletePartNumberEvent( _diagramId, removePns );
            }

            Gv.DeleteSelectedRows();


        }

        public void SavePartNumber()
        {
            if (SavePartNumberEvent != null)
            {
                SavePartNumberEvent( _diagramId, Gc.DataSource as DataTable );
            }
        }

        public void UploadPartNumbers()
        {
            if (UploadPartNumberEvent != null)
            {
                UploadPartNumberEvent();
            }
        }

        /// <summary>
        /// Returns true only when the id was not yet registered; a second call with the same id
        /// returns false.
        /// </summary>
        public bool AddDupulicateRowId(int rowId)
        {
            if (!_duplicatePartNumberRowIds.ContainsKey(rowId))
            {
                _duplicatePartNumberRowIds.TryAdd(rowId, rowId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the id was registered and is now removed.
        /// </summary>
        public bool RmvDuplicateRowId(int rowId)
        {
            if (_duplicatePartNumberRowIds.ContainsKey(rowId))
            {
                int pn;
                _duplicatePartNumberRowIds.TryRemove(rowId,out pn);
                return true;
            }
            return false;
        }

        public bool ContainsDuplicateRowId( int rowId )
        {
            return _duplicatePartNumberRowIds.ContainsKey( rowId );
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Replaces the clipboard with the selected rows. Rows whose RowId is registered as
        /// duplicate are skipped, and each kept row is stored with its RowId plus one: 4 becomes 5,
        /// and a missing RowId (-1) becomes 0.
        /// </summary>
        private void CopyPartNumber()
        {
            int[] rows = Gv.GetSelectedRows();
            int RowCnt = rows.Length;
            if( RowCnt == 0 ) return;

            // Clear empties the rows but keeps the columns made in the constructor.
            _copyDataTable.Clear();
            _copyProjectId = _projectId;

            for( int i = 0; i < RowCnt; i++ )
            {
                DataRow copyRow = _copyDataTable.NewRow();
                int rowHandle = rows[i];
                DataRow dr = Gv.GetDataRow( rowHandle );

                int rowId = RowId( rowHandle );
                bool ret = ContainsDuplicateRowId( rowId );
                if( ret ) continue;

                copyRow[PartCol.PartNo] = dr[PartCol.PartNo];
                copyRow[PartCol.Description] = dr[PartCol.Description];
                foreach( var o in _options )
                {
                    copyRow[o.Id] = dr[o.Id];
                }
                copyRow["OldPartNo"] = dr["OldPartNo"];
                copyRow["RowId"] = rowId + 1;
                _copyDataTable.Rows.Add( copyRow );
            }
        }

        /// <summary>
        /// Appends the clipboard rows to the grid and sends them to subscribers. If any copied part
        /// number already exists in the grid, one Yes/No prompt covers the whole paste, and No
        /// cancels all of it.
        /// </summary>
        private void PastePartNumber()
        {
            string projectId = _projectId;
            if( string.IsNullOrEmpty( projectId ) ) return;

            DataTable pasteTable = new DataTable();
            // A fresh table with the current option columns. ImportRow below copies values by
            // column name, so clipboard columns missing here are dropped.
            DataTable( pasteTable );

            Dictionary<string, int> existPns = new Dictionary<string, int>();
            int rowCount = Gv.RowCount;
            string fieldName = PartCol.PartNo;

            // Row handles 0 to RowCount-1 cover the rows the view currently shows.
            for( int i = 0; i < rowCount; i++ )
            {
                string pn = Gv.GetRowCellValue( i, fieldName ) as string;
                if( string.IsNullOrEmpty( pn ) ) continue;
                if( !existPns.ContainsKey( pn ) ) existPns.Add( pn, 0 );
            }

            bool duplicate = false;
            DataTable dt = Gc.DataSource as DataTable;
            int copyCnt = _copyDataTable.Rows.Count;
            for( int i = 0; i < copyCnt; i++ )
            {
                DataRow copyRow = _copyDataTable.Rows[i];
                string pn = (string)copyRow[PartCol.PartNo];
                if( existPns.ContainsKey( pn ) ) duplicate = true;

                pasteTable.ImportRow( copyRow );
            }

            if( duplicate )
            {
                DialogResult result = XtraMessageBox.Show( _lcz.GetCaption( LocalizationPackage.MenuStrings.DuplicatePartNumberPaste ),
                                                           _lcz.GetCaption( LocalizationPackage.MenuStrings.Confirm ),
                                                           MessageBoxButtons.YesNo, MessageBoxIcon.Question );
                if( result == DialogResult.No ) return;
            }

            // Imported rows join the bound table; reassigning the data source makes the grid show
            // them.
            foreach( DataRow pasteRow in pasteTable.Rows ) dt.ImportRow( pasteRow );
            Gc.DataSource = dt;

            if( PastePartNumberEvent != null )
            {
                PastePartNumberEvent( _diagramId, pasteTable );
            }
        }

        /// <summary>
        /// Returns -1 when the cell is null or DBNull, for example for rows loaded by SetGrid,
        /// which never fill RowId. Otherwise the stored value is converted to int.
        /// </summary>
        private int RowId( int rowHandle )
        {
            object value = Gv.GetRowCellValue( rowHandle, Gv.Columns["RowId"] );
            if( value == null ) return -1;
            if( value is DBNull ) return -1;

            return Convert.ToInt32( value );
        }

        public void UpdatePartNumberToGrid( string pn, string desc, int row, bool IsAdd )
        {
            // For an add, a new item row is opened and filled only if the handle computed after
            // AddNewRow is the new item row; otherwise no cell is set.
            if (IsAdd)
            {
                Gv.AddNewRow();
                int rowHandle = Gv.GetRowHandle( Gv.DataRowCount );
                if (Gv.IsNewItemRow(rowHandle))
                {
                    int rowCount = Gv.RowCount;
                    Gv.SetRowCellValue(rowHandle, Gv.Columns[PartCol.PartNo], pn);
                    Gv.SetRowCellValue(rowHandle, Gv.Columns[PartCol.Description], desc);
                    Gv.SetRowCellValue(rowHandle, Gv.Columns["RowId"], rowCount);
                    Gv.SetRowCellValue( rowHandle, Gv.Columns["OldPartNo"], pn );
                }

            }
            else
            {
                Gv.SetRowCellValue(row, Gv.Columns[PartCol.PartNo], pn);
                Gv.SetRowCellValue(row, Gv.Columns[PartCol.Description], desc);
                // OldPartNo is moved to the new number, so the next edit reports this value as the
                // previous one.
                Gv.SetRowCellValue(row, Gv.Columns["OldPartNo"], pn);
            }

            Gv.BestFitColumns();
        }

        /// <summary>
        /// Appends the given part numbers to the bound table without clearing it. An option key
        /// with no column gets a new column, which takes the default string type, so later rows
        /// carry that option as text. RowId is left empty.
        /// </summary>
        public void UploadPartNumbertoTGrid( List<CircuitDesignPackage.Manager.List.PartNumber> pns )
        {
            DataTable dt = Gc.DataSource as DataTable;

            foreach( var pn in pns )
            {
                foreach( var kv in pn.Options )
                {
                    if( !dt.Columns.Contains( kv.Key ) )
                    {
                        dt.Columns.Add( kv.Key );
                    }
                }

                DataRow row = dt.NewRow();
                row[PartCol.PartNo] = pn.PartNo;
                row[PartCol.Description] = pn.Description;
                foreach( var kv in pn.Options )
                {
                    row[kv.Key] = kv.Value;
                }
                row["OldPartNo"] = pn.PartNo;
                dt.Rows.Add( row );
            }
            Gc.DataSource = dt;
            Gc.Refresh();
        }

        public void ExistPartNumber()
        {
            if (RefreshPartNumberEvent != null) RefreshPartNumberEvent( _diagramId );
        }

        /// <summary>
        /// Reloads the whole grid from the given list. The list is sorted in place, so the caller's
        /// list order changes, and _options is refreshed by DataTable.
        /// </summary>
        public void SetPartNumbersToGrid( List<CircuitDesignPackage.Manager.List.PartNumber> partnumbers )
        {
            partnumbers.Sort( ComparePartNumber );

            DataTable dt = DataTable( null );
            if( dt == null ) return;

            int cnt = partnumbers.Count;
            for( int i = 0; i < cnt; i++ )
            {
                CircuitDesignPackage.Manager.List.PartNumber pn = partnumbers[i];

                DataRow row = dt.NewRow();
                row[PartCol.PartNo] = pn.PartNo;
                row[PartCol.Description] = pn.Description;
                foreach( var o in _options )
                {
                    if( pn.Options.ContainsKey( o.Id ) )
                    {
                        bool value = pn.Options[o.Id];
                        row[o.Id] = value;
                    }else
                    {
                        row[o.Id] = false;
                    }
                }
                row["OldPartNo"] = pn.PartNo;
                dt.Rows.Add( row );
                }

            Gc.BeginUpdate();
            try
            {
                Gv.Columns.Clear();
                Gc.DataSource = null;
                Gc.DataSource = dt;
                // Rebinding after Columns.Clear creates fresh columns without the editors and
                // settings, so SetAttr must run again here.
                SetAttr();
            }
            finally
            {
                Gc.EndUpdate();
            }
        }

        /// <summary>
        /// Orders by PartNo with string.CompareTo, which uses the current culture. Both part
        /// numbers must have a non-null PartNo.
        /// </summary>
        private int ComparePartNumber( CircuitDesignPackage.Manager.List.PartNumber pn1, CircuitDesignPackage.Manager.List.PartNumber pn2 )
        {
            return pn1.PartNo.CompareTo( pn2.PartNo );
        }



        #endregion

        #region Event

        private void Gv_MouseDown( object sender, MouseEventArgs e )
        {
            if( e.Button == MouseButtons.Left )
            {
                // A left double-click on a cell opens the edit dialog for that row. A double-click
                // elsewhere, such as a header, does nothing.
                if( e.Clicks > 1 )
                {
                    GridView view = sender as GridView;
                    GridHitInfo info = view.CalcHitInfo( new Point( e.X, e.Y ) );
                    if( info.InRowCell ) AddPartNumber( false, info.RowHandle );
                }
            }else if( e.Button == MouseButtons.Right )
            {
                GridView view = sender as GridView;
                GridHitInfo info = view.CalcHitInfo( new Point( e.X, e.Y ) );
                if( info.InRowCell )
                {
                    object obj = Gv.GetRowCellValue( info.RowHandle, Gv.Columns[PartCol.PartNo] );
                    if( obj != null ) _selPartNo = obj.ToString();
                }
            }
        }

        /// <summary>
        /// Delete removes the selected rows, Ctrl+Shift+A adds a part number, and Ctrl+C / Ctrl+V
        /// copy and paste. Ctrl+Shift+C and Ctrl+Shift+V also match the switch, because it checks
        /// only Control.
        /// </summary>
        private void Gv_KeyDown( object sender, KeyEventArgs e )
        {
            if( e.KeyCode == Keys.Delete )
            {
                        RemovePartNumber();
            }
            if (e.Control && e.Shift && e.KeyCode == Keys.A)
            {
                AddPartNumber(true);
            }
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.C:

                        CopyPartNumber();
                        break;
                    case Keys.V:

                        PastePartNumber();
                        break;
                }
            }
        }

        private void ItemCheckEdit_EditValueChanged( object sender, EventArgs e )
        {
            // Commits the check box value to the data row right away instead of when the cell
            // loses focus, so the bound table is current before the next save.
            Gv.PostEditor();
            Console.WriteLine( Gv.GetDataRow( Gv.FocusedRowHandle )[Gv.FocusedColumn.FieldName] );
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the container-owned components, which include the image collection, before the
        /// base control cleanup.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer setup. The check editor shows image 0 when checked and image 1 both when
        /// unchecked and when grayed, so an indeterminate value looks unchecked. ColumnAutoWidth is
        /// off, so the BestFit widths are kept and wide tables scroll horizontally.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( PnlPartNumberTable ) );
            this.imageCollection = new DevExpress.Utils.ImageCollection( this.components );
            this.Gc = new DevExpress.XtraGrid.GridControl();
            this.Gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ( (System.ComponentModel.ISupportInitialize)( this.imageCollection ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.Gc ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.Gv ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.ItemCheckEdit ) ).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ( (DevExpress.Utils.ImageCollectionStreamer)( resources.GetObject( "imageCollection.ImageStream" ) ) );
            this.imageCollection.Images.SetKeyName( 0, "checked.png" );
            this.imageCollection.Images.SetKeyName( 1, "unchecked.png" );
            this.imageCollection.Images.SetKeyName( 2, "application_side_list.png" );
            // 
            // Gc
            // 
            this.Gc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Gc.Location = new System.Drawing.Point( 0, 0 );
            this.Gc.MainView = this.Gv;
            this.Gc.Name = "Gc";
            this.Gc.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemCheckEdit} );
            this.Gc.Size = new System.Drawing.Size( 900, 549 );
            this.Gc.TabIndex = 2;
            this.Gc.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.Gv} );
            // 
            // Gv
            // 
            this.Gv.GridControl = this.Gc;
            this.Gv.Name = "Gv";
            this.Gv.OptionsPrint.AutoWidth = false;
            this.Gv.OptionsView.ColumnAutoWidth = false;
            this.Gv.OptionsView.ShowGroupPanel = false;
            // 
            // ItemCheckEdit
            // 
            this.ItemCheckEdit.Caption = "Check";
            this.ItemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ItemCheckEdit.ImageIndexChecked = 0;
            this.ItemCheckEdit.ImageIndexGrayed = 1;
            this.ItemCheckEdit.ImageIndexUnchecked = 1;
            this.ItemCheckEdit.Images = this.imageCollection;
            this.ItemCheckEdit.Name = "ItemCheckEdit";
            // 
            // PnlPartNumberTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 14F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.Gc );
            this.Name = "PnlPartNumberTable";
            this.Size = new System.Drawing.Size( 900, 549 );
            ( (System.ComponentModel.ISupportInitialize)( this.imageCollection ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.Gc ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.Gv ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.ItemCheckEdit ) ).EndInit();
            this.ResumeLayout( false );
        }

        #endregion
    }
}

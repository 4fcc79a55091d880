/*
 * Shows a design's wire list in a read-only DevExpress grid and hands uploading and saving to
 * whoever subscribes to its events. The constructor binds the grid through SetGrid and then styles
 * the generated columns in SetAttr. SetGrid reads the design document by diagram id, follows its
 * WireListMgrId to an entity manager, and copies each wire entity into one row of a string-column
 * DataTable. SaveWireList passes the diagram id and the bound table to its event, and
 * UpdateWireListToGrid can swap in a new table later.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Localization;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using NetDataPkg;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage.Report;
using AccessConfigService;

namespace PanelUI.ProjectMgr
{
    [global::System.ComponentModel.Localizable(true)]
    public partial class PnlWireListTable : XtraUserControl
    {
        #region Event

        public delegate void UploadWireListHandler();
        public event UploadWireListHandler UploadWireListEvent;

        public delegate void SaveWireListHandler(string projectId, DataTable dt);
        public event SaveWireListHandler SaveWireListEvent;

        #endregion Event

        #region Variable Declaration

        private string _diagramId;
        private IApp _app;
        private ProjectDB _project;
        private MenuLocalizer _lcz;
        private WireTableController _controller;

        /// <summary>
        /// ProjectId
        /// </summary>
        public string _projectId { get; set; }

        #endregion

        #region Constructor
        public PnlWireListTable(IApp app, string projectId, string diagramId)
        {
            InitializeComponent();
            this._app = app;
            this._lcz = LocalizerUtil.GetMenuLocalizer();
            this._projectId = projectId;
            this._diagramId = diagramId;

            // The project document is fetched only for a non-empty project id; otherwise _project
            // stays null.
            if (!string.IsNullOrEmpty(this._projectId))
                this._project = NetObjGetter.FindOneDocument<ProjectDB>(Tables.Diagram, this._projectId, AccessConfiguration.ActiveModule);

            this._controller = new WireTableController(_app, this);
            // SetAttr must run after SetGrid, because the view's columns exist only once a table
            // is bound; if SetGrid exits early, SetAttr finds no columns and does nothing.
            this.SetGrid();
            this.SetAttr();
        }
        #endregion

        #region Initial
        /// <summary>
        /// Returns null when there is no project id, which is how SetGrid knows to skip loading.
        /// When a table is passed in, the 17 columns are appended to it, so a table that already
        /// has any of these names makes Columns.Add throw DuplicateNameException. Every column is
        /// string-typed because Columns.Add(name) defaults to string.
        /// </summary>
        private DataTable DataTable(DataTable dt = null)
        {
            if (string.IsNullOrEmpty(this._projectId))
                return null;

            if (dt == null) dt = new DataTable();
            dt.Columns.Add("Harn");
            dt.Columns.Add("Wire");
            dt.Columns.Add("Squa");
            dt.Columns.Add("Color");
            dt.Columns.Add("Mat");
            dt.Columns.Add("FromConnector");
            dt.Columns.Add("Pin1");
            dt.Columns.Add("T1");
            dt.Columns.Add("ToConnector");
            dt.Columns.Add("Pin2");
            dt.Columns.Add("T2");
            dt.Columns.Add("Option");
            dt.Columns.Add("RowId");
            dt.Columns.Add("Pair");
            dt.Columns.Add("WireType");
            dt.Columns.Add("FromConnId");
            dt.Columns.Add("ToConnId");
            return dt;
        }
        private void SetGrid()
        {
            DataTable dt = this.DataTable(null);
            if (dt == null)
                return;

            // Each missing link in the chain (no design document, no WireListMgrId, no entity
            // manager) returns before binding, so the grid keeps whatever it showed before.
            DesignDB designDB = NetObjGetter.FindOneDocument<DesignDB>(Tables.Diagram, this._diagramId, AccessConfiguration.ActiveModule);
            if (designDB == null) return;
            if (string.IsNullOrEmpty(designDB.WireListMgrId)) return;
            EntityManager EntMgr = NetObjGetter.FindOneDocument<EntityManager>(Tables.EntManager, designDB.WireListMgrId, AccessConfiguration.ActiveModule);
            if (EntMgr == null) return;

            // An empty or null entity collection still binds the table, giving a grid with headers
            // and no rows.
            if (EntMgr.Entities != null && EntMgr.Entities.Count != 0)
            {
                WireData item;
                DataRow row;
                foreach (ICircuitEntity entity in EntMgr.Entities.Values)
                {
                    item = entity as WireData;
                    // RowId is never assigned here, so it stays DBNull in every loaded row.
                    row = dt.NewRow();

                    row["Harn"] = item.HARN;
                    row["Wire"] = item.WIRE;
                    row["Squa"] = item.SQUA;
                    row["Color"] = item.COL;
                    row["Mat"] = item.MAT;
                    row["FromConnector"] = item.FROM_CONNECTOR;
                    row["Pin1"] = item.PIN_ID1;
                    row["T1"] = item.T1;
                    row["ToConnector"] = item.TO_CONNECTOR;
                    row["Pin2"] = item.PIN_ID2;
                    row["T2"] = item.T2;
                    row["Option"] = item.APPCODE;
                    row["Pair"] = item.Pair;
                    row["WireType"] = item.WireType;
                    row["FromConnId"] = item.FROM_CONN_LIBID;
                    row["ToConnId"] = item.TO_CONN_LIBID;
                    dt.Rows.Add(row);
                }
            }

            this.Gc.BeginUpdate();
            try
            {
                // The old columns are cleared and the source is reset to null so the view builds
                // its columns afresh from this table's schema.
                this.Gv.Columns.Clear();
                this.Gc.DataSource = null;
                this.Gc.DataSource = dt;
                this.Gv.BestFitColumns();
            }
            finally
            {
                this.Gc.EndUpdate();
            }
        }

        private void SetAttr()
        {
            // Gv is registered in the grid's view collection by InitializeComponent, so this check
            // passes whenever the designer setup has run.
            if (this.Gc.Views.Count == 0)
                return;

            GridColumn column;
            foreach (object item in this.Gv.Columns)
            {
                column = item as GridColumn;

                // These id columns are hidden from view but stay in the DataTable, so SaveWireList
                // still hands them to its subscribers.
                if (column.FieldName == "RowId" ||
                    column.FieldName == "FromConnId" ||
                    column.FieldName == "ToConnId")
                    column.Visible = false;

                column.AppearanceHeader.Options.UseTextOptions = true;
                column.AppearanceHeader.Options.UseFont = true;
                column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
                // Both ReadOnly and AllowEdit are set, so cells can neither be changed nor open an
                // editor.
                column.OptionsColumn.ReadOnly = true;
                column.OptionsColumn.AllowEdit = false;
                column.BestFit();
            }
        }
        #endregion

        #region function/method

        /// <summary>
        /// With no subscribers nothing happens; this control performs no upload itself.
        /// </summary>
        public void UploadWireList()
        {
            if (this.UploadWireListEvent != null)
            {                
                this.UploadWireListEvent();
            }
        }
        public void SaveWireList()
        {
            if (this.SaveWireListEvent != null)
            {                
                // The diagram id is passed as the handler's first argument. The table is null if
                // the bound source is not a DataTable.
                this.SaveWireListEvent(this._diagramId, this.Gc.DataSource as DataTable);
            }
        }

        /// <summary>
        /// When IsAdd is false, the call leaves the grid untouched.
        /// </summary>
        public void UpdateWireListToGrid(DataTable dt,bool IsAdd)
        {
            if (IsAdd)
            {
                this.Gc.BeginUpdate();
                try
                {
                    this.Gc.DataSource = null;
                    this.Gc.DataSource = dt;
                }
                finally
                {
                    this.Gc.EndUpdate();
                }
            }
        }
        #endregion
    }
}

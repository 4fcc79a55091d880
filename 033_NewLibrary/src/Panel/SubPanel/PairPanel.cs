/*
 * Lists connectors in a read-only DevExpress grid inside a captioned group box, with a fixed
 * "UnPair" entry placed ahead of them. The constructor stores the app's localizer and the
 * connector map. InitData then turns each connector into a LibConnPairDataGrid row holding id,
 * part number, internal number, gender text and cavity count. It binds the list, hides the first
 * generated column and localizes the captions it knows.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.Helper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Localization;
using LocalizationPackage;
using NetDataPkg.NewLibData;
// using NetDataPkg.NewLibData.Enums; (no file declares this namespace)
using ProjectSystem;
namespace NewLibrary.Panel.SubPanel
{
    public class PairPanel : XtraUserControl
    {
        private AboveApp _app;
        public MenuLocalizer _loc;

        public GridControl gc_pair;
        public GridView gv_pair;
        public GroupControl groupControl1;
        private Dictionary<string, Connector> _ConnMap = new Dictionary<string, Connector>();
        private string _pair = string.Empty;
        /// <summary>
        /// InitializeComponent runs first so the grid exists, and _loc is set before InitData
        /// because the captions come from it.
        /// </summary>
        public PairPanel(string dbName, Dictionary<string, Connector> connMap, AboveApp app)
        {
            InitializeComponent();
            this._app = app;
            this._loc = _app.Localizer;
            _ConnMap = connMap;

            InitData();
        }
        private void InitData()
        {
            gv_pair.OptionsSelection.EnableAppearanceFocusedCell = false;
            gv_pair.OptionsBehavior.Editable = false;
            gv_pair.FocusRectStyle = DrawFocusRectStyle.RowFocus;

            gv_pair.Columns.Clear();

            List<LibConnPairDataGrid> conn = new List<LibConnPairDataGrid>();
            // This entry is always row 0 of the data source, built from empty strings and a cavity
            // count of 0, and it is added even when the map is empty.
            conn.Add(new LibConnPairDataGrid("", "UnPair", "", "", 0));
            foreach (Connector item in _ConnMap.Values)
            {
                LibConnPairDataGrid i = new LibConnPairDataGrid(item.Id,
                                                item.PartNumber,
                                                item.InternalNumber,
                                                item.Gender.ToString(),
                                                item.NumberOfCavities);
                conn.Add(i);
            }
            gc_pair.DataSource =conn;

            gv_pair.OptionsBehavior.Editable = false;
            // Hides whichever column the grid generated first from LibConnPairDataGrid.
            gv_pair.Columns[0].Visible = false;
            if (gv_pair.Columns["PartNumber"] != null)
                gv_pair.Columns["PartNumber"].Caption = _loc.GetCaption(MenuStrings.PartNumber);
            if (gv_pair.Columns["InternalNumber"] != null)
                gv_pair.Columns["InternalNumber"].Caption = _loc.GetCaption(MenuStrings.SupplierNumber);
            if (gv_pair.Columns["Gender"] != null)
                gv_pair.Columns["Gender"].Caption = _loc.GetCaption(MenuStrings.Gender);
            if (gv_pair.Columns["NumberOfCavities"] != null)
                gv_pair.Columns["NumberOfCavities"].Caption = _loc.GetCaption(MenuStrings.NumberOfCavity);
        }

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 구성 요소 디자이너에서 생성한 코드
        /// <summary>
        /// Designer setup: the grid fills the group box, the find panel is always shown, and an
        /// auto-filter row sits above the data.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.gc_pair = new DevExpress.XtraGrid.GridControl();
            this.gv_pair = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_pair)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_pair)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupControl1.AppearanceCaption.ForeColor = System.Drawing.Color.MediumBlue;
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.AppearanceCaption.Options.UseForeColor = true;
            this.groupControl1.Controls.Add(this.gc_pair);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(800, 300);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Pair Info";
            // 
            // gc_pair
            // 
            this.gc_pair.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_pair.Location = new System.Drawing.Point(2, 23);
            this.gc_pair.MainView = this.gv_pair;
            this.gc_pair.Name = "gc_pair";
            this.gc_pair.Size = new System.Drawing.Size(796, 275);
            this.gc_pair.TabIndex = 1;
            this.gc_pair.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_pair});
            // 
            // gv_pair
            // 
            this.gv_pair.GridControl = this.gc_pair;
            this.gv_pair.Name = "gv_pair";
            this.gv_pair.OptionsFind.AlwaysVisible = true;
            this.gv_pair.OptionsView.ShowAutoFilterRow = true;
            this.gv_pair.OptionsView.ShowGroupPanel = false;
            // 
            // PairPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl1);
            this.Name = "PairPanel";
            this.Size = new System.Drawing.Size(800, 300);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_pair)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_pair)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

/*
 * A DevExpress user control that hosts one read-only grid with an always-visible find panel and
 * one-based row numbers in the indicator column. Callers call SetDefaultDataTable to bind a fresh
 * three-column table, then reach the grid, view and table through GC, GV and DT.
 */
#region using

using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

#endregion

namespace PanelUI.ProjectMgr {
    public class PnlGridCtrlContent : XtraUserControl {
        private DataTable _dt;
        private GridControl gridControl1;
        private GridView gridView1;
        private IContainer components = null;

        public PnlGridCtrlContent() {
            InitializeComponent();
            InitGridSetting();
        }

        private void InitGridSetting() {
            gridView1.OptionsFind.ShowClearButton = true;
            gridView1.OptionsFind.ShowCloseButton = true;
            gridView1.OptionsFind.ShowFindButton = true;
            gridView1.OptionsFind.AlwaysVisible = true;
            //Group
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsBehavior.Editable = false;

            // Widens the indicator column so the row numbers written by the draw handler fit.
            gridView1.IndicatorWidth = 40;
            gridView1.CustomDrawRowIndicator += gridView_DrawRowIndicator;
        }

        private void gridView_DrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e) {
            GridView view = sender as GridView;
            // Skips handles that don't map to a data row, so the header indicator keeps its
            // default text.
            if (view.IsValidRowHandle(e.RowHandle)) {
                // Row handles start at zero, so handle 0 is shown as "1".
                int i = e.RowHandle + 1;
                e.Info.DisplayText = i.ToString();
            }
        }

        /// <summary>
        /// Each call replaces _dt and rebinds, so rows in the previous table are no longer shown.
        /// </summary>
        public void SetDefaultDataTable(string firstRow = null) {
            _dt = new DataTable();

            _dt.Columns.Add("ID", typeof (string));
            _dt.Columns.Add("NAME", typeof (string));
            _dt.Columns.Add("TAG", typeof(int));

            gridControl1.DataSource = _dt;

            // These columns exist only after DataSource is set; hiding them leaves NAME visible.
            gridView1.Columns["ID"].Visible = false;
            gridView1.Columns["TAG"].Visible = false;

            gridView1.BestFitColumns();
            if (string.IsNullOrEmpty(firstRow)) return;

            // Added after BestFitColumns, so column widths fit the empty table; firstRow "All"
            // gives ID and NAME "All", TAG 0.
            _dt.Rows.Add(firstRow, firstRow, 0);
        }

        public GridControl GC {
            get { return gridControl1; }
        }

        public GridView GV {
            get { return gridView1; }
        }

        /// <summary>
        /// Null until SetDefaultDataTable runs.
        /// </summary>
        public DataTable DT {
            get { return _dt; }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            ((ISupportInitialize) gridControl1).BeginInit();
            ((ISupportInitialize) gridView1).BeginInit();
            SuspendLayout();
            // 
            // gridControl1
            // 
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.Location = new Point(0, 0);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new Size(301, 271);
            gridControl1.TabIndex = 0;
            gridControl1.ViewCollection.AddRange(new BaseView[] {gridView1});
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsSelection.MultiSelect = true;
            // 
            // PnlGridCtrlContent
            // 
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gridControl1);
            Name = "PnlGridCtrlContent";
            Size = new Size(301, 271);
            ((ISupportInitialize) gridControl1).EndInit();
            ((ISupportInitialize) gridView1).EndInit();
            ResumeLayout(false);
        }
    }
}

/*
 * Shows a modal picker that lists strings in a grid and merges the rows the user picks into a
 * comma-separated string. Do resets the form and normalizes the incoming DataStr, recording its
 * parts in _dataMap. It then loads each list item into a two-column DataTable and binds that table
 * to the grid. On OK, Return or a double-click, SetData appends each selected value not yet in
 * _dataMap to DataStr, sets SelectStr and closes the form with OK. Escape or Cancel closes it with
 * Cancel.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    public class FrmPropertyDataSelector : XtraForm
    {
        /// <summary>
        /// Parts already present in DataStr, with each string as both key and value; SetData uses
        /// it to skip values that are already there.
        /// </summary>
        Dictionary<string, string> _dataMap;
        List<string> _dataList;
        string _caption;
        DataSet _dataSet;
        DataTable _dataTable;
        DataColumn _colId;
        DataColumn _colHnc;
        /// <summary>
        /// Comma-separated result: after Do it holds the normalized input, and SetData appends to
        /// it.
        /// </summary>
        public string DataStr { get; set; }
        /// <summary>
        /// Last value newly appended by SetData; it stays unchanged when every selected value was
        /// already present.
        /// </summary>
        public string SelectStr { get; set; }
        public FrmPropertyDataSelector()
        {
            InitializeComponent();
            _dataMap = new Dictionary<string, string>();
            _dataList = new List<string>();
        }
        /// <summary>
        /// Init clears state before the new arguments are stored; a null dataList is treated as
        /// an empty list.
        /// </summary>
        public void Do(List<string> dataList = null, string dataStr = null,string caption = null)
        {
            Init();
            DataStr = dataStr;
            _dataList = dataList ?? new List<string>();
            _caption = caption;
            DataStrEditor();
            FillDataTable();
            SetGrid();

        }
        /// <summary>
        /// Empties the rows of the designer-created table, so a second Do call does not keep rows
        /// from the previous list.
        /// </summary>
        private void Init()
        {
            DataStr = string.Empty;
            _dataMap.Clear();
            _dataList.Clear();
            _caption = string.Empty;
            _dataTable.Clear();

        }
        /// <summary>
        /// Strips every space, then replaces only the first '&gt;' and the character after it with
        /// a single comma before splitting; e.g. "A &gt;-B,C" becomes "A&gt;-B,C", then "A,B,C",
        /// giving map entries A, B and C.
        /// </summary>
        private void DataStrEditor()
        {
            if (string.IsNullOrEmpty(DataStr)) return;
            DataStr = DataStr.Replace(" ", string.Empty);
            Int32 rn = DataStr.IndexOf('>');

            if (rn != -1)
            {
                DataStr = DataStr.Remove(rn, 2);
                DataStr = DataStr.Insert(rn,','.ToString());
            }
            string[] strs = DataStr.Split(',');
            foreach (string s in strs)
            {
                // A part repeated in the input is stored once in the map, but DataStr itself keeps
                // the repeat.
                if (_dataMap.ContainsKey(s)) continue;
                _dataMap.Add(s, s);
            }

        }
        private void FillDataTable()
        {
            foreach(string s in _dataList)           
            {
                // Both columns get the same string; SetGrid hides the first one, and the second is
                // shown and later read back by SetData.
                _dataTable.Rows.Add(new object[] { s, s});
            }
            _dataTable.AcceptChanges();
        }
        private void SetGrid()
        {
            gc_DataSelection.DataSource = _dataTable;
            gv_DataSelection.PopulateColumns();
            gv_DataSelection.OptionsView.ShowGroupPanel = false;
            gv_DataSelection.OptionsSelection.MultiSelect = true;

            gv_DataSelection.MouseDown += gv_HarnessCode_MouseDown;
            // Columns are looked up by ColumnName, which for _colHnc is "_colValue" as set in
            // InitializeComponent, not its field name.
            gv_DataSelection.Columns[_colId.ColumnName].Visible = false;
            gv_DataSelection.Columns[_colHnc.ColumnName].Caption = _caption;
        }
        private void SetData()
        {
            // Row handles of all selected rows, since the grid allows multi-select.
            int[] selectedIndexes = gv_DataSelection.GetSelectedRows();
            foreach(int i in selectedIndexes)
            {
                string s = gv_DataSelection.GetRowCellValue(i, gv_DataSelection.Columns[_colHnc.ColumnName]) as string;
                if (_dataMap.ContainsKey(s)) continue;
                _dataMap.Add(s, s);
                // Example: with DataStr "A,B" and rows B and C selected, B is skipped, giving
                // DataStr "A,B,C" and SelectStr "C".
                SelectStr = s;
                if (string.IsNullOrEmpty(DataStr)) DataStr = s;
                else DataStr = DataStr + "," + s;
            }
        }
        protected override bool ProcessCmdKey(ref Message nm, Keys keyData)
        {

            // Setting DialogResult on a modal form closes it; Return appends the grid selection
            // and accepts.
            if (keyData == Keys.Escape) DialogResult = DialogResult.Cancel;

            if (keyData == Keys.Return) btn_OK_Click(this, EventArgs.Empty);

            return base.ProcessCmdKey(ref nm, keyData);
        }
        /// <summary>
        /// A click count above one (a double-click) accepts the current selection, just like the OK
        /// button.
        /// </summary>
        private void gv_HarnessCode_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks > 1)
            {
                SetData();
                DialogResult = DialogResult.OK;
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // The designer sets no DialogResult on btn_OK, so the form closes with OK only through
            // this assignment, after the selection has been merged.
            SetData();
            DialogResult = DialogResult.OK;
        }

        #region *** Generated code by VS Designer ***
        private IContainer components = null;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FrmPropertyDataSelector));
            this._dataSet = new global::System.Data.DataSet();
            this._dataTable = new global::System.Data.DataTable();
            this._colId = new global::System.Data.DataColumn();
            this._colHnc = new global::System.Data.DataColumn();
            this.tableLayoutPanel1 = new global::System.Windows.Forms.TableLayoutPanel();
            this.gc_DataSelection = new global::DevExpress.XtraGrid.GridControl();
            this.gv_DataSelection = new global::DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl1 = new global::DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new global::DevExpress.XtraEditors.SimpleButton();
            this.btn_OK = new global::DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataTable)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_DataSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_DataSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            //
            // _dataSet
            //
            this._dataSet.DataSetName = "NewDataSet";
            this._dataSet.Tables.AddRange(new global::System.Data.DataTable[] {
            this._dataTable});
            //
            // _dataTable
            //
            this._dataTable.Columns.AddRange(new global::System.Data.DataColumn[] {
            this._colId,
            this._colHnc});
            this._dataTable.TableName = "Table1";
            //
            // _colId
            //
            this._colId.Caption = "ID";
            this._colId.ColumnName = "_colId";
            //
            // _colHnc
            //
            this._colHnc.Caption = "HarnessCode";
            this._colHnc.ColumnName = "_colValue";
            //
            // tableLayoutPanel1
            //
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gc_DataSelection, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelControl1, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            //
            // gc_DataSelection
            //
            resources.ApplyResources(this.gc_DataSelection, "gc_DataSelection");
            //
            // gc_DataSelection.EmbeddedNavigator
            //
            this.gc_DataSelection.EmbeddedNavigator.AccessibleDescription = resources.GetString("gc_DataSelection.EmbeddedNavigator.AccessibleDescription");
            this.gc_DataSelection.EmbeddedNavigator.AccessibleName = resources.GetString("gc_DataSelection.EmbeddedNavigator.AccessibleName");
            this.gc_DataSelection.EmbeddedNavigator.AllowHtmlTextInToolTip = ((global::DevExpress.Utils.DefaultBoolean)(resources.GetObject("gc_DataSelection.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gc_DataSelection.EmbeddedNavigator.Anchor = ((global::System.Windows.Forms.AnchorStyles)(resources.GetObject("gc_DataSelection.EmbeddedNavigator.Anchor")));
            this.gc_DataSelection.EmbeddedNavigator.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("gc_DataSelection.EmbeddedNavigator.BackgroundImage")));
            this.gc_DataSelection.EmbeddedNavigator.BackgroundImageLayout = ((global::System.Windows.Forms.ImageLayout)(resources.GetObject("gc_DataSelection.EmbeddedNavigator.BackgroundImageLayout")));
            this.gc_DataSelection.EmbeddedNavigator.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("gc_DataSelection.EmbeddedNavigator.ImeMode")));
            this.gc_DataSelection.EmbeddedNavigator.MaximumSize = ((global::System.Drawing.Size)(resources.GetObject("gc_DataSelection.EmbeddedNavigator.MaximumSize")));
            this.gc_DataSelection.EmbeddedNavigator.TextLocation = ((global::DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gc_DataSelection.EmbeddedNavigator.TextLocation")));
            this.gc_DataSelection.EmbeddedNavigator.ToolTip = resources.GetString("gc_DataSelection.EmbeddedNavigator.ToolTip");
            this.gc_DataSelection.EmbeddedNavigator.ToolTipIconType = ((global::DevExpress.Utils.ToolTipIconType)(resources.GetObject("gc_DataSelection.EmbeddedNavigator.ToolTipIconType")));
            this.gc_DataSelection.EmbeddedNavigator.ToolTipTitle = resources.GetString("gc_DataSelection.EmbeddedNavigator.ToolTipTitle");
            this.gc_DataSelection.MainView = this.gv_DataSelection;
            this.gc_DataSelection.Name = "gc_DataSelection";
            this.gc_DataSelection.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_DataSelection});
            //
            // gv_DataSelection
            //
            resources.ApplyResources(this.gv_DataSelection, "gv_DataSelection");
            this.gv_DataSelection.GridControl = this.gc_DataSelection;
            this.gv_DataSelection.Name = "gv_DataSelection";
            this.gv_DataSelection.OptionsBehavior.Editable = false;
            this.gv_DataSelection.OptionsSelection.MultiSelect = true;
            this.gv_DataSelection.OptionsView.ShowGroupPanel = false;
            //
            // panelControl1
            //
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Controls.Add(this.btn_OK);
            this.panelControl1.Name = "panelControl1";
            //
            // btnCancel
            //
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            //
            // btn_OK
            //
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Click += new global::System.EventHandler(this.btn_OK_Click);
            //
            // FrmPropertyDataSelector
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmPropertyDataSelector";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this._dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dataTable)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_DataSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_DataSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);


        }


        private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private global::DevExpress.XtraGrid.GridControl gc_DataSelection;
        private global::DevExpress.XtraGrid.Views.Grid.GridView gv_DataSelection;
        private global::DevExpress.XtraEditors.PanelControl panelControl1;
        private global::DevExpress.XtraEditors.SimpleButton btn_OK;
        private global::DevExpress.XtraEditors.SimpleButton btnCancel;

        #endregion
    }
}

/*
 * Shows one of four kinds of wire-processing items in a DevExpress grid: seal crimp, double crimp,
 * middle strip or cut. The user ticks the items that are automatic, and the form hands the ticked
 * result back to the caller. Each constructor stores the caller's dictionary, records the kind in
 * step, copies the values into a list sorted by the matching getSorted (which may pre-tick items
 * whose plan_D exceeds a threshold), and fills the grid through a setGrid*List method. On confirm,
 * a get*Map method reads the grid's DataTable back, writes the ticks into the caller's objects and
 * fills the public selected*Map for the caller to read after DialogResult OK. Save rebuilds the
 * grid with O/X text, exports it to xlsx and rebuilds it with checkboxes; Load reads such a
 * workbook back into the grid. The step set by the constructor steers every later branch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WiringSystem.Presentor.Tool;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace WiringSystem.Presentor.Gui
{
    /// <summary>
    /// Each constructor pair covers one kind. The overload with selCnt sets a pre-tick threshold
    /// and keeps the Load button; the overload without it hides Load.
    /// </summary>
    public class Mh_AutoCrimpSelectForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Results for the caller, rebuilt from the grid on each confirm. Only the map matching
        /// step is filled; the other three stay null.
        /// </summary>
        public Dictionary<string, semiAutoSealMap> selectedSealMap;
        public Dictionary<string, autoDouble> selectedDblMap;
        public Dictionary<string, autoMstrip> selectedMstripMap;
        public Dictionary<string, semiAutoCutMap> selectedCutMap;
        
        /// <summary>
        /// The caller's dictionaries, held by reference. getSorted and the get*Map methods set tick
        /// flags directly on their values, so the caller sees those changes without reading the
        /// selected maps. Their keys are also the lookup target when confirming.
        /// </summary>
        Dictionary<string, semiAutoSealMap> orgSealMap;
        Dictionary<string, autoDouble> orgDblMap;
        Dictionary<string, autoMstrip> orgMStripMap;
        Dictionary<string, semiAutoCutMap> orgCutMap;
        /// <summary>
        /// Sorted copies of the original values used to fill the grid at construction. Later Save
        /// and Load work from grid snapshots instead.
        /// </summary>
        List<semiAutoSealMap> sealList;
        List<autoDouble> dblList;
        List<autoMstrip> mstripList;
        List<semiAutoCutMap> cutList;
        /// <summary>
        /// 1 = seal, 2 = double crimp, 3 = middle strip, 4 = cut, as set by the constructors.
        /// Checks against 999 gate pre-ticking and editable selection columns.
        /// </summary>
        int step;
        /// <summary>
        /// Pre-tick threshold: an item is ticked when plan_D is strictly greater. When the
        /// constructor without selCnt is used it stays at the default 0, so any positive plan_D
        /// qualifies.
        /// </summary>
        int _selCnt;

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.ComponentModel.IContainer components = null;
        




        /// <summary>
        /// 와이어씰 압착
        /// </summary>
        public Mh_AutoCrimpSelectForm(Dictionary<string, semiAutoSealMap> SealMap, int selCnt)
        {
            // Must run first: it creates gridControl, both views and the buttons that the
            // following lines configure.
            InitializeComponent();

            Text = "와이어씰 압착 자동 선택";

            // step and _selCnt are set before getSorted because it reads both to decide which
            // items to pre-tick.
            step = 1;

            _selCnt = selCnt;

            orgSealMap = SealMap;
            // With selCnt 50, an item with plan_D 120 and a non-empty fSeal gets fsel set to true
            // on the caller's own object. With plan_D 50 it is left as it was.
            sealList = getSorted(orgSealMap);

            // Starts empty so that reading it before confirm gives no entries rather than null.
            selectedSealMap = new Dictionary<string, semiAutoSealMap>();

            setGridSealList(sealList, true);
        }

        /// <summary>
        /// 와이어씰 자동압착
        /// </summary>
        public Mh_AutoCrimpSelectForm(Dictionary<string, semiAutoSealMap> saS_Dic)
        {
            InitializeComponent();

            Text = "와이어씰 자동압착";
            // This variant relabels the confirm button and hides Load. Because _selCnt stays 0,
            // every side that has a seal and a positive plan_D is pre-ticked.
            this.simpleButton1.Text = "OK";
            this.btn_Load.Visible = false;

            step = 1;

            orgSealMap = saS_Dic;
            // selectedSealMap is not created here; it stays null until the confirm button builds
            // it.
            sealList = getSorted(orgSealMap);

            setGridSealList(sealList, true);
        }
        /// <summary>
        /// booltype true gives checkbox columns for editing. False gives O/X text for export, which
        /// the Excel readers turn back into booleans by testing for "O".
        /// </summary>
        private void setGridSealList(List<semiAutoSealMap> sealList, bool booltype)
        {
            // The same gridView is rebuilt on every Save and Load, so old columns are cleared
            // first to avoid duplicates.
            gridView.Columns.Clear();
            // colNames and colCaption are parallel arrays: index i names both the DataTable column
            // and the grid field, and gives its header. getExcelSeal reads workbook cells in this
            // same order, so reordering here breaks import.
            string[] colNames = new string[] { "w_name", "sq", "plan_D", "ftml", "fsel", "fSeal", "fpc", "ttml", "tsel", "tSeal", "tpc" };
            string[] colCaption = new string[] { "재질", "SQ", "작업량", "터미널(L)", "자동", "와이어씰(L)", "선삽입(L)", "터미널(R)", "자동", "와이어씰(R)", "선삽입(R)" };
            int cnt = colNames.Length;
            GridColumn[] columns = new GridColumn[cnt];
            for (int i = 0; i < cnt; i++)
            {
                columns[i] = gridView.Columns.AddField(colNames[i]);
                columns[i].Caption = colCaption[i];
                setGridColumn(columns[i]);
            }

            DataTable dataTable = new DataTable();
            for (int i = 0; i < cnt; i++)
            {
                dataTable.Columns.Add(colNames[i]);
                dataTable.Columns[i].Caption = colCaption[i];
                // Only fsel and tsel change type with booltype; otherwise they keep the DataTable
                // default of string. sq and plan_D are typed so the grid sorts them numerically
                // instead of as text.
                if (colNames[i].Equals("fsel") && booltype) dataTable.Columns[i].DataType = typeof(bool);
                if (colNames[i].Equals("tsel") && booltype) dataTable.Columns[i].DataType = typeof(bool);
                if (colNames[i].Equals("sq")) dataTable.Columns[i].DataType = typeof(double);
                if (colNames[i].Equals("plan_D")) dataTable.Columns[i].DataType = typeof(int);
            }

            foreach (semiAutoSealMap semiAutoSealMap in sealList)
            {
                DataRow dr = dataTable.NewRow();
                dr["w_name"] = semiAutoSealMap.w_name;
                dr["sq"] = semiAutoSealMap.sq;
                dr["plan_D"] = semiAutoSealMap.plan_D;
                dr["ftml"] = semiAutoSealMap.ftml;
                dr["fSeal"] = semiAutoSealMap.fSeal;
                dr["fpc"] = semiAutoSealMap.fpc;
                dr["ttml"] = semiAutoSealMap.ttml;
                dr["tSeal"] = semiAutoSealMap.tSeal;
                dr["tpc"] = semiAutoSealMap.tpc;
                if (booltype)
                {
                    dr["fsel"] = semiAutoSealMap.fsel;
                    dr["tsel"] = semiAutoSealMap.tsel;
                }
                else
                {
                    // An exported row with both sides ticked shows O and O; an unticked side shows
                    // X.
                    dr["fsel"] = semiAutoSealMap.fsel ? "O" : "X";
                    dr["tsel"] = semiAutoSealMap.tsel ? "O" : "X";
                }
                dataTable.Rows.Add(dr);
            }

            // The designer starts the control on advBandedGridView, which only the double-crimp
            // step uses, so the plain view is made current here.
            gridControl.MainView = gridView;
            gridControl.DataSource = dataTable;
            gridView.BestFitColumns();

        }

        /// <summary>
        /// 쌍압착 자동 선택
        /// </summary>
        public Mh_AutoCrimpSelectForm(Dictionary<string, autoDouble> DblMap, int selCnt)
        {
            InitializeComponent();

            Text = "쌍압착 자동 선택";
            // Narrower form for the banded layout, which has fewer columns.
            this.Width = 500;

            // step 2 selects the banded grid in every later branch.
            step = 2;

            _selCnt = selCnt;

            orgDblMap = DblMap;
            // With selCnt 10, every item with plan_D of 11 or more is ticked, whatever its
            // terminals.
            dblList = getSorted(orgDblMap);

            selectedDblMap = new Dictionary<string, autoDouble>();

            setGridDblList(dblList, true);
        }

        /// <summary>
        /// 쌍압착 자동
        /// </summary>
        public Mh_AutoCrimpSelectForm(Dictionary<string, autoDouble> DblMap)
        {
            InitializeComponent();

            Text = "자동 쌍압착";
            this.Width = 500;
            // No-threshold variant: button relabelled, Load hidden, and _selCnt 0 pre-ticks every
            // item with a positive plan_D.
            this.simpleButton1.Text = "OK";
            this.btn_Load.Visible = false;

            step = 2;

            orgDblMap = DblMap;
            // selectedDblMap stays null here until confirm.
            dblList = getSorted(orgDblMap);

            setGridDblList(dblList, true);
        }
        private void setGridDblList(List<autoDouble> dblList, bool booltype)
        {
            // Clears the plain view even though this step shows the banded view. The banded
            // columns come from the designer and are only restyled below.
            gridView.Columns.Clear();

            string[] colNames = new string[] { "key", "selected", "w_name", "sq", "color", "plan_D", "doubleTml", "terminal1", "terminal2" };
            string[] colCaption = new string[] { "key", "자동", "재질", "SQ", "색상", "작업량", "쌍압착 단자", "일반단자1", "일반단자2" };
            int cnt = colNames.Length;

            // Restyles the nine designer columns: key is hidden and selected is made editable.
            foreach (object c in advBandedGridView.Columns)
            {
                BandedGridColumn column = c as BandedGridColumn;
                setGridBandColumn(column);
            }

            DataTable dataTable = new DataTable();
            for (int i = 0; i < cnt; i++)
            {
                // These names must equal the designer FieldNames (key, selected, w_name and so
                // on), or the banded columns show no data.
                dataTable.Columns.Add(colNames[i]);
                dataTable.Columns[i].Caption = colCaption[i];
                if (colNames[i].Equals("selected") && booltype) dataTable.Columns[i].DataType = typeof(bool);
                if (colNames[i].Equals("sq")) dataTable.Columns[i].DataType = typeof(double);
                if (colNames[i].Equals("plan_D")) dataTable.Columns[i].DataType = typeof(int);
            }
            foreach (autoDouble autoDbl in dblList)
            {
                DataRow dr = dataTable.NewRow();
                // Requires at least two terminals, or indexing terminals[1] throws. For doubleTml
                // T with terminals X and Y, the key is "T|X|Y".
                dr["key"] = autoDbl.doubleTml + "|" + autoDbl.terminals[0] + "|" + autoDbl.terminals[1];
                if (booltype)
                {
                    dr["selected"] = autoDbl.selected;
                }
                else
                {
                    dr["selected"] = autoDbl.selected ? "O" : "X";
                }
                dr["w_name"] = autoDbl.w_name;
                dr["sq"] = autoDbl.sq;
                dr["color"] = autoDbl.color;
                dr["plan_D"] = autoDbl.plan_D;
                dr["doubleTml"] = autoDbl.doubleTml;
                dr["terminal1"] = autoDbl.terminals[0];
                dr["terminal2"] = autoDbl.terminals[1];
                dataTable.Rows.Add(dr);
            }
            // MainView is not set here. This relies on the control still showing advBandedGridView
            // from the designer.
            gridControl.DataSource = dataTable;
            advBandedGridView.BestFitColumns();

        }

        /// <summary>
        /// 중간탈피 자동 선택
        /// </summary>
        public Mh_AutoCrimpSelectForm(Dictionary<string, autoMstrip> MstripMap, int selCnt)
        {
            InitializeComponent();

            Text = "중간탈피 자동 선택";

            // step 3 routes confirm, Save and Load to the middle-strip methods.
            step = 3;

            _selCnt = selCnt;

            orgMStripMap = MstripMap;
            // Items with plan_D above selCnt are ticked in place on the caller's objects before
            // sorting.
            mstripList = getSorted(orgMStripMap);

            selectedMstripMap = new Dictionary<string, autoMstrip>();

            setGridMstrList(mstripList, true);
        }

        /// <summary>
        /// 중간탈피 자동
        /// </summary>
        public Mh_AutoCrimpSelectForm(Dictionary<string, autoMstrip> MstripMap)
        {
            InitializeComponent();

            Text = "중간탈피 자동";
            // No-threshold variant: button relabelled, Load hidden, _selCnt 0. selectedMstripMap
            // stays null until confirm.
            this.simpleButton1.Text = "OK";
            this.btn_Load.Visible = false;

            step = 3;

            orgMStripMap = MstripMap;
            mstripList = getSorted(orgMStripMap);

            setGridMstrList(mstripList, true);
        }
        private void setGridMstrList(List<autoMstrip> mstripList, bool booltype)
        {
            gridView.Columns.Clear();
            // selected must stay second, after the hidden key, because getExcelMstrip reads the
            // tick from the first cell and w_name from the second.
            string[] colNames = new string[] { "key", "selected", "w_name", "sq", "plan_D", "ftml", "fpc", "fjType", "M1", "M2", "M3", "M4", "ttml", "tpc", "tjType" };
            string[] colCaption = new string[] { "key", "자동", "재질", "SQ", "작업량", "좌단자", "선삽입", "결속", "M1", "M2", "M3", "M4", "우단자", "선삽입", "결속" };
            int cnt = colNames.Length;
            GridColumn[] columns = new GridColumn[cnt];
            for (int i = 0; i < cnt; i++)
            {
                columns[i] = gridView.Columns.AddField(colNames[i]);
                columns[i].Caption = colCaption[i];
                setGridColumn(columns[i]);
            }
            DataTable dataTable = new DataTable();
            for (int i = 0; i < cnt; i++)
            {
                dataTable.Columns.Add(colNames[i]);
                dataTable.Columns[i].Caption = colCaption[i];
                if (colNames[i].Equals("selected") && booltype) dataTable.Columns[i].DataType = typeof(bool);
                if (colNames[i].Equals("sq")) dataTable.Columns[i].DataType = typeof(double);
                if (colNames[i].Equals("plan_D")) dataTable.Columns[i].DataType = typeof(int);
            }
            foreach (autoMstrip autoMstrip in mstripList)
            {
                DataRow dr = dataTable.NewRow();

                // Any positive M count collapses to "1" for the key.
                string m1 = autoMstrip.M1 > 0 ? "1" : "0";
                string m2 = autoMstrip.M2 > 0 ? "1" : "0";
                string m3 = autoMstrip.M3 > 0 ? "1" : "0";
                string m4 = autoMstrip.M4 > 0 ? "1" : "0";
                // For ftml L, fpc P, M1 2, M2 0, M3 0, M4 1, ttml R and tpc Q, the key is
                // "L|P|1|0|0|1|R|Q". CellMerge merges cells of adjacent rows that share it.
                string key = autoMstrip.ftml + "|" + autoMstrip.fpc + "|" + m1 + "|" + m2 + "|" + m3 + "|" + m4 + "|" + autoMstrip.ttml + "|" + autoMstrip.tpc;
                dr["key"] = key;
                if (booltype)
                {
                    dr["selected"] = autoMstrip.selected;
                }
                else
                {
                    dr["selected"] = autoMstrip.selected ? "O" : "X";
                }
                dr["w_name"] = autoMstrip.w_name;
                dr["sq"] = autoMstrip.sq;
                dr["plan_D"] = autoMstrip.plan_D;
                dr["ftml"] = autoMstrip.ftml;
                dr["fpc"] = autoMstrip.fpc;
                dr["fjType"] = autoMstrip.fjType;
                // The grid shows only whether a strip position is used. A count such as 3 displays
                // as M/STRIP and is read back as 1.
                dr["M1"] = autoMstrip.M1 > 0 ? "M/STRIP" : "";
                dr["M2"] = autoMstrip.M2 > 0 ? "M/STRIP" : "";
                dr["M3"] = autoMstrip.M3 > 0 ? "M/STRIP" : "";
                dr["M4"] = autoMstrip.M4 > 0 ? "M/STRIP" : "";
                dr["ttml"] = autoMstrip.ttml;
                dr["tpc"] = autoMstrip.tpc;
                dr["tjType"] = autoMstrip.tjType;
                dataTable.Rows.Add(dr);
            }
            gridControl.MainView = gridView;
            gridControl.DataSource = dataTable;
            gridView.BestFitColumns();

        }

        /// <summary>
        /// 와이어 반자동 절단 
        /// </summary>
        public Mh_AutoCrimpSelectForm(Dictionary<string, semiAutoCutMap> saC_Dic, int selCnt)
        {
            InitializeComponent();

            Text = "와이어 자동절단";
            // This variant keeps the Load button visible, unlike the cut constructor without
            // selCnt.
            this.simpleButton1.Text = "OK";
            step = 4;

            _selCnt = selCnt;

            orgCutMap = saC_Dic;
            // Cut items are not pre-ticked: getSorted for cuts ignores _selCnt, so sel arrives as
            // the caller set it.
            cutList = getSorted(orgCutMap);

            selectedCutMap = new Dictionary<string, semiAutoCutMap>();

            setGridCutList(cutList, true);
        }

        /// <summary>
        /// 와이어 자동절단
        /// </summary>
        public Mh_AutoCrimpSelectForm(Dictionary<string, semiAutoCutMap> saC_Dic)
        {
            InitializeComponent();

            Text = "와이어 자동절단";
            this.simpleButton1.Text = "OK";
            this.btn_Load.Visible = false;

            step = 4;

            orgCutMap = saC_Dic;
            cutList = getSorted(orgCutMap);
            // Unlike the other no-threshold constructors, this one creates selectedCutMap
            // immediately.
            selectedCutMap = new Dictionary<string, semiAutoCutMap>();

            setGridCutList(cutList, true);
        }
        private void setGridCutList(List<semiAutoCutMap> cutList, bool booltype)
        {
            gridView.Columns.Clear();
            // selected comes first, so getExcelCut reads the tick from data[0] and cir_no from
            // data[1].
            string[] colNames = new string[] { "selected", "cir_no", "w_name", "sq", "plan_D", "ftml", "fpc", "ttml", "tpc" };
            string[] colCaption = new string[] { "자동", "회로번호", "재질", "SQ", "작업량", "터미널(L)", "선삽입(L)", "터미널(R)", "선삽입(R)" };
            int cnt = colNames.Length;
            GridColumn[] columns = new GridColumn[cnt];
            for (int i = 0; i < cnt; i++)
            {
                columns[i] = gridView.Columns.AddField(colNames[i]);
                columns[i].Caption = colCaption[i];
                setGridColumn(columns[i]);
            }
            DataTable dataTable = new DataTable();
            for (int i = 0; i < cnt; i++)
            {
                dataTable.Columns.Add(colNames[i]);
                dataTable.Columns[i].Caption = colCaption[i];
                if (colNames[i].Equals("selected") && booltype) dataTable.Columns[i].DataType = typeof(bool);
                if (colNames[i].Equals("sq")) dataTable.Columns[i].DataType = typeof(double);
                if (colNames[i].Equals("plan_D")) dataTable.Columns[i].DataType = typeof(int);
            }
            foreach (semiAutoCutMap semiAutoCutMap in cutList)
            {
                DataRow dr = dataTable.NewRow();
                dr["cir_no"] = semiAutoCutMap.cir_no;
                dr["w_name"] = semiAutoCutMap.w_name;
                dr["sq"] = semiAutoCutMap.sq;
                dr["plan_D"] = semiAutoCutMap.plan_D;
                dr["ftml"] = semiAutoCutMap.ftml;
                dr["fpc"] = semiAutoCutMap.fpc;
                dr["ttml"] = semiAutoCutMap.ttml;
                dr["tpc"] = semiAutoCutMap.tpc;
                if (booltype)
                {
                    // The cut type stores its tick in sel; the grid column is still named selected
                    // so setGridColumn makes it editable.
                    dr["selected"] = semiAutoCutMap.sel;
                }
                else
                {
                    dr["selected"] = semiAutoCutMap.sel ? "O" : "X";
                }
                dataTable.Rows.Add(dr);
            }
            gridControl.MainView = gridView;
            gridControl.DataSource = dataTable;
            gridView.BestFitColumns();
        }

        private void setGridColumn(GridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.Character;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            // Every column is read-only unless the switch below opens it. This keeps confirm from
            // reading edited names or quantities that would no longer match the original keys.
            column.OptionsColumn.AllowEdit = false;
            switch (column.FieldName)
            {
                case "key":
                    column.Visible = false;
                    // Hidden, but merge is allowed so gridView_CellMerge can merge rows that share
                    // a key.
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                    break;
                case "selected":
                    // The three selection columns (selected, fsel, tsel) are the only editable
                    // ones, and only while step is below 999.
                    if (step < 999) column.OptionsColumn.AllowEdit = true;
                    break;
                case "fsel":
                    if (step < 999) column.OptionsColumn.AllowEdit = true;
                    break;
                case "tsel":
                    if (step < 999) column.OptionsColumn.AllowEdit = true;
                    break;
            }
            column.BestFit();
        }

        private void setGridBandColumn(BandedGridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.Character;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            column.OptionsColumn.AllowEdit = false;

            switch (column.FieldName)
            {
                case "key":
                    column.Visible = false;
                    break;
                case "selected":
                    column.OptionsColumn.AllowEdit = true;
                    break;
            }
            column.BestFit();
        }

        private void setGridBandHeader(GridBand band, AdvBandedGridView advGridView)
        {
            // Makes the band visible with a centred, wrapping header, then adds it to the given
            // view's Bands collection.
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            advGridView.Bands.Add(band);
        }
        private List<semiAutoSealMap> getSorted(Dictionary<string, semiAutoSealMap> SealMap)
        {
            List<semiAutoSealMap> semiAutoSealMapList = new List<semiAutoSealMap>();
            // Iterates the values only; the dictionary keys are not needed until confirm looks
            // items up again.
            foreach (semiAutoSealMap item in SealMap.Values)
            {
                if (step < 999)
                {
                    // Each side is judged on its own. With selCnt 30 and plan_D 40, a row with
                    // fSeal set and tSeal empty gets fsel true and tsel left unchanged. Flags are
                    // only ever set, never cleared.
                    if (!string.IsNullOrEmpty(item.fSeal) && item.plan_D > _selCnt) item.fsel = true;
                    if (!string.IsNullOrEmpty(item.tSeal) && item.plan_D > _selCnt) item.tsel = true;
                }
                semiAutoSealMapList.Add(item);
            }
            // List.Sort is not stable, so items whose sort strings compare equal may appear in any
            // relative order.
            semiAutoSealMapList.Sort(sealSort);
            return semiAutoSealMapList;
        }
        private static int sealSort(semiAutoSealMap x, semiAutoSealMap y)
        {
            // Sorts by text, not numbers. 999999 − plan_D makes larger quantities sort first:
            // plan_D 120 gives "999879", which precedes "999994" from plan_D 5. This holds while
            // the result keeps six digits. sortNo is compared as text too, so 10 sorts before 2.
            string ax = x.w_name + "|" + x.sortNo.ToString() + "|" + Convert.ToString(999999 - x.plan_D) + "|" + x.fSeal + "|" + x.tSeal;
            string ay = y.w_name + "|" + y.sortNo.ToString() + "|" + Convert.ToString(999999 - y.plan_D) + "|" + y.fSeal + "|" + y.tSeal;
            return ax.CompareTo(ay);
        }
        private List<autoDouble> getSorted(Dictionary<string, autoDouble> DblMap)
        {
            List<autoDouble> autoDoubleList = new List<autoDouble>();
            foreach (autoDouble item in DblMap.Values)
            {
                if (step < 999)
                {
                    // Unlike the seal version, there is no per-side check: the whole item is
                    // ticked when plan_D exceeds _selCnt.
                    if (item.plan_D > _selCnt) item.selected = true;
                }
                autoDoubleList.Add(item);
            }
            autoDoubleList.Sort(dblSort);
            return autoDoubleList;
        }
        private static int dblSort(autoDouble x, autoDouble y)
        {
            // Text comparison: within the same doubleTml, plan_D 100 sorts before 20 because "1"
            // precedes "2".
            string ax = x.doubleTml.ToString() + "|" + x.plan_D.ToString();
            string ay = y.doubleTml.ToString() + "|" + y.plan_D.ToString();

            return ax.CompareTo(ay);
        }

        private List<autoMstrip> getSorted(Dictionary<string, autoMstrip> MStripMap)
        {
            List<autoMstrip> autoMstripList = new List<autoMstrip>();
            foreach (autoMstrip item in MStripMap.Values)
            {
                if (step < 999)
                {
                    if (item.plan_D > _selCnt) item.selected = true;
                }
                autoMstripList.Add(item);
            }
            autoMstripList.Sort(mstripSort);
            return autoMstripList;
        }
        private static int mstripSort(autoMstrip x, autoMstrip y)
        {
            // Groups by right terminal, then left terminal, then plan_D as text, in ascending
            // order.
            string ax = x.ttml.ToString() + "|" + x.ftml.ToString() + "|" + x.plan_D.ToString();
            string ay = y.ttml.ToString() + "|" + y.ftml.ToString() + "|" + y.plan_D.ToString();

            return ax.CompareTo(ay);
        }
        private List<semiAutoCutMap> getSorted(Dictionary<string, semiAutoCutMap> CutMap)
        {
            List<semiAutoCutMap> semiAutoCutMapList = new List<semiAutoCutMap>();
            foreach (semiAutoCutMap item in CutMap.Values)
            {
                // No pre-ticking here; only the order changes.
                semiAutoCutMapList.Add(item);
            }
            semiAutoCutMapList.Sort(cutSort);
            return semiAutoCutMapList;
        }
        private static int cutSort(semiAutoCutMap x, semiAutoCutMap y)
        {
            // Same ordering rule as sealSort, built from the cut item's own w_name, sortNo,
            // plan_D, fSeal and tSeal.
            string ax = x.w_name + "|" + x.sortNo.ToString() + "|" + Convert.ToString(999999 - x.plan_D) + "|" + x.fSeal + "|" + x.tSeal;
            string ay = y.w_name + "|" + y.sortNo.ToString() + "|" + Convert.ToString(999999 - y.plan_D) + "|" + y.fSeal + "|" + y.tSeal;
            return ax.CompareTo(ay);
        }
        

        /// <summary>
        /// On confirm, the selection is collected for the current step and DialogResult is set to
        /// OK, which closes a modal dialog. If a get*Map method called Close after a missing key,
        /// the dialog ends with Cancel.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Only the branch matching the constructor's step runs.
            if (step == 1) getSealMap();
            if (step == 2) getDblMap();
            if (step == 3) getMstripMap();
            if (step == 4) getCutMap();
            if (step == 999) this.Close();
            else if (IsDisposed || DialogResult == DialogResult.Cancel) return;

            DialogResult = DialogResult.OK;
            
        }

        private void getSealMap()
        {
            // Recreated on each confirm so repeated clicks do not accumulate entries.
            selectedSealMap = new Dictionary<string, semiAutoSealMap>();
            // Reads the grid's bound table rather than sealList, so any rows loaded from Excel are
            // what get collected.
            DataTable dt = gridControl.DataSource as DataTable;
            foreach (object o in dt.Rows)
            {
                DataRow row = o as DataRow;
                semiAutoSealMap autoSealMap = new semiAutoSealMap();
                autoSealMap.w_name = row["w_name"].ToString();
                autoSealMap.sq = Convert.ToDouble(row["sq"]);
                autoSealMap.plan_D = Convert.ToInt32(row["plan_D"]);
                autoSealMap.ftml = row["ftml"].ToString();
                // fsel and tsel are bool columns here, because confirm only runs while the grid is
                // built with booltype true.
                autoSealMap.fsel = Convert.ToBoolean(row["fsel"]);
                autoSealMap.fSeal = row["fSeal"].ToString();
                autoSealMap.fpc = row["fpc"].ToString();
                autoSealMap.ttml = row["ttml"].ToString();
                autoSealMap.tsel = Convert.ToBoolean(row["tsel"]);
                autoSealMap.tSeal = row["tSeal"].ToString();
                autoSealMap.tpc = row["tpc"].ToString();

                // This key must match how the caller keyed orgSealMap. When it is missing, a
                // message is shown, Close is called and collection stops.
                string key = autoSealMap.w_name + "|" + autoSealMap.fSeal + "|" + autoSealMap.tSeal;

                if (!orgSealMap.ContainsKey(key))
                {
                    XtraMessageBox.Show("설정한 값을 원본에서 찾을 수 없습니다. \n 계속 진행 할 수 없습니다.");
                    this.Close();
                    return;
                }
                // Writes the user's ticks back onto the caller's object, so the original
                // dictionary reflects them whether or not the row lands in selectedSealMap.
                orgSealMap[key].fsel = autoSealMap.fsel;
                orgSealMap[key].tsel = autoSealMap.tsel;

                // A row is collected when a side that has a seal is left unticked. For fSeal set
                // and fsel false, the row is added even if tSeal is empty. A row where every
                // sealed side is ticked is not added.
                if ((!string.IsNullOrEmpty(autoSealMap.fSeal) && !autoSealMap.fsel) || (!string.IsNullOrEmpty(autoSealMap.tSeal) && !autoSealMap.tsel))
                {
                    // The grid does not carry cWireList, so it is copied from the original entry.
                    autoSealMap.cWireList = orgSealMap[key].cWireList;
                    // Dictionary.Add throws if two rows produce the same key, as a loaded workbook
                    // with a repeated w_name, fSeal and tSeal would.
                    selectedSealMap.Add(key, autoSealMap);
                }
            }
        }
        private void getDblMap()
        {
            selectedDblMap = new Dictionary<string, autoDouble>();

            DataTable dt = gridControl.DataSource as DataTable;

            foreach (object o in dt.Rows)
            {
                DataRow row = o as DataRow;

                autoDouble autoDb = new autoDouble();
                // Parses the cell's text, "True" or "False", back to bool.
                autoDb.selected = Convert.ToBoolean(row["selected"].ToString());
                autoDb.w_name = row["w_name"].ToString();
                autoDb.sq = Convert.ToDouble(row["sq"]);
                autoDb.color = row["color"].ToString();
                autoDb.plan_D = Convert.ToInt32(row["plan_D"]);
                autoDb.doubleTml = row["doubleTml"].ToString();
                autoDb.terminals.Add(row["terminal1"].ToString());
                autoDb.terminals.Add(row["terminal2"].ToString());

                // Same format as the grid's hidden key column and the caller's dictionary keys.
                string key = autoDb.doubleTml + "|" + autoDb.terminals[0] + "|" + autoDb.terminals[1];

                if (!orgDblMap.ContainsKey(key))
                {
                    XtraMessageBox.Show("설정한 값을 원본에서 찾을 수 없습니다. \n 계속 진행 할 수 없습니다.");
                    this.Close();
                    return;
                }
                // The tick is written back onto the caller's object before deciding whether to
                // collect the row.
                orgDblMap[key].selected = autoDb.selected;

                // A repeat of a key already collected adds only its first terminal to the existing
                // entry. Two ticked rows keyed "T|X|Y" leave one entry with terminals X, Y, X.
                if (selectedDblMap.ContainsKey(key))
                {
                    selectedDblMap[key].terminals.Add(autoDb.terminals[0]);
                }
                else
                {
                    if (autoDb.selected)
                    {
                        // Wire and pair lists come from the original entry, since the grid holds
                        // neither.
                        autoDb.dWireList = orgDblMap[key].dWireList;
                        autoDb.dPairList = orgDblMap[key].dPairList;
                        selectedDblMap.Add(key, autoDb);
                    }
                }

            }
        }
        private void getMstripMap()
        {
            selectedMstripMap = new Dictionary<string, autoMstrip>();
            DataTable dt = gridControl.DataSource as DataTable;
            foreach (object o in dt.Rows)
            {
                DataRow row = o as DataRow;
                autoMstrip autoMstripMap = new autoMstrip();
                autoMstripMap.selected = Convert.ToBoolean(row["selected"].ToString());
                autoMstripMap.w_name = row["w_name"].ToString();
                autoMstripMap.sq = Convert.ToDouble(row["sq"]);
                autoMstripMap.plan_D = Convert.ToInt32(row["plan_D"]);
                autoMstripMap.ftml = row["ftml"].ToString();
                autoMstripMap.fpc = row["fpc"].ToString();
                autoMstripMap.fjType = row["fjType"].ToString();
                // Turns the display text back into 1 or 0. This only matches the original keys if
                // the caller built them from 0 and 1 values.
                autoMstripMap.M1 = row["M1"].ToString().Equals("M/STRIP") ? 1 : 0;
                autoMstripMap.M2 = row["M2"].ToString().Equals("M/STRIP") ? 1 : 0;
                autoMstripMap.M3 = row["M3"].ToString().Equals("M/STRIP") ? 1 : 0;
                autoMstripMap.M4 = row["M4"].ToString().Equals("M/STRIP") ? 1 : 0;
                autoMstripMap.ttml = row["ttml"].ToString();
                autoMstripMap.tpc = row["tpc"].ToString();
                autoMstripMap.tjType = row["tjType"].ToString();

                // Unlike the grid's merge key, this key starts with sq and w_name. sq uses
                // double.ToString, so the caller's keys must format it the same way. For sq 0.5
                // and w_name W, the key begins "0.5|W|".
                string key = autoMstripMap.sq + "|" + autoMstripMap.w_name + "|" + autoMstripMap.ftml + "|" + autoMstripMap.fpc + "|" + autoMstripMap.M1 + "|" + autoMstripMap.M2 + "|" + autoMstripMap.M3 + "|" + autoMstripMap.M4 + "|" + autoMstripMap.ttml + "|" + autoMstripMap.tpc;

                if (!orgMStripMap.ContainsKey(key))
                {
                    XtraMessageBox.Show("설정한 값을 원본에서 찾을 수 없습니다. \n 계속 진행 할 수 없습니다.");
                    this.Close();
                    return;
                }
                orgMStripMap[key].selected = autoMstripMap.selected;

                // Only ticked rows are collected, each carrying the original entry's mWireList.
                if (autoMstripMap.selected)
                {
                    autoMstripMap.mWireList = orgMStripMap[key].mWireList;
                    selectedMstripMap.Add(key, autoMstripMap);
                }

            }
        }
        private void getCutMap()
        {
            selectedCutMap = new Dictionary<string, semiAutoCutMap>();

            DataTable dt = gridControl.DataSource as DataTable;

            foreach (object o in dt.Rows)
            {
                DataRow row = o as DataRow;

                semiAutoCutMap semiAutoCutMap = new semiAutoCutMap();
                // Cut rows are never checked against orgCutMap and nothing is written back to it;
                // only the ticked rows are returned.
                semiAutoCutMap.sel = Convert.ToBoolean(row["selected"]);
                semiAutoCutMap.cir_no = row["cir_no"].ToString();
                semiAutoCutMap.w_name = row["w_name"].ToString();
                semiAutoCutMap.sq = Convert.ToDouble(row["sq"]);
                semiAutoCutMap.plan_D = Convert.ToInt32(row["plan_D"]);
                semiAutoCutMap.ftml = row["ftml"].ToString();
                semiAutoCutMap.fpc = row["fpc"].ToString();
                semiAutoCutMap.ttml = row["ttml"].ToString();
                semiAutoCutMap.tpc = row["tpc"].ToString();

                // Keyed by cir_no. Dictionary.Add throws if two ticked rows share a circuit
                // number.
                if (semiAutoCutMap.sel) selectedCutMap.Add(semiAutoCutMap.cir_no, semiAutoCutMap);

            }
        }

        //key 가 일치할경우 병합
        private void gridView_CellMerge(object sender, CellMergeEventArgs e)
        {
            GridView view = sender as GridView;
            // Row handles are resolved to the DataRows of the bound DataTable so the hidden key
            // column can be read.
            DataRow row1 = view.GetDataRow(e.RowHandle1);
            DataRow row2 = view.GetDataRow(e.RowHandle2);

            string key1 = row1["key"].ToString();
            string key2 = row2["key"].ToString();

            e.Merge = key1.Equals(key2);
            // Handled stops the grid applying its own value-based merge decision.
            e.Handled = true;
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            if (step == 1)
            {
                // The grid is snapshotted first because rebuilding replaces the DataSource, and
                // the user's current ticks would otherwise be lost.
                List<semiAutoSealMap> sealList_ = getSealMapforXls();
                // Rebuilt with O/X text so the exported workbook holds letters that getExcelSeal
                // reads back as ticks.
                setGridSealList(sealList_, false);
                GridView view = gridControl.MainView as GridView;
                if (view == null) return;

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";
                saveFileDialog.FileName = "자동선택_SEAL";
                // The export runs only when the user confirms the file name. Cancelling still
                // reaches the restore below.
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) view.ExportToXlsx(saveFileDialog.FileName);


                // Restores checkbox columns from the snapshot, keeping the ticks made before
                // saving.
                setGridSealList(sealList_, true);
            }

            if (step == 2)
            {
                List<autoDouble> Lst = getDblMapXls();
                setGridDblList(Lst, false);
                // AdvBandedGridView derives from GridView, so this cast succeeds on the banded
                // double-crimp view.
                GridView view = gridControl.MainView as GridView;
                if (view == null) return;

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";
                saveFileDialog.FileName = "자동선택_쌍압착";
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) view.ExportToXlsx(saveFileDialog.FileName);


                setGridDblList(Lst, true);
            }

            if (step == 3)
            {
                // Snapshot, switch to O/X, export, then restore, as for seals.
                List<autoMstrip> Lst = getMstripMapXls();
                setGridMstrList(Lst, false);
                GridView view = gridControl.MainView as GridView;
                if (view == null) return;

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";
                saveFileDialog.FileName = "자동선택_중간탈피";
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) view.ExportToXlsx(saveFileDialog.FileName);


                setGridMstrList(Lst, true);
            }

            if (step == 4)
            {
                // Same export cycle for cuts, with the file named for cutting.
                List<semiAutoCutMap> Lst = getCutMapforXls();
                setGridCutList(Lst, false);
                GridView view = gridControl.MainView as GridView;
                if (view == null) return;

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";
                saveFileDialog.FileName = "자동선택_절단";
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) view.ExportToXlsx(saveFileDialog.FileName);


                setGridCutList(Lst, true);
            }


        }
        private List<semiAutoSealMap> getSealMapforXls()
        {
            // Copies only fields shown in the grid. sortNo and cWireList are not carried into the
            // snapshot.
            List<semiAutoSealMap> semiAutoSealMapList = new List<semiAutoSealMap>();

            DataTable dt = gridControl.DataSource as DataTable;

            foreach (object o in dt.Rows)
            {
                DataRow row = o as DataRow;
                semiAutoSealMap semiAutoSealMap = new semiAutoSealMap();
                semiAutoSealMap.w_name = row["w_name"].ToString();
                semiAutoSealMap.sq = Convert.ToDouble(row["sq"]);
                semiAutoSealMap.plan_D = Convert.ToInt32(row["plan_D"]);
                semiAutoSealMap.ftml = row["ftml"].ToString();
                // Converts the bool column; this runs before the rebuild, so the table still holds
                // booleans.
                semiAutoSealMap.fsel = Convert.ToBoolean(row["fsel"]);
                semiAutoSealMap.fSeal = row["fSeal"].ToString();
                semiAutoSealMap.fpc = row["fpc"].ToString();
                semiAutoSealMap.ttml = row["ttml"].ToString();
                semiAutoSealMap.tsel = Convert.ToBoolean(row["tsel"]);
                semiAutoSealMap.tSeal = row["tSeal"].ToString();
                semiAutoSealMap.tpc = row["tpc"].ToString();

                semiAutoSealMapList.Add(semiAutoSealMap);
            }

            return semiAutoSealMapList;
        }
        private List<autoDouble> getDblMapXls()
        {

            // Each row becomes one item with exactly two terminals, taken from the terminal1 and
            // terminal2 columns.
            List<autoDouble> retAutoDoubleList = new List<autoDouble>();

            DataTable dt = gridControl.DataSource as DataTable;

            foreach (object o in dt.Rows)
            {
                DataRow row = o as DataRow;

                autoDouble autoDb = new autoDouble();
                autoDb.selected = Convert.ToBoolean(row["selected"].ToString());
                autoDb.w_name = row["w_name"].ToString();
                autoDb.sq = Convert.ToDouble(row["sq"]);
                autoDb.color = row["color"].ToString();
                autoDb.plan_D = Convert.ToInt32(row["plan_D"]);
                autoDb.doubleTml = row["doubleTml"].ToString();
                autoDb.terminals.Add(row["terminal1"].ToString());
                autoDb.terminals.Add(row["terminal2"].ToString());

                retAutoDoubleList.Add(autoDb);
            }

            return retAutoDoubleList;
        }
        /// <summary>
        /// Snapshot of the current grid, including the join types fjType and tjType.
        /// </summary>
        private List<autoMstrip> getMstripMapXls()
        {
            List<autoMstrip> retMstripMap = new List<autoMstrip>();

            DataTable dt = gridControl.DataSource as DataTable;

            foreach (object o in dt.Rows)
            {
                DataRow row = o as DataRow;
                autoMstrip autoMstripMap = new autoMstrip();
                // As in getMstripMap, M columns come back as 1 or 0 from their display text.
                autoMstripMap.selected = Convert.ToBoolean(row["selected"].ToString());
                autoMstripMap.w_name = row["w_name"].ToString();
                autoMstripMap.sq = Convert.ToDouble(row["sq"]);
                autoMstripMap.plan_D = Convert.ToInt32(row["plan_D"]);
                autoMstripMap.ftml = row["ftml"].ToString();
                autoMstripMap.fpc = row["fpc"].ToString();
                autoMstripMap.fjType = row["fjType"].ToString();
                autoMstripMap.M1 = row["M1"].ToString().Equals("M/STRIP") ? 1 : 0;
                autoMstripMap.M2 = row["M2"].ToString().Equals("M/STRIP") ? 1 : 0;
                autoMstripMap.M3 = row["M3"].ToString().Equals("M/STRIP") ? 1 : 0;
                autoMstripMap.M4 = row["M4"].ToString().Equals("M/STRIP") ? 1 : 0;
                autoMstripMap.ttml = row["ttml"].ToString();
                autoMstripMap.tpc = row["tpc"].ToString();
                autoMstripMap.tjType = row["tjType"].ToString();

                retMstripMap.Add(autoMstripMap);
            }

            return retMstripMap;
        }
        private List<semiAutoCutMap> getCutMapforXls()
        {
            List<semiAutoCutMap> semiAutoCutMapList = new List<semiAutoCutMap>();

            DataTable dt = gridControl.DataSource as DataTable;

            foreach (object o in dt.Rows)
            {
                DataRow row = o as DataRow;

                semiAutoCutMap semiAutoCutMap = new semiAutoCutMap();
                // Reads the cut tick back from the selected column into sel.
                semiAutoCutMap.sel = Convert.ToBoolean(row["selected"]);
                semiAutoCutMap.cir_no = row["cir_no"].ToString();
                semiAutoCutMap.w_name = row["w_name"].ToString();
                semiAutoCutMap.sq = Convert.ToDouble(row["sq"]);
                semiAutoCutMap.plan_D = Convert.ToInt32(row["plan_D"]);
                semiAutoCutMap.ftml = row["ftml"].ToString();
                semiAutoCutMap.fpc = row["fpc"].ToString();
                semiAutoCutMap.ttml = row["ttml"].ToString();
                semiAutoCutMap.tpc = row["tpc"].ToString();

                semiAutoCutMapList.Add(semiAutoCutMap);
            }
            return semiAutoCutMapList;
        }

        private void btn_Load_Click(object sender, EventArgs e)
        {
            // Pre-filled file name. An unchanged name after the dialog is taken to mean no file
            // was picked.
            string exDir = "자동선택_*.xls";
            OpenFileDialog file = new OpenFileDialog();
            file.Filter = "Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx";
            file.Title = "Select TalrimexCAD Sublist Excel File";
            file.FileName = exDir;
            file.Multiselect = false;
            // The dialog result is not checked; the file-name test below decides whether to
            // continue.
            file.ShowDialog();
            if (file.FileName.Equals(exDir)) return;
            ExcelUtil exUtil = new ExcelUtil();
            ExcelTable[] em = exUtil.GetExcelTables(file.FileNames[0]);
            // A null result from ExcelUtil ends the load with no message.
            if (em == null) return;


            // Only the first table of the workbook is read, with the parser matching the form's
            // step.
            switch (step)
            {
                case 1:
                    List<semiAutoSealMap> sealLst = getExcelSeal(em[0]);
                    // Loaded rows are shown in file order, without sorting or pre-ticking. The
                    // original dictionaries are untouched until confirm, which shows its message
                    // if a loaded row matches no original key.
                    setGridSealList(sealLst, true);
                    break;
                case 2:
                    
                    List<autoDouble> Lst = getExcelDbl(em[0]);
                    setGridDblList(Lst, true);
                    break;
                case 3:
                    List<autoMstrip> mstripLst = getExcelMstrip(em[0]);
                    setGridMstrList(mstripLst, true);
                    break;
                case 4:
                    List<semiAutoCutMap> cutLst = getExcelCut(em[0]);
                    setGridCutList(cutLst, true);
                    break;
            }
        }

        private List<semiAutoSealMap> getExcelSeal(ExcelTable table)
        {
            int recordin = (int)table.Rows;
            List<semiAutoSealMap> iSealList = new List<semiAutoSealMap>();
            for (int r = 0; r < recordin; ++r)
            {
                // Cell positions follow setGridSealList's colNames order, which export writes
                // without the hidden key.
                string[] data = table.GetRecord(r);
                semiAutoSealMap autoSealMap = new semiAutoSealMap();
                autoSealMap.w_name = data[0].ToString();
                // A cell that is not numeric makes Convert throw FormatException, aborting the
                // load.
                autoSealMap.sq = Convert.ToDouble(data[1].ToString());
                autoSealMap.plan_D = Convert.ToInt32(data[2].ToString());
                autoSealMap.ftml = data[3].ToString();
                // Only an exact "O" counts as ticked; "X" or an empty cell gives false.
                autoSealMap.fsel = data[4].ToString() == "O";
                autoSealMap.fSeal = data[5].ToString();
                autoSealMap.fpc = data[6].ToString();
                autoSealMap.ttml = data[7].ToString();
                autoSealMap.tsel = data[8].ToString() == "O";
                autoSealMap.tSeal = data[9].ToString();
                autoSealMap.tpc = data[10].ToString();

                iSealList.Add(autoSealMap);
            }

            return iSealList;
        }
        private List<autoDouble> getExcelDbl(ExcelTable table)
        {
            int recordin = (int)table.Rows;
            List<autoDouble> retDblList = new List<autoDouble>();
            // Placeholder group, collected only once it holds two or more terminals.
            autoDouble autoDb = new autoDouble();
            // Reading starts at record 2, so the first two records are skipped.
            for (int r = 2; r < recordin; ++r)
            {
                string[] data = table.GetRecord(r);
                // An empty material cell marks a continuation line. Its terminal cell is added to
                // the current group, so rows with terminals X, Y followed by a continuation with Z
                // give one item holding X, Y and Z.
                if (string.IsNullOrEmpty(data[1].ToString()))
                {
                    autoDb.terminals.Add(data[6].ToString());
                }
                else
                {
                    // The very first group found starts from a placeholder autoDouble with fewer
                    // than two terminals, so this check keeps it from being added.
                    if (autoDb.terminals.Count > 1) retDblList.Add(autoDb);

                    autoDb = new autoDouble();
                    // A full line starts a new group: tick from "O", then material, size, colour,
                    // quantity, double terminal and two terminals.
                    autoDb.selected = data[0].ToString() == "O";
                    autoDb.w_name = data[1].ToString();
                    autoDb.sq = Convert.ToDouble(data[2].ToString());
                    autoDb.color = data[3].ToString();
                    autoDb.plan_D = Convert.ToInt32(data[4].ToString());
                    autoDb.doubleTml = data[5].ToString();
                    autoDb.terminals.Add(data[6].ToString());
                    autoDb.terminals.Add(data[7].ToString());
                }
            }
            // Appends the last group. The placeholder autoDouble is not added.
            if (autoDb.terminals.Count > 1) retDblList.Add(autoDb);
            return retDblList;
        }
        private List<autoMstrip> getExcelMstrip(ExcelTable table)
        {
            int recordin = (int)table.Rows;
            List<autoMstrip> imstripList = new List<autoMstrip>();
            for (int r = 0; r < recordin; ++r)
            {
                string[] data = table.GetRecord(r);
                autoMstrip autoMstripMap = new autoMstrip();
                // Cells follow setGridMstrList's order without the hidden key: tick first, then
                // material.
                autoMstripMap.selected = data[0].ToString() == "O";
                autoMstripMap.w_name = data[1].ToString();
                autoMstripMap.sq = Convert.ToDouble(data[2].ToString());
                autoMstripMap.plan_D = Convert.ToInt32(data[3].ToString());
                autoMstripMap.ftml = data[4].ToString();
                autoMstripMap.fpc = data[5].ToString();
                autoMstripMap.fjType = data[6].ToString();
                // "M/STRIP" becomes 1 and anything else 0, matching getMstripMap.
                autoMstripMap.M1 = data[7].ToString().Equals("M/STRIP") ? 1 : 0;
                autoMstripMap.M2 = data[8].ToString().Equals("M/STRIP") ? 1 : 0;
                autoMstripMap.M3 = data[9].ToString().Equals("M/STRIP") ? 1 : 0;
                autoMstripMap.M4 = data[10].ToString().Equals("M/STRIP") ? 1 : 0;
                autoMstripMap.ttml = data[11].ToString();
                autoMstripMap.tpc = data[12].ToString();
                autoMstripMap.tjType = data[13].ToString();

                imstripList.Add(autoMstripMap);
            }

            return imstripList;
        }
        private List<semiAutoCutMap> getExcelCut(ExcelTable table)
        {
            int recordin = (int)table.Rows;
            List<semiAutoCutMap> cutList = new List<semiAutoCutMap>();
            for (int r = 0; r < recordin; ++r)
            {
                string[] data = table.GetRecord(r);
                semiAutoCutMap semiAutoCutMap = new semiAutoCutMap();
                // Cells follow setGridCutList's order: tick, circuit number, material, size,
                // quantity, then terminals and insertion columns.
                semiAutoCutMap.sel = data[0].ToString() == "O";
                semiAutoCutMap.cir_no = data[1].ToString();
                semiAutoCutMap.w_name = data[2].ToString();
                semiAutoCutMap.sq = Convert.ToDouble(data[3].ToString());
                semiAutoCutMap.plan_D = Convert.ToInt32(data[4].ToString());
                semiAutoCutMap.ftml = data[5].ToString();
                semiAutoCutMap.fpc = data[6].ToString();
                semiAutoCutMap.ttml = data[7].ToString();
                semiAutoCutMap.tpc = data[8].ToString();

                cutList.Add(semiAutoCutMap);
            }

            return cutList;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null because InitializeComponent never assigns it, so only
            // base.Dispose runs here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManHourAutoCrimpSelectForm));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btn_Load = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Save = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.advBandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.bandWire = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.key = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.selected = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.w_name = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.sq = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.color = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.plan_D = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandDouble = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.doubleTml = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandTerminal = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.terminal1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.terminal2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btn_Load);
            this.panelControl1.Controls.Add(this.btn_Save);
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 566);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(935, 52);
            this.panelControl1.TabIndex = 0;
            // 
            // btn_Load
            // 
            this.btn_Load.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Load.Image = ((System.Drawing.Image)(resources.GetObject("btn_Load.Image")));
            this.btn_Load.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btn_Load.Location = new System.Drawing.Point(70, 5);
            this.btn_Load.Name = "btn_Load";
            this.btn_Load.Size = new System.Drawing.Size(52, 35);
            this.btn_Load.TabIndex = 0;
            this.btn_Load.TabStop = false;
            this.btn_Load.Click += new System.EventHandler(this.btn_Load_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Save.Image = ((System.Drawing.Image)(resources.GetObject("btn_Save.Image")));
            this.btn_Save.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btn_Save.Location = new System.Drawing.Point(12, 5);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(52, 35);
            this.btn_Save.TabIndex = 0;
            this.btn_Save.TabStop = false;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton1.Location = new System.Drawing.Point(797, 5);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(126, 35);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = "다음";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.advBandedGridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(935, 566);
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.advBandedGridView,
            this.gridView});
            // 
            // advBandedGridView
            // 
            this.advBandedGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.bandWire,
            this.bandDouble,
            this.bandTerminal});
            this.advBandedGridView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.key,
            this.selected,
            this.w_name,
            this.sq,
            this.color,
            this.plan_D,
            this.doubleTml,
            this.terminal1,
            this.terminal2});
            this.advBandedGridView.GridControl = this.gridControl;
            this.advBandedGridView.Name = "advBandedGridView";
            this.advBandedGridView.OptionsView.ColumnAutoWidth = true;
            this.advBandedGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.advBandedGridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.advBandedGridView.OptionsView.ShowBands = false;
            this.advBandedGridView.OptionsView.ShowGroupPanel = false;
            this.advBandedGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.advBandedGridView.OptionsView.ShowIndicator = false;
            this.advBandedGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // bandWire
            // 
            this.bandWire.AppearanceHeader.Options.UseTextOptions = true;
            this.bandWire.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandWire.Caption = "와이어";
            this.bandWire.Columns.Add(this.key);
            this.bandWire.Columns.Add(this.selected);
            this.bandWire.Columns.Add(this.w_name);
            this.bandWire.Columns.Add(this.sq);
            this.bandWire.Columns.Add(this.color);
            this.bandWire.Columns.Add(this.plan_D);
            this.bandWire.Name = "bandWire";
            this.bandWire.RowCount = 2;
            this.bandWire.VisibleIndex = 0;
            this.bandWire.Width = 375;
            // 
            // key
            // 
            this.key.AppearanceHeader.Options.UseTextOptions = true;
            this.key.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.key.Caption = "key";
            this.key.FieldName = "key";
            this.key.Name = "key";
            this.key.RowCount = 2;
            // 
            // selected
            // 
            this.selected.AppearanceHeader.Options.UseTextOptions = true;
            this.selected.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.selected.Caption = "자동";
            this.selected.FieldName = "selected";
            this.selected.Name = "selected";
            this.selected.RowCount = 2;
            this.selected.Visible = true;
            // 
            // w_name
            // 
            this.w_name.AppearanceHeader.Options.UseTextOptions = true;
            this.w_name.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.w_name.Caption = "재질";
            this.w_name.FieldName = "w_name";
            this.w_name.Name = "w_name";
            this.w_name.RowCount = 2;
            this.w_name.Visible = true;
            // 
            // sq
            // 
            this.sq.AppearanceHeader.Options.UseTextOptions = true;
            this.sq.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sq.Caption = "SQ";
            this.sq.FieldName = "sq";
            this.sq.Name = "sq";
            this.sq.RowCount = 2;
            this.sq.Visible = true;
            // 
            // color
            // 
            this.color.AppearanceHeader.Options.UseTextOptions = true;
            this.color.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.color.Caption = "색상";
            this.color.FieldName = "color";
            this.color.Name = "color";
            this.color.RowCount = 2;
            this.color.Visible = true;
            // 
            // plan_D
            // 
            this.plan_D.AppearanceHeader.Options.UseTextOptions = true;
            this.plan_D.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.plan_D.Caption = "작업량";
            this.plan_D.FieldName = "plan_D";
            this.plan_D.Name = "plan_D";
            this.plan_D.RowCount = 2;
            this.plan_D.Visible = true;
            // 
            // bandDouble
            // 
            this.bandDouble.AppearanceHeader.Options.UseTextOptions = true;
            this.bandDouble.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandDouble.Caption = "쌍압착";
            this.bandDouble.Columns.Add(this.doubleTml);
            this.bandDouble.Name = "bandDouble";
            this.bandDouble.RowCount = 2;
            this.bandDouble.VisibleIndex = 1;
            this.bandDouble.Width = 75;
            // 
            // doubleTml
            // 
            this.doubleTml.AppearanceHeader.Options.UseTextOptions = true;
            this.doubleTml.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.doubleTml.Caption = "쌍압착단자";
            this.doubleTml.FieldName = "doubleTml";
            this.doubleTml.Name = "doubleTml";
            this.doubleTml.RowCount = 2;
            this.doubleTml.Visible = true;
            // 
            // bandTerminal
            // 
            this.bandTerminal.AppearanceHeader.Options.UseTextOptions = true;
            this.bandTerminal.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandTerminal.Caption = "일반단자";
            this.bandTerminal.Columns.Add(this.terminal1);
            this.bandTerminal.Columns.Add(this.terminal2);
            this.bandTerminal.Name = "bandTerminal";
            this.bandTerminal.VisibleIndex = 2;
            this.bandTerminal.Width = 75;
            // 
            // terminal1
            // 
            this.terminal1.AppearanceHeader.Options.UseTextOptions = true;
            this.terminal1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.terminal1.Caption = "일반단자";
            this.terminal1.FieldName = "terminal1";
            this.terminal1.Name = "terminal1";
            this.terminal1.Visible = true;
            // 
            // terminal2
            // 
            this.terminal2.AppearanceHeader.Options.UseTextOptions = true;
            this.terminal2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.terminal2.Caption = "일반단자";
            this.terminal2.FieldName = "terminal2";
            this.terminal2.Name = "terminal2";
            this.terminal2.RowIndex = 1;
            this.terminal2.Visible = true;
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.gridView_CellMerge);
            // 
            // ManHourAutoCrimpSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(935, 618);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.panelControl1);
            this.Name = "ManHourAutoCrimpSelectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "가공 자동/반자동 선택";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private SimpleButton simpleButton1;
        private GridControl gridControl;
        /// <summary>
        /// Plain view, rebuilt in code for the seal, middle-strip and cut steps.
        /// </summary>
        private GridView gridView;
        /// <summary>
        /// Banded view with designer-made columns, used only by the double-crimp step.
        /// </summary>
        private AdvBandedGridView advBandedGridView;
        private BandedGridColumn key;
        private BandedGridColumn w_name;
        private BandedGridColumn selected;
        private BandedGridColumn sq;
        private BandedGridColumn color;
        private BandedGridColumn plan_D;
        private BandedGridColumn doubleTml;
        private BandedGridColumn terminal1;
        private BandedGridColumn terminal2;
        private GridBand bandWire;
        private GridBand bandDouble;
        private GridBand bandTerminal;
        /// <summary>
        /// Hidden by the constructors without selCnt, which also leaves Load unreachable for those
        /// forms.
        /// </summary>
        private SimpleButton btn_Load;
        private SimpleButton btn_Save;

    }
}

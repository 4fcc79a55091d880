/*
 * Displays one of four kinds of crimp or cut records in a grid, lets the user tick which ones are
 * automatic, and returns the ticked records to the caller through the public selected*
 * dictionaries. Each constructor sets the mode in step, then sorts the caller's dictionary values
 * with getSorted, which pre-ticks records whose plan_D exceeds selCnt in selection modes. It then
 * binds those values into a DataTable through the matching setGrid* method. On the main button,
 * the matching get*Map method rebuilds records from the bound table, writes the ticks back onto
 * the caller's objects by composite key, and collects the chosen ones; step 999 only closes. The
 * save button round-trips the grid through an O/X text layout for xlsx export, and the load button
 * parses a spreadsheet back into records by column position and rebinds the grid.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Gui
{
    public class ManHourAutoCrimpSelectForm : XtraForm
    {
        /// <summary>
        /// Results read by the caller after OK. Each selection constructor, and the cut
        /// constructor, creates only its own dictionary; the other three stay null. Each maps a
        /// composite key, or cir_no for cuts, to a fresh record rebuilt from a grid row.
        /// </summary>
        public Dictionary<string, semiAutoSealMap> selectedSealMap = null;
        public Dictionary<string, autoDouble> selectedDblMap = null;
        public Dictionary<string, autoMstrip> selectedMstripMap = null;
        public Dictionary<string, semiAutoCutMap> selectedCutMap = null;
        /// <summary>
        /// The caller's dictionaries, held by reference. getSorted pre-ticks their values, and
        /// getSealMap, getDblMap and getMstripMap write the user's ticks back onto them, so the
        /// caller sees those changes. Their keys must match the keys built from grid rows, or
        /// confirmation stops with a message.
        /// </summary>
        private Dictionary<string, semiAutoSealMap> orgSealMap;
        private Dictionary<string, autoDouble> orgDblMap;
        private Dictionary<string, autoMstrip> orgMStripMap;
        private Dictionary<string, semiAutoCutMap> orgCutMap;
        /// <summary>
        /// Sorted lists of the very objects stored in the org dictionaries, not copies; they feed
        /// the grid at construction.
        /// </summary>
        private List<semiAutoSealMap> sealList;
        private List<autoDouble> dblList;
        private List<autoMstrip> mstripList;
        private List<semiAutoCutMap> cutList;

        /// <summary>
        /// Mode: 1 seal, 2 double crimp, 3 mid-strip, 4 cut, 999 view only. It selects which
        /// get*Map runs on the main button and which layout save and load use. A value below 999
        /// enables pre-ticking in getSorted and makes the tick columns of the plain view editable.
        /// </summary>
        int step = 0;
        /// <summary>
        /// Threshold for pre-ticking: getSorted ticks a record only when plan_D is strictly
        /// greater. With selCnt 100, a record of 120 starts ticked and one of 100 does not.
        /// View-only constructors leave it at 0.
        /// </summary>
        int _selCnt = 0;

        private PanelControl panelControl1;
        private SimpleButton simpleButton1;
        private DevExpress.XtraGrid.GridControl gridControl;
        private GridView gridView;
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
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandWire;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandDouble;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandTerminal;
        private SimpleButton btn_Load;
        private SimpleButton btn_Save;
        private IContainer components = null;

        //seal 생성자용
        public ManHourAutoCrimpSelectForm(Dictionary<string, semiAutoSealMap> SealMap, int selCnt)
        {
            InitializeComponent();
            Text = "와이어씰 압착 자동 선택";
            // step and _selCnt must be set before getSorted runs, because getSorted reads both to
            // decide pre-ticking; assigning them later would skip it.
            step = 1;
            _selCnt = selCnt;
            orgSealMap = SealMap;
            sealList = getSorted(orgSealMap);
            selectedSealMap = new Dictionary<string, semiAutoSealMap>();
            setGridSealList(sealList, true);
        }

        //seal 조회용
        public ManHourAutoCrimpSelectForm(Dictionary<string, semiAutoSealMap> saS_Dic)
        {
            InitializeComponent();
            Text = "와이어씰 자동압착";
            simpleButton1.Text = "OK";
            // 999 makes getSorted leave the records' flags as they are and keeps every plain-view
            // column read-only. selectedSealMap stays null because the main button only closes in
            // this mode.
            step = 999;
            orgSealMap = saS_Dic;
            sealList = getSorted(orgSealMap);
            setGridSealList(sealList, true);

        }

        /// <summary>
        /// 와이어씰 자동압착화면용 그리드뷰를 셋팅한다.
        /// </summary>
        /// <param name="sealList"></param>
        /// <param name="booltype"></param>
        private void setGridSealList(List<semiAutoSealMap> sealList, bool booltype)
        {
            // Clearing first lets save and load rebuild the layout repeatedly without duplicating
            // columns.
            gridView.Columns.Clear();

            // keys and names are parallel arrays: keys serve as both the grid field names and the
            // DataTable column names, names as the captions. getExcelSeal reads a row back by
            // index in this exact order (0 w_name through 10 tpc), so any reordering here needs
            // the same change there.
            string[] keys = { "w_name", "sq", "plan_D", "ftml", "fsel", "fSeal", "fpc", "ttml", "tsel", "tSeal", "tpc" };
            string[] names = { "재질", "SQ", "작업량", "터미널(L)", "자동", "와이어씰(L)", "선삽입(L)", "터미널(R)", "자동", "와이어씰(R)", "선삽입(R)" };

            int cnt = keys.Length;

            DevExpress.XtraGrid.Columns.GridColumn[] cols = new DevExpress.XtraGrid.Columns.GridColumn[cnt];

            for (int inx = 0; inx < cnt; inx++)
            {
                cols[inx] = gridView.Columns.AddField(keys[inx]);
                cols[inx].Caption = names[inx];
                setGridColumn(cols[inx]);
            }

            #region Get DataTable
            DataTable _datatable;
            _datatable = new DataTable();
            for (int inx = 0; inx < cnt; inx++)
            {
                _datatable.Columns.Add(keys[inx]);
                _datatable.Columns[inx].Caption = names[inx];

                // With booltype true the two tick columns are typed bool and show as check boxes;
                // with false they stay string so the export can hold O or X. sq and plan_D are
                // typed in both cases.
                if (keys[inx].Equals("fsel") & booltype) _datatable.Columns[inx].DataType = typeof(bool);
                if (keys[inx].Equals("tsel") & booltype) _datatable.Columns[inx].DataType = typeof(bool);
                if (keys[inx].Equals("sq")) _datatable.Columns[inx].DataType = typeof(double);
                if (keys[inx].Equals("plan_D")) _datatable.Columns[inx].DataType = typeof(int);
            }

            foreach (semiAutoSealMap rec in sealList)
            {
                DataRow _newrow = _datatable.NewRow();

                _newrow["w_name"] = rec.w_name;
                _newrow["sq"] = rec.sq;
                _newrow["plan_D"] = rec.plan_D;

                _newrow["ftml"] = rec.ftml;
                _newrow["fSeal"] = rec.fSeal;
                _newrow["fpc"] = rec.fpc;

                _newrow["ttml"] = rec.ttml;
                _newrow["tSeal"] = rec.tSeal;
                _newrow["tpc"] = rec.tpc;

                if (booltype)
                {
                    _newrow["fsel"] = rec.fsel;
                    _newrow["tsel"] = rec.tsel;
                }
                else
                {
                    // getExcelSeal reads these markers back, and only the exact text O counts as
                    // ticked.
                    _newrow["fsel"] = rec.fsel == true ? "O" : "X";
                    _newrow["tsel"] = rec.tsel == true ? "O" : "X";
                }

                _datatable.Rows.Add(_newrow);
            }

            // Replaces the designer's banded view, which is the initial MainView, with the plain
            // view that holds the columns added above.
            gridControl.MainView = gridView;
            gridControl.DataSource = _datatable;

            gridView.BestFitColumns();

            #endregion
        }

        //double 생성자용
        public ManHourAutoCrimpSelectForm(Dictionary<string, autoDouble> DblMap, int selCnt)
        {
            InitializeComponent();
            Text = "쌍압착 자동 선택";
            this.Width = 500;
            // Set before getSorted for the same reason as in the seal constructor.
            step = 2;
            _selCnt = selCnt;
            orgDblMap = DblMap;
            dblList = getSorted(orgDblMap);
            selectedDblMap = new Dictionary<string, autoDouble>();
            setGridDblList(dblList, true);
        }

        //double 조회용
        public ManHourAutoCrimpSelectForm(Dictionary<string, autoDouble> DblMap)
        {
            InitializeComponent();
            Text = "자동 쌍압착";
            this.Width = 500;
            simpleButton1.Text = "OK";
            // View mode: no pre-ticking, and selectedDblMap stays null.
            step = 999;
            orgDblMap = DblMap;
            dblList = getSorted(orgDblMap);
            setGridDblList(dblList, true);

        }

        /// <summary>
        /// 쌍압착 자동압착화면용 그리드뷰를 셋팅한다.
        /// </summary>
        /// <param name="dblList"></param>
        /// <param name="booltype"></param>
        private void setGridDblList(List<autoDouble> dblList, bool booltype)
        {
            // This layout is shown through the designer's banded view, whose nine columns already
            // carry field names matching keys, so here only the DataTable is built. Clearing the
            // plain view keeps its old columns out of the way.
            gridView.Columns.Clear();

            string[] keys = { "key", "selected", "w_name", "sq", "color", "plan_D", "doubleTml", "terminal1", "terminal2" };
            string[] names = { "key", "자동", "재질", "SQ", "색상", "작업량", "쌍압착 단자", "일반단자1", "일반단자2" };

            int cnt = keys.Length;

            // Reapplies header and edit settings to the designer's columns. setGridBandColumn
            // makes selected editable without checking step, so it stays editable even in view
            // mode.
            foreach (BandedGridColumn col in advBandedGridView.Columns)
            {
                setGridBandColumn(col);
            }

            DataTable _datatable = new DataTable();
            for (int inx = 0; inx < cnt; inx++)
            {
                _datatable.Columns.Add(keys[inx]);
                _datatable.Columns[inx].Caption = names[inx];

                if (keys[inx].Equals("selected") & booltype) _datatable.Columns[inx].DataType = typeof(bool);
                if (keys[inx].Equals("sq")) _datatable.Columns[inx].DataType = typeof(double);
                if (keys[inx].Equals("plan_D")) _datatable.Columns[inx].DataType = typeof(int);
            }

            foreach (autoDouble rec in dblList)
            {
                DataRow _newrow = _datatable.NewRow();

                // Hidden key in the same shape that getDblMap looks up:
                // doubleTml|terminal1|terminal2, for example D1|T1|T2. Both this line and the two
                // terminal columns read terminals[0] and terminals[1], so every record needs at
                // least two terminals.
                _newrow["key"] = rec.doubleTml + "|" + rec.terminals[0] + "|" + rec.terminals[1];

                if (booltype)
                {
                    _newrow["selected"] = rec.selected;
                }
                else
                {
                    _newrow["selected"] = rec.selected == true ? "O" : "X";
                }

                _newrow["w_name"] = rec.w_name;
                _newrow["sq"] = rec.sq;
                _newrow["color"] = rec.color;
                _newrow["plan_D"] = rec.plan_D;

                _newrow["doubleTml"] = rec.doubleTml;
                _newrow["terminal1"] = rec.terminals[0];
                _newrow["terminal2"] = rec.terminals[1];

                _datatable.Rows.Add(_newrow);
            }

            // MainView is left as set in InitializeComponent, so the table appears in the banded
            // view.
            gridControl.DataSource = _datatable;

            advBandedGridView.BestFitColumns();
        }

        //mStrip 생성자용
        public ManHourAutoCrimpSelectForm(Dictionary<string, autoMstrip> MstripMap, int selCnt)
        {
            InitializeComponent();
            Text = "중간탈피 자동 선택";
            // Set before getSorted so that plan_D above _selCnt pre-ticks records.
            step = 3;
            _selCnt = selCnt;
            orgMStripMap = MstripMap;
            mstripList = getSorted(orgMStripMap);
            selectedMstripMap = new Dictionary<string, autoMstrip>();
            setGridMstrList(mstripList, true);
        }

        //mstrip 조회용
        public ManHourAutoCrimpSelectForm(Dictionary<string, autoMstrip> MstripMap)
        {
            InitializeComponent();
            Text = "중간탈피 자동";
            simpleButton1.Text = "OK";
            // View mode: records keep their own selected flags, and selectedMstripMap stays null.
            step = 999;
            orgMStripMap = MstripMap;
            mstripList = getSorted(orgMStripMap);
            setGridMstrList(mstripList, true);
        }

        /// <summary>
        /// 중간탈피 자동압착화면용 그리드뷰를 셋팅한다.
        /// </summary>
        /// <param name="mstripList"></param>
        /// <param name="booltype"></param>
        private void setGridMstrList(List<autoMstrip> mstripList, bool booltype)
        {
            gridView.Columns.Clear();

            // getExcelMstrip reads these fields by position starting with selected at index 0 and
            // ending with tjType at 13, so the hidden key is not among the positions it reads.
            string[] keys = { "key", "selected", "w_name", "sq", "plan_D", "ftml", "fpc", "fjType", "M1", "M2", "M3", "M4", "ttml", "tpc", "tjType" };
            string[] names = { "key", "자동", "재질", "SQ", "작업량", "좌단자", "선삽입", "결속", "M1", "M2", "M3", "M4", "우단자", "선삽입", "결속" };

            int cnt = keys.Length;

            DevExpress.XtraGrid.Columns.GridColumn[] cols = new DevExpress.XtraGrid.Columns.GridColumn[cnt];

            for (int inx = 0; inx < cnt; inx++)
            {
                cols[inx] = gridView.Columns.AddField(keys[inx]);
                cols[inx].Caption = names[inx];
                setGridColumn(cols[inx]);
            }

            #region Get DataTable
            DataTable _datatable;
            _datatable = new DataTable();
            for (int inx = 0; inx < cnt; inx++)
            {
                _datatable.Columns.Add(keys[inx]);
                _datatable.Columns[inx].Caption = names[inx];

                if (keys[inx].Equals("selected") & booltype) _datatable.Columns[inx].DataType = typeof(bool);
                if (keys[inx].Equals("sq")) _datatable.Columns[inx].DataType = typeof(double);
                if (keys[inx].Equals("plan_D")) _datatable.Columns[inx].DataType = typeof(int);
            }

            foreach (autoMstrip rec in mstripList)
            {
                DataRow _newrow = _datatable.NewRow();

                // Any positive M count becomes flag 1 in the hidden key. For example, ftml T1, fpc
                // P1, M1 2, the others 0, ttml T2 and tpc P2 give T1|P1|1|0|0|0|T2|P2. This
                // display key is not the one getMstripMap looks up, because that key also starts
                // with sq and w_name.
                string M1 = rec.M1 > 0 ? "1" : "0";
                string M2 = rec.M2 > 0 ? "1" : "0";
                string M3 = rec.M3 > 0 ? "1" : "0";
                string M4 = rec.M4 > 0 ? "1" : "0";

                string key = rec.ftml + "|" + rec.fpc + "|" + M1 + "|" + M2 + "|" + M3 + "|" + M4 + "|" + rec.ttml + "|" + rec.tpc;
                _newrow["key"] = key;

                if (booltype)
                {
                    _newrow["selected"] = rec.selected;
                }
                else
                {
                    _newrow["selected"] = rec.selected == true ? "O" : "X";
                }

                _newrow["w_name"] = rec.w_name;
                _newrow["sq"] = rec.sq;
                _newrow["plan_D"] = rec.plan_D;

                _newrow["ftml"] = rec.ftml;
                _newrow["fpc"] = rec.fpc;
                _newrow["fjType"] = rec.fjType;

                // The grid shows only M/STRIP or empty text. getMstripMap and getExcelMstrip turn
                // it back into 1 or 0, so an original count above 1 comes back as 1.
                _newrow["M1"] = rec.M1 > 0 ? "M/STRIP" : "";
                _newrow["M2"] = rec.M2 > 0 ? "M/STRIP" : "";
                _newrow["M3"] = rec.M3 > 0 ? "M/STRIP" : "";
                _newrow["M4"] = rec.M4 > 0 ? "M/STRIP" : "";

                _newrow["ttml"] = rec.ttml;
                _newrow["tpc"] = rec.tpc;
                _newrow["tjType"] = rec.tjType;

                _datatable.Rows.Add(_newrow);
            }

            gridControl.MainView = gridView;
            gridControl.DataSource = _datatable;

            gridView.BestFitColumns();

            #endregion
        }

        //cut 조회용
        public ManHourAutoCrimpSelectForm(Dictionary<string, semiAutoCutMap> saC_Dic)
        {
            InitializeComponent();
            Text = "와이어 자동절단";
            simpleButton1.Text = "OK";
            // The button reads OK, but step 4 still runs getCutMap on click. The cut overload of
            // getSorted ignores step and _selCnt, so each record keeps its own sel.
            step = 4;
            orgCutMap = saC_Dic;
            cutList = getSorted(orgCutMap);
            selectedCutMap = new Dictionary<string, semiAutoCutMap>();
            setGridCutList(cutList, true);
        }

        /// <summary>
        /// 와이어 자동절단화면용 그리드뷰를 셋팅한다.
        /// </summary>
        /// <param name="cutList"></param>
        /// <param name="booltype"></param>
        private void setGridCutList(List<semiAutoCutMap> cutList, bool booltype)
        {
            gridView.Columns.Clear();

            // getExcelCut reads a row back by position in this exact order, indexes 0 to 8.
            string[] keys = { "selected", "cir_no", "w_name", "sq", "plan_D", "ftml", "fpc", "ttml", "tpc" };
            string[] names = { "자동", "회로번호", "재질", "SQ", "작업량", "터미널(L)", "선삽입(L)", "터미널(R)", "선삽입(R)" };

            int cnt = keys.Length;

            DevExpress.XtraGrid.Columns.GridColumn[] cols = new DevExpress.XtraGrid.Columns.GridColumn[cnt];

            for (int inx = 0; inx < cnt; inx++)
            {
                cols[inx] = gridView.Columns.AddField(keys[inx]);
                cols[inx].Caption = names[inx];
                setGridColumn(cols[inx]);
            }

            #region Get DataTable
            DataTable _datatable;
            _datatable = new DataTable();
            for (int inx = 0; inx < cnt; inx++)
            {
                _datatable.Columns.Add(keys[inx]);
                _datatable.Columns[inx].Caption = names[inx];

                if (keys[inx].Equals("selected") & booltype) _datatable.Columns[inx].DataType = typeof(bool);
                if (keys[inx].Equals("sq")) _datatable.Columns[inx].DataType = typeof(double);
                if (keys[inx].Equals("plan_D")) _datatable.Columns[inx].DataType = typeof(int);
            }

            foreach (semiAutoCutMap rec in cutList)
            {
                DataRow _newrow = _datatable.NewRow();

                _newrow["cir_no"] = rec.cir_no;
                _newrow["w_name"] = rec.w_name;
                _newrow["sq"] = rec.sq;
                _newrow["plan_D"] = rec.plan_D;

                _newrow["ftml"] = rec.ftml;
                _newrow["fpc"] = rec.fpc;

                _newrow["ttml"] = rec.ttml;
                _newrow["tpc"] = rec.tpc;

                if (booltype)
                {
                    // Cut records keep their flag in sel; the grid column for it is named
                    // selected.
                    _newrow["selected"] = rec.sel;
                }
                else
                {
                    _newrow["selected"] = rec.sel == true ? "O" : "X";
                }

                _datatable.Rows.Add(_newrow);
            }

            gridControl.MainView = gridView;
            gridControl.DataSource = _datatable;

            gridView.BestFitColumns();

            #endregion
        }

        /// <summary>
        /// Shared column setup for the plain view. Every column starts read-only with centred,
        /// unwrapped headers. key is hidden and excluded from merging, and the tick columns
        /// selected, fsel and tsel become editable only when step is below 999.
        /// </summary>
        private void setGridColumn(DevExpress.XtraGrid.Columns.GridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            column.OptionsColumn.AllowEdit = false;

            switch (column.FieldName)
            {
                case "key":
                    column.Visible = false;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "selected":
                    if (step < 999)
                        column.OptionsColumn.AllowEdit = true;
                    break;
                case "fsel":
                    if (step < 999)
                        column.OptionsColumn.AllowEdit = true;
                    break;

                case "tsel":
                    if (step < 999)
                        column.OptionsColumn.AllowEdit = true;
                    break;

            }

            column.BestFit();
        }

        /// <summary>
        /// Banded counterpart of setGridColumn, used by the double layout. It hides key and makes
        /// selected editable whatever the step.
        /// </summary>
        private void setGridBandColumn(BandedGridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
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

        /// <summary>
        /// Makes a band visible with a centred, unwrapped header and adds it to the given view's
        /// band collection.
        /// </summary>
        private void setGridBandHeader(DevExpress.XtraGrid.Views.BandedGrid.GridBand band, AdvBandedGridView advGridView)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
            advGridView.Bands.Add(band);
        }
        /// <summary>
        /// 와이어씰 Sorting Method
        /// </summary>
        /// <param name="SealMap"></param>
        /// <returns></returns>
        private List<semiAutoSealMap> getSorted(Dictionary<string, semiAutoSealMap> SealMap)
        {
            // Copies the values into a list. In selection modes it ticks a side when that side has
            // a seal and plan_D exceeds _selCnt: with fSeal S1, tSeal empty, plan_D 150 and
            // _selCnt 100, fsel becomes true and tsel is left alone. Flags are only ever set,
            // never cleared, and they land on the caller's objects in orgSealMap.
            List<semiAutoSealMap> retList = new List<semiAutoSealMap>();
            foreach (semiAutoSealMap ssMap in SealMap.Values)
            {
                if (step < 999)
                {
                    if (!string.IsNullOrEmpty(ssMap.fSeal) && ssMap.plan_D > _selCnt)
                        ssMap.fsel = true;

                    if (!string.IsNullOrEmpty(ssMap.tSeal) && ssMap.plan_D > _selCnt)
                        ssMap.tsel = true;
                }
                retList.Add(ssMap);
            }

            // The comparator below determines row order in the grid.
            retList.Sort(sealSort);

            return retList;
        }

        /// <summary>
        /// Orders records by one pipe-joined text compared with string.CompareTo. 999999 - plan_D
        /// puts larger workloads first while both results have six digits. For example, plan_D 120
        /// gives 999879 and plan_D 5 gives 999994, so within the same w_name and sortNo the 120
        /// record comes first.
        /// </summary>
        private static int sealSort(semiAutoSealMap x, semiAutoSealMap y)
        {
            string _x = x.w_name + "|" + x.sortNo.ToString() + "|" + Convert.ToString((999999 - x.plan_D)) + "|" + x.fSeal + "|" + x.tSeal;
            string _y = y.w_name + "|" + y.sortNo.ToString() + "|" + Convert.ToString((999999 - y.plan_D)) + "|" + y.fSeal + "|" + y.tSeal;
            return _x.CompareTo(_y);
        }

        /// <summary>
        /// 쌍압착 Sorting Method
        /// </summary>
        /// <param name="DblMap"></param>
        /// <returns></returns>
        private List<autoDouble> getSorted(Dictionary<string, autoDouble> DblMap)
        {
            // Same pattern as the seal overload: in selection modes a record is ticked when plan_D
            // exceeds _selCnt, and the flag is set on the caller's object.
            List<autoDouble> retList = new List<autoDouble>();
            foreach (autoDouble aDbl in DblMap.Values)
            {
                if (step < 999)
                {
                    if (aDbl.plan_D > _selCnt)
                        aDbl.selected = true;
                }
                retList.Add(aDbl);
            }

            retList.Sort(dblSort);

            return retList;
        }

        /// <summary>
        /// Groups records by doubleTml, then orders them by plan_D, with both parts compared as one
        /// text.
        /// </summary>
        private static int dblSort(autoDouble x, autoDouble y)
        {
            string _x = x.doubleTml + "|" + x.plan_D.ToString();
            string _y = y.doubleTml + "|" + y.plan_D.ToString();
            return _x.CompareTo(_y);
        }

        /// <summary>
        /// 중간탈피 Sorting Method
        /// </summary>
        /// <param name="MStripMap"></param>
        /// <returns></returns>
        private List<autoMstrip> getSorted(Dictionary<string, autoMstrip> MStripMap)
        {
            // In selection modes, ticks the caller's record when plan_D exceeds _selCnt; otherwise
            // it keeps the record's flag.
            List<autoMstrip> retList = new List<autoMstrip>();
            foreach (autoMstrip amStrip in MStripMap.Values)
            {
                if (step < 999)
                {
                    if (amStrip.plan_D > _selCnt)
                        amStrip.selected = true;
                }
                retList.Add(amStrip);
            }

            retList.Sort(mstripSort);

            return retList;
        }

        /// <summary>
        /// Orders records by ttml, then ftml, then plan_D, all joined into one text and compared
        /// with CompareTo.
        /// </summary>
        private static int mstripSort(autoMstrip x, autoMstrip y)
        {
            string _x = x.ttml.ToString() + "|" + x.ftml.ToString() + "|" + x.plan_D.ToString();
            string _y = y.ttml.ToString() + "|" + y.ftml.ToString() + "|" + y.plan_D.ToString();
            return _x.CompareTo(_y);
        }

        /// <summary>
        /// 와이어 절단 Sorting Method
        /// </summary>
        /// <param name="CutMap"></param>
        /// <returns></returns>
        private List<semiAutoCutMap> getSorted(Dictionary<string, semiAutoCutMap> CutMap)
        {
            // Unlike the other overloads, this one sets no flags, so ticks come only from each
            // record's sel.
            List<semiAutoCutMap> retList = new List<semiAutoCutMap>();
            foreach (semiAutoCutMap cutMap in CutMap.Values)
            {
                retList.Add(cutMap);
            }

            retList.Sort(cutSort);

            return retList;
        }

        private static int cutSort(semiAutoCutMap x, semiAutoCutMap y)
        {
            // Same key shape as sealSort, including the reversed plan_D that puts larger workloads
            // first.
            string _x = x.w_name + "|" + x.sortNo.ToString() + "|" + Convert.ToString((999999 - x.plan_D)) + "|" + x.fSeal + "|" + x.tSeal;
            string _y = y.w_name + "|" + y.sortNo.ToString() + "|" + Convert.ToString((999999 - y.plan_D)) + "|" + y.fSeal + "|" + y.tSeal;
            return _x.CompareTo(_y);
        }

        /// <summary>
        /// 다음 버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Only one of these runs, because step holds a single value.
            if (step.Equals(1)) getSealMap();
            if (step.Equals(2)) getDblMap();
            if (step.Equals(3)) getMstripMap();
            if (step.Equals(4)) getCutMap();
            // In view mode the form closes and the OK result is still set below. In the other
            // modes, a get*Map that met an unknown key has already called Close, so the form is
            // disposed or carries Cancel; returning keeps OK from replacing that.
            if (step.Equals(999)) Close();
            else if (IsDisposed || DialogResult == DialogResult.Cancel) return;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 와이어씰 선택된 맵을 구성한다.
        /// </summary>
        private void getSealMap()
        {
            // Starts from an empty result on every click. The rows come from the table bound last,
            // so they include grid edits and any spreadsheet loaded in the meantime.
            selectedSealMap = new Dictionary<string, semiAutoSealMap>();
            DataTable betDataTable = gridControl.DataSource as DataTable;
            foreach (DataRow row in betDataTable.Rows)
            {
                semiAutoSealMap ssMap = new semiAutoSealMap()
                {
                    w_name = row["w_name"].ToString(),
                    sq = Convert.ToDouble(row["sq"]),
                    plan_D = Convert.ToInt32(row["plan_D"]),

                    ftml = row["ftml"].ToString(),
                    fsel = Convert.ToBoolean(row["fsel"]),
                    fSeal = row["fSeal"].ToString(),
                    fpc = row["fpc"].ToString(),

                    ttml = row["ttml"].ToString(),
                    tsel = Convert.ToBoolean(row["tsel"]),
                    tSeal = row["tSeal"].ToString(),
                    tpc = row["tpc"].ToString(),
                };

                // The lookup key is w_name|fSeal|tSeal; for wire AVS with seals S1 and empty it is
                // AVS|S1|. At the first row without a match, the method shows a message, closes
                // the form and stops. Rows processed before that have already had their flags
                // written back.
                string key = ssMap.w_name + "|" + ssMap.fSeal + "|" + ssMap.tSeal;
                if (!orgSealMap.ContainsKey(key))
                {
                    XtraMessageBox.Show("설정한 값을 원본에서 찾을 수 없습니다. \n 계속 진행 할 수 없습니다.");
                    Close();
                    return;
                }
                // The ticks of every matched row go back onto the caller's record, whether the row
                // is collected or not.
                orgSealMap[key].fsel = ssMap.fsel;
                orgSealMap[key].tsel = ssMap.tsel;

                // A row is collected when at least one side has a seal that is not ticked. fSeal
                // S1 with fsel false qualifies; fSeal S1 ticked with tSeal empty does not. The
                // wire list comes from the original record, and Add throws if two rows share a
                // key.
                if ((!string.IsNullOrEmpty(ssMap.fSeal) && !ssMap.fsel) || (!string.IsNullOrEmpty(ssMap.tSeal) && !ssMap.tsel))
                {
                    ssMap.cWireList = orgSealMap[key].cWireList;
                    selectedSealMap.Add(key, ssMap);
                }
            }
        }

        /// <summary>
        /// 쌍압착 선택 된 맵을 구성한다.
        /// </summary>
        private void getDblMap()
        {
            selectedDblMap = new Dictionary<string, autoDouble>();
            DataTable betDataTable = gridControl.DataSource as DataTable;
            foreach (DataRow row in betDataTable.Rows)
            {
                // Convert.ToBoolean on the text form parses the True or False that the bool column
                // yields.
                autoDouble adbl = new autoDouble()
                {
                    selected = Convert.ToBoolean(row["selected"].ToString()),
                    w_name = row["w_name"].ToString(),
                    sq = Convert.ToDouble(row["sq"]),
                    color = row["color"].ToString(),
                    plan_D = Convert.ToInt32(row["plan_D"]),
                    doubleTml = row["doubleTml"].ToString(),
                };
                adbl.terminals.Add(row["terminal1"].ToString());
                adbl.terminals.Add(row["terminal2"].ToString());

                // Same shape as the hidden key column, so a row matches as long as its terminal
                // cells are unchanged.
                string key = adbl.doubleTml + "|" + adbl.terminals[0] + "|" + adbl.terminals[1];
                if (!orgDblMap.ContainsKey(key))
                {
                    XtraMessageBox.Show("설정한 값을 원본에서 찾을 수 없습니다. \n 계속 진행 할 수 없습니다.");
                    Close();
                    return;
                }
                // Written back for every matched row, before the collection checks below.
                orgDblMap[key].selected = adbl.selected;

                // When a key repeats, only the later row's first terminal is appended to the entry
                // already collected; its other fields and tick are ignored. If the first row with
                // that key was unticked, nothing was collected, so a later ticked row with the
                // same key is added as a new entry.
                if (selectedDblMap.ContainsKey(key))
                {
                    selectedDblMap[key].terminals.Add(adbl.terminals[0]);
                }
                else
                {
                    if (adbl.selected)
                    {
                        // The collected record shares the original's wire and pair lists rather
                        // than copies of them.
                        adbl.dWireList = orgDblMap[key].dWireList;
                        adbl.dPairList = orgDblMap[key].dPairList;
                        selectedDblMap.Add(key, adbl);
                    }
                }

            }
        }

        /// <summary>
        /// Middle 리스트 선택 된 맵을 구성한다.
        /// </summary>
        /// 
        private void getMstripMap()
        {
            // Starts from an empty result on each confirmation.
            selectedMstripMap = new Dictionary<string, autoMstrip>();
            DataTable betDataTable = gridControl.DataSource as DataTable;
            foreach (DataRow row in betDataTable.Rows)
            {
                autoMstrip amStrip = new autoMstrip()
                {
                    selected = Convert.ToBoolean(row["selected"].ToString()),
                    w_name = row["w_name"].ToString(),
                    sq = Convert.ToDouble(row["sq"]),
                    plan_D = Convert.ToInt32(row["plan_D"]),

                    ftml = row["ftml"].ToString(),
                    fpc = row["fpc"].ToString(),
                    fjType = row["fjType"].ToString(),
                    M1 = row["M1"].ToString().Equals("M/STRIP") ? 1 : 0,
                    M2 = row["M2"].ToString().Equals("M/STRIP") ? 1 : 0,
                    M3 = row["M3"].ToString().Equals("M/STRIP") ? 1 : 0,
                    M4 = row["M4"].ToString().Equals("M/STRIP") ? 1 : 0,
                    ttml = row["ttml"].ToString(),
                    tpc = row["tpc"].ToString(),
                    tjType = row["tjType"].ToString(),
                };

                // The key joins sq, w_name, ftml, fpc, the four 1/0 flags, ttml and tpc with |,
                // for example 0.5|AVS|T1|P1|1|0|0|0|T2|P2. sq is turned into text by
                // double.ToString here, so the caller's keys must use the same text form.
                string key = amStrip.sq + "|" + amStrip.w_name + "|" + amStrip.ftml + "|" + amStrip.fpc + "|" + amStrip.M1 + "|" + amStrip.M2 + "|" + amStrip.M3 + "|" + amStrip.M4 + "|" + amStrip.ttml + "|" + amStrip.tpc;
                if (!orgMStripMap.ContainsKey(key))
                {
                    XtraMessageBox.Show("설정한 값을 원본에서 찾을 수 없습니다. \n 계속 진행 할 수 없습니다.");
                    Close();
                    return;
                }
                // The tick goes back to every matched record, but only ticked rows are collected,
                // each sharing the original's mWireList.
                orgMStripMap[key].selected = amStrip.selected;
                if (amStrip.selected)
                {
                    amStrip.mWireList = orgMStripMap[key].mWireList;
                    selectedMstripMap.Add(key, amStrip);
                }

            }
        }

        /// <summary>
        /// 절단 기초정보 선택 된 맵을 구성한다.
        /// </summary>
        /// 
        private void getCutMap()
        {
            // Cut rows are not looked up in orgCutMap and nothing is written back to it; the
            // result is built from the grid alone.
            selectedCutMap = new Dictionary<string, semiAutoCutMap>();
            DataTable betDataTable = gridControl.DataSource as DataTable;
            foreach (DataRow row in betDataTable.Rows)
            {
                semiAutoCutMap cMap = new semiAutoCutMap()
                {
                    sel = Convert.ToBoolean(row["selected"]),
                    cir_no = row["cir_no"].ToString(),
                    w_name = row["w_name"].ToString(),
                    sq = Convert.ToDouble(row["sq"]),
                    plan_D = Convert.ToInt32(row["plan_D"]),

                    ftml = row["ftml"].ToString(),
                    fpc = row["fpc"].ToString(),
                    ttml = row["ttml"].ToString(),
                    tpc = row["tpc"].ToString(),
                };

                // Only ticked rows are kept, keyed by cir_no. Two ticked rows with the same cir_no
                // make Add throw.
                if (cMap.sel)
                    selectedCutMap.Add(cMap.cir_no, cMap);
            }
        }

        /// <summary>
        /// Decides merging by the rows' hidden key rather than by cell text, so cells of different
        /// records never merge even when their values are equal. The bound table must contain a key
        /// column for the lookups to succeed.
        /// </summary>
        private void gridView_CellMerge(object sender, DevExpress.XtraGrid.Views.Grid.CellMergeEventArgs e)
        {
            GridView view = sender as GridView;
            DataRow row1 = view.GetDataRow(e.RowHandle1);
            DataRow row2 = view.GetDataRow(e.RowHandle2);

            string x = row1["key"].ToString();
            string y = row2["key"].ToString();
            e.Merge = x.Equals(y);
            e.Handled = true;
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Each branch reads the grid back into records, rebinds it with O/X text in the tick
            // columns so the sheet holds the markers the load handler parses, and exports the view
            // if the user picks a file. It then rebinds with check boxes again.
            if (step.Equals(1))
            {
                //Excel로 저장

                List<semiAutoSealMap> srcTable = getSealMapforXls();
                setGridSealList(srcTable, false);

                //Excel로 저장
                GridView view = gridControl.MainView as GridView;
                // Returns if the main view is not a GridView.
                if (view == null) return;
                SaveFileDialog saveDialog = new SaveFileDialog() { Filter = "Excel files (*.xlsx)|*.xlsx", FileName = "자동선택_SEAL" };

                if (saveDialog.ShowDialog() == DialogResult.OK)
                    view.ExportToXlsx(saveDialog.FileName);

                setGridSealList(srcTable, true);
            }

            // The double layout is shown through the banded view, which derives from GridView, so
            // the cast below succeeds.
            if (step.Equals(2))
            {
                //Excel로 저장

                List<autoDouble> srcTable = getDblMapXls();
                // The O/X rebuild keeps the banded view as MainView, so the export writes the
                // banded layout.
                setGridDblList(srcTable, false);

                //Excel로 저장
                GridView view = gridControl.MainView as GridView;
                if (view == null) return;
                SaveFileDialog saveDialog = new SaveFileDialog() { Filter = "Excel files (*.xlsx)|*.xlsx", FileName = "자동선택_쌍압착" };

                if (saveDialog.ShowDialog() == DialogResult.OK)
                    view.ExportToXlsx(saveDialog.FileName);

                setGridDblList(srcTable, true);
            }

            if (step.Equals(3))
            {
                //Excel로 저장

                List<autoMstrip> srcTable = getMstripMapXls();
                // Rebinding with false turns selected into O/X text for the exported sheet.
                setGridMstrList(srcTable, false);

                //Excel로 저장
                GridView view = gridControl.MainView as GridView;
                if (view == null) return;
                SaveFileDialog saveDialog = new SaveFileDialog() { Filter = "Excel files (*.xlsx)|*.xlsx", FileName = "자동선택_중간탈피" };

                if (saveDialog.ShowDialog() == DialogResult.OK)
                    view.ExportToXlsx(saveDialog.FileName);

                setGridMstrList(srcTable, true);
            }

            if (step.Equals(4))
            {
                //Excel로 저장

                List<semiAutoCutMap> srcTable = getCutMapforXls();
                // Rebinding with false turns the cut tick column into O/X text before export.
                setGridCutList(srcTable, false);

                //Excel로 저장
                GridView view = gridControl.MainView as GridView;
                if (view == null) return;
                SaveFileDialog saveDialog = new SaveFileDialog() { Filter = "Excel files (*.xlsx)|*.xlsx", FileName = "자동선택_절단" };

                if (saveDialog.ShowDialog() == DialogResult.OK)
                    view.ExportToXlsx(saveDialog.FileName);

                setGridCutList(srcTable, true);
            }
        }

        /// <summary>
        /// Same row-to-record conversion as getSealMap, without key lookup, write-back or
        /// filtering. Convert.ToBoolean needs the tick columns to still be bool-typed, so this must
        /// run before the text rebind. The records carry no wire lists.
        /// </summary>
        private List<semiAutoSealMap> getSealMapforXls()
        {
            List<semiAutoSealMap> sealList = new List<semiAutoSealMap>();
            DataTable betDataTable = gridControl.DataSource as DataTable;
            foreach (DataRow row in betDataTable.Rows)
            {
                semiAutoSealMap ssMap = new semiAutoSealMap()
                {
                    w_name = row["w_name"].ToString(),
                    sq = Convert.ToDouble(row["sq"]),
                    plan_D = Convert.ToInt32(row["plan_D"]),

                    ftml = row["ftml"].ToString(),
                    fsel = Convert.ToBoolean(row["fsel"]),
                    fSeal = row["fSeal"].ToString(),
                    fpc = row["fpc"].ToString(),

                    ttml = row["ttml"].ToString(),
                    tsel = Convert.ToBoolean(row["tsel"]),
                    tSeal = row["tSeal"].ToString(),
                    tpc = row["tpc"].ToString(),
                };

                sealList.Add(ssMap);
            }
            return sealList;
        }

        /// <summary>
        /// Each row yields a record with exactly the two terminals shown in the grid, and no wire
        /// or pair lists.
        /// </summary>
        private List<autoDouble> getDblMapXls()
        {
            List<autoDouble> retList = new List<autoDouble>();
            DataTable betDataTable = gridControl.DataSource as DataTable;
            foreach (DataRow row in betDataTable.Rows)
            {
                autoDouble adbl = new autoDouble()
                {
                    selected = Convert.ToBoolean(row["selected"].ToString()),
                    w_name = row["w_name"].ToString(),
                    sq = Convert.ToDouble(row["sq"]),
                    color = row["color"].ToString(),
                    plan_D = Convert.ToInt32(row["plan_D"]),
                    doubleTml = row["doubleTml"].ToString(),
                };
                adbl.terminals.Add(row["terminal1"].ToString());
                adbl.terminals.Add(row["terminal2"].ToString());

                retList.Add(adbl);
            }

            return retList;
        }

        /// <summary>
        /// Rebuilds mid-strip records from the grid, turning M/STRIP text back into 1 and anything
        /// else into 0.
        /// </summary>
        private List<autoMstrip> getMstripMapXls()
        {
            List<autoMstrip> mstirpList = new List<autoMstrip>();
            DataTable betDataTable = gridControl.DataSource as DataTable;
            foreach (DataRow row in betDataTable.Rows)
            {
                autoMstrip amStrip = new autoMstrip()
                {
                    selected = Convert.ToBoolean(row["selected"].ToString()),
                    w_name = row["w_name"].ToString(),
                    sq = Convert.ToDouble(row["sq"]),
                    plan_D = Convert.ToInt32(row["plan_D"]),

                    ftml = row["ftml"].ToString(),
                    fpc = row["fpc"].ToString(),
                    fjType = row["fjType"].ToString(),

                    M1 = row["M1"].ToString().Equals("M/STRIP") ? 1 : 0,
                    M2 = row["M2"].ToString().Equals("M/STRIP") ? 1 : 0,
                    M3 = row["M3"].ToString().Equals("M/STRIP") ? 1 : 0,
                    M4 = row["M4"].ToString().Equals("M/STRIP") ? 1 : 0,
                    ttml = row["ttml"].ToString(),
                    tpc = row["tpc"].ToString(),
                    tjType = row["tjType"].ToString(),
                };

                mstirpList.Add(amStrip);
            }

            return mstirpList;
        }

        /// <summary>
        /// Rebuilds cut records with sel read from the bool selected column.
        /// </summary>
        private List<semiAutoCutMap> getCutMapforXls()
        {
            List<semiAutoCutMap> cutMap = new List<semiAutoCutMap>();
            DataTable betDataTable = gridControl.DataSource as DataTable;
            foreach (DataRow row in betDataTable.Rows)
            {
                semiAutoCutMap cMap = new semiAutoCutMap()
                {
                    sel = Convert.ToBoolean(row["selected"]),
                    cir_no = row["cir_no"].ToString(),
                    w_name = row["w_name"].ToString(),
                    sq = Convert.ToDouble(row["sq"]),
                    plan_D = Convert.ToInt32(row["plan_D"]),

                    ftml = row["ftml"].ToString(),
                    fpc = row["fpc"].ToString(),
                    ttml = row["ttml"].ToString(),
                    tpc = row["tpc"].ToString(),
                };

                cutMap.Add(cMap);
            }

            return cutMap;
        }

        private void btn_Load_Click(object sender, EventArgs e)
        {
            // The dialog opens with this pattern as its file name. If the name is unchanged
            // afterwards, for example after cancelling, nothing is loaded.
            string FileName = "자동선택_*.xls";
            OpenFileDialog dlg = new OpenFileDialog() { Filter = "Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx", Title = "Select ExampleCAD Sublist Excel File", FileName = FileName, Multiselect = false };
            dlg.ShowDialog();

            if (dlg.FileName.Equals(FileName))
                return;

            Tool.ExcelUtil util = new Tool.ExcelUtil();
            // Only the first selected path is read, and only tables[0] is parsed below.
            Tool.ExcelTable[] tables = util.GetExcelTables(dlg.FileNames[0]);

            if (tables == null)
                return;

            // Loaded records replace only the grid contents; the original dictionaries change only
            // when the main button matches rows to them by key. In view mode no case applies, so
            // nothing is rebound.
            switch (step)
            {
                case 1:
                    List<semiAutoSealMap> sealList = getExcelSeal(tables[0]);
                    setGridSealList(sealList, true);
                    break;
                case 2:
                    List<autoDouble> dblList = getExcelDbl(tables[0]);
                    setGridDblList(dblList, true);
                    break;
                case 3:
                    List<autoMstrip> mStirpList = getExcelMstrip(tables[0]);
                    setGridMstrList(mStirpList, true);
                    break;
                case 4:
                    List<semiAutoCutMap> cutList = getExcelCut(tables[0]);
                    setGridCutList(cutList, true);
                    break;
            }
        }

        private List<semiAutoSealMap> getExcelSeal(Tool.ExcelTable table)
        {
            // Reads every row from index 0 by fixed position in setGridSealList key order. A tick
            // is true only for the exact text O, and sq and plan_D must parse as numbers or
            // Convert throws.
            int rows = table.Rows;

            List<semiAutoSealMap> retList = new List<semiAutoSealMap>();
            for (int inx = 0; inx < rows; inx++)
            {
                string[] record = table.GetRecord(inx);
                semiAutoSealMap ssMap = new semiAutoSealMap()
                {
                    w_name = record[0].ToString(),
                    sq = Convert.ToDouble(record[1].ToString()),
                    plan_D = Convert.ToInt32(record[2].ToString()),

                    ftml = record[3].ToString(),
                    fsel = record[4].ToString() == "O" ? true : false,
                    fSeal = record[5].ToString(),
                    fpc = record[6].ToString(),

                    ttml = record[7].ToString(),
                    tsel = record[8].ToString() == "O" ? true : false,
                    tSeal = record[9].ToString(),
                    tpc = record[10].ToString(),
                };

                retList.Add(ssMap);
            }

            return retList;
        }

        private List<autoDouble> getExcelDbl(Tool.ExcelTable table)
        {
            int rows = table.Rows;

            List<autoDouble> retList = new List<autoDouble>();

            // Accumulator for the record being read; later rows either extend it or replace it.
            autoDouble adbl = new autoDouble();

            // Reading starts at row index 2, so the first two rows are skipped.
            for (int inx = 2; inx < rows; inx++)
            {
                string[] record = table.GetRecord(inx);
                // An empty w_name cell marks a continuation row whose column 6 is appended as
                // another terminal. Rows [O, AVS, 0.5, R, 10, D1, T1, T2] then [ , , , , , , T3, ]
                // give one record with terminals T1, T2, T3.
                if (string.IsNullOrEmpty(record[1].ToString()))
                {
                    adbl.terminals.Add(record[6].ToString());
                }
                else
                {
                    // A row with a w_name starts a new record. The previous one is kept only if it
                    // has two or more terminals, which discards the empty accumulator on the first
                    // such row.
                    if (adbl.terminals.Count > 1)
                        retList.Add(adbl);

                    adbl = new autoDouble()
                    {
                        selected = record[0].ToString() == "O" ? true : false,
                        w_name = record[1].ToString(),
                        sq = Convert.ToDouble(record[2].ToString()),
                        color = record[3].ToString(),
                        plan_D = Convert.ToInt32(record[4].ToString()),
                        doubleTml = record[5].ToString(),
                    };
                    adbl.terminals.Add(record[6].ToString());
                    adbl.terminals.Add(record[7].ToString());
                }
            }
            // The last item is flushed after the loop. The placeholder is not added.
            if (adbl.terminals.Count > 1)
                retList.Add(adbl);

            return retList;
        }

        private List<autoMstrip> getExcelMstrip(Tool.ExcelTable table)
        {
            // Reads every row from index 0 by position: 0 tick, 1 w_name, 2 sq, 3 plan_D, 4 to 6
            // left terminal, pc and fjType, 7 to 10 the M columns, 11 to 13 the right side. An M
            // column counts as 1 only for the exact text M/STRIP.
            int rows = table.Rows;

            List<autoMstrip> retList = new List<autoMstrip>();
            for (int inx = 0; inx < rows; inx++)
            {
                string[] record = table.GetRecord(inx);
                autoMstrip amStrip = new autoMstrip()
                {
                    selected = record[0].ToString() == "O" ? true : false,
                    w_name = record[1].ToString(),
                    sq = Convert.ToDouble(record[2].ToString()),
                    plan_D = Convert.ToInt32(record[3].ToString()),

                    ftml = record[4].ToString(),
                    fpc = record[5].ToString(),
                    fjType = record[6].ToString(),

                    M1 = record[7].ToString().Equals("M/STRIP") ? 1 : 0,
                    M2 = record[8].ToString().Equals("M/STRIP") ? 1 : 0,
                    M3 = record[9].ToString().Equals("M/STRIP") ? 1 : 0,
                    M4 = record[10].ToString().Equals("M/STRIP") ? 1 : 0,
                    ttml = record[11].ToString(),
                    tpc = record[12].ToString(),
                    tjType = record[13].ToString(),
                };

                retList.Add(amStrip);
            }

            return retList;
        }

        private List<semiAutoCutMap> getExcelCut(Tool.ExcelTable table)
        {
            // Positions follow setGridCutList: 0 tick (true only for O), 1 cir_no, 2 w_name, 3 sq,
            // 4 plan_D, then ftml, fpc, ttml and tpc at 5 to 8.
            int rows = table.Rows;

            List<semiAutoCutMap> retList = new List<semiAutoCutMap>();
            for (int inx = 0; inx < rows; inx++)
            {
                string[] record = table.GetRecord(inx);
                semiAutoCutMap cMap = new semiAutoCutMap()
                {
                    sel = record[0].ToString() == "O" ? true : false,
                    cir_no = record[1].ToString(),
                    w_name = record[2].ToString(),
                    sq = Convert.ToDouble(record[3].ToString()),
                    plan_D = Convert.ToInt32(record[4].ToString()),

                    ftml = record[5].ToString(),
                    fpc = record[6].ToString(),
                    ttml = record[7].ToString(),
                    tpc = record[8].ToString()
                };

                retList.Add(cMap);
            }

            return retList;
        }

        /// <summary>
        /// Disposes the designer container before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: a bottom panel holding the save, load and main buttons, and
        /// a grid that owns two views. The banded view is the initial MainView and carries the nine
        /// double-crimp columns in three bands, with terminal2 on a second row and band headers
        /// hidden. The plain view starts empty, receives its columns from the setGrid* methods and
        /// has the CellMerge handler attached.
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
            this.btn_Load.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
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
            this.btn_Save.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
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
            this.advBandedGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.advBandedGridView.OptionsView.ShowIndicator = false;
            this.advBandedGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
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
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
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
    }
}

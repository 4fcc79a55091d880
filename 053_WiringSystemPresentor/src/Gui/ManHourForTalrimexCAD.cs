/*
 * A dialog that loads one or more sublist Excel workbooks, lets the user set a daily plan quantity
 * per workbook and pick a processing plant, then hands everything to CrimpMHCreationTool and opens
 * the crimp man-hour result form. Parsed wire rows live in selectSubList, keyed by file name,
 * while selectPartList holds one plan entry per file and mirrors the grid. setGridView rebuilds
 * the grid from selectPartList, and getGridView reads edited grid values back into a fresh
 * selectPartList. Each action that reads user input calls getGridView first, so typed plan values
 * are not lost before the list is changed or used.
 */
namespace WiringSystem.Presentor.Gui
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    using WiringSystem.Presentor;
    using WiringSystem.Presentor.Bom;
    using WiringSystem.Presentor.Management;
    using WiringSystem.Presentor.Tool;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.Utils;
    using DevExpress.XtraWaitForm;
    using WiringSystem.Presentor.ManHour;
    using DevExpress.XtraSplashScreen;

    public class ManHourForTalrimexCAD : XtraForm
    {
        /// <summary>
        /// Parsed sublist rows per loaded workbook, keyed by the file name without its folder; a
        /// key is added only together with a matching entry in selectPartList.
        /// </summary>
        Dictionary<string, List<WireSubRecordDX>> selectSubList;
        /// <summary>
        /// One plan entry per loaded workbook, in load order; this is the source setGridView draws
        /// from, and getGridView replaces the whole list instead of editing it.
        /// </summary>
        List<ManHourPartList> selectPartList;
        /// <summary>
        /// Per-plant rate data read once in getLibrary; it fills the plant combo box and later
        /// supplies the ratio values for the chosen plant.
        /// </summary>
        IList<ManHourUphDataPool> m_ManHourUPHdata;

        private SimpleButton simpleButtonOK;
        private GridControl gridControlPartList;
        private GridView gridViewPartList;
        private SimpleButton simpleButtonAdd;
        private SimpleButton simpleButton3;
        private ComboBoxEdit tx_CPlant;
        private LabelControl labelControl1;
        private SimpleButton plan_btn;
        private IContainer components = null;

        public ManHourForTalrimexCAD()
        {
            // InitializeComponent must run before getLibrary, because getLibrary adds items to the
            // tx_CPlant combo box that it creates.
            InitializeComponent();
            selectSubList = new Dictionary<string, List<WireSubRecordDX>>();

            selectPartList = new List<ManHourPartList>();
            getLibrary();
        }

        private void getLibrary()
        {
            // Every place name is added as it comes, so two pool entries with the same place name
            // give two identical combo items; the OK handler uses only the first matching entry.
            m_ManHourUPHdata = HarnessAppSettings.ManHourManagerDB.Items<ManHourUphDataPool>();
            foreach (ManHourUphDataPool pn in m_ManHourUPHdata)
            {
                tx_CPlant.Properties.Items.Add(pn.Place.Name);
            }
        }

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            // The dialog opens with this pattern as its file name, so if it is still unchanged
            // after the dialog closes, no file was picked (for example, on cancel) and nothing is
            // loaded.
            string fileName = "*-SUB.xls";
            OpenFileDialog od = new OpenFileDialog() { Filter = "Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx", Title = "Select TalrimexCAD Sublist Excel File", FileName = fileName, Multiselect = true };
            od.ShowDialog();

            if (od.FileName.Equals(fileName)) return;

            //show loading form
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("SUBLIST 등록");
            SplashScreenManager.Default.SetWaitFormDescription("SUBLIST 읽는 중...");

            ExcelUtil eu = new ExcelUtil();
            // SafeFileNames and FileNames are parallel arrays, so index i names the same file in
            // both: the full path is used for reading and the bare name as the key.
            int indexOfFile = od.SafeFileNames.Count();

            for (int i = 0; i < indexOfFile; i++)
            {
                ExcelTable[] sheets = eu.GetExcelTables(od.FileNames[i]);
                // If a file cannot be read, the method returns at once. Files already read in this
                // pass stay in selectSubList and selectPartList, and the grid is rebuilt to show them.
                if (sheets == null)
                {
                    setGridView();
                    SplashScreenManager.CloseForm();
                    return;
                }

                // Only the first sheet of each workbook is read; any other sheets are ignored.
                ExcelTable tables = sheets[0];
                // The key is the bare file name, so two files with the same name in different
                // folders count as the same part number.
                string partNum = od.SafeFileNames[i];

                // On a repeated file name, the loop stops: files read before it stay loaded, the
                // files after it are not read, and the grid is still rebuilt below.
                if (selectSubList.ContainsKey(partNum))
                {
                    XtraMessageBox.Show("이미 선택된 품번입니다.");
                    break;
                }

                int recordsCount = tables.Rows;
                int fieldCount = tables.GetFieldNames.Count();
                List<WireSubRecordDX> subRecords = new List<WireSubRecordDX>();
                // Each sheet row becomes one WireSubRecordDX; a blank row still produces a record
                // with default values.
                for (int j = 0; j < recordsCount; j++)
                {
                    string[] resordValues = tables.GetRecord(j);
                    WireSubRecordDX sr = new WireSubRecordDX();

                    // Each header name is compared with the known field names, and a match writes
                    // that cell to the property of the same name. Columns with other names are
                    // ignored, and fields whose column is missing keep their default value.
                    for (int k = 0; k < fieldCount; k++)
                    {
                        // Line breaks inside a cell are removed from subno, cir_no and w_name, so
                        // a wrapped cell such as "A1\nB" is stored as "A1B".
                        if (tables.GetFieldName(k).Equals("subno")) sr.subno = resordValues[k].Replace("\n", "");
                        if (tables.GetFieldName(k).Equals("cir_no")) sr.cir_no = resordValues[k].Replace("\n", "");
                        if (tables.GetFieldName(k).Equals("w_name")) sr.w_name = resordValues[k].Replace("\n", "");
                        if (tables.GetFieldName(k).Equals("sq")) sr.sq = Convert.ToDouble(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("color")) sr.color = resordValues[k];
                        if (tables.GetFieldName(k).Equals("dim")) sr.dim = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("tw_length")) sr.tw_length = Convert.ToDouble(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("fstrip")) sr.fstrip = Convert.ToDouble(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("tstrip")) sr.tstrip = Convert.ToDouble(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("fpc")) sr.fpc = resordValues[k];
                        if (tables.GetFieldName(k).Equals("fsd")) sr.fsd = resordValues[k];
                        if (tables.GetFieldName(k).Equals("ftml")) sr.ftml = resordValues[k];
                        if (tables.GetFieldName(k).Equals("jsb")) sr.jsb = resordValues[k];
                        if (tables.GetFieldName(k).Equals("tsd")) sr.tsd = resordValues[k];
                        if (tables.GetFieldName(k).Equals("ttml")) sr.ttml = resordValues[k];
                        if (tables.GetFieldName(k).Equals("tpc")) sr.tpc = resordValues[k];
                        if (tables.GetFieldName(k).Equals("ftml2")) sr.ftml2 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("ftml3")) sr.ftml3 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("ttml2")) sr.ttml2 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("ttml3")) sr.ttml3 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("fpc1")) sr.fpc1 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("fpc2")) sr.fpc2 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("fpc3")) sr.fpc3 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("fpc4")) sr.fpc4 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("fpc5")) sr.fpc5 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("tpc1")) sr.tpc1 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("tpc2")) sr.tpc2 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("tpc3")) sr.tpc3 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("tpc4")) sr.tpc4 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("tpc5")) sr.tpc5 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("a_dim")) sr.a_dim = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("dim_p")) sr.dim_p = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("fw_in")) sr.fw_in = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("tw_in")) sr.tw_in = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("f_adj")) sr.f_adj = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("t_adj")) sr.t_adj = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("f_cno")) sr.f_cno = resordValues[k];
                        if (tables.GetFieldName(k).Equals("f_hno")) sr.f_hno = resordValues[k];
                        if (tables.GetFieldName(k).Equals("l_c_id")) sr.l_c_id = resordValues[k];
                        if (tables.GetFieldName(k).Equals("l_c_loc")) sr.l_c_loc = resordValues[k];
                        if (tables.GetFieldName(k).Equals("t_cno")) sr.t_cno = resordValues[k];
                        if (tables.GetFieldName(k).Equals("t_hno")) sr.t_hno = resordValues[k];
                        if (tables.GetFieldName(k).Equals("r_c_id")) sr.r_c_id = resordValues[k];
                        if (tables.GetFieldName(k).Equals("r_c_loc")) sr.r_c_loc = resordValues[k];
                        if (tables.GetFieldName(k).Equals("ad")) sr.ad = resordValues[k];
                        if (tables.GetFieldName(k).Equals("acir_no")) sr.acir_no = resordValues[k];
                        if (tables.GetFieldName(k).Equals("bd")) sr.bd = resordValues[k];
                        if (tables.GetFieldName(k).Equals("bcir_no")) sr.bcir_no = resordValues[k];
                        if (tables.GetFieldName(k).Equals("j_sym1")) sr.j_sym1 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("j_sym2")) sr.j_sym2 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("j_sym3")) sr.j_sym3 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("j_sym4")) sr.j_sym4 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("j_sym5")) sr.j_sym5 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("j_sym6")) sr.j_sym6 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("j_sym7")) sr.j_sym7 = resordValues[k];
                        // An empty mdim cell is stored as 0; a filled one goes through
                        // Convert.ToInt32, so "12" becomes 12.
                        if (tables.GetFieldName(k).Equals("mdim1")) sr.mdim1 = string.IsNullOrEmpty(resordValues[k]) ? 0 : Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("mdim2")) sr.mdim2 = string.IsNullOrEmpty(resordValues[k]) ? 0 : Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("mdim3")) sr.mdim3 = string.IsNullOrEmpty(resordValues[k]) ? 0 : Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("mdim4")) sr.mdim4 = string.IsNullOrEmpty(resordValues[k]) ? 0 : Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("w_code")) sr.w_code = resordValues[k];
                        if (tables.GetFieldName(k).Equals("tw")) sr.tw = resordValues[k];
                        if (tables.GetFieldName(k).Equals("cir_no1")) sr.cir_no1 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("cir_no2")) sr.cir_no2 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("cir_no3")) sr.cir_no3 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("cir_no4")) sr.cir_no4 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("cir_no5")) sr.cir_no5 = resordValues[k];
                        if (tables.GetFieldName(k).Equals("sl")) sr.sl = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("sr")) sr.sr = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("m1")) sr.m1 = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("m2")) sr.m2 = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("m3")) sr.m3 = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("m4")) sr.m4 = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("tl")) sr.tl = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("tr")) sr.tr = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("cutstl")) sr.cutstl = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("cutstr")) sr.cutstr = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("m_str")) sr.m_str = Convert.ToInt32(resordValues[k]);
                        if (tables.GetFieldName(k).Equals("opt_code")) sr.opt_code = resordValues[k];
                        if (tables.GetFieldName(k).Equals("l_c_grp")) sr.l_c_grp = resordValues[k];
                        if (tables.GetFieldName(k).Equals("r_c_grp")) sr.r_c_grp = resordValues[k];
                    }
                    subRecords.Add(sr);
                }
                // The sublist and the plan entry are added together, which keeps the keys of
                // selectSubList and the PartNumbers in selectPartList the same.
                selectSubList.Add(partNum, subRecords);

                // A new part starts with a daily plan of 0 until the user edits the grid or
                // imports a production plan.
                ManHourPartList mhPL = new ManHourPartList { PartNumber = partNum, Plan_D = 0 };
                selectPartList.Add(mhPL);
            }

            // The grid is rebuilt only after all files are read, so new rows appear in one refresh
            // before the wait form closes.
            setGridView();
            SplashScreenManager.CloseForm();
        }

        private void simpleButtonDel_Click(object sender, EventArgs e)
        {
            // The row to delete is the focused grid row; when there is no valid focused row,
            // GetDataRow gives null and nothing is removed.
            int focus = gridViewPartList.FocusedRowHandle;
            DataRow row = gridViewPartList.GetDataRow(focus);
            if (row == null) return;

            // Column 0 of the grid's table is PartNumber, because setGridView adds that column
            // first.
            selectSubList.Remove(row.ItemArray[0].ToString());

            // selectPartList is first rebuilt from the grid so plan values typed into other rows
            // survive the rebuild below. Project and Item are carried over by part number.
            getGridView();

            // The break right after Remove ends the loop, so the foreach does not keep enumerating
            // the list it just changed.
            foreach (ManHourPartList mh in selectPartList)
            {
                if (mh.PartNumber.Equals(row.ItemArray[0].ToString()))
                {
                    selectPartList.Remove(mh);
                    break;
                }
            }

            // Rebuilding from the reduced list drops the row from the grid while keeping the other
            // rows' edited plan values.
            setGridView();
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // A plant is required because its rate values feed the man-hour calculation; with no
            // selection the form stays open.
            if (string.IsNullOrEmpty(tx_CPlant.Text))
            {
                XtraMessageBox.Show("가공 작업장을 선택하세요.");
                return;
            }

            // getGridView carries Project and Item over to the rebuilt selectPartList, matched by
            // part number; they are applied to the results below.
            getGridView();

            Dictionary<string, double> hasPieceRatio = new Dictionary<string, double>();
            // Only the first pool entry whose place name equals the combo text is used. The break
            // stops duplicate plant names from adding the same keys twice, which Dictionary.Add
            // would reject with an exception. If the text matches no plant, the dictionary stays
            // empty.
            foreach (ManHourUphDataPool pn in m_ManHourUPHdata.Where(pn => pn.Place.Name.Equals(tx_CPlant.Text)))
            {
                // The key "sldSealCrimp" is filled from the inputSealAuto value, so the key name
                // and the source property differ here.
                hasPieceRatio.Add("sldSealCrimp", (double)pn.Place.inputSealAuto);
                hasPieceRatio.Add("crimpSeal", (double)pn.Place.crimpSeal);
                hasPieceRatio.Add("crimpDouble", (double)pn.Place.crimpDouble);
                hasPieceRatio.Add("crimpMStrip", (double)pn.Place.crimpMStrip);
                hasPieceRatio.Add("LotCount", pn.Place.LotCount);
                hasPieceRatio.Add("OfficeDay", pn.Place.OfficeDay);
                hasPieceRatio.Add("OfficeHour", pn.Place.OfficeHour);
                break;
            }
            // The input form closes before the calculation runs; the method keeps going and then
            // opens the result form on its own.
            this.Close();

            // CrimpMHCreationTool receives the parsed rows, the plan list, the plant ratios and
            // the plant name; results are read from its properties afterwards.
            CrimpMHCreationTool crimpTool = new CrimpMHCreationTool(selectSubList, selectPartList, hasPieceRatio, tx_CPlant.Text);

            if (crimpTool.ResultMH.Count() > 0)
            {
                // Each result takes its Project and Item from the plan entry with the same part
                // number. Results with no matching entry keep whatever the tool set.
                foreach (ResultMhCrimp rm in crimpTool.ResultMH)
                {
                    foreach (ManHourPartList psc in selectPartList)
                    {
                        if (rm.PartNumber == psc.PartNumber)
                        {
                            rm.Project = psc.Project;
                            rm.Item = psc.Item;
                            break;
                        }
                    }
                }
                // The result form receives the tool's result list together with its grouped lists
                // and dictionaries, and is shown without blocking.
                ManHourResultFormCrimp resultForm = new ManHourResultFormCrimp(crimpTool.ResultMH, crimpTool.saD_List, crimpTool.saD_Dic, crimpTool.saM_List, crimpTool.saM_Dic, crimpTool.saS_List, crimpTool.saS_Dic, crimpTool.ptnSubListMap);
                resultForm.Show();

                // Entries collected in ErrMap during the calculation are listed in a modal dialog
                // after the result form opens.
                if (crimpTool.ErrMap.Count > 0)
                {
                    FrmLibError je = new FrmLibError();
                    je.SetMattypeErrInfoInListView(crimpTool.ErrMap);
                    je.Width = 400;
                    if (je.ShowDialog() != DialogResult.Yes) return;
                }
            }
        }

        private void setGridView()
        {
            // Columns and data are rebuilt from scratch each time, so selectPartList is the only
            // lasting store of grid contents.
            gridViewPartList.Columns.Clear();

            // The field names here must match the column names used in the rows below and in
            // getGridView; header and headerName are paired by index.
            string[] header = new string[] { "PartNumber", "planY", "planM", "planD" };
            string[] headerName = new string[] { "Part Number", "년작업량", "월작업량", "일작업량" };

            int size = header.Length;
            GridColumn[] gcs = new GridColumn[size];

            for (int i = 0; i < size; i++)
            {
                gcs[i] = gridViewPartList.Columns.AddField(header[i]);
                gcs[i].Caption = headerName[i];
                gcs[i].Visible = true;
                gcs[i].AppearanceHeader.Options.UseTextOptions = true;
                gcs[i].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                gcs[i].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;

                if (header[i].Equals("PartNumber"))
                {
                    // PartNumber cannot be edited, because it is the key that links a grid row to
                    // selectSubList and to the old plan entry in getGridView.
                    gcs[i].OptionsColumn.AllowEdit = false;
                    gcs[i].OptionsColumn.ReadOnly = true;
                }

                // The yearly and monthly plans are kept as hidden columns, so their values still
                // travel through the table and back through getGridView while only the daily plan
                // is shown.
                if (header[i].Equals("planY") || header[i].Equals("planM")) gcs[i].Visible = false;
            }

            // Each DataColumn is created from the grid's field names with no type given, so it
            // holds strings; getGridView therefore parses the numbers back from text.
            DataTable dt = new DataTable();

            foreach (GridColumn gc in gridViewPartList.Columns)
            {
                DataColumn dc = new DataColumn(gc.FieldName);
                dt.Columns.Add(dc);
            }

            foreach (ManHourPartList mh in selectPartList)
            {
                DataRow dr = dt.NewRow();

                dr["PartNumber"] = mh.PartNumber;
                dr["planY"] = mh.Plan_Y;
                dr["planM"] = mh.Plan_M;
                dr["planD"] = mh.Plan_D;

                dt.Rows.Add(dr);
            }

            // Binding a new table replaces the grid contents, and that table is what getGridView
            // later reads edits from.
            gridControlPartList.DataSource = dt;
            gridViewPartList.BestFitColumns();
        }

        private void getGridView()
        {
            // Until setGridView has run at least once, there is no bound table; the method then
            // only shows a message and returns, leaving selectPartList as it was.
            DataTable dt = gridControlPartList.DataSource as DataTable;
            if (dt == null)
            {
                MessageBox.Show("등록된 서브리스트가 없습니다.");
                return;
            }

            // The old list is kept only to carry over Project and Item, which have no grid columns
            // and would otherwise be lost in the rebuild.
            List<ManHourPartList> oldPartList = selectPartList;
            selectPartList = new List<ManHourPartList>();
            foreach (DataRow dr in dt.Rows)
            {
                ManHourPartList mh = new ManHourPartList();
                mh.PartNumber = dr["PartNumber"].ToString();
                // Matching is by exact part number; a row with no earlier entry gets no Project or
                // Item.
                ManHourPartList old = oldPartList.FirstOrDefault(o => mh.PartNumber.Equals(o.PartNumber));
                if (old != null)
                {
                    mh.Project = old.Project;
                    mh.Item = old.Item;
                }
                // An empty plan cell becomes 0; other text goes through Convert.ToInt32, so "250"
                // becomes 250.
                mh.Plan_Y = string.IsNullOrEmpty(dr["planY"].ToString()) ? 0 : Convert.ToInt32(dr["planY"].ToString());
                mh.Plan_M = string.IsNullOrEmpty(dr["planM"].ToString()) ? 0 : Convert.ToInt32(dr["planM"].ToString());
                mh.Plan_D = string.IsNullOrEmpty(dr["planD"].ToString()) ? 0 : Convert.ToInt32(dr["planD"].ToString());
                selectPartList.Add(mh);
            }
        }

        private void plan_btn_Click(object sender, EventArgs e)
        {
            // Grid edits are saved first, so the imported values are applied on top of the user's
            // current input; with no loaded parts there is nothing to match against.
            getGridView();
            if (selectPartList.Count == 0) return;
            ExcelUtil eu = new ExcelUtil();
            string fpath = eu.ShowOpenExcelDialog("생산계획 업로드...");

            ExcelTable[] sheets = eu.GetExcelTables(fpath);
            if (sheets == null) return;

            // This empty table is used when no sheet has the expected name; otherwise the first
            // sheet with that name is used.
            ExcelTable table = new ExcelTable("", 0);
            foreach (ExcelTable e2 in sheets)
            {
                if (e2.Name.Equals("생산계획"))
                {
                    table = e2;
                    break;
                }
            }

            int recordsCount = table.Rows;
            int fieldCount = table.GetFieldNames.Count();

            for (int i = 0; i < recordsCount; i++)
            {
                // Columns are read by position: 0 Project, 1 Item, 2 part number, and 3 to 5 the
                // yearly, monthly and daily plans.
                string[] resordValues = table.GetRecord(i);
                string partNo = resordValues[2].Replace("\n", "");
                // Rows with no part number are skipped.
                if (string.IsNullOrEmpty(partNo)) continue;

                // Matching uses Contains rather than equality because loaded part numbers are file
                // names; plan part "ABC" matches "ABC-SUB.xls". A short plan number can also match
                // several loaded files, and all of them get the same values.
                foreach (ManHourPartList mhp in selectPartList.Where(sp => sp.PartNumber.Contains(partNo)))
                {
                    mhp.Project = resordValues[0].Replace("\n", "");
                    mhp.Item = resordValues[1].Replace("\n", "");
                    // Values go through decimal first so that cells such as "1200.0" parse;
                    // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves
                    // going to the even neighbour, so "12.5" becomes 12 and "13.5" becomes 14.
                    mhp.Plan_Y = Convert.ToInt32(Convert.ToDecimal(resordValues[3]));
                    mhp.Plan_M = Convert.ToInt32(Convert.ToDecimal(resordValues[4]));
                    mhp.Plan_D = Convert.ToInt32(Convert.ToDecimal(resordValues[5]));
                }
            }

            // The grid is rebuilt from the changed entries so the imported plan values show, and
            // getGridView will read them back later.
            setGridView();
        }

        /// <summary>
        /// Releases the designer component container when the form is disposed, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the four buttons to their handlers; the "-"
        /// button (simpleButton3) calls simpleButtonDel_Click.
        /// </summary>
        private void InitializeComponent()
        {
            simpleButtonOK = new SimpleButton();
            gridControlPartList = new GridControl();
            gridViewPartList = new GridView();
            simpleButtonAdd = new SimpleButton();
            simpleButton3 = new SimpleButton();
            tx_CPlant = new ComboBoxEdit();
            labelControl1 = new LabelControl();
            plan_btn = new SimpleButton();
            ((ISupportInitialize)gridControlPartList).BeginInit();
            ((ISupportInitialize)gridViewPartList).BeginInit();
            ((ISupportInitialize)tx_CPlant.Properties).BeginInit();
            this.SuspendLayout();

            simpleButtonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButtonOK.Location = new Point(338, 233);
            simpleButtonOK.Name = "simpleButtonOK";
            simpleButtonOK.Size = new Size(76, 78);
            simpleButtonOK.TabIndex = 0;
            simpleButtonOK.Text = "OK";
            simpleButtonOK.Click += new EventHandler(simpleButtonOK_Click);

            gridControlPartList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gridControlPartList.Location = new Point(12, 35);
            gridControlPartList.MainView = gridViewPartList;
            gridControlPartList.Name = "gridControlPartList";
            gridControlPartList.Size = new Size(320, 425);
            gridControlPartList.TabIndex = 1;
            gridControlPartList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewPartList });

            gridViewPartList.GridControl = gridControlPartList;
            gridViewPartList.Name = "gridViewPartList";
            gridViewPartList.OptionsView.EnableAppearanceEvenRow = true;
            gridViewPartList.OptionsView.ShowGroupPanel = false;
            gridViewPartList.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
            gridViewPartList.OptionsView.ShowIndicator = false;
            gridViewPartList.OptionsView.ShowVerticalLines = DefaultBoolean.True;

            simpleButtonAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButtonAdd.Location = new Point(338, 35);
            simpleButtonAdd.Name = "simpleButtonAdd";
            simpleButtonAdd.Size = new Size(76, 73);
            simpleButtonAdd.TabIndex = 2;
            simpleButtonAdd.Text = "+";
            simpleButtonAdd.Click += new EventHandler(simpleButtonAdd_Click);

            simpleButton3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            simpleButton3.Location = new Point(338, 114);
            simpleButton3.Name = "simpleButton3";
            simpleButton3.Size = new Size(76, 73);
            simpleButton3.TabIndex = 3;
            simpleButton3.Text = "-";
            simpleButton3.Click += new EventHandler(simpleButtonDel_Click);

            tx_CPlant.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tx_CPlant.Location = new Point(54, 9);
            tx_CPlant.Name = "tx_CPlant";
            tx_CPlant.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            tx_CPlant.Properties.NullValuePrompt = "작업장 선택";
            tx_CPlant.Size = new Size(278, 20);
            tx_CPlant.TabIndex = 14;

            labelControl1.Location = new Point(12, 12);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(36, 14);
            labelControl1.TabIndex = 15;
            labelControl1.Text = "작업장";

            plan_btn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            plan_btn.Location = new Point(341, 428);
            plan_btn.Name = "plan_btn";
            plan_btn.Size = new Size(73, 33);
            plan_btn.TabIndex = 16;
            plan_btn.Text = "생산계획";
            plan_btn.Click += new EventHandler(plan_btn_Click);

            this.AutoScaleDimensions = new SizeF(7f, 14f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(426, 473);
            this.Controls.Add(plan_btn);
            this.Controls.Add(labelControl1);
            this.Controls.Add(tx_CPlant);
            this.Controls.Add(simpleButton3);
            this.Controls.Add(simpleButtonAdd);
            this.Controls.Add(gridControlPartList);
            this.Controls.Add(simpleButtonOK);
            this.Name = "ManHourForTalrimexCAD";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "  TalrimexCAD 가공원수 산출";
            ((ISupportInitialize)gridControlPartList).EndInit();
            ((ISupportInitialize)gridViewPartList).EndInit();
            ((ISupportInitialize)tx_CPlant.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

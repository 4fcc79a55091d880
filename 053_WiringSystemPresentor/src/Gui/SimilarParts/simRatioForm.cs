/*
 * Shows pairwise similarity ratios between part numbers in a DevExpress grid and walks them
 * through five views, chosen by the step counter stp. Step 0 is a full part-by-part matrix. Steps
 * 1 and 2 list each part's neighbours side by side, ranked, with step 2 blanking entries below the
 * cut-line. Step 3 links parts at or above limitRatio into groups, and step 4 combines those
 * groups into a chosen number of classes. Every step only reads _SimRatio, builds fresh maps and a
 * fresh DataTable, and shows a splash screen while it works. Export writes whichever view is
 * current to an xlsx file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using WiringSystem.Presentor.Management;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor.Gui.SimilarParts
{
	/// <summary>
	/// 품번별 유사율
	/// </summary>
	public class simRatioForm : Form
	{

        /// <summary>
        /// Source data: each part number mapped to its list of similarity entries. The steps read
        /// it and build new maps from it.
        /// </summary>
        private MFGSimilarRatioData _SimRatio;
        /// <summary>
        /// Current step, 0 to 4. Prev/next keep it in this range, the Step buttons set it directly,
        /// and export appends the threshold to the file name when it is above 1.
        /// </summary>
        int stp;
        /// <summary>
        /// Percent threshold (80 means 80%) used when linking parts into groups in steps 3 and 4.
        /// It changes only when the cut-line editor loses focus.
        /// </summary>
        double limitRatio;
        /// <summary>
        /// Consulted in createSimilarGroup to find each part's circuit count.
        /// </summary>
        List<PartList> _partList;
        string _revInfo;

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar_Manu;
        private DevExpress.XtraBars.BarSubItem barSubItem_export;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ToExcel;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Print;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView;
        private DevExpress.XtraBars.BarButtonItem barButtonPrevItem;
        private DevExpress.XtraBars.BarButtonItem barButtonNextItem;
        private DevExpress.XtraBars.BarEditItem ratioCutLineEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit;
        private DevExpress.XtraBars.BarButtonItem barButtonReloadItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Starts at step 0 with an 80% threshold and shows the full matrix at once. ToList stores
		/// the part list as a new List.
		/// </summary>
		public simRatioForm(MFGSimilarRatioData sRatio, IList<PartList> partList, string revInfo) {
			InitializeComponent();
            stp = 0;
            _SimRatio = sRatio;
            _partList = partList.ToList();
            _revInfo = revInfo;
            this.Text = _revInfo + "_품번별 유사율";
            limitRatio = 80;
            defaultGridSet();
		}

        private void barButtonItem_ToExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The file name is the window title, which each step sets. From step 2 on, limitRatio
            // is appended, e.g. "(80)", because those views depend on a threshold.
            string filename = this.Text;
            if (stp > 1) {
                string cut = "(" + limitRatio.ToString() + ")";
                filename += cut;
            }
            SaveFileDialog vsFd = new SaveFileDialog
            {
                Filter = "Excel files (*.xlsx)|*.xlsx",
                FileName = filename
            };
            // Exports whichever view is MainView at this moment, so the file matches the screen.
            if (vsFd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                gridControl.MainView.ExportToXlsx(vsFd.FileName); 
        }

        private void barButtonPrevItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Stays at 0 when already there. The step is still rebuilt, which picks up a changed
            // threshold.
            if (stp > 0) stp--;
            stepFunction();
        }

        private void barButtonNextItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Stays at 4 when already there, and the step is rebuilt as with Prev.
            if (stp < 4) stp++;
            stepFunction();
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            stp = 1;
            stepFunction();
        }

        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            stp = 2;
            stepFunction();
        }

        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            stp = 3;
            stepFunction();
        }

        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            stp = 4;
            stepFunction();
        }

        private void barButtonReloadItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Rebuilds the current step without moving, e.g. after the threshold was edited.
            stepFunction();
        }

        private void repositoryItemTextEdit_Leave(object sender, EventArgs e)
        {
            // The editor mask is a percentage, so its value is a fraction: 0.75 becomes 75. An
            // empty editor falls back to 80.
            limitRatio = ratioCutLineEdit.EditValue == null ? 80.0 : Convert.ToDouble(ratioCutLineEdit.EditValue) * 100;
        }

        private void stepFunction()
        {
            switch (stp)
            {
                case 0:
                    step_0();
                    break;

                case 1:
                    step_1();
                    break;

                case 2:
                    step_2();
                    break;

                case 3:
                    step_3();
                    break;

                // Step 4 is handled here, and so is any value above 3; the buttons keep stp within
                // 0 to 4.
                default:
                    step_4();
                    break;
            }
        }

        private void step_0(){
            #region ### OverviewForm - SplashScreen ###
            // Any splash already open is closed before a new one is shown.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("품번별 유사율");
            SplashScreenManager.Default.SetWaitFormDescription("품번별 유사율 정리 중...");
            #endregion
            this.Text = _revInfo + "_품번별 유사율";
            // Switches back to the plain view, replacing any banded layout from steps 1 to 4.
            gridControl.MainView = gridView;
            defaultGridSet();
            #region ### OverviewForm - SplashScreen End ###
            SplashScreenManager.CloseForm();
            #endregion
        }

        private void step_1() {
            #region ### OverviewForm - SplashScreen ###
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("STEP 1");
            SplashScreenManager.Default.SetWaitFormDescription("유사율순 정렬...");
            #endregion
            this.Text = _revInfo + "_STEP1_품번정렬";
            gridControl.MainView = bandedGridView;
            // No cut, with a head entry: each band starts with its own part at 100, then its
            // entries by descending ratio.
            MFGSimilarRatioData sortRatio = getSortRatio(_SimRatio, false, 0, true);
            setBandedHead(sortRatio);
            setBandedRowColumn(sortRatio);
            #region ### OverviewForm - SplashScreen End ###
            SplashScreenManager.CloseForm();
            #endregion
        }

        private void step_2()
        {
            #region ### OverviewForm - SplashScreen ###
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("STEP 2");
            SplashScreenManager.Default.SetWaitFormDescription("기준값 이상 묶음...");
            #endregion
            // Reads the editor directly with the same fraction-to-percent rule as limitRatio, so
            // step 2 follows the editor even before it loses focus.
            double cutLine = ratioCutLineEdit.EditValue == null ? 80.0 : Convert.ToDouble(ratioCutLineEdit.EditValue) * 100;
            this.Text = _revInfo + "_STEP2_품번묶음"; 
            gridControl.MainView = bandedGridView;
            // Entries under cutLine are blanked rather than removed, and they sort to the bottom
            // of each band.
            MFGSimilarRatioData sortRatio = getSortRatio(_SimRatio, true, cutLine, true);
            setBandedHead(sortRatio);
            setBandedRowColumn(sortRatio);
            #region ### OverviewForm - SplashScreen End ###
            SplashScreenManager.CloseForm();
            #endregion
        }

        private void step_3()
        {
            #region ### OverviewForm - SplashScreen ###
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("STEP 3");
            SplashScreenManager.Default.SetWaitFormDescription("유사율 기준 그룹 생성...");
            #endregion
            this.Text = _revInfo + "_STEP3_품번생성";
            gridControl.MainView = bandedGridView;
            // Groups are built from limitRatio.
            MFGSimilarRatioData simData = createSimilarGroup();
            // With cut on and a cut-line of 0, only ratios below 0 are blanked. No head entry is
            // added, since the rows are group members rather than neighbours of one part.
            MFGSimilarRatioData sortRatio = getSortRatio(simData, true, 0, false);
            setBandedHead3Step(sortRatio);
            setBandedRowColumn3Step(sortRatio);
            #region ### OverviewForm - SplashScreen End ###
            SplashScreenManager.CloseForm();
            #endregion
        }
        private void step_4() {
            this.Text = _revInfo + "_STEP4_품번조합";
            gridControl.MainView = bandedGridView;
            // The groups are built before any splash appears, because a class-count dialog may be
            // shown first.
            MFGSimilarRatioData simGroup = createSimilarGroup();
            int simNo = simGroup.SimilarMap.Count();
            // The dialog appears only with two or more groups. With 0 or 1 group, that count is
            // used as the class count.
            if (simNo > 1) {
                SelectSimGroupForm sgf = new SelectSimGroupForm(simNo);
                sgf.ShowDialog();
                if (sgf.DialogResult != DialogResult.OK) {
                    // On cancel the banded view is left with no bands or columns, while the grid's
                    // MainView is already bandedGridView.
                    bandedGridView.Columns.Clear();
                    bandedGridView.Bands.Clear();
                    return;
                } else {
                    simNo = sgf.ClassCnt;
                }
            }
            #region ### OverviewForm - SplashScreen ###
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("STEP 4");
            SplashScreenManager.Default.SetWaitFormDescription("유사율 그룹 조합...");
            #endregion
            MFGSimilarRatioData simData = getSimData4Step(simGroup, simNo);
            setBandedHead4Step(simData);
            setBandedRowColumn4Step(simData);
            #region ### OverviewForm - SplashScreen End ###
            SplashScreenManager.CloseForm();
            #endregion
            
        }

        /// <summary>
        /// Builds a square matrix: one row per part, a leading "Part Number" column and one column
        /// per part. The diagonal cell is "X", and other cells hold the ratio as text with two
        /// decimals.
        /// </summary>
        private void defaultGridSet() {
            gridView.Columns.Clear();
            gridView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gridView_CustomDrawRowIndicator);
            // The indicator widens by 7 pixels per digit of the part count: 250 parts give 3
            // digits, so 25 + 21 = 46.
            int indicatorSize = _SimRatio.SimilarMap.Count.ToString().Length;
            gridView.IndicatorWidth = 25 + (indicatorSize * 7);
            DataTable dt = new DataTable();
            dt.Columns.Add("Part Number");
            foreach(string col in _SimRatio.SimilarMap.Keys){
                dt.Columns.Add(col);
            }
            foreach (KeyValuePair<string, PartNoinfo> simKv in _SimRatio.SimilarMap) {
                DataRow dr = dt.NewRow();
                dr["Part Number"] = simKv.Key;
                dr[simKv.Key] = "X";
                foreach (SimData sim in simKv.Value.SimData) {
                    // Skips entries naming a part that has no column of its own, since the DataRow
                    // indexer throws for an unknown column name.
                    if (!_SimRatio.SimilarMap.ContainsKey(sim.sPartNo)) continue; 
                    dr[sim.sPartNo] = string.Format("{0:0.00}", sim.sRatio);
                }
                dt.Rows.Add(dr);
            }
            gridControl.DataSource = dt;
            defaultGridviewColumnset();
        }

        /// <summary>
        /// Styles every column of the plain view: read-only, with centred headers. Part Number is
        /// pinned left and centred, and the ratio columns are right-aligned with an n2 format.
        /// </summary>
        private void defaultGridviewColumnset() {
            foreach (var item in gridView.Columns) {
                DevExpress.XtraGrid.Columns.GridColumn col = item as DevExpress.XtraGrid.Columns.GridColumn;
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                col.AppearanceHeader.Options.UseFont = true;
                col.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsColumn.AllowEdit = false;
                if (col.FieldName.Equals("Part Number")) {
                    col.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                    col.AppearanceCell.Options.UseTextOptions = true;
                    col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                } else {
                    col.AppearanceCell.Options.UseTextOptions = true;
                    col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    col.DisplayFormat.FormatString = "n2";
                }
            }
            gridView.BestFitColumns();
        }
        /// <summary>
        /// Creates one band per key of the given map, captioned with the key. Each band has a
        /// part-number column and a ratio column named key + "_2" and key + "_4".
        /// setBandedRowColumn fills cells by these same names, so the suffixes must match.
        /// </summary>
        private void setBandedHead(MFGSimilarRatioData sortRatio) {
            bandedGridView.Columns.Clear();
            bandedGridView.Bands.Clear();
            bandedGridView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gridView_CustomDrawRowIndicator);
            int indicatorSize = _SimRatio.SimilarMap.Count.ToString().Length;
            bandedGridView.IndicatorWidth = 25 + (indicatorSize * 7);
            int idx = 0;
            foreach (KeyValuePair<string, PartNoinfo> simKv in sortRatio.SimilarMap) {
                // Shows progress as "[done/total]" on the open splash. This needs the splash that
                // the calling step shows.
                SplashScreenManager.Default.SetWaitFormDescription("[" + idx.ToString() + "/" + sortRatio.SimilarMap.Values.Count().ToString() + "]테이블 정리중...");
                string PN = simKv.Key;
                GridBand band_ = new GridBand() { Caption = PN, Name = PN };
                setGridBandHeader(band_);
                // Field suffixes are shared by all banded steps: _1 group, _2 part number, _3
                // circuit count, _4 overall ratio, _5 group ratio. getDataType and
                // setGridBandColumn read them back.
                string[] bandingColArr = new string[] { "품번", "유사율" };
                string[] fieldArr = new string[] { PN + "_2", PN + "_4" };
                int bandColCnt = bandingColArr.Length;
                BandedGridColumn[] columns = new BandedGridColumn[bandColCnt];
                for (int i = 0; i < bandColCnt; i++) {
                    columns[i] = bandedGridView.Columns.AddField(fieldArr[i]);
                    columns[i].Caption = bandingColArr[i];
                    setGridBandColumn(columns[i], band_);
                }
                idx++;
            }
        }

        /// <summary>
        /// Styles a band header without wrapping and adds the band to the banded view.
        /// </summary>
        private void setGridBandHeader(GridBand band)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            bandedGridView.Bands.Add(band);
        }

        /// <summary>
        /// Attaches a read-only column to its band. Its field name decides merging (_1) and right
        /// alignment (_4), tested as a substring anywhere in the name.
        /// </summary>
        private void setGridBandColumn(BandedGridColumn column, GridBand ownerBand)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.ReadOnly = true;
            column.OwnerBand = ownerBand;
            if(column.FieldName.Contains("_1"))
                column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            if (column.FieldName.Contains("_4"))
                column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            column.BestFit();
        }
        
        /// <summary>
        /// Lays the per-band lists side by side: row i holds the i-th entry of every band, so the
        /// table has as many candidate rows as the longest list.
        /// </summary>
        private void setBandedRowColumn(MFGSimilarRatioData sortRatio){
            DataTable dt = new DataTable();
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in bandedGridView.Columns) {
                Type colType = getDataType(col.FieldName);
                DataColumn dataColumn = new DataColumn(col.FieldName, colType);
                dataColumn.DataType = col.ColumnType; 
                dt.Columns.Add(dataColumn);
            }
            int maxRow = 0;
            foreach (KeyValuePair<string, PartNoinfo> simKv in sortRatio.SimilarMap) {
                if (maxRow < simKv.Value.SimData.Count())
                    maxRow = simKv.Value.SimData.Count();
            }

            for (int i = 0; i < maxRow; i++) {
                DataRow dr = dt.NewRow();
                bool rowChk = false;
                foreach (KeyValuePair<string, PartNoinfo> simKv in sortRatio.SimilarMap) {
                    // A band with a shorter list leaves its cells empty in the later rows.
                    if(simKv.Value.SimData.Count < i + 1) continue;

                    string key1 = simKv.Key.ToString() + "_2";
                    string key4 = simKv.Key.ToString() + "_4";
                    dr[key1] = simKv.Value.SimData[i].sPartNo;
                    dr[key4] = simKv.Value.SimData[i].sRatioA;
                    if(!string.IsNullOrEmpty(simKv.Value.SimData[i].sPartNo)) rowChk = true;
                }
                // A row is kept only if some band has a part number in it. In step 2 the blanked
                // entries sort last, so rows made only of them are dropped.
                if (rowChk) dt.Rows.Add(dr);
            }
            gridControl.DataSource = dt;
            bandedGridView.BestFitColumns();
        }

        /// <summary>
        /// Numbers rows from 1 in the indicator. Handles that are not valid rows keep the default
        /// drawing.
        /// </summary>
        void gridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView grid = sender as GridView;
            if (!grid.IsValidRowHandle(e.RowHandle))
                return;
            int rowNum = e.RowHandle + 1;
            e.Info.DisplayText = rowNum.ToString();
        }

        /// <summary>
        /// Same layout as setBandedHead, but each group band has three columns: part (_2), circuit
        /// count (_3) and group ratio (_5).
        /// </summary>
        private void setBandedHead3Step(MFGSimilarRatioData sortRatio)
        {
            bandedGridView.Columns.Clear();
            bandedGridView.Bands.Clear();
            bandedGridView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gridView_CustomDrawRowIndicator);
            int indicatorSize = _SimRatio.SimilarMap.Count.ToString().Length;
            bandedGridView.IndicatorWidth = 25 + (indicatorSize * 7);
            int idx = 0;
            foreach (KeyValuePair<string, PartNoinfo> simKv in sortRatio.SimilarMap)
            {
                SplashScreenManager.Default.SetWaitFormDescription("[" + idx.ToString() + "/" + sortRatio.SimilarMap.Values.Count().ToString() + "]테이블 정리중...");
                string PN = simKv.Key;
                GridBand band_ = new GridBand() { Caption = PN, Name = PN };
                setGridBandHeader(band_);
                string[] bandingColArr = new string[] { "품번", "회로수", "유사율" };
                string[] fieldArr = new string[] { PN + "_2", PN + "_3", PN + "_5" };
                int bandColCnt = bandingColArr.Length;
                BandedGridColumn[] columns = new BandedGridColumn[bandColCnt];
                for (int i = 0; i < bandColCnt; i++)
                {
                    columns[i] = bandedGridView.Columns.AddField(fieldArr[i]);
                    columns[i].Caption = bandingColArr[i];
                    setGridBandColumn(columns[i], band_);
                }
                idx++;
            }
           
        }

        /// <summary>
        /// Same side-by-side fill as setBandedRowColumn, except that every row is kept, since group
        /// data carries no blanked entries.
        /// </summary>
        private void setBandedRowColumn3Step(MFGSimilarRatioData sortRatio)
        {
            DataTable dt = new DataTable();
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in bandedGridView.Columns)
            {
                Type colType = getDataType(col.FieldName);
                DataColumn dataColumn = new DataColumn(col.FieldName, colType);
                dataColumn.DataType = col.ColumnType;
                dt.Columns.Add(dataColumn);
            }
            int maxRow = 0;
            foreach (KeyValuePair<string, PartNoinfo> simKv in sortRatio.SimilarMap)
            {
                if (maxRow < simKv.Value.SimData.Count())
                    maxRow = simKv.Value.SimData.Count();
            }

            for (int i = 0; i < maxRow; i++)
            {
                DataRow dr = dt.NewRow();
                foreach (KeyValuePair<string, PartNoinfo> simKv in sortRatio.SimilarMap)
                {
                    if (simKv.Value.SimData.Count < i + 1) continue;

                    string key1 = simKv.Key.ToString() + "_2";
                    string key3 = simKv.Key.ToString() + "_3";
                    string key5 = simKv.Key.ToString() + "_5";
                    dr[key1] = simKv.Value.SimData[i].sPartNo;
                    dr[key3] = simKv.Value.SimData[i].sCirCnt;
                    dr[key5] = simKv.Value.SimData[i].sRatioG;
                }
                dt.Rows.Add(dr);
            }
            gridControl.DataSource = dt;
            bandedGridView.BestFitColumns();
        }

        /// <summary>
        /// Depth-first walk over entries at or above limitRatio that collects the parts reachable
        /// from ptn. checkedPtnList is shared by all calls, so a part joins at most one group.
        /// Example: A and B list each other at 85 with a limit of 80. A adds B, B adds A, and A
        /// finds nothing new, so the result is [B, A].
        /// </summary>
        private List<string> findSimGroup(string ptn, ref List<string> checkedPtnList) {
            List<string> ptnList = new List<string>();
            PartNoinfo sim = _SimRatio.SimilarMap[ptn];
            foreach (SimData simData in sim.SimData)
            {
                if (checkedPtnList.Contains(simData.sPartNo)) continue;
                // Links below the threshold are not followed.
                if (simData.sRatio < limitRatio) continue;
                ptnList.Add(simData.sPartNo);
                checkedPtnList.Add(simData.sPartNo);
                List<string> result = findSimGroup(simData.sPartNo, ref checkedPtnList);
                ptnList.AddRange(result);
            }
            // A part that reaches nothing new and was never reached itself becomes a group of its
            // own.
            if (ptnList.Count == 0 && !checkedPtnList.Contains(ptn)) {
                ptnList.Add(ptn);
                checkedPtnList.Add(ptn);
            }
            return ptnList;
        }

        /// <summary>
        /// Seeds a walk from each part not yet placed and names the groups "1G", "2G" and so on in
        /// map order. It then builds an entry per member with overall ratio, group ratio and
        /// circuit count, plus group averages.
        /// </summary>
        private MFGSimilarRatioData createSimilarGroup() {
            Dictionary<string, List<string>> simGroup = new Dictionary<string, List<string>>();
            List<string> checkedPtn = new List<string>();
            
            int groupNo = 1;
            foreach(KeyValuePair<string, PartNoinfo> map in _SimRatio.SimilarMap){
                if(checkedPtn.Contains(map.Key)) continue;
                List<string> gPtn = findSimGroup(map.Key, ref checkedPtn);
                simGroup.Add(groupNo.ToString() + "G", gPtn);
                groupNo++;
            }
            Dictionary<string, PartNoinfo> simMap = new Dictionary<string, PartNoinfo>();
            foreach (KeyValuePair<string, List<string>> gPtn in simGroup) {
                if (gPtn.Value.Count == 0) continue;
                PartNoinfo sim = new PartNoinfo();
                double av_Cir = 0;
                double av_Sim = 0;
                foreach (string gtp in gPtn.Value) {
                    // The overall ratio is the mean of all the part's entries, rounded to two
                    // decimals through the N2 string.
                    string tAverage = _SimRatio.SimilarMap[gtp].SimData.Average(d => d.sRatio).ToString("N2");
                    // The group ratio is the mean of the entries at or above limitRatio, or 100
                    // when none qualify. Ratios 90, 70 and 85 with a limit of 80 give 81.67
                    // overall and 87.50 for the group.
                    double aver = _SimRatio.SimilarMap[gtp].SimData.Where(s => s.sRatio >= limitRatio).Count() == 0 ? 100 : _SimRatio.SimilarMap[gtp].SimData.Where(s => s.sRatio >= limitRatio).Average(d => d.sRatio);
                    string average = aver.ToString("N2");
                    // The circuit count is taken from the first part-list row with the same part
                    // number.
                    int cirSet = _partList.FirstOrDefault(p => p.PartNumber == gtp).NumberOfCircuits;
                    SimData sd = new SimData()
                    {
                        sPartNo = gtp,
                        sRatioA = Double.Parse(tAverage),
                        sRatioG = Double.Parse(average),
                        sCirCnt = cirSet
                    };
                    sim.SimData.Add(sd);
                    av_Cir += cirSet;
                    av_Sim += _SimRatio.SimilarMap[gtp].SimData.Average(d => d.sRatio);
                }
                // Members are sorted by ratioSort, so getSimData4Step can treat the first member
                // as the group's top-ranked one.
                sim.SimData.Sort(ratioSort);
                // av_Cir is the mean circuit count, which getSimData4Step uses to pick classes.
                // av_Sim averages the unrounded overall ratios and is rounded once.
                sim.av_Cir = av_Cir / gPtn.Value.Count();
                string a = (av_Sim / gPtn.Value.Count()).ToString("N2");
                sim.av_Sim = Double.Parse(a);
                simMap.Add(gPtn.Key, sim);
            }
            return new MFGSimilarRatioData { SimilarMap = simMap };
        }
        
        /// <summary>
        /// Copies each part's entries into a new map and rounds the ratios to two decimals. Entries
        /// under cutLine are optionally blanked, and the part itself can be prepended as a 100/100
        /// head. Each list is then sorted with ratioSort. The parameter hides the field of the same
        /// name, so step 3 can pass group data.
        /// </summary>
        private MFGSimilarRatioData getSortRatio(MFGSimilarRatioData _SimRatio, bool cut, double cutLine, bool addHead) {
            Dictionary<string, PartNoinfo> sortMap = new Dictionary<string,PartNoinfo>();
            foreach (KeyValuePair<string, PartNoinfo> tMap in _SimRatio.SimilarMap)
            {
                PartNoinfo pN = new PartNoinfo();
                List<SimData> sSimData = new List<SimData>();

                #region ## Add Head ##
                if (addHead)
                {
                    // The head takes sRev from the part's first entry, so this path needs at least
                    // one entry per part.
                    SimData temp = new SimData()
                    {
                        sPartNo = tMap.Key,
                        sRatioA = 100,
                        sRatioG = 100,
                        sRev = tMap.Value.SimData[0].sRev
                    };
                    sSimData.Add(temp);
                }
                #endregion

                foreach (SimData sMap in tMap.Value.SimData)
                {
                    string _Key = sMap.sPartNo;
                    // Raw entries carry sRatio. Entries from createSimilarGroup leave sRatio at 0
                    // and hold their overall ratio in sRatioA, so that value is used instead.
                    string ratioA = sMap.sRatio > 0 ? sMap.sRatio.ToString("N2") : sMap.sRatioA.ToString("N2");
                    double _ratioA = Double.Parse(ratioA);
                    string ratioG = sMap.sRatioG.ToString("N2");
                    double _ratioG = Double.Parse(ratioG);
                    string rev = sMap.sRev;
                    int cirCnt = sMap.sCirCnt;

                    #region ## Cut ##
                    if (cut && _ratioA < cutLine)
                    {
                        // A blanked entry keeps its slot with zero ratios, which places it last
                        // after sorting.
                        _Key = "";
                        _ratioA = 0;
                        _ratioG = 0;
                        rev = "";
                        cirCnt = 0;
                    }
                    #endregion

                    SimData s = new SimData()
                    {
                        sPartNo = _Key,
                        sRatioA = _ratioA,
                        sRatioG = _ratioG,
                        sRev = rev,
                        sCirCnt = cirCnt
                    };
                    sSimData.Add(s);
                }
                sSimData.Sort(ratioSort);
                pN.SimData = sSimData;
                pN.Product = tMap.Value.Product;
                sortMap.Add(tMap.Key, pN);
            }
            return new MFGSimilarRatioData { SimilarMap = sortMap };
        }

        /// <summary>
        /// Copies one group's members with their ratios rounded. sRev is set to the group key, e.g.
        /// "3G", which step 4 shows in its group column.
        /// </summary>
        private PartNoinfo getSimData(MFGSimilarRatioData _SimRatio, string grpNo) {
            PartNoinfo pN = new PartNoinfo();
            List<SimData> sSimData = new List<SimData>();
            PartNoinfo sim = _SimRatio.SimilarMap[grpNo];

            foreach (SimData sMap in sim.SimData)
            {
                string _Key = sMap.sPartNo;
                string ratioA = sMap.sRatioA.ToString("N2");
                double _ratioA = Double.Parse(ratioA);
                string ratioG = sMap.sRatioG.ToString("N2");
                double _ratioG = Double.Parse(ratioG);
                string rev = grpNo;
                int cirCnt = sMap.sCirCnt;

                SimData s = new SimData()
                {
                    sPartNo = _Key,
                    sRatioA = _ratioA,
                    sRatioG = _ratioG,
                    sRev = rev,
                    sCirCnt = cirCnt
                };
                sSimData.Add(s);
            }
            pN.SimData = sSimData;
            pN.Product = sim.Product;
            return pN;
        }

        /// <summary>
        /// Chooses a column type from the suffix. The checks run in order, so a name containing
        /// "_3" becomes int even if it also contains "_4".
        /// </summary>
        private Type getDataType(string fieldName) {
            if (fieldName.Contains("_3")) return typeof(int);
            else if (fieldName.Contains("_4")) return typeof(double);
            else if (fieldName.Contains("_5")) return typeof(double);
            else return typeof(string);
        }

        /// <summary>
        /// Sorts in descending order of sRatioG * 100 + sRatioA. G 87.50 with A 81.67 scores
        /// 8831.67 and comes before G 87.00 with A 90 at 8790. Head entries score 10100 and blanked
        /// ones score 0.
        /// </summary>
        private int ratioSort(SimData sim1, SimData sim2) {
            double firstValue = sim1.sRatioG * 100 + sim1.sRatioA;
            double secondValue = sim2.sRatioG * 100 + sim2.sRatioA;
            int result = firstValue.CompareTo(secondValue);
            return result * -1;
        }

        /// <summary>
        /// Turns the groups into classCnt classes. The largest mean circuit count becomes "1반", the
        /// smallest "2反" is not used; the smallest becomes "2반", and the groups with the most
        /// members fill "3반" upward. Each pick is removed from iSimRatio, so the map passed in is
        /// consumed. Leftover groups are merged into the classes.
        /// </summary>
        private MFGSimilarRatioData getSimData4Step(MFGSimilarRatioData iSimRatio, int classCnt) {
            Dictionary<string, PartNoinfo> sortMap = new Dictionary<string, PartNoinfo>();
            double maxVal = 0;
            string maxKey = "";
            foreach (KeyValuePair<string, PartNoinfo> svTemp in iSimRatio.SimilarMap) {
                if (maxVal < svTemp.Value.av_Cir) {
                    maxVal = svTemp.Value.av_Cir;
                    maxKey = svTemp.Key;
                }
            }
            PartNoinfo maxCir = getSimData(iSimRatio, maxKey);
            iSimRatio.SimilarMap.Remove(maxKey);
            sortMap.Add("1반", maxCir);
            classCnt--;

            if (classCnt > 0) {
                // The search starts from 999.99, so only a mean circuit count below that value can
                // be picked.
                double minVal = 999.99;
                string minKey = "";
                foreach (KeyValuePair<string, PartNoinfo> svTemp in iSimRatio.SimilarMap) {
                    if (minVal > svTemp.Value.av_Cir) {
                        minVal = svTemp.Value.av_Cir;
                        minKey = svTemp.Key;
                    }
                }
                PartNoinfo minCir = getSimData(iSimRatio, minKey);
                iSimRatio.SimilarMap.Remove(minKey);
                sortMap.Add("2반", minCir);
                classCnt--;
            }
            
            maxVal = 0;
            maxKey = "";
            // Each remaining class goes to the group with the most members. On a tie the first
            // group met wins.
            for(int idx = 0; idx < classCnt; idx++){
                maxVal = 0;
                maxKey = "";
                foreach (KeyValuePair<string, PartNoinfo> svTemp in iSimRatio.SimilarMap) {
                    if (maxVal < svTemp.Value.SimData.Count) {
                        maxVal = svTemp.Value.SimData.Count;
                        maxKey = svTemp.Key;
                    }
                }
                PartNoinfo maxDteCir = getSimData(iSimRatio, maxKey);
                iSimRatio.SimilarMap.Remove(maxKey);
                string bR_no = (idx + 3).ToString() + "반";
                sortMap.Add(bR_no, maxDteCir);
            }

            // Every group not chosen is merged into one of the classes.
            foreach (KeyValuePair<string, PartNoinfo> svTemp in iSimRatio.SimilarMap) {
                double simVal = 0;
                string svKey = "";
                #region 대표유사율 선정
                // The group's first member, the top-ranked after createSimilarGroup's sort, stands
                // in for the whole group.
                string gPtn = svTemp.Value.SimData[0].sPartNo;
                List<SimData> gSimRatio = _SimRatio.SimilarMap[gPtn].SimData.ToList();
                foreach (KeyValuePair<string, PartNoinfo> rTemp in sortMap) {
                    // That member is compared with the last member of each class. Merged groups
                    // are appended, so this is the last member of the group most recently merged
                    // into that class.
                    string targetPtn = rTemp.Value.SimData.Last().sPartNo;
                    if (simVal < gSimRatio.Find(p => p.sPartNo.Equals(targetPtn)).sRatio) {
                        simVal = gSimRatio.Find(p => p.sPartNo.Equals(targetPtn)).sRatio;
                        svKey = rTemp.Key;
                    }
                }
                // When no class gives a raw ratio above 0, the group goes to the first class.
                if (string.IsNullOrEmpty(svKey))
                    svKey = sortMap.First().Key;
                #endregion
                PartNoinfo sValue = getSimData(iSimRatio, svTemp.Key);
                // The merged members keep their own group name in sRev, so the group column shows
                // where each member came from.
                sortMap[svKey].SimData.AddRange(sValue.SimData);
            }
            #region 각 그룹별 Average 값으로 재정렬
            // Recomputes each member's overall ratio against its class only, using the raw
            // pairwise ratios.
            foreach (PartNoinfo gPtn in sortMap.Values) {
                foreach (SimData sim in gPtn.SimData) {
                    string sPtn = sim.sPartNo;
                    double sAvg = 0;
                    foreach (SimData sim2 in gPtn.SimData) {
                        if (sim2.sPartNo.Equals(sPtn)) continue;
                        string targPtn = sim2.sPartNo;
                        double sTempAvg = _SimRatio.SimilarMap[sPtn].SimData.FirstOrDefault(s => s.sPartNo.Equals(targPtn)).sRatio;
                        sAvg += sTempAvg;
                    }
                    // The divisor counts the member itself. With three members whose ratios to the
                    // other two are 90 and 80, the result is (90 + 80) / 3 = 56.67.
                    string fAvg = (sAvg / gPtn.SimData.Count()).ToString("N2");
                    sim.sRatioA = Double.Parse(fAvg);
                }
            }
            #endregion
            return new MFGSimilarRatioData { SimilarMap = sortMap };
        }

        /// <summary>
        /// Builds five columns per class band. Captions pair with fields by position, so the group
        /// ratio (_5) appears before the overall ratio (_4).
        /// </summary>
        private void setBandedHead4Step(MFGSimilarRatioData sortRatio)
        {
            bandedGridView.Columns.Clear();
            bandedGridView.Bands.Clear();
            bandedGridView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gridView_CustomDrawRowIndicator);
            int indicatorSize = _SimRatio.SimilarMap.Count.ToString().Length;
            bandedGridView.IndicatorWidth = 25 + (indicatorSize * 7);
            int idx = 0;
            foreach (KeyValuePair<string, PartNoinfo> simKv in sortRatio.SimilarMap)
            {
                SplashScreenManager.Default.SetWaitFormDescription("[" + idx.ToString() + "/" + sortRatio.SimilarMap.Values.Count().ToString() + "]테이블 정리중...");
                string PN = simKv.Key;
                GridBand band_ = new GridBand() { Caption = PN, Name = PN };
                setGridBandHeader(band_);
                string[] bandingColArr = new string[] { "그룹", "품번", "회로수", "그룹유사율", "전체유사율" };
                string[] fieldArr = new string[] { PN + "_1", PN + "_2", PN + "_3", PN + "_5", PN + "_4" };
                int bandColCnt = bandingColArr.Length;
                BandedGridColumn[] columns = new BandedGridColumn[bandColCnt];
                for (int i = 0; i < bandColCnt; i++)
                {
                    columns[i] = bandedGridView.Columns.AddField(fieldArr[i]);
                    columns[i].Caption = bandingColArr[i];
                    setGridBandColumn(columns[i], band_);
                }
                idx++;
            }
        }

        /// <summary>
        /// Same side-by-side fill as the other steps. The _1 column gets each member's source group
        /// name from sRev.
        /// </summary>
        private void setBandedRowColumn4Step(MFGSimilarRatioData sortRatio)
        {
            DataTable dt = new DataTable();
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in bandedGridView.Columns)
            {
                Type colType = getDataType(col.FieldName);
                DataColumn dataColumn = new DataColumn(col.FieldName, colType);
                dataColumn.DataType = col.ColumnType;
                dt.Columns.Add(dataColumn);
            }
            int maxRow = 0;
            foreach (KeyValuePair<string, PartNoinfo> simKv in sortRatio.SimilarMap)
            {
                if (maxRow < simKv.Value.SimData.Count())
                    maxRow = simKv.Value.SimData.Count();
            }

            for (int i = 0; i < maxRow; i++)
            {
                DataRow dr = dt.NewRow();
                foreach (KeyValuePair<string, PartNoinfo> simKv in sortRatio.SimilarMap)
                {
                    if (simKv.Value.SimData.Count < i + 1) continue;

                    string key1 = simKv.Key.ToString() + "_1";
                    string key2 = simKv.Key.ToString() + "_2";
                    string key3 = simKv.Key.ToString() + "_3";
                    string key5 = simKv.Key.ToString() + "_5";
                    string key4 = simKv.Key.ToString() + "_4";
                    dr[key1] = simKv.Value.SimData[i].sRev;
                    dr[key2] = simKv.Value.SimData[i].sPartNo;
                    dr[key3] = simKv.Value.SimData[i].sCirCnt;
                    dr[key5] = simKv.Value.SimData[i].sRatioG;
                    dr[key4] = simKv.Value.SimData[i].sRatioA;
                }
                dt.Rows.Add(dr);
            }
            gridControl.DataSource = dt;
            bandedGridView.BestFitColumns();
        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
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
        /// Builds the designer layout. The cut-line editor uses a "#0.00%" mask, so its value is a
        /// fraction, and its NullText of 80.00% matches the default limitRatio. The editor's Leave
        /// event is what updates limitRatio. Both views are registered with the grid so the steps
        /// can swap MainView.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(simRatioForm));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar_Manu = new DevExpress.XtraBars.Bar();
            this.barSubItem_export = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem_ToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.ratioCutLineEdit = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barButtonReloadItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPrevItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonNextItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem_Print = new DevExpress.XtraBars.BarButtonItem();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar_Manu});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem_export,
            this.barButtonItem_ToExcel,
            this.barButtonItem_Print,
            this.barButtonPrevItem,
            this.barButtonNextItem,
            this.ratioCutLineEdit,
            this.barButtonReloadItem,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4});
            this.barManager1.MainMenu = this.bar_Manu;
            this.barManager1.MaxItemId = 31;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit});
            // 
            // bar_Manu
            // 
            this.bar_Manu.BarName = "Manu";
            this.bar_Manu.DockCol = 0;
            this.bar_Manu.DockRow = 0;
            this.bar_Manu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar_Manu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem_export),
            new DevExpress.XtraBars.LinkPersistInfo(this.ratioCutLineEdit, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonReloadItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonPrevItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonNextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4)});
            this.bar_Manu.OptionsBar.AllowQuickCustomization = false;
            this.bar_Manu.OptionsBar.AutoPopupMode = DevExpress.XtraBars.BarAutoPopupMode.None;
            this.bar_Manu.OptionsBar.DisableClose = true;
            this.bar_Manu.OptionsBar.DisableCustomization = true;
            this.bar_Manu.OptionsBar.DrawBorder = false;
            this.bar_Manu.OptionsBar.DrawDragBorder = false;
            this.bar_Manu.OptionsBar.MultiLine = true;
            this.bar_Manu.OptionsBar.UseWholeRow = true;
            this.bar_Manu.Text = "Manu";
            // 
            // barSubItem_export
            // 
            this.barSubItem_export.Caption = "Export";
            this.barSubItem_export.Id = 3;
            this.barSubItem_export.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_ToExcel)});
            this.barSubItem_export.Name = "barSubItem_export";
            // 
            // barButtonItem_ToExcel
            // 
            this.barButtonItem_ToExcel.Caption = "To Excel";
            this.barButtonItem_ToExcel.Id = 7;
            this.barButtonItem_ToExcel.Name = "barButtonItem_ToExcel";
            this.barButtonItem_ToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ToExcel_ItemClick);
            // 
            // ratioCutLineEdit
            // 
            this.ratioCutLineEdit.Caption = "유사율 정리 기준";
            this.ratioCutLineEdit.Edit = this.repositoryItemTextEdit;
            this.ratioCutLineEdit.Id = 19;
            this.ratioCutLineEdit.Name = "ratioCutLineEdit";
            this.ratioCutLineEdit.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            toolTipTitleItem1.Text = "유사율 그룹화";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "그룹분배 기준 유사율";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.ratioCutLineEdit.SuperTip = superToolTip1;
            this.ratioCutLineEdit.Width = 60;
            // 
            // repositoryItemTextEdit
            // 
            this.repositoryItemTextEdit.Appearance.Options.UseTextOptions = true;
            this.repositoryItemTextEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositoryItemTextEdit.Mask.EditMask = "#0.00%";
            this.repositoryItemTextEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit.Name = "repositoryItemTextEdit";
            this.repositoryItemTextEdit.NullText = "80.00%";
            this.repositoryItemTextEdit.Leave += new System.EventHandler(this.repositoryItemTextEdit_Leave);
            // 
            // barButtonReloadItem
            // 
            this.barButtonReloadItem.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonReloadItem.Glyph")));
            this.barButtonReloadItem.Id = 26;
            this.barButtonReloadItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonReloadItem.LargeGlyph")));
            this.barButtonReloadItem.Name = "barButtonReloadItem";
            this.barButtonReloadItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonReloadItem_ItemClick);
            // 
            // barButtonPrevItem
            // 
            this.barButtonPrevItem.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonPrevItem.Glyph")));
            this.barButtonPrevItem.Id = 17;
            this.barButtonPrevItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonPrevItem.LargeGlyph")));
            this.barButtonPrevItem.Name = "barButtonPrevItem";
            this.barButtonPrevItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPrevItem_ItemClick);
            // 
            // barButtonNextItem
            // 
            this.barButtonNextItem.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonNextItem.Glyph")));
            this.barButtonNextItem.Id = 18;
            this.barButtonNextItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonNextItem.LargeGlyph")));
            this.barButtonNextItem.Name = "barButtonNextItem";
            this.barButtonNextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonNextItem_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(904, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 491);
            this.barDockControlBottom.Size = new System.Drawing.Size(904, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 467);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(904, 24);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 467);
            // 
            // barButtonItem_Print
            // 
            this.barButtonItem_Print.Caption = "Print";
            this.barButtonItem_Print.Id = 8;
            this.barButtonItem_Print.Name = "barButtonItem_Print";
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 24);
            this.gridControl.MainView = this.gridView;
            this.gridControl.MenuManager = this.barManager1;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(904, 467);
            this.gridControl.TabIndex = 4;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView,
            this.bandedGridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsPrint.AutoWidth = false;
            this.gridView.OptionsView.ColumnAutoWidth = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // bandedGridView
            // 
            this.bandedGridView.GridControl = this.gridControl;
            this.bandedGridView.Name = "bandedGridView";
            this.bandedGridView.OptionsPrint.AutoWidth = false;
            this.bandedGridView.OptionsView.ColumnAutoWidth = false;
            this.bandedGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.bandedGridView.OptionsView.ShowGroupPanel = false;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Step1";
            this.barButtonItem1.Id = 27;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Step2";
            this.barButtonItem2.Id = 28;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Step3";
            this.barButtonItem3.Id = 29;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Step4";
            this.barButtonItem4.Id = 30;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // simRatioForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(904, 491);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "simRatioForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " 품번별 유사율";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).EndInit();
            this.ResumeLayout(false);
        }
	}
}

/*
 * Builds a read-only, tabbed view of sub and assembly man-hour results for several parts, and
 * exports every grid in it to one Excel workbook. The constructor stores the results and the data
 * pool, defines two ID lists, then calls setTabPage while a loading panel is shown. setTabPage
 * first has setColumnResultPage fill the conditions grid and lay out 63 banded summary columns
 * named "0" to "62". For each ResultMhAssy it then adds a tab whose grid subGridViewDataSet fills
 * with per-item standard and result times, and it asks getItemData for one summary row;
 * setDataResultPage binds those rows last. The Excel handler walks the tabs in order and turns
 * each grid into a named sheet.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Utils;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Tool;

namespace WiringSystem.Presentor.Gui
{
    public partial class ManHourResultFormAssy : XtraForm
    {
        /// <summary>
        /// Part results passed to the constructor; setTabPage builds one tab and one summary row
        /// per element, in list order.
        /// </summary>
        IList<ResultMhAssy> mResult;
        /// <summary>
        /// Data pool read by getItemData (part list, shifts, hours) and by setColumnResultPage
        /// (work conditions).
        /// </summary>
        ManHourDataPool mHDP;

        /// <summary>
        /// Running counter used as the field name of each banded result column; setColumnResultPage
        /// resets it to 0 and leaves it at 63 once every column is added.
        /// </summary>
        int NUM_FIELDS = 0;

        /// <summary>
        /// Summary rows, one per part, built in setTabPage and turned into the result grid's rows
        /// by setDataResultPage.
        /// </summary>
        List<resultMain> itemList;
        /// <summary>
        /// IDs whose count-based time is divided by the part's LotCnt in subGridViewDataSet; any
        /// other ID divides by 1.
        /// </summary>
        List<string> LotItemList;
        /// <summary>
        /// IDs whose UseTime is divided by the lot count as well; each entry here is also in
        /// LotItemList, so for these IDs the divisor is LotCnt.
        /// </summary>
        List<string> nonUseTimeList;

        /// <summary>
        /// Builds the whole form once, at construction; no code here rebuilds it, so changes to
        /// result or mhdp made later are not shown.
        /// </summary>
        public ManHourResultFormAssy(IList<ResultMhAssy> result, ManHourDataPool mhdp)
        {
            // Show splashScreen
            if (!(SplashScreenManager.Default is null))
            {
                // Closes a loading panel that is already open, so that only the one shown next is
                // up.
                SplashScreenManager.CloseForm();
            }
            // The panel stays up while setTabPage builds the grids and is closed at the end of the
            // constructor.
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("서브/조립 원수산출");
            SplashScreenManager.Default.SetWaitFormDescription("Data 정리중...");

            // Must come before setTabPage, which writes into xtraTabControl, gridViewVarious and
            // bandedGridViewResult; these exist only after this call.
            InitializeComponent();

            // Both fields must be set before setTabPage runs, since every method it calls reads
            // them.
            mResult = result;
            mHDP = mhdp;
            // Checked with List.Contains, an exact string match, so "ASS_MH_27811" and
            // "ASS_MH_278" are separate entries.
            LotItemList = new List<string>() { "SUB_MH_000", "SUB_MH_001", "SUB_MH_002", "SUB_MH_003", "SUB_MH_004", "SUB_MH_005", "SUB_MH_006", "SUB_MH_007", "SUB_MH_008",
                                               "SUB_MH_020", "SUB_MH_021", "SUB_MH_022", "SUB_MH_023", "SUB_MH_024", "SUB_MH_025", "SUB_MH_026", "SUB_MH_027", "SUB_MH_028", "SUB_MH_029",
                                               "SUB_MH_030", "SUB_MH_031", "SUB_MH_032", "SUB_MH_033", "SUB_MH_034", "SUB_MH_035", "SUB_MH_105",
                                               "ASS_MH_245", "ASS_MH_246", "ASS_MH_247", "ASS_MH_27811", "ASS_MH_27812", "ASS_MH_27813", "ASS_MH_279", "ASS_MH_319", "ASS_MH_320", "ASS_MH_321",
                                               "ASS_MH_33611", "ASS_MH_33612", "ASS_MH_394"};
            nonUseTimeList = new List<string>() { "ASS_MH_245", "ASS_MH_246", "ASS_MH_247", "ASS_MH_279", "ASS_MH_319", "ASS_MH_320", "ASS_MH_321" };
            // Runs all grid building and calculation in one pass.
            setTabPage();
            // Closes the panel only after every tab and grid is built.
            SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Lays out the summary columns, adds one tab per part result with its detail grid,
        /// collects one summary row per part and binds them all at the end.
        /// </summary>
        private void setTabPage()
        {
            // OrderBy is deferred, so the sort runs again each time subGridViewDataSet enumerates
            // it, once per part. With default string ordering "ASS_MH_27811" lands between
            // "ASS_MH_278" and "ASS_MH_279".
            var vSTInfo_Sub = HarnessAppSettings.ManHourManagerDB.Items<STInfo_Sub>().OrderBy(s => s.IDNO);
            var vSTInfo_Assy = HarnessAppSettings.ManHourManagerDB.Items<STInfo_Assy>().OrderBy(s => s.IDNO);

            // Must run before the loop and before setDataResultPage, because that method builds
            // its table columns from the banded columns created here.
            setColumnResultPage();
            // A new list on each call, so a rebuild starts without rows from an earlier one.
            itemList = new List<resultMain>();

            foreach (ResultMhAssy mhResult in mResult)
            {
                // A fresh view per part. AllowCellMerge lets adjacent equal values merge in
                // columns whose AllowMerge setGridColumn leaves at its default (ManageNo and the
                // category columns).
                GridView gridViewSub = new GridView();
                gridViewSub.OptionsView.AllowCellMerge = true;
                gridViewSub.OptionsView.ColumnAutoWidth = false;
                gridViewSub.OptionsView.EnableAppearanceEvenRow = true;
                gridViewSub.OptionsView.ShowGroupPanel = false;
                gridViewSub.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
                gridViewSub.OptionsView.ShowIndicator = false;
                gridViewSub.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
                gridViewSub.OptionsPrint.AutoWidth = false;

                // The control and the view are linked both ways (MainView, ViewCollection,
                // GridControl) so the view renders inside this control.
                GridControl gridControlSub = new GridControl();
                gridControlSub.MainView = gridViewSub;
                gridControlSub.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewSub });
                // Fill docking makes the grid take the whole tab page it is added to below.
                gridControlSub.Dock = DockStyle.Fill;
                gridViewSub.GridControl = gridControlSub;

                // Computes and binds this part's detail rows before the grid is placed on its tab.
                subGridViewDataSet(gridControlSub, gridViewSub, mhResult, vSTInfo_Sub, vSTInfo_Assy);

                XtraTabPage tabPage = new XtraTabPage();
                tabPage.Controls.Add(gridControlSub);
                // Part number and revision joined by a hyphen; the Excel export reuses this text
                // as the sheet name for this grid.
                tabPage.Text = mhResult.PartNumber + "-" + mhResult.RevNumber;
                // Part tabs come after the designer's home tab, so TabPages order is the home tab,
                // then the results in input order.
                xtraTabControl.TabPages.Add(tabPage);

                // Summary values come straight from the result counts, not from the times computed
                // for the detail grid.
                resultMain itemData = getItemData(mhResult);
                itemList.Add(itemData);

                // Sizes columns after the data is bound, so widths fit the values.
                gridViewSub.BestFitColumns();
            }

            // Binds all collected summary rows at once to the banded result grid.
            setDataResultPage(itemList);
        }

        /// <summary>
        /// Finds the part list entry for mh's part number, sums the ResultMH values into process
        /// buckets by ID, and returns a row whose index i feeds the banded column named i.
        /// </summary>
        private resultMain getItemData(ResultMhAssy mh)
        {
            // Fallback used when no part number in the pool matches; the row then carries whatever
            // the default ManHourPartList holds.
            ManHourPartList vMPL = new ManHourPartList();
            foreach (ManHourPartList partItem in mHDP.PartListAssy.partList)
            {
                // Case-sensitive match; break keeps the first entry when the same part number
                // appears more than once.
                if (partItem.PartNumber.Equals(mh.PartNumber))
                {
                    vMPL = partItem;
                    break;
                }
            }

            // One total per process bucket, reset for each part.
            double SUB_MH = 0;
            double ASS_MH_TIMMING = 0;
            double TOTAL_PAIRING = 0;
            double ASS_MH_TAPPING = 0;
            double ASS_MH_INNERCAP_ASSY = 0; 
            double ASS_MH_GMJ = 0;
            double ASS_MH_INNERCAP = 0;
            double ASS_MH_CLIP_COMBINE = 0;
            double ASS_MH_VISION = 0;
            double ASS_MH_UNDERUPPERCAP = 0;
            double ASS_MH_INSPECTION = 0;
            double ASS_MH_PACKING = 0;
            double SUM_MH_TOTAL = 0;

            foreach (var res in mh.ResultMH)
            {
                // Uses Contains, not StartsWith: a key with "SUB_MH" anywhere in it is added to
                // the sub total.
                if(res.Key.Contains("SUB_MH"))
                {
                    SUB_MH += res.Value;
                }
                if(res.Key.Contains("ASS_MH"))
                {
                    // Reads the three characters after the seven-character "ASS_MH_" prefix.
                    // "ASS_MH_27811" gives 278 and "ASS_MH_394" gives 394. A key shorter than ten
                    // characters throws ArgumentOutOfRangeException, and non-digits there throw
                    // FormatException.
                    int seqNo = Convert.ToInt32(res.Key.Substring(7, 3));
                    // Ranges are tested in ascending order, so each branch covers from the
                    // previous bound plus one: 29 to 116 is pairing, 117 to 123 tapping, 124 to
                    // 150 pairing again, and so on.
                    if (seqNo <= 28)
                    {
                        ASS_MH_TIMMING += res.Value;
                    }
                    else if (seqNo <= 116)
                    {
                        TOTAL_PAIRING  += res.Value;
                    }
                    else if (seqNo <= 123)
                    {
                        ASS_MH_TAPPING += res.Value;
                    }
                    else if (seqNo <= 150)
                    {
                        TOTAL_PAIRING += res.Value;
                    }
                    else if (seqNo <= 156)
                    {
                        
                    }
                    else if (seqNo <= 216)
                    {
                        ASS_MH_INNERCAP_ASSY +=res.Value;
                    }
                    else if(seqNo <=244)
                    {
                        ASS_MH_GMJ += res.Value;
                    }
                    else if (seqNo <= 285)
                    {
                        // 245 to 285; this includes the 278 prefix of "ASS_MH_27811" to
                        // "ASS_MH_27813".
                        ASS_MH_INNERCAP += res.Value;
                    }
                    else if (seqNo <= 318)
                    {
                        ASS_MH_CLIP_COMBINE += res.Value;
                    }
                    else if (seqNo <= 342)
                    {
                        ASS_MH_VISION += res.Value;
                    }
                    else if (seqNo <= 355)
                    {
                        // 343 to 355; the next branch, 356 to 370, adds to this same total.
                        ASS_MH_UNDERUPPERCAP += res.Value;
                    }
                    else if (seqNo <= 370)
                    {
                        ASS_MH_UNDERUPPERCAP += res.Value;
                    }
                    else if (seqNo <= 390)
                    {
                        // 371 to 390.
                        ASS_MH_INSPECTION += res.Value;
                    }
                    else
                    {
                        // Anything above 390 lands here, such as 394.
                        ASS_MH_PACKING += res.Value;
                    }
                }
            }
            // Sum of the twelve bucket totals. For example, SUB 10, pairing 20 and packing 5 with
            // every other bucket at 0 gives 35.
            SUM_MH_TOTAL = SUB_MH + ASS_MH_TIMMING + TOTAL_PAIRING + ASS_MH_TAPPING + ASS_MH_INNERCAP_ASSY + ASS_MH_GMJ + ASS_MH_INNERCAP + ASS_MH_CLIP_COMBINE +
                ASS_MH_VISION + ASS_MH_UNDERUPPERCAP + ASS_MH_INSPECTION + ASS_MH_PACKING;

            // Indexes 0 to 62 line up with the banded fields "0" to "62" created in
            // setColumnResultPage. For example, index 16 is the first column in the standard-time
            // band and 29 is its total column.
            resultMain result = new resultMain();
            result.result[00] = vMPL.Project;                                         // 차종
            result.result[01] = vMPL.Item;                      // Item
            result.result[02] = vMPL.PartNumber;        // 품번
            // Numbers are stored as strings, so the result grid shows them in .NET default
            // ToString format, not the n2 mask.
            result.result[03] = vMPL.Circuits.ToString();    // 회로수
            result.result[04] = vMPL.Plan_Y.ToString();     // 년 생산계획
            result.result[05] = vMPL.Plan_M.ToString();     // 월 생산계획
            result.result[06] = vMPL.Plan_D.ToString();     // 일 생산계획
            // Left blank; every index still gets a value so that each of the 63 columns receives a
            // cell.
            result.result[07] = "";                                   // 월 생산능력
            result.result[08] = "";                                   // 일 생산능력
            result.result[09] = "";                       // UPH 산출
            result.result[10] = "";                                   // UPH 조정
            result.result[11] = "";                                   // UPMH
            result.result[12] = "";                                   // MH
            // Index 13 sits under the "반 수" column of the work band, and index 14 under that
            // band's first hours column.
            result.result[13] = mHDP.PartListAssy.ChangeTime.ToString();            // 교대수
            result.result[14] = mHDP.PartListAssy.OfficeHour.ToString();            // 근무시간
            result.result[15] = "";                  // 필요 준직입
            result.result[16] = SUB_MH.ToString();                          // 표준시간(sec) - 서브
            result.result[17] = ASS_MH_TIMMING.ToString();                    // 포선
            result.result[18] = TOTAL_PAIRING.ToString();                       // 조립
            result.result[19] = ASS_MH_TAPPING.ToString();                      // 클립
            result.result[20] = ASS_MH_INNERCAP_ASSY.ToString();                 // 후취1
            result.result[21] = ASS_MH_GMJ.ToString();                          // 클립검출
            result.result[22] = ASS_MH_INNERCAP.ToString();                     // 회로검사
            result.result[23] = ASS_MH_CLIP_COMBINE.ToString();                 // 후취2
            result.result[24] = ASS_MH_VISION.ToString();                          // 비젼/당김검사
            result.result[25] = ASS_MH_UNDERUPPERCAP.ToString();                        // 언더/어퍼커버
            result.result[26] = ASS_MH_INSPECTION.ToString();                   // 구조검사
            result.result[27] = ASS_MH_PACKING.ToString();                      // 포장
            result.result[28] = "";                      // 피더
            result.result[29] = SUM_MH_TOTAL.ToString();                          // 공수합계
            result.result[30] = "";        // 일생산 합계
            // Indexes 31 to 62 cover the staffing and review bands and are all blank here.
            result.result[31] = "";           
            result.result[32] = "";            
            result.result[33] = "";            
            result.result[34] = "";                 
            result.result[35] = "";                   
            result.result[36] = "";                           
            result.result[37] = "";                    
            result.result[38] = "";                 
            result.result[39] = "";               
            result.result[40] = "";             
            result.result[41] = "";                  
            result.result[42] = "";      
            result.result[43] = "";            
            result.result[44] = "";            
            result.result[45] = "";                                    
            result.result[46] = "";                
            result.result[47] = "";                
            result.result[48] = "";                    
            result.result[49] = "";                
            result.result[50] = "";                   
            result.result[51] = "";             
            result.result[52] = "";           
            result.result[53] = "";    
            result.result[54] = "";        
            result.result[55] = "";            
            result.result[56] = "";        
            result.result[57] = "";             
            result.result[58] = "";               
            result.result[59] = "";          
            result.result[60] = "";                  
            result.result[61] = "";           
            result.result[62] = "";
            // The caller adds the row to itemList; setDataResultPage copies each index into the
            // column of the same name.
            return result;
        }

        /// <summary>
        /// Fills the one-row conditions grid, then rebuilds the banded result layout as numbered
        /// fields grouped under nested bands.
        /// </summary>
        private void setColumnResultPage()
        {
            // Clears the view's columns so that binding the new table below creates them from its
            // schema.
            gridViewVarious.Columns.Clear();
            DataTable dt = new DataTable();
            // The hour and shift columns are typed double so the grid treats them as numbers.
            dt.Columns.Add("OfficeDay", typeof(double));
            dt.Columns["OfficeDay"].Caption = "근무일수";

            dt.Columns.Add("OfficeHour", typeof(double));
            dt.Columns["OfficeHour"].Caption = "근무시간";
            dt.Columns.Add("ChangeTime", typeof(double));
            dt.Columns["ChangeTime"].Caption = "교대수";
            dt.Columns.Add("UserLevel");
            dt.Columns["UserLevel"].Caption = "숙련도";
            dt.Columns.Add("Subsidiary");
            dt.Columns["Subsidiary"].Caption = "법인";
            dt.Columns.Add("PlantName");
            dt.Columns["PlantName"].Caption = "공장";
            dt.Columns.Add("NewPlant", typeof(Boolean));
            // NewPlant is a Boolean column, so the grid shows it as a check box, and it is always
            // set to false below.
            dt.Columns["NewPlant"].Caption = "신규공장";

            DataRow dr = dt.NewRow();
            dr["OfficeDay"] = mHDP.PartListAssy.OfficeDay;
            dr["OfficeHour"] = mHDP.PartListAssy.OfficeHour;
            dr["ChangeTime"] = mHDP.PartListAssy.ChangeTime;
            dr["UserLevel"] = mHDP.PartListAssy.UserLevel;
            dr["Subsidiary"] = mHDP.PartListAssy.Subsidiary;
            dr["PlantName"] = mHDP.PartListAssy.PlantName;
            dr["NewPlant"] = false;

            // One row only: the working conditions shared by every part.
            dt.Rows.Add(dr);
            gridControlVarious.DataSource = dt;
            gridViewVarious.BestFitColumns();

            #region Result Page Item
            GridBand Group = new GridBand();
            GridBand parentGroup = new GridBand();

            string[] mCaption = { "" };
            BandedGridColumn[] bGridColumn = {};

            bandedGridViewResult.Columns.Clear();
            // Reset so field names start again at "0" each time the layout is rebuilt.
            NUM_FIELDS = 0;

            // Top-level ITEM band, fields "0" to "12".
            Group = new GridBand
            {
                Caption = "ITEM"
            };
            setGridBandHeader(Group, bandedGridViewResult);
            // The "\n" in captions breaks headers onto two lines, which works because
            // setGridBandColumn turns on header word wrap.
            mCaption = new string[] { "차종", "ITEM", "품번", "회로수", "년\n생산계획", "월\n생산계획", "일\n생산계획", "월\n생산능력", "일\n생산능력", "UPH\n산출", "UPH\n조정", "UP\nMH", "MH" };
            var l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                // AddField uses the counter as the field name, so "차종" is "0" and "MH" is "12".
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = Group;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            // Work-basis band with two child bands: the crew count (field 13) and working hours,
            // calculated and adjusted (fields 14 and 15).
            Group = new GridBand
            {
                Caption = "근무기준"
            };
            setGridBandHeader(Group, bandedGridViewResult);
            parentGroup = new GridBand();
            parentGroup.Caption = "작업반";
            setGridBandHeader(parentGroup, bandedGridViewResult);
            // A band attached as a child is shown stacked under its parent band's header.
            Group.Children.Add(parentGroup);
            mCaption = new string[] { "반 수" };
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = parentGroup;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            parentGroup = new GridBand();
            parentGroup.Caption = "근무시간";
            setGridBandHeader(parentGroup, bandedGridViewResult);
            Group.Children.Add(parentGroup);
            mCaption = new string[] { "산출", "조정" };
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = parentGroup;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            // Fields 16 to 30 in this caption order; getItemData fills 16 to 29, ending with the
            // total at 29.
            Group = new GridBand
            {
                Caption = "표준시간(sec)"
            };
            setGridBandHeader(Group, bandedGridViewResult);
            mCaption = new string[] { "서브", "포선", "조립", "클립", "후취1", "클립\n검출", "회로\n검사", "후취2", "비젼/\n당김검사", "언더/어퍼\n커버체결", "구조\n검사", "포장", "피더", "공수\n합계", "일생산\n합계" };
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = Group;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            // Staffing band, fields 31 to 58: each process has a calculated and an adjusted
            // column.
            Group = new GridBand
            {
                Caption = "표준인원"
            };
            setGridBandHeader(Group, bandedGridViewResult);
            parentGroup = new GridBand();
            parentGroup.Caption = "서브";
            setGridBandHeader(parentGroup, bandedGridViewResult);
            Group.Children.Add(parentGroup);
            mCaption = new string[] { "산출", "조정"};
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = parentGroup;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            parentGroup = new GridBand();
            parentGroup.Caption = "조립";
            setGridBandHeader(parentGroup, bandedGridViewResult);
            Group.Children.Add(parentGroup);

            // Third header level: assembly splits into calculated (fields 33 to 35) and adjusted
            // (field 36).
            GridBand lchildGroup = new GridBand();
            lchildGroup.Caption = "산출";
            setGridBandHeader(lchildGroup, bandedGridViewResult);
            parentGroup.Children.Add(lchildGroup);
            mCaption = new string[] { "포선", "테이핑", "클립"};
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = lchildGroup;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            lchildGroup = new GridBand();
            lchildGroup.Caption = "조정";
            setGridBandHeader(lchildGroup, bandedGridViewResult);
            parentGroup.Children.Add(lchildGroup);
            mCaption = new string[] { "조정" };
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = lchildGroup;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            parentGroup = new GridBand();
            parentGroup.Caption = "후취1";
            setGridBandHeader(parentGroup, bandedGridViewResult);
            Group.Children.Add(parentGroup);
            mCaption = new string[] { "산출", "조정" };
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = parentGroup;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            parentGroup = new GridBand();
            parentGroup.Caption = "클립검출";
            setGridBandHeader(parentGroup, bandedGridViewResult);
            Group.Children.Add(parentGroup);
            mCaption = new string[] { "산출", "조정" };
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = parentGroup;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            parentGroup = new GridBand();
            parentGroup.Caption = "회로검사";
            setGridBandHeader(parentGroup, bandedGridViewResult);
            Group.Children.Add(parentGroup);
            mCaption = new string[] { "산출", "조정" };
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = parentGroup;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            parentGroup = new GridBand();
            parentGroup.Caption = "후취2";
            setGridBandHeader(parentGroup, bandedGridViewResult);
            Group.Children.Add(parentGroup);
            mCaption = new string[] { "산출", "조정" };
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = parentGroup;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            parentGroup = new GridBand();
            parentGroup.Caption = "비젼/\n당김검사";
            setGridBandHeader(parentGroup, bandedGridViewResult);
            Group.Children.Add(parentGroup);
            mCaption = new string[] { "산출", "조정" };
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = parentGroup;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            parentGroup = new GridBand();
            parentGroup.Caption = "언더/어퍼\n커버";
            setGridBandHeader(parentGroup, bandedGridViewResult);
            Group.Children.Add(parentGroup);
            mCaption = new string[] {"산출", "조정"};
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = parentGroup;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            parentGroup = new GridBand();
            parentGroup.Caption = "구조검사";
            setGridBandHeader(parentGroup, bandedGridViewResult);
            Group.Children.Add(parentGroup);
            mCaption = new string[] { "산출", "조정" };
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = parentGroup;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            parentGroup = new GridBand();
            parentGroup.Caption = "포장";
            setGridBandHeader(parentGroup, bandedGridViewResult);
            Group.Children.Add(parentGroup);
            mCaption = new string[] { "산출", "조정" };
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = parentGroup;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            parentGroup = new GridBand();
            parentGroup.Caption = "피더";
            setGridBandHeader(parentGroup, bandedGridViewResult);
            Group.Children.Add(parentGroup);
            mCaption = new string[] { "산출", "조정" };
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = parentGroup;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            // Per-crew headcount: subtotal, adjustment, semi-direct and total, fields 55 to 58.
            parentGroup = new GridBand();
            parentGroup.Caption = "1반인원";
            setGridBandHeader(parentGroup, bandedGridViewResult);
            Group.Children.Add(parentGroup);
            mCaption = new string[] { "산출\n소계", "조정", "준직접", "합계" };
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = parentGroup;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }

            // Review band, fields 59 to 62, which makes 63 columns in all.
            Group = new GridBand
            {
                Caption = "검토결과"
            };
            setGridBandHeader(Group, bandedGridViewResult);
            mCaption = new string[] { "편성율", "총인원", "투자비", "면적" };
            l = mCaption.Length;
            bGridColumn = new BandedGridColumn[l];
            for (var i = 0; i < l; i++)
            {
                bGridColumn[i] = bandedGridViewResult.Columns.AddField(NUM_FIELDS.ToString());
                bGridColumn[i].Caption = mCaption[i];
                bGridColumn[i].OwnerBand = Group;
                setGridBandColumn(bGridColumn[i]);
                NUM_FIELDS += 1;
            }
            #endregion
            gridControlResult.DataSource = dt;
            bandedGridViewResult.BestFitColumns();
        }

        /// <summary>
        /// Builds a DataTable with one column per banded field and one row per summary item, then
        /// binds it to the result grid.
        /// </summary>
        private void setDataResultPage(List<resultMain> itemList)
        {
            DataTable table = new DataTable();
            // Walks the banded columns in creation order, so the table gets columns "0" to "62".
            foreach (var c in this.bandedGridViewResult.Columns)
            {
                GridColumn column = c as GridColumn;
                DataColumn dataColumn = new DataColumn(column.FieldName);
                dataColumn.DataType = column.ColumnType;
                table.Columns.Add(dataColumn);
            }
            foreach (resultMain item in itemList)
            {
                DataRow dataRow = table.NewRow();
                // Each index is written to the column of the same name; an index with no such
                // column makes the DataRow indexer throw ArgumentException.
                for (int i = 0; i < item.result.Count(); i++)
                {
                    dataRow[i.ToString()] = item.result[i];
                }
                table.Rows.Add(dataRow);
            }
            // Replaces any earlier data source, so the grid shows only these summary rows.
            gridControlResult.DataSource = table;
            bandedGridViewResult.BestFitColumns();
        }

        /// <summary>
        /// Computes the detail rows for one part from the sub and assembly standard tables, then
        /// sets up its columns and binds them to that part's grid.
        /// </summary>
        private void subGridViewDataSet(GridControl gridControlSub, GridView gridViewSub, ResultMhAssy MhData, IOrderedEnumerable<STInfo_Sub> mSTInfo_Sub, IOrderedEnumerable<STInfo_Assy> mSTInfo_Assy)
        {
            // Holds sub and assembly items in one list, sub first, so both share one column
            // layout.
            List<STInfo_Assy> vSTInfo_Assy = new List<STInfo_Assy>();
            // The part's user level scales every MOD value.
            double USER_LEVEL = (double)MhData.UserLevel;
            // Fixed factor that turns the level-scaled MOD into StandardTime.
            double constMODAPT = 1.148;
            foreach (STInfo_Sub stInfo in mSTInfo_Sub)
            {
                // IDs missing from ResultMH get count 0, which makes ResultTime 0.
                double Cnt = MhData.ResultMH.ContainsKey(stInfo.IDNO) ? MhData.ResultMH[stInfo.IDNO] : 0;
                double temMOD = stInfo.MOD * USER_LEVEL;
                double temSTANDARD = temMOD * constMODAPT;
                // Lot divisor. If LotCnt is 0 for a listed ID, double division gives Infinity or
                // NaN rather than throwing.
                double tempLOT = (LotItemList.Contains(stInfo.IDNO)) ? MhData.LotCnt : 1;
                double temUSETIME = (nonUseTimeList.Contains(stInfo.IDNO)) ? stInfo.UseTime / tempLOT : stInfo.UseTime;
                // Example: MOD 10, level 1, so standard 11.48; with count 3, divisor 1 and UseTime
                // 2 the result is 3 × 11.48 + 2 = 36.44.
                double temRESULT = (Cnt > 0) ? Cnt * temSTANDARD / tempLOT + temUSETIME : 0;
                // Replaces the formula for this ID: count × UseTime / lot. With count 5, UseTime 3
                // and LotCnt 2 the result is 7.5; UseTime is not divided first because this ID is
                // not in nonUseTimeList.
                if (stInfo.IDNO.Equals("SUB_MH_001"))
                    temRESULT = (Cnt > 0) ? Cnt * temUSETIME / tempLOT : 0;
                // Sub rows are copied into STInfo_Assy objects so they sit in the same list as
                // assembly rows.
                STInfo_Assy dt = new STInfo_Assy()
                {
                    IDNO = stInfo.IDNO,
                    ManageNo = stInfo.ManageNo,
                    CategoryL = stInfo.CategoryL,
                    CategoryM = stInfo.CategoryM,
                    Category2 = stInfo.Category2,
                    Category1 = stInfo.Category1,
                    Unit = stInfo.Unit,
                    ObjUnit = stInfo.ObjUnit,
                    MOD = stInfo.MOD,
                    UseTime = stInfo.UseTime,
                    MODAPTS = temMOD,
                    StandardTime = temSTANDARD,
                    Counts = Cnt,
                    ResultTime = temRESULT
                };
                vSTInfo_Assy.Add(dt);
            }
            foreach (STInfo_Assy stInfo in mSTInfo_Assy)
            {
                double Cnt = MhData.ResultMH.ContainsKey(stInfo.IDNO) ? MhData.ResultMH[stInfo.IDNO] : 0;
                double temMOD = stInfo.MOD * USER_LEVEL;
                double temSTANDARD = temMOD * constMODAPT;
                double tempLOT = (LotItemList.Contains(stInfo.IDNO)) ? MhData.LotCnt : 1;
                double temUSETIME = (nonUseTimeList.Contains(stInfo.IDNO)) ? stInfo.UseTime / tempLOT : stInfo.UseTime;
                // Example for "ASS_MH_245": count 2, MOD 10, level 1, LotCnt 4, UseTime 8 gives 2
                // × 11.48 / 4 + 8 / 4 = 7.74.
                double temRESULT = (Cnt > 0) ? Cnt * temSTANDARD / tempLOT + temUSETIME : 0;

                // The cap to 1 runs after temRESULT is computed. With a raw count of 3, the grid
                // shows 1 in the count column while ResultTime still uses 3.
                if (stInfo.IDNO.Equals("ASS_MH_394") || stInfo.IDNO.Equals("ASS_MH_413") || stInfo.IDNO.Equals("ASS_MH_412"))
                {
                    if (Cnt > 0)
                        Cnt = 1;
                }
                STInfo_Assy dt = new STInfo_Assy()
                {
                    IDNO = stInfo.IDNO,
                    ManageNo = stInfo.ManageNo,
                    CategoryL = stInfo.CategoryL,
                    CategoryM = stInfo.CategoryM,
                    Category2 = stInfo.Category2,
                    Category1 = stInfo.Category1,
                    Unit = stInfo.Unit,
                    ObjUnit = stInfo.ObjUnit,
                    MOD = stInfo.MOD,
                    UseTime = stInfo.UseTime,
                    MODAPTS = temMOD,
                    StandardTime = temSTANDARD,
                    Counts = Cnt,
                    ResultTime = temRESULT
                };
                vSTInfo_Assy.Add(dt);
            }
            #region Sub Tab Page
            // Clears any earlier columns before adding the fixed set below.
            gridViewSub.Columns.Clear();
            // Field names, paired by position with the header captions in the next array; both
            // arrays must keep the same length and order.
            string[] mCaption = { "mId", "IDNO", "ManageNo", "CategoryL", "CategoryM", "Category1", "Category2", "Unit", "ObjUnit", "MOD", "MODAPTS", "UseTime", "StandardTime", "Counts", "ResultTime" };
            string[] mText = { "mId", "IDNO", "관리번호", "대분류", "중분류", "소분류", "구분", "단위", "적용기준", "MODAPTS", "정미시간", "설비시간", "표준시간", "원수", "분석시간" };
            var l = mCaption.Length;
            for (var i = 0; i < l; i++)
            {
                // setGridColumn sets visibility, merging and number format from the field name.
                GridColumn c = gridViewSub.Columns.AddField(mCaption[i]);
                c.Caption = mText[i];
                setGridColumn(c);
            }

            DataTable dt_sub = new DataTable();
            // One table column per view column, in the order just added.
            foreach (var c in gridViewSub.Columns)
            {
                GridColumn column = c as GridColumn;
                DataColumn dataColumn = new DataColumn(column.FieldName);
                dataColumn.DataType = column.ColumnType;
                dt_sub.Columns.Add(dataColumn);
            }
            // Row order is sub items by IDNO, then assembly items by IDNO.
            foreach (STInfo_Assy item in vSTInfo_Assy)
            {
                DataRow dataRow = dt_sub.NewRow();
                dataRow["mId"] = item.Id;
                dataRow["IDNO"] = item.IDNO;
                dataRow["ManageNo"] = item.ManageNo;
                dataRow["CategoryL"] = item.CategoryL;
                dataRow["CategoryM"] = item.CategoryM;
                dataRow["Category1"] = item.Category1;
                dataRow["Category2"] = item.Category2;
                dataRow["Unit"] = item.Unit;
                dataRow["ObjUnit"] = item.ObjUnit;
                dataRow["Counts"] = item.Counts;
                dataRow["MOD"] = item.MOD;
                dataRow["UseTime"] = item.UseTime;
                dataRow["MODAPTS"] = item.MODAPTS;
                dataRow["StandardTime"] = item.StandardTime;
                dataRow["ResultTime"] = item.ResultTime;
                dt_sub.Rows.Add(dataRow);
            }
            gridControlSub.DataSource = dt_sub;
            gridViewSub.BestFitColumns();
            #endregion
        }

        /// <summary>
        /// Makes a detail column read-only with a centered, wrapped header, then adjusts
        /// visibility, merging and format by field name.
        /// </summary>
        private void setGridColumn(GridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            column.OptionsColumn.AllowEdit = false;
            switch (column.FieldName)
            {
                // The two key columns are hidden but kept in the data.
                case "mId":
                    column.Visible = false;
                    break;
                case "IDNO":
                    column.Visible = false;
                    break;
                case "ManageNo":
                    break;
                case "CategoryL":
                    break;
                case "CategoryM":
                    break;
                case "Category1":
                    break;
                case "Category2":
                    // Merging is turned off for these text columns, so repeated values stay in
                    // separate cells.
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "Unit":
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "ObjUnit":
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                // The remaining fields are all numeric (MOD, MODAPTS, UseTime, StandardTime,
                // Counts, ResultTime): right-aligned, shown with two decimals through the "n2"
                // mask editor, and never merged.
                default:
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n2";
                    column.ColumnEdit = this.repositoryItemNumeric;
                    break;
            }
            column.BestFit(); 
        }

        /// <summary>
        /// Gives a band a centered, wrapped header and adds it to the view; every band, nested ones
        /// included, passes through here.
        /// </summary>
        private void setGridBandHeader(GridBand band, BandedGridView bGridView)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            bGridView.Bands.Add(band);
        }

        /// <summary>
        /// Makes a banded summary column visible, read-only and non-editable, with a centered,
        /// wrapped header.
        /// </summary>
        private void setGridBandColumn(BandedGridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.ReadOnly = true;
            switch (column.FieldName)
            {
                case "mId":
                    column.Visible = false;
                    break;
                default:
                    // Values are right-aligned.
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    break;
            }
        }

        /// <summary>
        /// Asks for a file name, then exports the conditions grid, the summary grid and each part's
        /// detail grid as separate sheets of one workbook.
        /// </summary>
        private void barButtonItem_ToExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "Excel files (*.xls)|*.xlsx";
            sf.FileName = "서브조립원수산출.xlsx";
            if (sf.ShowDialog() == DialogResult.OK)
            {
                // Each key is the index of its grid in gridControlList, so each sheet name stays
                // paired with its grid.
                Dictionary<int, string> sheetIdx = new Dictionary<int, string>();
                List<GridControl> gridControlList = new List<GridControl>();
                int countIdx = 0;
                foreach (var tabpage in xtraTabControl.TabPages)
                {
                    XtraTabPage mxtp = tabpage as XtraTabPage;
                    if (mxtp is null) continue;
                    string tabname = mxtp.Text;
                    // The home tab gives two sheets, conditions first and then the summary.
                    if (mxtp == (XtraTabPage)xtraTabPageHome)
                    {

                        gridControlList.Add(gridControlVarious);
                        // Fixed sheet name for the conditions grid.
                        sheetIdx.Add(countIdx, "작업조건");
                        countIdx++;

                        gridControlList.Add(gridControlResult);
                        // The summary sheet takes the home tab's caption.
                        sheetIdx.Add(countIdx, tabname);
                        countIdx++;
                    }
                    else
                    {
                        // A part tab holds the single grid that setTabPage added, so each part
                        // gives one sheet named by its part number and revision.
                        foreach (var ctrl in mxtp.Controls)
                        {
                            GridControl gridctrl = ctrl as GridControl;
                            if (gridctrl is null) continue;
                            gridControlList.Add(gridctrl);
                            sheetIdx.Add(countIdx, tabname);
                            countIdx++;
                        }
                    }
                }
                // Writes only when at least one grid was collected; the home tab always adds two.
                if (!(sheetIdx.Count == 0 || gridControlList.Count == 0))
                {
                    // ExcelUtil receives the chosen path, the index-to-name map and the grids in
                    // tab order; the message box shows once it returns.
                    ExcelUtil.MultipleSheetsExportToExcel(sf.FileName, sheetIdx, gridControlList);
                    XtraMessageBox.Show("저장 완료");
                }
            }
        }
    }
}

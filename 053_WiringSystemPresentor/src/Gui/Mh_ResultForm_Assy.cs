/*
 * Shows the result of an assembly man-hour calculation. The home tab holds the place settings and
 * a banded grid with one row per part, and each MH_Result_Assy gets its own detail tab listing
 * every standard-time entry with its count and computed time. The constructor builds the detail
 * tabs first, which fills rsDic, then defines the summary columns, then fills the summary table.
 * When no times are stored yet, that last step sums the detail times into each part. The edit
 * handlers read the summary grid back into MH_Result_Part objects, pass them through MhHelper,
 * store them in mMain.PartList, redraw and set _isEdition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WiringSystem.Presentor;
using MongoRepository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using WiringSystem.Presentor.ManHour;
using DevExpress.XtraSplashScreen;

namespace WiringSystem.Presentor.Gui
{
    public partial class Mh_ResultForm_Assy : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// One entry per part to analyse. Each entry becomes a detail tab, and the UserLevel of the
        /// first entry is shown on the top condition grid.
        /// </summary>
        private IList<MH_Result_Assy> mResult;
        /// <summary>
        /// Place settings shown in the top grid. LotCount feeds the lot divisor, FormRatio fills
        /// text_Ratio and is written back on save, and the object is passed to every
        /// MhHelper.reCalculateResultForm call.
        /// </summary>
        private MH_Place_Info_Assy mPlace;
        /// <summary>
        /// Holds PartList, which supplies the rows of the summary grid, and PartList_Assy, which
        /// supplies each part's ItemClass. PartList is replaced after each edit and is saved as
        /// part of the whole document.
        /// </summary>
        private MH_Result_Main_Partlist mMain;

        /// <summary>
        /// Maps Project|Item|PartNumber|Plan_D to the detail rows built for that part's tab.
        /// STtimeSet reads it with a key built the same way from an MH_Result_Part, so a lookup
        /// succeeds only when all four parts agree.
        /// </summary>
        Dictionary<string, List<MH_STInfo_Assy>> rsDic;
        /// <summary>
        /// OrderBy is deferred, so each foreach over these two fields enumerates the
        /// Items&lt;T&gt;() source again and sorts it by IDNO.
        /// </summary>
        IOrderedEnumerable<MH_STInfo_Sub> mSTInfo_Sub;
        IOrderedEnumerable<MH_STInfo_Assy> mSTInfo_Assy;

        /// <summary>
        /// IDNOs whose computed time is divided by the lot coefficient instead of being counted per
        /// unit. Membership is tested with List.Contains, so an IDNO must match one of the listed
        /// strings exactly.
        /// </summary>
        List<string> LotItemList; // lot 단위 item
        /// <summary>
        /// IDNOs whose computed time is divided by the wrap coefficient taken from the part's
        /// ItemClass.
        /// </summary>
        List<string> WrapItemList; // 원장 단위 item
        /// <summary>
        /// Band holding the editable GR_sel, GR_add and GR_manual columns. It is kept in a field so
        /// vColumnBtn_Click can show and hide it.
        /// </summary>
        GridBand ModGratio;
        /// <summary>
        /// Set to true after any edit made in this form. It makes FormClosing ask whether to save
        /// and keeps the reset button visible.
        /// </summary>
        private bool _isEdition;

        /// <summary>
        /// Category per part key. Both setDataResultPage and ModGroup_Click rebuild it from
        /// scratch, and each of them uses its own form of the key.
        /// </summary>
        Dictionary<string, int> catDic;

        /// <summary>
        /// Shows a wait form while the tabs and grids are built. Any wait form already open is
        /// closed first, so this form's own wait form is the only one showing while it loads.
        /// </summary>
        public Mh_ResultForm_Assy(IList<MH_Result_Assy> resultMH, MH_Place_Info_Assy placeInfo, MH_Result_Main_Partlist resultMain)
        {
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("서브/조립 원수산출");
            SplashScreenManager.Default.SetWaitFormDescription("Data 정리중...");

            // Must run before the build steps below, because they reach the designer controls such
            // as xtraTabControl and bandedGridViewResult.
            InitializeComponent();
            
            this.mResult = resultMH;
            this.mPlace = placeInfo;
            this.mMain = resultMain;

            _isEdition = false;
            dataResetBtn.Visible = false;
            
            this.catDic = new Dictionary<string, int>();
            this.rsDic = new Dictionary<string, List<MH_STInfo_Assy>>();
            // Both lists of standard-time definitions are set up once here. subGridViewDataSet
            // walks them for every part, with the Sub entries first and the Assy entries second.
            this.mSTInfo_Sub = HarnessAppSettings.ManHourManagerDB.Items<MH_STInfo_Sub>().OrderBy(s => s.IDNO);
            this.mSTInfo_Assy = HarnessAppSettings.ManHourManagerDB.Items<MH_STInfo_Assy>().OrderBy(s => s.IDNO);
            this.LotItemList = new List<string> {"SUB_MH_000","SUB_MH_001","SUB_MH_002","SUB_MH_003","SUB_MH_004","SUB_MH_005","SUB_MH_006","SUB_MH_007","SUB_MH_008","SUB_MH_020","SUB_MH_021","SUB_MH_022","SUB_MH_023","SUB_MH_024","SUB_MH_025","SUB_MH_026","SUB_MH_027","SUB_MH_028","SUB_MH_029","SUB_MH_030","SUB_MH_031","SUB_MH_032","SUB_MH_033","SUB_MH_034","SUB_MH_035","SUB_MH_105","ASS_MH_245","ASS_MH_246","ASS_MH_247","ASS_MH_27811", "ASS_MH_27812","ASS_MH_27813","ASS_MH_279","ASS_MH_319","ASS_MH_320","ASS_MH_321","ASS_MH_33611","ASS_MH_33612"};
            this.WrapItemList = new List<string> { "ASS_MH_394", "ASS_MH_413" };

            // The order of these calls matters. SetPtnTabPage fills rsDic, which setDataResultPage
            // reads when it sums detail times. SetColumnResultPage must run before
            // setDataResultPage, because the data table's columns are copied from the grid columns
            // it creates.
            SetPtnTabPage();
            SetColumnResultPage();
            setDataResultPage();

            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Adds one tab per result, captioned with its PartNumber, and puts a new grid filled by
        /// subGridViewDataSet on it. That call adds to rsDic with Dictionary.Add, so calling this
        /// method twice on the same form would add the same keys again and throw.
        /// </summary>
        private void SetPtnTabPage()
        {
            foreach (var mh in mResult)
            {
                GridView view = new GridView();
                view.OptionsView.AllowCellMerge = true;
                view.OptionsView.ColumnAutoWidth = false;
                view.OptionsView.EnableAppearanceEvenRow = true;
                view.OptionsView.ShowGroupPanel = false;
                view.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
                view.OptionsView.ShowIndicator = false;
                view.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
                // ColumnAutoWidth is set to false a few lines above and to true here. The later
                // value is the one in effect, so the columns are stretched to the width of the
                // tab.
                view.OptionsView.ColumnAutoWidth = true;
                view.OptionsPrint.AutoWidth = true;

                DevExpress.XtraGrid.GridControl gridControlSub = new DevExpress.XtraGrid.GridControl();
                gridControlSub.MainView = view;
                gridControlSub.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { view });
                gridControlSub.Dock = System.Windows.Forms.DockStyle.Fill;
                view.GridControl = gridControlSub;
                // The grid is filled before it is placed on the tab page, and the same call also
                // stores the rows in rsDic.
                subGridViewDataSet(gridControlSub, view, mh);

                DevExpress.XtraTab.XtraTabPage page = new DevExpress.XtraTab.XtraTabPage();
                page.Controls.Add(gridControlSub);
                page.Text = mh.PartNumber;
                xtraTabControl.TabPages.Add(page);
            }
        }

        /// <summary>
        /// Rebuilds both summary grids: the one-row condition grid at the top, and every band and
        /// column of the result view. The existing bands and columns are cleared first, so calling
        /// this again, as the SAP export does, also undoes any visibility changes made since.
        /// </summary>
        private void SetColumnResultPage()
        { 
            // 상단에 정보 설정
            this.gridViewVarious.Columns.Clear();

            // A single row built from mPlace plus the UserLevel of the first result, so mResult
            // must hold at least one entry.
            DataTable table = new DataTable();
            table.Columns.Add("OfficeDay", typeof(double));
            table.Columns["OfficeDay"].Caption = "근무일수";
            table.Columns.Add("OfficeHour", typeof(double));
            table.Columns["OfficeHour"].Caption = "근무시간";
            table.Columns.Add("ChangeTime", typeof(double));
            table.Columns["ChangeTime"].Caption = "교대수";
            table.Columns.Add("UserLevel");
            table.Columns["UserLevel"].Caption = "숙련도";
            table.Columns.Add("Subsidiary");
            table.Columns["Subsidiary"].Caption = "법인";
            table.Columns.Add("PlantName");
            table.Columns["PlantName"].Caption = "공장";
            table.Columns.Add("NewPlant",typeof(bool));
            table.Columns["NewPlant"].Caption = "신규공장";

            DataRow newrow = table.NewRow();
            newrow["OfficeDay"] = mPlace.OfficeDay;
            newrow["OfficeHour"] = mPlace.OfficeHour;
            newrow["ChangeTime"] = mPlace.ChangeTime;
            newrow["UserLevel"] = mResult[0].UserLevel;
            newrow["Subsidiary"] = mPlace.Subsidiary;
            newrow["PlantName"] = mPlace.Name;
            // NewPlant is always shown as false; it is not read from mPlace here.
            newrow["NewPlant"] = false;
            table.Rows.Add(newrow);

            this.gridControlVarious.DataSource = table;
            this.gridViewVarious.BestFitColumns();

            // The format "00.00" pads the value to two integer digits, so 5.5 shows as "05.50".
            // The text is parsed again by GR_Ratio_Btn_Click and SaveMHDataToDB.
            text_Ratio.Text = mPlace.FormRatio.ToString("00.00");

            // 하단 상세결과 표 구성
            GridBand band;
            GridBand childBand;
            string[] columnTitle = { "" };
            BandedGridColumn[] column = { };
            
            this.bandedGridViewResult.Bands.Clear();
            this.bandedGridViewResult.Columns.Clear();

            // The ITEM band is fixed to the left, so the part identity stays visible while the
            // wide time bands scroll.
            band = new GridBand()
            {
                Caption = "ITEM",     
            };
            setGridBandHeader(band, this.bandedGridViewResult);
            band.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;

            // Category is created directly and attached to the band, whereas the other columns in
            // this method are created through Columns.AddField.
            BandedGridColumn col = new BandedGridColumn();
            col.FieldName = "Category";
            col.Caption = "구분";
            col.OwnerBand = band;
            setGridBandColumn(col);

            // Field names and captions pair up by index in every block below, so the two arrays in
            // a block must keep the same length and order.
            columnTitle = new string[] { "차종", "ITEM", "품번", "회로수" };
            string[] columnFldName = new string[] { "Project", "Item", "PartNumber", "CirCnt" };
            int cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++ )
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = band;
                setGridBandColumn(column[i]);
            }

            band = new GridBand()
            {
                Caption = "생산계획",
            };
            setGridBandHeader(band, this.bandedGridViewResult);

            columnTitle = new string[] { "년\n생산계획", "월\n생산계획", "일\n생산계획", "월\n생산능력", "일\n생산능력" };
            columnFldName = new string[] { "Plan_Y", "Plan_M", "Plan_D", "Capa_M", "Capa_D" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = band;
                setGridBandColumn(column[i]);
            }

            band = new GridBand()
            {
                Caption = "UPH",
            };
            setGridBandHeader(band, this.bandedGridViewResult);

            columnTitle = new string[] { "산출", "조정" };
            columnFldName = new string[] { "UPH_Cal", "UPH_Mod" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = band;
                setGridBandColumn(column[i]);
            }

            band = new GridBand()
            {
                Caption = "MH",
            };
            setGridBandHeader(band, this.bandedGridViewResult);

            columnTitle = new string[] { "UP\nMH", "MH" };
            columnFldName = new string[] { "UPMH", "MH" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = band;
                setGridBandColumn(column[i]);
            }

            // This band only groups headers. Its columns hang on the two child bands created
            // below.
            band = new GridBand()
            {
                Caption = "근무기준",
            };
            setGridBandHeader(band, this.bandedGridViewResult);

            // 작업반
            childBand = new GridBand()
            {
                Caption = "작업반",
            };
            setGridBandHeader(childBand, this.bandedGridViewResult);
            band.Children.Add(childBand);

            columnTitle = new string[] { "반 수" };
            columnFldName = new string[] { "GRatio" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = childBand;
                setGridBandColumn(column[i]);
            }
            
            // 근무시간
            childBand = new GridBand()
            {
                Caption = "근무시간",
            };
            setGridBandHeader(childBand, this.bandedGridViewResult);
            band.Children.Add(childBand);

            columnTitle = new string[] { "산출", "조정" };
            columnFldName = new string[] { "WHour_Cal", "WHour_Mod" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = childBand;
                setGridBandColumn(column[i]);
            }

            band = new GridBand()
            {
                Caption = "표준시간(sec)",
            };
            setGridBandHeader(band, this.bandedGridViewResult);

            // Both arrays hold 18 entries. SumAssy, SumTotal and CrimpTime are hidden by
            // setGridBandColumn and are shown only while the SAP export runs.
            columnTitle = new string[] { "가공", "서브", "포선", "조립", "클립", "후취1", "클립\n검출", "회로\n검사", "후취2", "비젼/\n당김검사", "언더/어퍼\n커버체결", "구조\n검사", "포장", "피더", "공수\n합계", "일생산\n합계", "조립소계", "공수합계" };
            columnFldName = new string[] { "CrimpTime", "Subtime", "WireHook", "WireAssy", "WireClip", "WireAfter1", "WireGetClip", "WireCircuit", "WireAfter2", "WireVision", "CoverJoin", "WireStrt", "WireWrap", "Feeder", "TotalMH", "TotalWork", "SumAssy", "SumTotal" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = band;
                setGridBandColumn(column[i]);
            }

            band = new GridBand()
            {
                Caption = "표준인원",
            };
            setGridBandHeader(band, this.bandedGridViewResult);

            // 서브
            childBand = new GridBand()
            {
                Caption = "서브",
            };
            setGridBandHeader(childBand, this.bandedGridViewResult);
            band.Children.Add(childBand);

            columnTitle = new string[] { "산출", "조정"};
            columnFldName = new string[] { "Subtime_Cal", "Subtime_Mod"};
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = childBand;
                setGridBandColumn(column[i]);
            }
            
            // 조립
            childBand = new GridBand()
            {
                Caption = "조립",
            };
            setGridBandHeader(childBand, this.bandedGridViewResult);
            band.Children.Add(childBand);

            // Builds a three-level header: 표준인원, then 조립, then 산출 and 조정 under it. The columns sit
            // on the lowest level.
            GridBand subChildBand = new GridBand()
            {
                Caption = "산출",
            };
            setGridBandHeader(subChildBand, this.bandedGridViewResult);
            childBand.Children.Add(subChildBand);

            columnTitle = new string[] { "포선", "테이핑", "클립" };
            columnFldName = new string[] { "WireHook_Cal", "WireTapping_Cal", "WireClip_Cal" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = subChildBand;
                setGridBandColumn(column[i]);
            }

            subChildBand = new GridBand()
            {
                Caption = "조정",
            };
            setGridBandHeader(subChildBand, this.bandedGridViewResult);
            childBand.Children.Add(subChildBand);
            
            columnTitle = new string[] { "조정" };
            columnFldName = new string[] { "WireAssy_Mod" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = subChildBand;
                setGridBandColumn(column[i]);
            }

            // 후취1
            childBand = new GridBand()
            {
                Caption = "후취1",
            };
            setGridBandHeader(childBand, this.bandedGridViewResult);
            band.Children.Add(childBand);

            columnTitle = new string[] { "산출", "조정" };
            columnFldName = new string[] { "WireAfter1_Cal", "WireAfter1_Mod" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = childBand;
                setGridBandColumn(column[i]);
            }

            // 클립검출
            childBand = new GridBand()
            {
                Caption = "클립검출",
            };
            setGridBandHeader(childBand, this.bandedGridViewResult);
            band.Children.Add(childBand);

            columnTitle = new string[] { "산출", "조정" };
            columnFldName = new string[] { "WireGetClip_Cal", "WireGetClip_Mod" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = childBand;
                setGridBandColumn(column[i]);
            }
            
            // 회로검사
            childBand = new GridBand()
            {
                Caption = "회로검사",
            };
            setGridBandHeader(childBand, this.bandedGridViewResult);
            band.Children.Add(childBand);

            columnTitle = new string[] { "산출", "조정" };
            columnFldName = new string[] { "WireCircuit_Cal", "WireCircuit_Mod" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = childBand;
                setGridBandColumn(column[i]);
            }

            // 후취2
            childBand = new GridBand()
            {
                Caption = "후취2",
            };
            setGridBandHeader(childBand, this.bandedGridViewResult);
            band.Children.Add(childBand);

            columnTitle = new string[] { "산출", "조정" };
            columnFldName = new string[] { "WireAfter2_Cal", "WireAfter2_Mod" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = childBand;
                setGridBandColumn(column[i]);
            }

            // 비저/당김검사
            childBand = new GridBand()
            {
                Caption = "비젼/\n당김검사",
            };
            setGridBandHeader(childBand, this.bandedGridViewResult);
            band.Children.Add(childBand);

            columnTitle = new string[] { "산출", "조정" };
            columnFldName = new string[] { "WireVision_Cal", "WireVision_Mod" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = childBand;
                setGridBandColumn(column[i]);
            }

            // 언더/어퍼커버
            childBand = new GridBand()
            {
                Caption = "언더/어퍼\n커버",
            };
            setGridBandHeader(childBand, this.bandedGridViewResult);
            band.Children.Add(childBand);

            columnTitle = new string[] { "산출", "조정" };
            columnFldName = new string[] { "CoverJoin_Cal", "CoverJoin_Mod" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = childBand;
                setGridBandColumn(column[i]);
            }

            // 구조검사
            childBand = new GridBand()
            {
                Caption = "구조검사",
            };
            setGridBandHeader(childBand, this.bandedGridViewResult);
            band.Children.Add(childBand);

            columnTitle = new string[] { "산출", "조정" };
            columnFldName = new string[] { "WireStrt_Cal", "WireStrt_Mod" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = childBand;
                setGridBandColumn(column[i]);
            }

            // 포장
            childBand = new GridBand()
            {
                Caption = "포장",
            };
            setGridBandHeader(childBand, this.bandedGridViewResult);
            band.Children.Add(childBand);

            columnTitle = new string[] { "산출", "조정" };
            columnFldName = new string[] { "WireWrap_Cal", "WireWrap_Mod" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = childBand;
                setGridBandColumn(column[i]);
            }

            // 피더
            childBand = new GridBand()
            {
                Caption = "피더",
            };
            setGridBandHeader(childBand, this.bandedGridViewResult);
            band.Children.Add(childBand);

            columnTitle = new string[] { "산출", "조정" };
            columnFldName = new string[] { "Feeder_Cal", "Feeder_Mod" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = childBand;
                setGridBandColumn(column[i]);
            }

            // 인원산출
            childBand = new GridBand()
            {
                Caption = "1반인원",
            };
            setGridBandHeader(childBand, this.bandedGridViewResult);
            band.Children.Add(childBand);

            // Four columns under 1반인원. setGridBandColumn makes all four of them merge by Category.
            columnTitle = new string[] { "산출\n소계", "조정", "준직접", "합계" };
            columnFldName = new string[] { "OG_Cal", "OG_Mod","OG_Direct","OG_Total" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = childBand;
                setGridBandColumn(column[i]);
            }
            
            // 검토결과
            band = new GridBand()
            {
                Caption = "검토결과",
            };
            setGridBandHeader(band, this.bandedGridViewResult);
            // Fixed to the right so the review results stay in view next to the fixed ITEM band on
            // the left.
            band.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;

            columnTitle = new string[] { "편성율", "총인원", "투자비", "면적" };
            columnFldName = new string[] { "CR_Ratio", "CR_Man", "CR_Cost", "CR_Space" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                // Each of these columns gets a Sum summary in the footer with two decimals. For
                // example, CR_Man values of 3.0, 2.5 and 4.0 show 9.50 in the footer.
                column[i].Summary.Add(DevExpress.Data.SummaryItemType.Sum, columnFldName[i], "{0:n2}");
                column[i].OwnerBand = band;                
                setGridBandColumn(column[i]);
            }

            // 합반
            ModGratio = new GridBand()
            {
                Caption = "합반"
                , Name = "ModGratio"
            };
            setGridBandHeader(ModGratio, this.bandedGridViewResult);
            ModGratio.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            ModGratio.Visible = false;

            columnTitle = new string[] { "합반", "정수화", "수기" };
            columnFldName = new string[] { "GR_sel", "GR_add", "GR_manual" };
            cnt = columnTitle.Length;
            column = new BandedGridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                column[i] = this.bandedGridViewResult.Columns.AddField(columnFldName[i]);
                column[i].Caption = columnTitle[i];
                column[i].OwnerBand = ModGratio;
                setGridBandColumn(column[i]);
            }

            this.bandedGridViewResult.BestFitColumns();
        }

        /// <summary>
        /// Builds a new DataTable whose columns mirror the result view's columns, adds one row per
        /// mMain.PartList entry and binds it to the grid. Columns that get no value below, such as
        /// the GR_ fields, SumAssy and SumTotal, start empty on every rebuild, so anything typed
        /// into them is lost at the next redraw. The check on PartList[0] requires the list to hold
        /// at least one part.
        /// </summary>
        private void setDataResultPage()
        {
            DataTable table = new DataTable();
            // catDic is replaced on every redraw and then filled again by the row loop below.
            catDic = new Dictionary<string, int>();

            foreach (var col in this.bandedGridViewResult.Columns)
            {
                GridColumn c = col as GridColumn;
                DataColumn newCol = new DataColumn(c.FieldName);
                // The column type comes from the grid column, so the schema of the table follows
                // whatever SetColumnResultPage defined.
                newCol.DataType = c.ColumnType;

                table.Columns.Add(newCol);
            }

            // Standard times are rebuilt from the per-part detail tabs only when the first part
            // still has no standard time at all. This is taken as a sign that the list has never been filled
            // in. A list that was already saved, with non-zero times, is shown as it is.
            if (mMain.PartList[0].TotalMH == 0.0)
            {
                // Only the parts whose total time is still 0 get summed. A part that already has
                // times keeps them, so running this again does not add the same detail rows twice.
                foreach (MH_Result_Part mhPart in mMain.PartList)
                {
                    if (mhPart.TotalMH == 0.0)
                    {
                        // Uses the same key form as subGridViewDataSet, with the full PartNumber,
                        // so that STtimeSet finds this part's detail rows in rsDic.
                        string key = mhPart.Project + "|" + mhPart.Item + "|" + mhPart.PartNumber + "|" + mhPart.Plan_D.ToString();
                        STtimeSet(key, mhPart);
                    }
                }
                // Runs after the per-part times are filled and passes the whole list.
                // double.MaxValue is given where GR_Ratio_Btn_Click passes the ratio typed into
                // text_Ratio.
                MhHelper.SumAndDictribute(mMain.PartList);
                MhHelper.reCalculateResultForm(mMain.PartList, mPlace, double.MaxValue);
            }
            
            // Each part becomes one row, in PartList order. That order decides which rows are
            // adjacent when CellMerge compares them.
            foreach (MH_Result_Part mhPart in mMain.PartList)
            {
                DataRow row = table.NewRow();

                row["Category"] = mhPart.Category;
                row["Project"] = mhPart.Project;
                row["Item"] = mhPart.Item;
                row["PartNumber"] = mhPart.PartNumber;
                row["CirCnt"] = mhPart.CirCnt;
                row["Plan_Y"] = mhPart.Plan_Y;
                row["Plan_M"] = mhPart.Plan_M;
                row["Plan_D"] = mhPart.Plan_D;
                row["Capa_M"] = mhPart.Capa_M;
                row["Capa_D"] = mhPart.Capa_D;
                row["UPH_Cal"] = mhPart.UPH_Cal;
                row["UPH_Mod"] = mhPart.UPH_Mod;
                row["UPMH"] = mhPart.UPMH;
                row["MH"] = mhPart.MH;
                row["WHour_Cal"] = mhPart.WHour_Cal;
                row["WHour_Mod"] = mhPart.WHour_Mod;
                row["GRatio"] = mhPart.GRatio;
                row["CrimpTime"] = mhPart.CrimpTime;
                row["Subtime"] = mhPart.Subtime;
                row["WireHook"] = mhPart.WireHook;
                row["WireAssy"] = mhPart.WireAssy;
                row["WireClip"] = mhPart.WireClip;
                row["WireAfter1"] = mhPart.WireAfter1;
                row["WireGetClip"] = mhPart.WireGetClip;
                row["WireCircuit"] = mhPart.WireCircuit;
                row["WireAfter2"] = mhPart.WireAfter2;
                row["WireVision"] = mhPart.WireVision;
                row["CoverJoin"] = mhPart.CoverJoin;
                row["WireStrt"] = mhPart.WireStrt;
                row["WireWrap"] = mhPart.WireWrap;
                row["Feeder"] = mhPart.Feeder;
                row["TotalMH"] = mhPart.TotalMH;
                row["TotalWork"] = mhPart.TotalWork;
                row["Subtime_Cal"] = mhPart.Subtime_Cal;
                row["Subtime_Mod"] = mhPart.Subtime_Mod;
                row["WireHook_Cal"] = mhPart.WireHook_Cal;
                row["WireTapping_Cal"] = mhPart.WireTapping_Cal;
                row["WireClip_Cal"] = mhPart.WireClip_Cal;
                row["WireAssy_Mod"] = mhPart.WireAssy_Mod;
                row["WireAfter1_Cal"] = mhPart.WireAfter1_Cal;
                row["WireAfter1_Mod"] = mhPart.WireAfter1_Mod;
                row["WireGetClip_Cal"] = mhPart.WireGetClip_Cal;
                row["WireGetClip_Mod"] = mhPart.WireGetClip_Mod;
                row["WireCircuit_Cal"] = mhPart.WireCircuit_Cal;
                row["WireCircuit_Mod"] = mhPart.WireCircuit_Mod;
                row["WireAfter2_Cal"] = mhPart.WireAfter2_Cal;
                row["WireAfter2_Mod"] = mhPart.WireAfter2_Mod;
                row["WireVision_Cal"] = mhPart.WireVision_Cal;
                row["WireVision_Mod"] = mhPart.WireVision_Mod;
                row["CoverJoin_Cal"] = mhPart.CoverJoin_Cal;
                row["CoverJoin_Mod"] = mhPart.CoverJoin_Mod;
                row["WireStrt_Cal"] = mhPart.WireStrt_Cal;
                row["WireStrt_Mod"] = mhPart.WireStrt_Mod;
                row["WireWrap_Cal"] = mhPart.WireWrap_Cal;
                row["WireWrap_Mod"] = mhPart.WireWrap_Mod;
                row["Feeder_Cal"] = mhPart.Feeder_Cal;
                row["Feeder_Mod"] = mhPart.Feeder_Mod;
                row["OG_Cal"] = mhPart.OG_Cal;
                row["OG_Mod"] = mhPart.OG_Mod;
                row["OG_Direct"] = mhPart.OG_Direct;
                row["OG_Total"] = mhPart.OG_Total;
                row["CR_Ratio"] = mhPart.CR_Ratio;
                row["CR_Man"] = mhPart.CR_Man;
                row["CR_Cost"] = mhPart.CR_Cost;
                row["CR_Space"] = mhPart.CR_Space;
              

                // Unlike the other keys in this form, this one keeps only the text after the last
                // '-' of PartNumber. For example, "AB-123-45" gives "45", and a PartNumber with no
                // '-' is kept whole.
                string key = mhPart.Project + "|" + mhPart.Item + "|" + mhPart.PartNumber.Split('-').Last() + "|" + mhPart.Plan_D.ToString();

                // The first part with a given key wins, so later duplicates do not change the
                // stored Category.
                if (!this.catDic.ContainsKey(key)) { this.catDic.Add(key, mhPart.Category); }

                table.Rows.Add(row);
            }

            this.gridControlResult.DataSource = table;
            this.bandedGridViewResult.BestFitColumns();
        }

        /// <summary>
        /// Adds each detail row's ResultTime to the part field chosen by GetFldName, then sets
        /// TotalMH to the sum of the twelve process fields. It adds to the current values instead
        /// of replacing them, which is why setDataResultPage calls it only for parts whose TotalMH
        /// is 0. The key must exist in rsDic, or the indexer throws KeyNotFoundException.
        /// </summary>
        private void STtimeSet(string stKey, MH_Result_Part mhPart)
        {
            List<MH_STInfo_Assy> stList = rsDic[stKey];

            foreach (MH_STInfo_Assy st in stList)
            {
                // A row whose GetFldName result matches no case, the empty string included, adds
                // nothing to the part.
                switch (GetFldName(st.IDNO))
                {
                    case "서브":
                        mhPart.Subtime += st.ResultTime;
                        break;
                    case "포선":
                        mhPart.WireHook += st.ResultTime;
                        break;
                    case "조립":
                        mhPart.WireAssy += st.ResultTime;
                        break;
                    case "클립":
                        mhPart.WireClip += st.ResultTime;
                        break;
                    case "후취1":
                        mhPart.WireAfter1 += st.ResultTime;
                        break;
                    case "클립검출":
                        mhPart.WireGetClip += st.ResultTime;
                        break;
                    case "회로검사":
                        mhPart.WireCircuit += st.ResultTime;
                        break;
                    case "후취2":
                        mhPart.WireAfter2 += st.ResultTime;
                        break;
                    case "비전/당김검사":
                        mhPart.WireVision += st.ResultTime;
                        break;
                    case "언더/어퍼커버체결":
                        mhPart.CoverJoin += st.ResultTime;
                        break;
                    case "구조검사":
                        mhPart.WireStrt += st.ResultTime;
                        break;
                    case "포장":
                        mhPart.WireWrap += st.ResultTime;
                        break;
                }
            }

            // Feeder and CrimpTime are left out of this total. For example, Subtime 12.0, WireHook
            // 30.5 and WireWrap 4.5, with every other term 0, give a TotalMH of 47.0.
            mhPart.TotalMH = mhPart.Subtime
                           + mhPart.WireHook
                           + mhPart.WireAssy
                           + mhPart.WireClip
                           + mhPart.WireAfter1
                           + mhPart.WireGetClip
                           + mhPart.WireCircuit
                           + mhPart.WireAfter2
                           + mhPart.WireVision
                           + mhPart.CoverJoin
                           + mhPart.WireStrt
                           + mhPart.WireWrap;
        }

        /// <summary>
        /// Maps a standard-time IDNO to the label that STtimeSet switches on. Any IDNO containing
        /// "SUB_MH" counts as 서브 without a lookup. For other IDNOs, the CategoryL of the matching
        /// mSTInfo_Assy entry is used with its spaces removed, so "클립 체결" matches "클립체결". Several
        /// categories share one label. Categories that are not listed, and the three listed without
        /// an assignment, return the empty string.
        /// </summary>
        private string GetFldName(string iDNO)
        {
            if (iDNO.Contains("SUB_MH"))
            {
                return "서브";
            }

            // First throws InvalidOperationException when no entry has this IDNO, so every IDNO
            // reaching this line must exist in mSTInfo_Assy.
            MH_STInfo_Assy st = mSTInfo_Assy.First(a => a.IDNO == iDNO);
            if (st == null) { return ""; }

            string category = st.CategoryL.Replace(" ", "");
            string fldName = "";
            switch(category)
            {
                case "포선":
                    fldName = "포선";
                    break;
                case "조립":
                    fldName = "조립";
                    break;
                case "클립체결":
                    fldName = "클립";
                    break;
                case "후취1":
                    fldName = "후취1";
                    break;
                case "클립검출":
                    fldName = "클립검출";
                    break;
                case "회로검사":
                // These three categories all add to WireCircuit. The same pattern groups three
                // categories under 비전/당김검사 and three under 구조검사.
                case "회로/구조검사(소물류)":
                case "회로/기밀구조검사일체형":
                    fldName = "회로검사";
                    break;
                case "후취2":
                    fldName = "후취2";
                    break;
                case "비젼검사":
                case "비젼/릴레이일체형검사":
                case "당김검사":
                    fldName = "비전/당김검사";
                    break;
                case "U/HBOX커버체결":
                    fldName = "언더/어퍼커버체결";
                    break;
                case "구조검사":
                case "릴레이기능검사":
                case "COVER이종방지":
                    fldName = "구조검사";
                    break;
                case "포장":
                    fldName = "포장";
                    break;
                // These categories are named but leave fldName empty, so their times stay out of
                // every part total.
                case "습식DCT수지주입":
                    break;
                case "절연저항검사":
                    break;
                case "크린벤치":
                    break;
            }

            return fldName;
        }

        /// <summary>
        /// Builds the detail rows for one part: every Sub entry first, then every Assy entry, each
        /// with its count from MhData.MH_Result and its computed time. The rows are shown read-only
        /// in gridControlSub and stored in rsDic under Project|Item|PartNumber|Plan_D, where
        /// STtimeSet later sums them into the summary grid.
        /// </summary>
        private void subGridViewDataSet(DevExpress.XtraGrid.GridControl gridControlSub, DevExpress.XtraGrid.Views.Grid.GridView gridViewSub, MH_Result_Assy MhData)
        {
            List<MH_STInfo_Assy> stInfo = new List<MH_STInfo_Assy>();
            double userLevel = MhData.UserLevel;
            // Applied only to the MOD term of the standard time; MODAPTS is computed without it.
            double mPlusD = 1.148;            

            // The ItemClass of the matching main part decides both divisors below. When there is
            // no match, the defaults are used.
            MH_PartList_Assy mainPartInfo = mMain.PartList_Assy.FirstOrDefault(w=>w.PartNumber == MhData.PartNumber);
            // ItemClass 대물류, or no matching part, gives 2; 중물류 gives 3; 소물류 gives 20; any other
            // class gives 100.
            int wrapCoef = (mainPartInfo == null) ? 2 : (mainPartInfo.ItemClass == "대물류") ?  2 : 
                           (mainPartInfo.ItemClass == "중물류") ? 3 : 
                           (mainPartInfo.ItemClass == "소물류") ? 20 : 100;

            foreach (var sub in this.mSTInfo_Sub)
            {
                // IDNOs missing from MH_Result count as 0, so their ResultTime is 0 whatever the
                // divisor is.
                double count = MhData.MH_Result.ContainsKey(sub.IDNO) ? MhData.MH_Result[sub.IDNO] : 0.0;

                // Example: MOD 10, userLevel 1.0 and UseTime 2 give MODAPTS 10 * 1.0 + 2 = 12, and
                // standardTime 10 * 1.0 * 1.148 + 2 = 13.48.
                double MODAPTS      = (sub.MOD * userLevel) + sub.UseTime;
                double standardTime = (sub.MOD * userLevel * mPlusD) + sub.UseTime;

                // Parts of class 대물류 or 중물류 use a fixed 50. Other classes and unmatched parts use
                // mPlace.LotCount.
                double lotCoef = (mainPartInfo == null) ? mPlace.LotCount : (mainPartInfo.ItemClass == "대물류" || mainPartInfo.ItemClass == "중물류") ? 50
                               : mPlace.LotCount;
                // Guards the division below. A LotCount of 0 becomes 1, so lot items are then
                // counted per unit.
                if (lotCoef == 0.0) lotCoef = 1.0;

                // Lot items are divided by lotCoef, wrap items by wrapCoef, and all other entries
                // by 1. Example: count 4 and standardTime 13.48 on a lot item with lotCoef 50 give
                // 4 * 13.48 / 50 = 1.0784.
                double divCoef = LotItemList.Contains(sub.IDNO) ? lotCoef
                               : WrapItemList.Contains(sub.IDNO) ? wrapCoef : 1;

                double resultTime = count * standardTime / divCoef;
                
                // Sub definitions are copied into MH_STInfo_Assy objects so both kinds share one
                // list, one grid and one rsDic entry.
                MH_STInfo_Assy newSub = new MH_STInfo_Assy
                {
                    IDNO = sub.IDNO,
                    ManageNo = sub.ManageNo,
                    CategoryL = sub.CategoryL,
                    CategoryM = sub.CategoryM,
                    Category2 = sub.Category2,
                    Category1 = sub.Category1,
                    Unit = sub.Unit,
                    ObjUnit = sub.ObjUnit,
                    
                    MOD = sub.MOD,
                    UseTime = sub.UseTime,
                    MODAPTS = MODAPTS,
                    StandardTime = standardTime,
                    Counts = count,
                    ResultTime = resultTime
                };

                stInfo.Add(newSub);
            }

            // Uses the same formulas as the Sub loop, applied to the Assy definitions.
            foreach (var ass in this.mSTInfo_Assy)
            {
                double count = MhData.MH_Result.ContainsKey(ass.IDNO) ? MhData.MH_Result[ass.IDNO] : 0.0;

                double MODAPTS      = (ass.MOD * userLevel) + ass.UseTime;
                double standardTime = (ass.MOD * userLevel * mPlusD) + ass.UseTime;

                double lotCoef = (mainPartInfo == null) ? mPlace.LotCount : (mainPartInfo.ItemClass == "대물류" || mainPartInfo.ItemClass == "중물류") ? 50
                               : mPlace.LotCount;
                if (lotCoef == 0.0) lotCoef = 1.0;

                // Example for a wrap item: count 3 and standardTime 20 on a 소물류 part give 3 * 20 /
                // 20 = 3.0.
                double divCoef = LotItemList.Contains(ass.IDNO) ? lotCoef
                               : WrapItemList.Contains(ass.IDNO) ? wrapCoef : 1;

                double resultTime = count * standardTime / divCoef;                

                // For these three IDNOs, any positive count is shown as 1. ResultTime was already
                // computed from the original count above, so only the Counts column changes. This
                // indexer reads MH_Result without ContainsKey, so these IDNOs must be present in
                // it.
                if ((ass.IDNO.Equals("ASS_MH_394") || ass.IDNO.Equals("ASS_MH_413")) || ass.IDNO.Equals("ASS_MH_412"))
                {
                    if (MhData.MH_Result[ass.IDNO] > 0.0)
                    {
                        count = 1.0;
                    }
                }

                MH_STInfo_Assy newAss = new MH_STInfo_Assy
                {
                    IDNO = ass.IDNO,
                    ManageNo = ass.ManageNo,
                    CategoryL = ass.CategoryL,
                    CategoryM = ass.CategoryM,
                    Category2 = ass.Category2,
                    Category1 = ass.Category1,
                    Unit = ass.Unit,
                    ObjUnit = ass.ObjUnit,

                    MOD = ass.MOD,
                    UseTime = ass.UseTime,
                    MODAPTS = MODAPTS,
                    StandardTime = standardTime,
                    Counts = count,
                    ResultTime = resultTime
                };

                stInfo.Add(newAss);
            }

            gridViewSub.Columns.Clear();
            // The two arrays pair up by index, with 15 entries each. The MOD field is captioned
            // MODAPTS, and the MODAPTS field is captioned 정미시간.
            string[] columnFldName = { "mId", "IDNO", "ManageNo", "CategoryL", "CategoryM", "Category1", "Category2", "Unit", "ObjUnit", "MOD", "MODAPTS", "UseTime", "StandardTime", "Counts", "ResultTime" };
            string[] columnTitle = { "mId", "IDNO", "관리번호", "대분류", "중분류", "소분류", "구분", "단위", "적용기준", "MODAPTS", "정미시간", "설비시간", "표준시간", "원수", "분석시간" };

            int cnt = columnFldName.Length;
            DevExpress.XtraGrid.Columns.GridColumn[] col = new DevExpress.XtraGrid.Columns.GridColumn[cnt];

            for (int i = 0; i < cnt; i++)
            {
                col[i] = gridViewSub.Columns.AddField(columnFldName[i]);
                col[i].Caption = columnTitle[i];
                setGridColumn(col[i]);
            }

            // The table schema is copied from the grid columns just created, so the row fields
            // assigned below must match those field names.
            DataTable table = new DataTable();

            foreach (var c in gridViewSub.Columns)
            {
                GridColumn gCol = c as GridColumn;
                DataColumn newCol = new DataColumn(gCol.FieldName);
                newCol.DataType = gCol.ColumnType;
                table.Columns.Add(newCol);
            }

            foreach (var subAss in stInfo)
            {
                DataRow row = table.NewRow();

                row["mId"] = subAss.Id;
                row["IDNO"] = subAss.IDNO;
                row["ManageNo"] = subAss.ManageNo;
                row["CategoryL"] = subAss.CategoryL;
                row["CategoryM"] = subAss.CategoryM;
                row["Category1"] = subAss.Category1;
                row["Category2"] = subAss.Category2;
                row["Unit"] = subAss.Unit;
                row["ObjUnit"] = subAss.ObjUnit;

                row["Counts"] = subAss.Counts;
                row["MOD"] = subAss.MOD;
                row["UseTime"] = subAss.UseTime;
                row["MODAPTS"] = subAss.MODAPTS;
                row["StandardTime"] = subAss.StandardTime;
                row["ResultTime"] = subAss.ResultTime;

                table.Rows.Add(row);
            }

            gridControlSub.DataSource = table;
            gridViewSub.BestFitColumns();

            // Uses the full PartNumber; setDataResultPage builds the same key when it calls
            // STtimeSet. Dictionary.Add throws if two results produce the same key.
            string key = MhData.Project + "|" + MhData.Item + "|" + MhData.PartNumber + "|" + MhData.Plan_D.ToString();

            rsDic.Add(key, stInfo);
        }

        /// <summary>
        /// Formats one detail-grid column: read-only, with a centered, wrapping header and centered
        /// cells. mId and IDNO are hidden. ManageNo and the category columns keep the view's cell
        /// merging, so a repeated value in adjacent rows shows as one cell.
        /// </summary>
        private void setGridColumn(GridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;

            //셀 정렬
            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            column.OptionsColumn.AllowEdit = false;

            switch (column.FieldName)
            {
                case "mId":
                    column.Visible = false;
                    break;
                case "IDNO":
                    column.Visible = false;
                    break;
                case "ManageNo":
                case "CategoryL":
                case "CategoryM":
                case "Category1":
                    break;
                case "Category2":
                case "Unit":
                case "ObjUnit":
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    break;
                // Every field not named above gets the n1 format. In the detail grid these are the
                // six numeric columns, so 1.0784 shows as 1.1.
                default:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.DisplayFormat.FormatType = FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n1";
                    break;
            }
        }

        /// <summary>
        /// Every band passes through here, child bands included, and is added to the view's Bands
        /// collection. Callers then add child bands to a parent's Children.
        /// </summary>
        private void setGridBandHeader(GridBand band, BandedGridView bGridView)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;

            bGridView.Bands.Add(band);
        }

        /// <summary>
        /// Sets the defaults for every summary column: right-aligned, not merged and read-only. The
        /// switch then loosens or tightens these settings per field.
        /// </summary>
        private void setGridBandColumn(BandedGridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;

            //셀 정렬
            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.ReadOnly = true;

            switch (column.FieldName)
            {
                case "mId":
                    column.Visible = false;
                    break;
                // Only Category and the columns under the merge case below merge, and
                // bandedGridViewResult_CellMerge decides their merging from Category alone.
                case "Category":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.Fixed = FixedStyle.Left;
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                    break;
                case "Project":
                case "Item":
                case "PartNumber":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.Fixed = FixedStyle.Left;
                    break;
                case "Subtime_Mod":
                case "WireAssy_Mod":
                case "WireAfter1_Mod":
                case "WireGetClip_Mod":
                case "WireCircuit_Mod":
                case "WireAfter2_Mod":
                case "WireVision_Mod":
                case "CoverJoin_Mod":
                case "WireStrt_Mod":
                case "WireWrap_Mod":
                case "Feeder_Mod":
                case "OG_Mod":
                case "OG_Direct":
                case "OG_Total" :
                case "CR_Ratio":
                case "CR_Man":
                case "CR_Cost":
                case "CR_Space":
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                    column.DisplayFormat.FormatType = FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n1";
                    break;
                // The only cells a user can type into. ModGroup_Click reads them back from the
                // bound table.
                case "GR_sel":
                case "GR_add":
                case "GR_manual":
                    column.DisplayFormat.FormatType = FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n1";                    
                    column.OptionsColumn.AllowEdit = true;
                    column.OptionsColumn.ReadOnly = false;
                    break;
                // Hidden by default. barButtonItem_ToSAP_ItemClick shows them and fills their
                // values just before it exports.
                case "SumAssy":
                case "SumTotal":
                case "CrimpTime":
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.DisplayFormat.FormatType = FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n1";
                    column.Visible = false;
                    break;
                default :
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.DisplayFormat.FormatType = FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n1";
                    break;
            }
        }

        /// <summary>
        /// Asks to save only after an edit has been made. Choosing Cancel skips saving but does not
        /// stop the form from closing, since e.Cancel is never set.
        /// </summary>
        private void Mh_ResultForm_Assy_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_isEdition) return;
            DialogResult d = XtraMessageBox.Show("원수 데이터를 저장하시겠습니까?", "데이터 저장", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (d != System.Windows.Forms.DialogResult.OK) return;

            SaveMHDataToDB();
        }
        /// <summary>
        /// Reads the current grid back into mMain.PartList, so the values shown on screen are the
        /// ones stored. It then updates the main document, and updates the place document with the
        /// ratio typed into text_Ratio.
        /// </summary>
        private void SaveMHDataToDB()
        {
            mMain.PartList = getDataResultPage();

            string mConnectionString = HarnessAppSettings.ManHourManagerAddress;
            var repoMain = new MongoRepository.MongoRepository<MH_Result_Main_Partlist>(mConnectionString);
            repoMain.Update(mMain);

            mPlace.FormRatio = Convert.ToDouble(text_Ratio.Text);
            var repoPlace = new MongoRepository.MongoRepository<MH_Place_Info_Assy>(mConnectionString);
            repoPlace.Update(mPlace);

            XtraMessageBox.Show("저장완료");
        }

        /// <summary>
        /// Orders by Category, then by the Project|Item|PartNumber|Plan_D text, so parts of one
        /// group end up next to each other. For example, a part in category 1 sorts before one in
        /// category 2. Within one category, key "A|..." comes before "B|...".
        /// </summary>
        private int ResultSort(MH_Result_Part x, MH_Result_Part y)
        {
            if (x.Category == y.Category)
            {
                string keyX = x.Project + "|" + x.Item + "|" + x.PartNumber + "|" + x.Plan_D.ToString();
                string keyY = y.Project + "|" + y.Item + "|" + y.PartNumber + "|" + y.Plan_D.ToString();

                return keyX.CompareTo(keyY);
            }
            else
            {
                return x.Category.CompareTo(y.Category);
            }
        }

        /// <summary>
        /// Replaces the grid's default value comparison. Two adjacent cells in a mergeable column
        /// merge exactly when their rows share a Category, even if the cell values differ. Setting
        /// Handled makes the grid use this decision.
        /// </summary>
        private void bandedGridViewResult_CellMerge(object sender, DevExpress.XtraGrid.Views.Grid.CellMergeEventArgs e)
        {
            BandedGridView view = sender as BandedGridView;

            DataRow row1 = view.GetDataRow(e.RowHandle1);
            DataRow row2 = view.GetDataRow(e.RowHandle2);
            string categoryX = row1["Category"].ToString();
            string categoryY = row2["Category"].ToString();
            e.Merge = categoryX.Equals(categoryY);
            e.Handled = true;
        }

        private List<MH_Result_Part> getDataResultPage()
        {
            List<MH_Result_Part> newPartList = new List<MH_Result_Part>();
            DataTable table = this.gridControlResult.DataSource as DataTable;

            foreach (var row in table.Rows)
            {
                DataRow r = row as DataRow;

                MH_Result_Part newPart = new MH_Result_Part
                {
                    Category = Convert.ToInt32(r["Category"]),
                    Project = r["Project"].ToString(),
                    Item = r["Item"].ToString(),
                    PartNumber = r["PartNumber"].ToString(),
                    CirCnt = Convert.ToInt32(r["CirCnt"]),
                    Plan_Y = Convert.ToInt32(r["Plan_Y"]),
                    Plan_M = Convert.ToInt32(r["Plan_M"]),
                    Plan_D = Convert.ToInt32(r["Plan_D"]),
                    Capa_M = Convert.ToInt32(r["Capa_M"]),
                    Capa_D = Convert.ToInt32(r["Capa_D"]),
                    UPH_Cal = Convert.ToDouble(r["UPH_Cal"]),
                    UPH_Mod = Convert.ToDouble(r["UPH_Mod"]),
                    UPMH = Convert.ToDouble(r["UPMH"]),
                    MH = Convert.ToDouble(r["MH"]),
                    WHour_Cal = Convert.ToDouble(r["WHour_Cal"]),
                    WHour_Mod = Convert.ToDouble(r["WHour_Mod"]),
                    GRatio = Convert.ToDouble(r["GRatio"]),
                    CrimpTime = Convert.ToDouble(r["CrimpTime"]),
                    Subtime = Convert.ToDouble(r["Subtime"]),
                    WireHook = Convert.ToDouble(r["WireHook"]),
                    WireAssy = Convert.ToDouble(r["WireAssy"]),
                    WireClip = Convert.ToDouble(r["WireClip"]),
                    WireAfter1 = Convert.ToDouble(r["WireAfter1"]),
                    WireGetClip = Convert.ToDouble(r["WireGetClip"]),
                    WireCircuit = Convert.ToDouble(r["WireCircuit"]),
                    WireAfter2 = Convert.ToDouble(r["WireAfter2"]),
                    WireVision = Convert.ToDouble(r["WireVision"]),
                    CoverJoin = Convert.ToDouble(r["CoverJoin"]),
                    WireStrt = Convert.ToDouble(r["WireStrt"]),
                    WireWrap = Convert.ToDouble(r["WireWrap"]),
                    Feeder = Convert.ToDouble(r["Feeder"]),
                    TotalMH = Convert.ToDouble(r["TotalMH"]),
                    TotalWork = Convert.ToDouble(r["TotalWork"]),
                    Subtime_Cal = Convert.ToDouble(r["Subtime_Cal"]),
                    Subtime_Mod = Convert.ToDouble(r["Subtime_Mod"]),
                    WireHook_Cal = Convert.ToDouble(r["WireHook_Cal"]),
                    WireTapping_Cal = Convert.ToDouble(r["WireTapping_Cal"]),
                    WireClip_Cal = Convert.ToDouble(r["WireClip_Cal"]),
                    WireAssy_Mod = Convert.ToDouble(r["WireAssy_Mod"]),
                    WireAfter1_Cal = Convert.ToDouble(r["WireAfter1_Cal"]),
                    WireAfter1_Mod = Convert.ToDouble(r["WireAfter1_Mod"]),
                    WireGetClip_Cal = Convert.ToDouble(r["WireGetClip_Cal"]),
                    WireGetClip_Mod = Convert.ToDouble(r["WireGetClip_Mod"]),
                    WireCircuit_Cal = Convert.ToDouble(r["WireCircuit_Cal"]),
                    WireCircuit_Mod = Convert.ToDouble(r["WireCircuit_Mod"]),
                    WireAfter2_Cal = Convert.ToDouble(r["WireAfter2_Cal"]),
                    WireAfter2_Mod = Convert.ToDouble(r["WireAfter2_Mod"]),
                    WireVision_Cal = Convert.ToDouble(r["WireVision_Cal"]),
                    WireVision_Mod = Convert.ToDouble(r["WireVision_Mod"]),
                    CoverJoin_Cal = Convert.ToDouble(r["CoverJoin_Cal"]),
                    CoverJoin_Mod = Convert.ToDouble(r["CoverJoin_Mod"]),
                    WireStrt_Cal = Convert.ToDouble(r["WireStrt_Cal"]),
                    WireStrt_Mod = Convert.ToDouble(r["WireStrt_Mod"]),
                    WireWrap_Cal = Convert.ToDouble(r["WireWrap_Cal"]),
                    WireWrap_Mod = Convert.ToDouble(r["WireWrap_Mod"]),
                    Feeder_Cal = Convert.ToDouble(r["Feeder_Cal"]),
                    Feeder_Mod = Convert.ToDouble(r["Feeder_Mod"]),
                    OG_Cal = Convert.ToDouble(r["OG_Cal"]),
                    OG_Mod = Convert.ToDouble(r["OG_Mod"]),
                    OG_Direct = Convert.ToDouble(r["OG_Direct"]),
                    OG_Total = Convert.ToDouble(r["OG_Total"]),
                    CR_Ratio = Convert.ToDouble(r["CR_Ratio"]),
                    CR_Man = Convert.ToDouble(r["CR_Man"]),
                    CR_Cost = Convert.ToDouble(r["CR_Cost"]),
                    CR_Space = Convert.ToDouble(r["CR_Space"])
                };

                newPartList.Add(newPart);
            }

            return newPartList;
        }

        /// <summary>
        /// Opens the standard-time edit dialog over mResult. On OK, it adds the dialog's
        /// per-category values to each part's times, recomputes the totals, runs the MhHelper steps
        /// and redraws. The values are added to what the grid already shows, so applying the dialog
        /// twice adds them twice.
        /// </summary>
        private void editStTime_Click(object sender, EventArgs e)
        {
            Mh_EditStimeForm editForm = new Mh_EditStimeForm(mResult);
            editForm.ShowDialog();
            if (editForm.DialogResult != System.Windows.Forms.DialogResult.OK) return;

            List<MH_Result_Assy> newStTime = editForm._stTime;

            List<MH_Result_Part> editPartList = getDataResultPage();
            // Sorted so that parts of one Category are adjacent before SumAndDictribute runs.
            editPartList.Sort(ResultSort);

            DataTable table = this.gridControlResult.DataSource as DataTable;

            foreach (MH_Result_Part part in editPartList)
            {
                // Matches on Project, Item and PartNumber only; Plan_D is not compared. First
                // throws when no edited result matches a row.
                MH_Result_Assy catSt = newStTime.First(r=>r.Project == part.Project && r.Item == part.Item && r.PartNumber == part.PartNumber);
                double sumTotalMH = 0.0;

                // Keys "16" to "28" are read in order into the thirteen process fields, from
                // Subtime to Feeder. Each of these keys must exist in MH_Result.
                part.Subtime += catSt.MH_Result["16"];              sumTotalMH += part.Subtime;
                part.WireHook += catSt.MH_Result["17"];             sumTotalMH += part.WireHook;
                part.WireAssy += catSt.MH_Result["18"];             sumTotalMH += part.WireAssy;
                part.WireClip += catSt.MH_Result["19"];             sumTotalMH += part.WireClip;
                part.WireAfter1 += catSt.MH_Result["20"];           sumTotalMH += part.WireAfter1;
                part.WireGetClip += catSt.MH_Result["21"];          sumTotalMH += part.WireGetClip;
                part.WireCircuit += catSt.MH_Result["22"];          sumTotalMH += part.WireCircuit;
                part.WireAfter2 += catSt.MH_Result["23"];           sumTotalMH += part.WireAfter2;
                part.WireVision += catSt.MH_Result["24"];           sumTotalMH += part.WireVision;
                part.CoverJoin += catSt.MH_Result["25"];            sumTotalMH += part.CoverJoin;
                part.WireStrt += catSt.MH_Result["26"];             sumTotalMH += part.WireStrt;
                part.WireWrap += catSt.MH_Result["27"];             sumTotalMH += part.WireWrap;
                part.Feeder += catSt.MH_Result["28"];               sumTotalMH += part.Feeder;

                // Unlike STtimeSet, this total includes Feeder, and TotalWork gets the same value.
                // For example, Subtime 10 and Feeder 5, with the rest 0, give a TotalMH and
                // TotalWork of 15.
                part.TotalMH = sumTotalMH;
                part.TotalWork = sumTotalMH;
            }
            this.bandedGridViewResult.BestFitColumns();

            MhHelper.SumAndDictribute(editPartList);

            MhHelper.reCalculateResultForm(editPartList, mPlace, double.MaxValue);
            // The edited list replaces PartList before the redraw, because setDataResultPage reads
            // mMain.PartList.
            mMain.PartList = editPartList;
            setDataResultPage();

            _isEdition = true;
            dataResetBtn.Visible = true;
        }

        /// <summary>
        /// Exports every grid to one Excel file, one sheet per grid. The home tab contributes the
        /// condition grid and the result grid, and each detail tab contributes its own grid.
        /// gridTitle maps the running index i to a sheet title, so titles and ctrlList entries line
        /// up by position.
        /// </summary>
        private void barButtonItem_ToExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<GridColumn> hideCol = new List<GridColumn>();

            SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = "Excel files (*.xls)|*.xlsx", FileName = "서브조립원수산출.xlsx" };
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Dictionary<int, string> gridTitle = new Dictionary<int, string>();
                List<DevExpress.XtraGrid.GridControl> ctrlList = new List<DevExpress.XtraGrid.GridControl>();
                int i = 0;

                // TabPage Loop
                foreach (var tab in this.xtraTabControl.TabPages)
                {
                    DevExpress.XtraTab.XtraTabPage page = tab as DevExpress.XtraTab.XtraTabPage;
                    if (page == null) { continue; }

                    string titlename = page.Text;

                    // Example with two detail tabs: sheets 0 and 1 come from the home tab, and
                    // sheets 2 and 3 come from the detail tabs, each titled with its PartNumber.
                    if (page == this.xtraTabPageHome)
                    {
                        ctrlList.Add(this.gridControlVarious);
                        gridTitle.Add(i, "작업조건");
                        i++;

                        ctrlList.Add(this.gridControlResult);
                        gridTitle.Add(i, titlename);
                        i++;
                    }
                    else
                    {
                        foreach (var ctrl in page.Controls)
                        {
                            DevExpress.XtraGrid.GridControl gridControlSub = ctrl as DevExpress.XtraGrid.GridControl;
                            if (gridControlSub == null) { continue; }

                            DevExpress.XtraGrid.Views.Grid.GridView gridViewSub = gridControlSub.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                            foreach (var c in gridViewSub.Columns)
                            {
                                DevExpress.XtraGrid.Columns.GridColumn column = c as GridColumn;
                                // IDNO is hidden in the detail grids. It is shown for the export
                                // and remembered in hideCol so it can be hidden again afterwards.
                                if (column.FieldName == "IDNO")
                                {
                                    column.Visible = true;
                                    hideCol.Add(column);
                                }
                            }

                            ctrlList.Add(gridControlSub);
                            gridTitle.Add(i, titlename);
                            i++;
                        }
                    }
                }


                if (gridTitle.Count != 0 && ctrlList.Count != 0)
                {
                    WiringSystem.Presentor.Tool.ExcelUtil.MultipleSheetsExportToExcel(saveFileDialog.FileName, gridTitle, ctrlList);
                    XtraMessageBox.Show("저장 완료");
                }

                // Runs after the export, and is skipped when the dialog is cancelled, since
                // nothing was changed in that case.
                foreach (GridColumn c in hideCol)
                {
                    c.Visible = false;
                }
            }
        }

        /// <summary>
        /// Exports the condition grid and a trimmed copy of the result grid, then sends per-part
        /// totals through PostgreSQLProcessor and rebuilds the result page.
        /// </summary>
        private void barButtonItem_ToSAP_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<GridColumn> hideCol = new List<GridColumn>();

            SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = "Excel files (*.xls)|*.xlsx", FileName = "SAP산출용4M.xlsx" };
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Dictionary<int, string> gridTitle = new Dictionary<int, string>();
                List<DevExpress.XtraGrid.GridControl> ctrlList = new List<DevExpress.XtraGrid.GridControl>();

                ctrlList.Add(this.gridControlVarious);
                gridTitle.Add(0, "작업조건");

                // Only the ITEM and 표준시간(sec) bands stay visible for the export; all other
                // top-level bands are hidden.
                foreach (GridBand band in this.bandedGridViewResult.Bands)
                {
                    if (band.Caption != "ITEM" && band.Caption != "표준시간(sec)")
                        band.Visible = false;
                }

                // Swaps the totals for the export: SumAssy, SumTotal and CrimpTime are shown, and
                // TotalMH and TotalWork are hidden.
                foreach (GridColumn col in this.bandedGridViewResult.Columns)
                {
                    switch (col.FieldName)
                    {
                        case "SumAssy":
                        case "SumTotal":
                        case "CrimpTime":
                            col.Visible = true;
                            break;
                        case "TotalMH":
                        case "TotalWork":
                            col.Visible = false;
                            break;
                    }
                }

                DataTable dt = this.gridControlResult.DataSource as DataTable;
                foreach (var row in dt.Rows)
                {
                    DataRow dr = row as DataRow;

                    double crimp = Convert.ToDouble(dr["CrimpTime"]);
                    // SumAssy is the sum of the thirteen process times, Feeder included, and
                    // SumTotal adds CrimpTime to it. For example, process times summing to 120.0
                    // with CrimpTime 35.5 give SumAssy 120.0 and SumTotal 155.5.
                    double subtime = Convert.ToDouble(dr["Subtime"])
                                   + Convert.ToDouble(dr["WireHook"])
                                   + Convert.ToDouble(dr["WireAssy"])
                                   + Convert.ToDouble(dr["WireClip"])
                                   + Convert.ToDouble(dr["WireAfter1"])
                                   + Convert.ToDouble(dr["WireGetClip"])
                                   + Convert.ToDouble(dr["WireCircuit"])
                                   + Convert.ToDouble(dr["WireAfter2"])
                                   + Convert.ToDouble(dr["WireVision"])
                                   + Convert.ToDouble(dr["CoverJoin"])
                                   + Convert.ToDouble(dr["WireStrt"])
                                   + Convert.ToDouble(dr["WireWrap"])
                                   + Convert.ToDouble(dr["Feeder"]);

                    // Written into the bound table, so the exported sheet shows these sums.
                    dr["SumAssy"] = subtime;
                    dr["SumTotal"] = subtime + crimp;
                }

                ctrlList.Add(this.gridControlResult);
                gridTitle.Add(1, "표준시간");                

                WiringSystem.Presentor.Tool.ExcelUtil.MultipleSheetsExportToExcel(saveFileDialog.FileName, gridTitle, ctrlList);

                // getDataResultPage does not read SumAssy or SumTotal, so the same sums are
                // computed again on the objects. TotalMH gets the process sum, and TotalWork gets
                // that sum plus CrimpTime.
                List<MH_Result_Part> finalResult = getDataResultPage();
                foreach (MH_Result_Part result in finalResult)
                {
                    double crimp = result.CrimpTime;
                    double subtime = result.Subtime 
                                   + result.WireHook
                                   + result.WireAssy
                                   + result.WireClip
                                   + result.WireAfter1
                                   + result.WireGetClip
                                   + result.WireCircuit
                                   + result.WireAfter2
                                   + result.WireVision
                                   + result.CoverJoin
                                   + result.WireStrt
                                   + result.WireWrap
                                   + result.Feeder;

                    result.TotalMH = subtime;
                    result.TotalWork = subtime + crimp;
                }

                // finalResult is handed only to this call. mMain.PartList stays as it was, and the
                // rebuild below draws from it.
                PostgreSQLProcessor.postgreSQL_StandardTime(finalResult);

                if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null)
                    DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

                SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
                SplashScreenManager.Default.SetWaitFormCaption("서브/조립 원수산출");
                SplashScreenManager.Default.SetWaitFormDescription("페이지 정리중...");

                // Rebuilding the columns restores the bands and columns hidden for the export.
                // Rebuilding the data clears the SumAssy and SumTotal cells again.
                SetColumnResultPage();
                setDataResultPage();

                DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
                XtraMessageBox.Show("저장 완료");
            }
        }

        /// <summary>
        /// Toggles the 합반 band and its apply button together. While they are hidden, a click shows
        /// both and sets the caption to "&lt;"; the next click hides both and sets "&gt;".
        /// </summary>
        private void vColumnBtn_Click(object sender, EventArgs e)
        {
            bool isVisible = this.ModGratio.Visible;

            vColumnBtn.Text = isVisible ? ">" : "<";
            ModGroupBtn.Visible = !isVisible;
            this.ModGratio.Visible = !isVisible;
        }

        /// <summary>
        /// Discards in-memory edits by reloading both documents by their Id, then redraws and
        /// clears the edit flag. If the reloaded first part has a TotalMH of 0, setDataResultPage
        /// sums the detail times from rsDic again.
        /// </summary>
        private void dataReset_Click(object sender, EventArgs e)
        {
            DialogResult d = XtraMessageBox.Show("원수 데이터를 다시 불러오겠습니까?", "데이터 초기화", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (d != System.Windows.Forms.DialogResult.OK) return;

            string id = mMain.Id;
            string mConnectionString = HarnessAppSettings.ManHourManagerAddress;
            var repoMain = new MongoRepository.MongoRepository<MH_Result_Main_Partlist>(mConnectionString);
            this.mMain = repoMain.GetById(id);
            // mMain is replaced before the redraw, because setDataResultPage reads mMain.PartList.
            setDataResultPage();

            id = mPlace.Id;
            var repoPlace = new MongoRepository.MongoRepository<MH_Place_Info_Assy>(mConnectionString);
            this.mPlace = repoPlace.GetById(id);
            text_Ratio.Text = mPlace.FormRatio.ToString("00.00");

            XtraMessageBox.Show("데이터 초기화 완료");

            _isEdition = false;
            dataResetBtn.Visible = false;
        }

        /// <summary>
        /// Applies the group settings typed into the 합반 columns. GR_sel gives a new Category,
        /// GR_manual replaces GRatio and GR_add multiplies it. It stops when one group number has
        /// different GR_add values; otherwise the parts are regrouped, sorted, passed through
        /// MhHelper and redrawn.
        /// </summary>
        private void ModGroup_Click(object sender, EventArgs e)
        {
            this.catDic = new Dictionary<string, int>();
            Dictionary<string, double> modDic = new Dictionary<string, double>();
            Dictionary<string, double> addDic = new Dictionary<string, double>();
            DataTable table = this.gridControlResult.DataSource as DataTable;

            Dictionary<int, List<double>> check = new Dictionary<int, List<double>>();

            foreach (var row in table.Rows)
            {
                DataRow r = row as DataRow;
                string project = r["Project"].ToString();
                string item = r["Item"].ToString();
                string part = r["PartNumber"].ToString();
                string plan_D = r["Plan_D"].ToString();

                // Empty cells count as 0, and a cat of 0 leaves the part's Category unchanged.
                int cat = string.IsNullOrEmpty(r["GR_sel"].ToString()) ? 0 : Convert.ToInt32(r["GR_sel"].ToString());
                double add = string.IsNullOrEmpty(r["GR_add"].ToString()) ? 0.0 : Convert.ToDouble(r["GR_add"].ToString());
                double manual = string.IsNullOrEmpty(r["GR_manual"].ToString()) ? 0.0 : Convert.ToDouble(r["GR_manual"].ToString());

                // Uses the full PartNumber, matching the keys built from getDataResultPage objects
                // further down.
                string key = project + "|" + item + "|" + part + "|" + plan_D;
                
                if (cat > 0)
                {
                    if (!this.catDic.ContainsKey(key))
                    {
                        this.catDic.Add(key, cat);
                    }

                    if (!check.ContainsKey(cat)) check.Add(cat, new List<double>());

                    // Collects the distinct GR_add values per group, 0 included, for the check
                    // below. For example, two rows with GR_sel 1 and GR_add values 2 and 3 give
                    // check[1] = {2, 3}.
                    if (!check[cat].Contains(add)) check[cat].Add(add);
                }

                // Only a positive GR_add is stored as a multiplier; a blank or 0 leaves GRatio
                // unscaled.
                if (add > 0.0)
                {
                    if (!modDic.ContainsKey(key))
                    {
                        modDic.Add(key, add);
                    }
                }

                if (manual > 0.0)
                {
                    if (!addDic.ContainsKey(key))
                    {
                        addDic.Add(key, manual);
                    }
                }
            }

            // Any group with more than one distinct value stops the whole operation with a
            // message, before anything is changed.
            foreach (var ctg in check)
            {
                if (ctg.Value.Count > 1) 
                {
                    XtraMessageBox.Show("[" + ctg.Key + "] 합반의 정수화 값이 상이합니다.");
                    return;
                }
            }

            List<MH_Result_Part> mhResultPartList = getDataResultPage();            
            foreach (var part in mhResultPartList)
            {
                string key = part.Project + "|" + part.Item + "|" + part.PartNumber + "|" + part.Plan_D.ToString();
                if (catDic.ContainsKey(key))
                    part.Category = catDic[key];
            }
            // Sorted by the new categories, so SumAndDictribute receives each group as a run of
            // adjacent parts.
            mhResultPartList.Sort(ResultSort);

            MhHelper.SumAndDictribute(mhResultPartList);
            foreach (var part in mhResultPartList)
            {
                string key = part.Project + "|" + part.Item + "|" + part.PartNumber + "|" + part.Plan_D.ToString();
                // Category and GRatio are set on the list as it stands after SumAndDictribute. For
                // example, GR_manual 1.5 with GR_add 2 gives GRatio 1.5 * 2 = 3.0, and GR_add 2
                // alone doubles the current GRatio.
                if (catDic.ContainsKey(key))
                    part.Category = catDic[key];
                if (addDic.ContainsKey(key))
                    part.GRatio = addDic[key];
                if (modDic.ContainsKey(key))
                    part.GRatio = part.GRatio * modDic[key];
            }            
                        
            // Recalculates with double.MaxValue, as the other edit paths do, and then stores the
            // list as the new PartList.
            MhHelper.reCalculateResultForm(mhResultPartList, mPlace, double.MaxValue);
            mMain.PartList = mhResultPartList;
            setDataResultPage();

            _isEdition = true;
            dataResetBtn.Visible = true;
        }

        /// <summary>
        /// Saves immediately, without the confirmation that FormClosing shows.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveMHDataToDB();
        }

        /// <summary>
        /// Recalculates using the ratio typed into text_Ratio in place of double.MaxValue.
        /// mPlace.FormRatio itself is updated only by SaveMHDataToDB.
        /// </summary>
        private void GR_Ratio_Btn_Click(object sender, EventArgs e)
        {
            double formRatio = Convert.ToDouble(text_Ratio.Text);

            List<MH_Result_Part> mhResultPartList = getDataResultPage();
            MhHelper.reCalculateResultForm(mhResultPartList, mPlace, formRatio);
            mMain.PartList = mhResultPartList;
            setDataResultPage();

            _isEdition = true;
            dataResetBtn.Visible = true;
        }
    }
}

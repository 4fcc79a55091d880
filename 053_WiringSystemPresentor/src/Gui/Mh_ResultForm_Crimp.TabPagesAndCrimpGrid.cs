/*
 * Builds one tab per crimp man-hour result on the form's tab control, each holding a banded grid
 * whose columns are laid out first and whose rows are then filled from a DataTable. SetMHTabPage
 * walks mResult and configures a fresh BandedGridView and GridControl for each entry. It then
 * calls CrimpGridViewColumnSet to lay out the ITEM band, the process columns from
 * CreateBandedColumn and the SUBLIST band, and after that CrimpGridViewDataSet to bind the data.
 * The DataTable takes its shape from the grid's own columns, so column setup has to run before
 * binding. Each row joins one circuit's values with the matching record from subListMap, looked up
 * by the full part number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Utils;
// using Lemonade.ErrorHandler; (no file declares this namespace)
using WiringSystem.Model;
// using WiringSystem.ViewModel; (no file declares this namespace)
// using WiringSystem.Presentor.Utility; (no file declares this namespace)
// using WiringSystem.Presentor.Combination; (no file declares this namespace)
using DevExpress.XtraGrid.Columns;
using WiringSystem.Presentor.Bom;


namespace WiringSystem.Presentor.Gui
{
    public partial class Mh_ResultForm_Crimp : DevExpress.XtraEditors.XtraForm
    {
        #region Calculation Util
        /// <summary>
        /// Multiplies unit by 3600 divided by uph; for unit 2 and uph 120 this gives 2 * 30 = 60.
        /// </summary>
        private double nTime(double unit, double uph)
        {
            // A uph of zero returns 0 instead of dividing, since a double divided by zero yields
            // infinity rather than throwing.
            if (uph == 0) return 0;
            else return unit * (3600.0 / uph);
        }
        #endregion

        #region General User Interface
       
        /// <summary>
        /// Appends one tab page per entry of mResult to xtraTabControl, in enumeration order; it
        /// never removes existing pages, so a second call adds a second set of tabs alongside the
        /// first.
        /// </summary>
        private void SetMHTabPage()
        {

            foreach (MH_Result_Crimp dicMh in mResult)
            {
                // Every result gets its own view and grid control, so no view state is shared
                // between tabs.
                BandedGridView gridViewCrimp = new BandedGridView();

                // Set Look
                gridViewCrimp.OptionsView.AllowCellMerge = true;
                // With AllowCellMerge on, adjacent rows holding equal values in a column, such as
                // the Model and Item repeated on every circuit row, are drawn as one merged cell.
                gridViewCrimp.OptionsView.AllowHtmlDrawHeaders = true;
                // Turning off ColumnAutoWidth keeps each column at its own width instead of
                // squeezing all the process and SUBLIST columns into the visible area; the view
                // scrolls horizontally instead.
                gridViewCrimp.OptionsView.ColumnAutoWidth = false;
                gridViewCrimp.OptionsView.EnableAppearanceEvenRow = true;
                gridViewCrimp.OptionsView.ShowGroupPanel = false;
                gridViewCrimp.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
                gridViewCrimp.OptionsView.ShowIndicator = false;
                gridViewCrimp.OptionsView.ShowFooter = true;
                gridViewCrimp.OptionsView.ShowVerticalLines = DefaultBoolean.False;
                // Print AutoWidth off makes printed output keep the on-screen column widths rather
                // than shrinking them to the page width.
                gridViewCrimp.OptionsPrint.AutoWidth = false;
                

                // Every tab's view is wired to the same BandedGridView_CustomDrawCell handler, so
                // any per-grid logic there has to go through the event's sender.
                gridViewCrimp.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(BandedGridView_CustomDrawCell);

                // Create New TabPage
                GridControl gridControl = new GridControl();
                // MainView, ViewCollection and the view's GridControl property are all set so the
                // control and the view refer to each other before columns and data are added.
                gridControl.MainView = gridViewCrimp;
                gridControl.ViewCollection.AddRange(new BaseView[] { gridViewCrimp });
                // Fill docking makes the grid take up the whole tab page.
                gridControl.Dock = DockStyle.Fill;
                gridViewCrimp.GridControl = gridControl;

                // Column 추가
                CrimpGridViewColumnSet(gridViewCrimp);

                // Data Binding
                DevExpress.XtraTab.XtraTabPage tabMhSeat = new DevExpress.XtraTab.XtraTabPage();
                tabMhSeat.Controls.Add(gridControl);

                // Strips the Excel extension for the tab caption: "ABC_12345-sub.xlsx" becomes
                // "ABC_12345-sub". ".xlsx" is removed first because removing ".xls" first would
                // leave a stray "x".
                tabMhSeat.Text = dicMh.PartNumber.Replace(".xlsx", "").Replace(".xls", "");

                xtraTabControl.TabPages.Add(tabMhSeat);

                // Binding must follow column setup, because CrimpGridViewDataSet builds its
                // DataTable from gridViewCrimp.Columns; with no columns, every dr[...] assignment
                // in it would throw.
                CrimpGridViewDataSet(gridControl, gridViewCrimp, dicMh);
                // Best-fit runs after binding so that widths are measured against the loaded rows
                // rather than empty columns.
                gridViewCrimp.BestFitColumns();
            }
        }
        /// <summary>
        /// Fills a new DataTable with one row per circuit of mh, combining header fields, process
        /// values from UPH_info and the matching sublist record, then makes that table the grid's
        /// data source.
        /// </summary>
        private void CrimpGridViewDataSet(GridControl gridControl, BandedGridView gridViewCrimp, MH_Result_Crimp mh)
        {
            DataTable dt = new DataTable();
            // SetColumn 과 순서를 일치시킬 것
            foreach (var item in gridViewCrimp.Columns)
            {
                // Each grid column becomes a DataColumn with the same FieldName and ColumnType, so
                // the grid binds to the table by name; the cast expects every column of the view
                // to be a BandedGridColumn.
                BandedGridColumn col = item as BandedGridColumn;
                DataColumn dtColumn = new DataColumn(col.FieldName);
                dtColumn.DataType = col.ColumnType;
                dt.Columns.Add(dtColumn);
            }

            // One DataRow per entry of mh.ResultMH, in the dictionary's enumeration order; an
            // empty ResultMH still binds a table that has all the columns but no rows.
            foreach (KeyValuePair<string, UPH_info> CirResultMH in mh.ResultMH)
            {
                UPH_info uph = CirResultMH.Value;
                // Keeps the text after the last underscore, upper-cases it and drops "-SUB.XLS":
                // "ABC_12345-sub.xls" gives "12345". Because of the upper-casing, the replace
                // matches any letter case.
                string pn = mh.PartNumber.Split('_').Last().ToUpper().Replace("-SUB.XLS", "");
                DataRow dr = dt.NewRow();

                // Model, Item, part number and the three plan figures are repeated on every
                // circuit row, which is what lets cell merging show them as single cells.
                dr["Model"] = mh.Project;
                dr["Item"] = mh.Item;
                dr["PartNumber"] = pn;

                dr["Plan_Y"] = mh.Plan_Y;
                dr["Plan_M"] = mh.Plan_M;
                dr["Plan_D"] = mh.Plan_D;

                // The dictionary key is the circuit number; it is also what the sublist lookup
                // below matches against cir_no.
                dr["Circuit"] = CirResultMH.Key;

                // Every name written here must exist as a FieldName created by CreateBandedColumn;
                // DataRow throws ArgumentException for a column name the table lacks.
                dr["CrimpNormalDuplex"]          = uph.CrimpNormalDuplex     ;
                dr["CrimpNormalDuplexMs"]        = uph.CrimpNormalDuplexMs   ;
                dr["CrimpNormalSide"]            = uph.CrimpNormalSide       ;
                dr["CrimpNormalSideMs"]          = uph.CrimpNormalSideMs     ;
                dr["CrimpNormalNone"]            = uph.CrimpNormalNone       ;
                dr["CrimpNormalNoneMs"]          = uph.CrimpNormalNoneMs     ;
                dr["CrimpNormalTwist"]           = uph.CrimpNormalTwist      ;
                dr["CrimpNormalMdps"]            = uph.CrimpNormalMdps       ;
                dr["CrimpDoubleDuplex"]          = uph.CrimpDoubleDuplex     ;
                dr["CrimpDoubleDuplexMs"]        = uph.CrimpDoubleDuplexMs   ;
                dr["CrimpDoubleSide"]            = uph.CrimpDoubleSide       ;
                dr["CrimpDoubleSideMs"]          = uph.CrimpDoubleSideMs     ;
                dr["CrimpSealDuplex"]            = uph.CrimpSealDuplex       ;
                dr["CrimpSealDuplexMs"]          = uph.CrimpSealDuplexMs     ;
                dr["CrimpSealSideNormal"]        = uph.CrimpSealSideNormal   ;
                dr["CrimpSealSideNormalMs"]      = uph.CrimpSealSideNormalMs ;
                dr["CrimpSealSideNone"]          = uph.CrimpSealSideNone     ;
                dr["CrimpSealSideNoneMs"]        = uph.CrimpSealSideNoneMs   ;
                dr["CrimpSealSideSideDouble"]    = uph.CrimpSealSideSideDouble;
                dr["CrimpSealDuplexTwist"]       = uph.CrimpSealDuplexTwist  ;
                dr["CrimpSealSideTwist"]         = uph.CrimpSealSideTwist    ;
                // Ethernet is written as a constant 0 rather than taken from uph, as are
                // BCrimpRingTML, BCrimpSalim and SemiAutoUsmRing further down.
                dr["Ethernet"] = 0;
                // NS-S
                dr["SpecialCutShield1Core"]      = uph.SpecialCutShield1Core            ;
                dr["SpecialCutShield2Core"]      = uph.SpecialCutShield2Core            ;
                dr["SpecialCutShield3Core"]      = uph.SpecialCutShield3Core            ;
                dr["SpecialCutShield4Core"]      = uph.SpecialCutShield4Core            ;
                dr["SpecialCutShield5Core"]      = uph.SpecialCutShield5Core            ;
                dr["SpecialCutShield6Core"]      = uph.SpecialCutShield6Core            ;
                dr["SpecialCutShield7Core"]      = uph.SpecialCutShield7Core            ;
                dr["SpecialCutShield8Core"]      = uph.SpecialCutShield8Core            ;
                dr["SpecialCutShield9Core"]      = uph.SpecialCutShield9Core            ;
                dr["SpecialCutShield10Core"]     = uph.SpecialCutShield10Core           ;
                dr["SpecialCutTwistLeadWire"]    = uph.SpecialCutTwistLeadWire          ;
                dr["SpecialCut_050_080"]         = uph.SpecialCut_050_080               ;
                dr["SpecialCut_081_250"]         = uph.SpecialCut_081_250               ;
                dr["SpecialCut_251_600"]         = uph.SpecialCut_251_600               ;
                dr["SpecialCutBattLeadWire"]     = uph.SpecialCutBattLeadWire           ;
                dr["SpecialCutWheelSenserMarking"]   = uph.SpecialCutWheelSenserMarking   ;
                dr["SpecialCutWheelSenser"]      = uph.SpecialCutWheelSenser            ;
                dr["StripEpbStrip1"]             = uph.StripEpbStrip1                   ;
                dr["StripEpbStrip2"]             = uph.StripEpbStrip2                   ;
                dr["StripEpbStrip3"]             = uph.StripEpbStrip3                   ;
                dr["SemiAutoSealStripCrimp"]     = uph.SemiAutoSealStripCrimp           ;
                dr["SemiAutoStripCrimp"]         = uph.SemiAutoStripCrimp               ;
                // NS-B
                dr["BCrimpStube"]                = uph.BCrimpStube             ;
                dr["BCrimpStubeShield"]          = uph.BCrimpStubeShield       ;
                dr["BCrimpPVC"]                  = uph.BCrimpPVC               ;
                dr["BCrimpSleev"]                = uph.BCrimpSleev             ;
                dr["BCrimpInsulator"]            = uph.BCrimpInsulator         ;
                dr["BCrimpBracket"]              = uph.BCrimpBracket           ;
                dr["BCrimpGrommet"]              = uph.BCrimpGrommet           ;
                dr["BCrimpRubberCover"]          = uph.BCrimpRubberCover       ;
                dr["BCrimpRingTML"]              = 0                           ;
                dr["BCrimpLampPVC"]              = uph.BCrimpLampPVC           ;
                dr["BCrimpLampHousing"]          = uph.BCrimpLampHousing       ;
                dr["BCrimpLampTube"]             = uph.BCrimpLampTube          ;
                dr["BCrimpLampInnerSeal"]        = uph.BCrimpLampInnerSeal     ;
                dr["BCrimpLampSeal"]             = uph.BCrimpLampSeal          ;
                dr["BCrimpSeal"]                 = uph.BCrimpSeal              ;
                dr["BCrimpSealShield"]           = uph.BCrimpSealShield        ;
                dr["BCrimpShieldPull"]           = uph.BCrimpShieldPull        ;
                dr["BCrimpShield1StTaping"]      = uph.BCrimpShield1StTaping   ;
                dr["BCrimpShield1StSTube"]       = uph.BCrimpShield1StSTube    ;
                dr["BCrimpSalim"]                = 0                           ;
                dr["BCrimpShieldCut"]            = uph.BCrimpShieldCut         ;
                dr["BCrimpShieldInnerStrip"]     = uph.BCrimpShieldInnerStrip  ;
                dr["BCrimpTwistStrip"]           = uph.BCrimpTwistStrip        ;
                dr["BCrimpMJointStrip"]          = uph.BCrimpMJointStrip       ;
                dr["BCrimpEndingCut"]            = uph.BCrimpEndingCut         ;
                dr["BCrimpShieldCoreCut"]        = uph.BCrimpShieldCoreCut     ;
                // NS-S
                dr["SemiAutoLampSJoint"]         = uph.SemiAutoLampSJoint     ;
                dr["SemiAutoSJoint_050_Under"]   = uph.SemiAutoSJoint_050_Under;
                dr["SemiAutoSJoint_051_080"]     = uph.SemiAutoSJoint_051_080  ;
                dr["SemiAutoShield_050_Under"]   = uph.SemiAutoShield_050_Under;
                dr["SemiAutoShield_051_080"]     = uph.SemiAutoShield_051_080  ;
                dr["SemiAutoInnerShield"]        = uph.SemiAutoInnerShield     ;
                dr["SemiAutoSeal_050_Under"]     = uph.SemiAutoSeal_050_Under  ;
                dr["SemiAutoSeal_051_Over"]      = uph.SemiAutoSeal_051_Over   ;
                dr["SemiAutoDouble_050_Under"]   = uph.SemiAutoDouble_050_Under;
                dr["SemiAutoDouble_051_Over"]    = uph.SemiAutoDouble_051_Over ;
                dr["SemiAutoSquib"]              = uph.SemiAutoSquib           ;
                dr["SemiAutoLamp"]               = uph.SemiAutoLamp            ;
                dr["SemiAutoSmallWire"]          = uph.SemiAutoSmallWire       ;
                dr["SemiAuto_050_Under"]         = uph.SemiAuto_050_Under      ;
                dr["SemiAuto_051_080"]           = uph.SemiAuto_051_080        ;
                dr["SemiAuto_081_099"]           = uph.SemiAuto_081_099        ;
                dr["SemiAuto_100_200"]           = uph.SemiAuto_100_200        ;
                dr["SemiAuto_201_400"]           = uph.SemiAuto_201_400        ;
                dr["SemiAuto_401_Over"]          = uph.SemiAuto_401_Over       ;
                dr["SemiAutoUsmSide"]            = uph.SemiAutoUsmSide         ;
                dr["SemiAutoUsmDuplex"]          = uph.SemiAutoUsmDuplex       ;
                dr["SemiAutoUsmRing"]            = 0                           ;
                // NS-E
                dr["EndingSJointTaping"]        = uph.EndingSJointTaping     ;
                dr["EndingShieldTaping"]        = uph.EndingShieldTaping     ;
                dr["EndingSpotTaping"]          = uph.EndingSpotTaping       ;
                dr["EndingSTubeRingTml"]        = uph.EndingSTubeRingTml     ;
                dr["EndingSTubeShield"]         = uph.EndingSTubeShield      ;
                dr["EndingSTubeJoint"]          = uph.EndingSTubeJoint       ;
                dr["EndingSTubeSmall"]          = uph.EndingSTubeSmall       ;
                dr["EndingSTubeHev"]            = uph.EndingSTubeHev         ;
                dr["EndingSTubeHeatGun"]        = uph.EndingSTubeHeatGun     ;
                dr["EndingInjectionConn1"]      = uph.EndingInjectionConn1   ;
                dr["EndingInjectionConn2"]      = uph.EndingInjectionConn2   ;
                dr["EndingInjectionConn3"]      = uph.EndingInjectionConn3   ;
                dr["EndingInjectionBranch"]     = uph.EndingInjectionBranch  ;
                dr["EndingTwist3000_Side"]      = uph.EndingTwist3000_Side   ;
                dr["EndingTwist6000_Side"]      = uph.EndingTwist6000_Side   ;
                dr["EndingTwist9000_Side"]      = uph.EndingTwist9000_Side   ;
                dr["EndingTwist3000_Small"]     = uph.EndingTwist3000_Small  ;
                dr["EndingTwist6000_Small"]     = uph.EndingTwist6000_Small  ;
                dr["EndingTwist9000_Small"]     = uph.EndingTwist9000_Small  ;
                dr["EndingTwist3000_Duplex"]    = uph.EndingTwist3000_Duplex ;
                dr["EndingTwist6000_Duplex"]    = uph.EndingTwist6000_Duplex ;
                dr["EndingTwist9000_Duplex"]    = uph.EndingTwist9000_Duplex ;
                dr["EndingTwist3Core"]          = uph.EndingTwist3Core        ;
                // NS-I
                dr["Check_Epb_SubColor"]        = uph.Check_Epb_SubColor;
                dr["Check_Epb_Marking"]         = uph.Check_Epb_Marking;
                dr["Check_WithStandVol"]        = uph.Check_WithStandVol;
                dr["Check_WithStandVolWater"]   = uph.Check_WithStandVolWater;
                dr["Check_RingTmlAirCheck"]     = uph.Check_RingTmlAirCheck;
                dr["Check_Gate"]                = uph.Check_Gate;

                // The lookup key is the full, unmodified PartNumber, not the trimmed pn shown in
                // the PartNumber column.
                string subKey = mh.PartNumber;
                // The indexer is used directly, so subListMap must hold an entry for every part
                // number in mResult.
                List<WireSubRecordDX> templist = subListMap[subKey];
                if (templist != null)
                {
                    // Takes the first sublist record whose cir_no equals this circuit's key; later
                    // records with the same cir_no are ignored.
                    var st = templist.FirstOrDefault(p => p.cir_no.Equals(CirResultMH.Key));
                    if (st != null)
                    {
                        // subno is stored as text; the other sublist fields are assigned as they
                        // are.
                        dr["subno"] = st.subno.ToString();
                        dr["cir_no"] = st.cir_no;
                        dr["w_name"] = st.w_name;
                        dr["sq"] = st.sq;
                        dr["color"] = st.color;
                        dr["dim"] = st.dim;
                        dr["fstrip"] = st.fstrip;
                        dr["tstrip"] = st.tstrip;
                        dr["fpc"] = st.fpc;
                        dr["fsd"] = st.fsd;
                        dr["ftml"] = st.ftml;
                        dr["jsb"] = st.jsb;
                        dr["tsd"] = st.tsd;
                        dr["ttml"] = st.ttml;
                        dr["tpc"] = st.tpc;
                        dr["ftml2"] = st.ftml2;
                        dr["ftml3"] = st.ftml3;
                        dr["ttml2"] = st.ttml2;
                        dr["ttml3"] = st.ttml3;
                        dr["fpc1"] = st.fpc1;
                        dr["fpc2"] = st.fpc2;
                        dr["fpc3"] = st.fpc3;
                        dr["fpc4"] = st.fpc4;
                        dr["fpc5"] = st.fpc5;
                        dr["tpc1"] = st.tpc1;
                        dr["tpc2"] = st.tpc2;
                        dr["tpc3"] = st.tpc3;
                        dr["tpc4"] = st.tpc4;
                        dr["tpc5"] = st.tpc5;
                        dr["a_dim"] = st.a_dim;
                        dr["dim_p"] = st.dim_p;
                        dr["fw_in"] = st.fw_in;
                        dr["tw_in"] = st.tw_in;
                        dr["f_adj"] = st.f_adj;
                        dr["t_adj"] = st.t_adj;
                        dr["f_cno"] = st.f_cno;
                        dr["f_hno"] = st.f_hno;
                        dr["l_c_id"] = st.l_c_id;
                        dr["l_c_loc"] = st.l_c_loc;
                        dr["t_cno"] = st.t_cno;
                        dr["t_hno"] = st.t_hno;
                        dr["r_c_id"] = st.r_c_id;
                        dr["r_c_loc"] = st.r_c_loc;
                        dr["ad"] = st.ad;
                        dr["acir_no"] = st.acir_no;
                        dr["bd"] = st.bd;
                        dr["bcir_no"] = st.bcir_no;
                        dr["j_sym1"] = st.j_sym1;
                        dr["j_sym2"] = st.j_sym2;
                        dr["j_sym3"] = st.j_sym3;
                        dr["j_sym4"] = st.j_sym4;
                        dr["j_sym5"] = st.j_sym5;
                        dr["j_sym6"] = st.j_sym6;
                        dr["j_sym7"] = st.j_sym7;
                        dr["mdim1"] = st.mdim1;
                        dr["mdim2"] = st.mdim2;
                        dr["mdim3"] = st.mdim3;
                        dr["mdim4"] = st.mdim4;
                        dr["w_code"] = st.w_code;
                        dr["tw"] = st.tw;
                        dr["cir_no1"] = st.cir_no1;
                        dr["cir_no2"] = st.cir_no2;
                        dr["cir_no3"] = st.cir_no3;
                        dr["cir_no4"] = st.cir_no4;
                        dr["cir_no5"] = st.cir_no5;
                        dr["sl"] = st.sl;
                        dr["sr"] = st.sr;
                        dr["m1"] = st.m1;
                        dr["m2"] = st.m2;
                        dr["m3"] = st.m3;
                        dr["m4"] = st.m4;
                        dr["tl"] = st.tl;
                        dr["tr"] = st.tr;
                        dr["cutstl"] = st.cutstl;
                        dr["cutstr"] = st.cutstr;
                        dr["m_str"] = st.m_str;
                        dr["opt_code"] = st.opt_code;
                        dr["grpno"] = st.grpno;
                        dr["l_c_grp"] = st.l_c_grp;
                        dr["r_c_grp"] = st.r_c_grp;
                    }
                }

                // The row is added whether or not a sublist record matched; without a match, every
                // SUBLIST cell stays DBNull.
                dt.Rows.Add(dr);
            }


            // The source is assigned only once the table is complete, so the grid loads the
            // finished set of rows.
            gridControl.DataSource = dt;

        }
        /// <summary>
        /// Rebuilds the view's column layout from scratch: the ITEM band with seven header columns,
        /// the process columns from CreateBandedColumn, then the SUBLIST band.
        /// </summary>
        private void CrimpGridViewColumnSet(BandedGridView gridViewCrimp)
        {
            // Clearing first keeps a repeated call from adding duplicate columns, whose repeated
            // FieldName would then be added twice to the DataTable in CrimpGridViewDataSet.
            gridViewCrimp.Columns.Clear();

            GridBand gbItem = new GridBand() { Caption = "ITEM", Name = "item" };
            // Each band is passed through SetGridBandHeader before any columns are created for it.
            SetGridBandHeader(gbItem, gridViewCrimp);

            // Captions and field names are paired by index with sFldNamesForBase, so both arrays
            // must keep the same length and order; "\n" in a caption splits it over two lines.
            string[] sColNamesForBase = new string[] {                                                          
                                                    "차종",  "품명",  "품번", "년\n생산계획", "월\n생산계획", "일\n생산계획", "회로번호" };

            string[] sFldNamesForBase = new string[] {
                                                       "Model",  "Item",      "PartNumber",   "Plan_Y",    "Plan_M",   "Plan_D",     "Circuit"}; 

            CreateBaseColumn(gridViewCrimp, gbItem, sColNamesForBase, sFldNamesForBase);
            // This must create a column for each process FieldName that CrimpGridViewDataSet
            // writes, from CrimpNormalDuplex through Check_Gate, or the row assignments there
            // fail.
            CreateBandedColumn(gridViewCrimp);

            GridBand gbSUBSET = new GridBand() { Caption = "SUBLIST", Name = "sublist" };
            SetGridBandHeader(gbSUBSET, gridViewCrimp);

            // Upper-case captions line up by index with the lower-case field names below; adding a
            // sublist field means inserting it at the same position in both arrays.
            string[] sColNamesForSubListBase = new string[] {  
                "SUBNO","CIR_NO",	"W_NAME",	"SQ",	"COLOR",	"DIM",	"FSTRIP",	"TSTRIP",	"FPC",	"FSD",	"FTML",	"JSB",	"TSD",	"TTML",	"TPC",	"FTML2",	"FTML3",	"TTML2",	"TTML3",	"FPC1",	"FPC2",	"FPC3",	"FPC4",	"FPC5",	"TPC1",	"TPC2",	"TPC3",	"TPC4",	"TPC5",	"A_DIM",	"DIM_P",	"FW_IN",	"TW_IN",	"F_ADJ",	"T_ADJ",	"F_CNO",	"F_HNO",	"L_C_ID",	"L_C_LOC",	"T_CNO",	"T_HNO",	"R_C_ID",	"R_C_LOC",	"AD",	"ACIR_NO",	"BD",	"BCIR_NO",	"J_SYM1",	"J_SYM2",	"J_SYM3",	"J_SYM4",	"J_SYM5",	"J_SYM6",	"J_SYM7",	"MDIM1",	"MDIM2",	"MDIM3",	"MDIM4",	"W_CODE",	"TW",	"CIR_NO1",	"CIR_NO2",	"CIR_NO3",	"CIR_NO4",	"CIR_NO5",	"SL",	"SR",	"M1",	"M2",	"M3",	"M4",	"TL",	"TR",	"CUTSTL",	"CUTSTR",	"M_STR",	"OPT_CODE",	"GRPNO",	"L_C_GRP",	"R_C_GRP"
                                                };

            // These field names match the WireSubRecordDX members that CrimpGridViewDataSet copies
            // into each row.
            string[] sFldNamesForSubListBase = new string[] {                                                            
                "subno",        "cir_no",        "w_name",        "sq",        "color",        "dim",        "fstrip",        "tstrip",        "fpc"        , "fsd",        "ftml",        "jsb",        "tsd",        "ttml",        "tpc"        , "ftml2",        "ftml3",        "ttml2",        "ttml3",        "fpc1"        , "fpc2",        "fpc3",        "fpc4",        "fpc5",        "tpc1"        , "tpc2",        "tpc3",        "tpc4",        "tpc5",        "a_dim"        , "dim_p",        "fw_in",        "tw_in",        "f_adj"        , "t_adj",        "f_cno",        "f_hno",        "l_c_id",        "l_c_loc"        , "t_cno",        "t_hno",        "r_c_id",        "r_c_loc",        "ad"        , "acir_no",        "bd",        "bcir_no",        "j_sym1",        "j_sym2"        , "j_sym3",        "j_sym4",        "j_sym5",        "j_sym6",        "j_sym7"        , "mdim1",        "mdim2",        "mdim3",        "mdim4"        , "w_code",        "tw",        "cir_no1",        "cir_no2"        , "cir_no3",        "cir_no4",        "cir_no5",        "sl",        "sr"        , "m1",        "m2",        "m3",        "m4"        , "tl",        "tr",        "cutstl",        "cutstr"        , "m_str",        "opt_code",        "grpno",        "l_c_grp"        , "r_c_grp"
                                                };

            // The SUBLIST columns are added last, so in the DataTable built from
            // gridViewCrimp.Columns they come after the ITEM and process columns.
            CreateBaseColumn(gridViewCrimp, gbSUBSET, sColNamesForSubListBase, sFldNamesForSubListBase);
        }
        /// <summary>
        /// Adds one column per caption to bGridView, taking the field name at the same index, and
        /// hands each column with gBandLv1 to SetGridBandColumn.
        /// </summary>
        private void CreateBaseColumn(BandedGridView bGridView, GridBand gBandLv1, string[] baseColNames, string[] baseFldNames)
        {
            // The flag is true only for a view named "bandedGridViewEquipDetail"; it is passed
            // unchanged to SetGridBandColumn for every column this call creates.
            bool bUsingEqpDetailType = bGridView.Name.Equals("bandedGridViewEquipDetail");

            // The loop is bounded by the caption count, so baseFldNames must be at least as long
            // as baseColNames or the indexing throws IndexOutOfRangeException.
            int nColCnt = baseColNames.Length;
            BandedGridColumn[] newCols = new BandedGridColumn[nColCnt];
            #region Add BaseColumn
            for (int i = 0; i < nColCnt; i++)
            {
                // AddField creates the column with the given FieldName and adds it to the view's
                // Columns, which is the collection CrimpGridViewDataSet later reads.
                newCols[i] = bGridView.Columns.AddField(baseFldNames[i]);
                newCols[i].Caption = baseColNames[i];
                // Placing the column in gBandLv1 is left to SetGridBandColumn; the caption is set
                // before the call.
                SetGridBandColumn(newCols[i], gBandLv1, bUsingEqpDetailType);
            }

            #endregion
        }
        #endregion
    }
}

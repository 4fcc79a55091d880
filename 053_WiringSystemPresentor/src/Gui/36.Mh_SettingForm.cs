/*
 * Modal WinForms dialog that gathers per-part production plans and per-plant settings for a crimp
 * side and an assy side, and hands them to the caller through the public partListCrimp and
 * partListAssy lists once OK_button_Click sets DialogResult.OK. The constructor loads plant and
 * skill-level records from HarnessAppSettings.ManHourManagerDB, fills the header combos and builds
 * two banded DevExpress grids. The grid field names are the keys shared by every DataTable, row
 * write and row read in the class. Rows come from an Excel import, with each part number checked
 * against the BOM database, or, for the crimp grid, from sublist files. Picking a crimp plant
 * copies that plant's UPH values into every crimp row. Edits live only in the grids' DataTables
 * and are turned back into part objects by GetGridCrimp and GetGridAssy, so the grid columns must
 * exist before any data is bound.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using MongoDB.Driver.Builders;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;

using ErrorMessage;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Management.UserAuthMgr;
using WiringSystem.Presentor.Report;
using WiringSystem.Presentor.Tool;
using WiringSystem.Presentor.Helper;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid.Views.Base;
using MongoDB.Bson;

namespace WiringSystem.Presentor.Gui
{
    public class Mh_SettingForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Loaded once in GetDbDatas. The crimp plant combo lists each record's Name in this order,
        /// and Tx_CPlant_SelectedValueChanged finds the record again by Name, so two records with
        /// the same Name resolve to the first.
        /// </summary>
        IList<MH_Place_Info_Crimp> M_PlaceInfo_Crimp; //가공공장정보
        /// <summary>
        /// Filled in GetDbDatas and searched by Name in Tx_APlant_SelectedValueChanged; as with the
        /// crimp list, a duplicate Name resolves to its first record.
        /// </summary>
        IList<MH_Place_Info_Assy> M_PlaceInfo_Assy; //조립공장정보
        /// <summary>
        /// Null until the crimp combo text matches a record. While it is null,
        /// SetDataGridViewCrimp() writes nothing, GetGridCrimp puts 0 in the four plant-level
        /// values, and OK_button_Click refuses to close if the crimp grid has rows.
        /// </summary>
        MH_Place_Info_Crimp selPlace_Crimp; //선택된 가공공장 정보
        /// <summary>
        /// Set only by Tx_APlant_SelectedValueChanged. Outside that handler, the only use is
        /// OK_button_Click's check that it is non-null whenever the assy grid holds rows.
        /// </summary>
        MH_Place_Info_Assy selPlace_Assy;  //선택된 조립공장 정보

        /// <summary>
        /// Public result for the caller, filled by OK_button_Click from GetGridCrimp. The import
        /// and sublist handlers also overwrite it while building rows, so before OK its contents
        /// reflect only the last such action.
        /// </summary>
        public List<MH_PartList_Crimp>	partListCrimp;
        /// <summary>
        /// Public result filled by OK_button_Click from GetGridAssy. btnImport_ItemClick replaces
        /// it when an assy sheet is read and then tests it to decide whether to switch to the assy
        /// tab.
        /// </summary>
        public List<MH_PartList_Assy> partListAssy;
	    UserMgr_M m_User;

        /// <summary>
        /// The four cBoxItem lists are set once in the constructor and serve two roles. They supply
        /// the drop-down items of the grid combo editors through SetComboBoxItems, and they are the
        /// allowed values checked during import and in OK_button_Click. Adding a value here
        /// therefore makes it both selectable and valid.
        /// </summary>
        private List<string> cBoxItemClass;
        private List<string> cBoxItemBoardSize;
        private List<string> cBoxItemVisionChk;
        private List<string> cBoxItemStructure;
        
        public bool _chkCrimp; //가공원수산출여부
        public bool _chkAssy; //조립원수산출여부

        private DevExpress.XtraEditors.GroupControl groupControl_Crimp;
        private DevExpress.XtraEditors.GroupControl groupControl_Assy;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ItemCheckEditsCrimp;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        /// <summary>
        /// The header text boxes of each side are filled by the plant handlers and carry numeric
        /// masks. Of them, only Tx_COfficeDay and Tx_CWorkTime are read back, by GetGridCrimp.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit Tx_CLot;
        private DevExpress.XtraEditors.ComboBoxEdit Tx_CPlant;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit Tx_COfficeDay;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit Tx_CChange;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit Tx_CWorkTime;
        private DevExpress.XtraEditors.ComboBoxEdit Tx_AUserLevel;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit Tx_ALot;
        private DevExpress.XtraEditors.TextEdit Tx_AChange;
        private DevExpress.XtraEditors.TextEdit Tx_AWorkTime;
        private DevExpress.XtraEditors.ComboBoxEdit Tx_APlant;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit Tx_AOfficeDay;
        private DevExpress.XtraEditors.SimpleButton OK_button;
        /// <summary>
        /// The DataSource is a DataTable built by SetDataGridViewCrimp(list). Each method that
        /// reads the table directly casts it with as DataTable and treats null as no rows.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl_Crimp;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridView_Crimp;
        /// <summary>
        /// Bound only to DataTables built by SetDataGridViewAssy, either the Boolean-column shape
        /// or, during export, the text-column shape.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl_Assy;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridView_Assy;
        /// <summary>
        /// The four repository combo boxes are assigned as ColumnEdit by SetGridBandColumn and get
        /// their items in SetComboBoxItems. Each raises AssyItem_EditValueChanged when its value
        /// changes.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ItemComboBoxVision;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ItemComboBoxItemClass;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ItemComboBoxBoardSize;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ItemComboBoxStructure;
        /// <summary>
        /// Page order matters. Index 0 is the crimp page and index 1 the assy page, which
        /// btnImport_ItemClick selects by number.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage CrimpTabPage;
        private DevExpress.XtraTab.XtraTabPage AssyTabPage;
        private DevExpress.Utils.ImageCollection imageCollection;
        /// <summary>
        /// In-grid check editor shared by the five Boolean assy columns. It draws the checked and
        /// unchecked states from imageCollection at index 0 and 1. Its EditValueChanged is wired to
        /// AssyItem_EditValueChanged, so ticking one box spreads the value to sibling rows.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit itemCheckEdit;
        /// <summary>
        /// Hosts the top menu; only barButtonItem2 (Import) and barButtonItem3 (Export) are placed
        /// on barMenu.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ToExcel;
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonEditmode;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// Shown only while the crimp tab is selected, as set by
        /// xtraTabControl_SelectedPageChanged, because sublist rows are added to the crimp grid
        /// only.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton Btn_AddSublist;
        /// <summary>
        /// Container created in InitializeComponent for components such as imageCollection and
        /// barManager1; it is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The call order matters. InitializeComponent must create the combos and grids before
        /// GetDbDatas fills them. The cBoxItem lists must exist before SetComboBoxItems copies
        /// them. The repository combos must be set up before SetBandGrid* assigns them as column
        /// editors. Both grids get columns but no data source here, so GetGridCrimp and GetGridAssy
        /// return empty lists until rows are imported.
        /// </summary>
        public Mh_SettingForm(UserMgr_M _user)
        {
            InitializeComponent();

            m_User = _user;

            // Both selections start empty, so neither grid takes plant values until the user picks
            // a plant.
            _chkCrimp = false;
            _chkAssy = false;

            selPlace_Crimp = null;
            selPlace_Assy = null;

            // Fixed value sets for the four assy classification columns. SetDataGridViewAssy picks
            // its defaults from these same strings, and import and OK validation compare against
            // them exactly, case and spacing included.
            cBoxItemClass = new List<string>() { "대물류", "중물류", "소물류", "소형단선", "단선류" };
            cBoxItemBoardSize = new List<string>() { "H형", "4880", "3660", "2440" };
            cBoxItemVisionChk = new List<string>() { "비젼검사기", "로봇비젼검사기", "비젼릴레이일체형" };
            cBoxItemStructure = new List<string>() { "일반구조검사", "클립구조일체형", "회로구조일체형" };

            GetDbDatas();
            SetComboBoxItems();

            // Only the columns are built here. Data is bound later by SetDataGridViewCrimp and
            // SetDataGridViewAssy, which build their DataTables from these very columns.
            SetBandGridCrimpInfo();
            SetBandGridAssyInfo();
            // Sizes the crimp columns to their headers now; the assy view is fitted only after its
            // data is bound.
            gridView_Crimp.BestFitColumns();
            
        }

        /// <summary>
        /// Reads every plant and skill-level record through ManHourManagerDB.Items&lt;T&gt;() and
        /// appends display text to the three header combos. Items are appended rather than
        /// replaced, so a second call would list each name twice. The crimp and assy lists are kept
        /// in fields because the combos hold only names, while the selection handlers need the full
        /// records.
        /// </summary>
        private void GetDbDatas()
        {
            M_PlaceInfo_Crimp = HarnessAppSettings.ManHourManagerDB.Items<MH_Place_Info_Crimp>();
            foreach (MH_Place_Info_Crimp item in M_PlaceInfo_Crimp)
            {
                Tx_CPlant.Properties.Items.Add(item.Name);
            }

            M_PlaceInfo_Assy = HarnessAppSettings.ManHourManagerDB.Items<MH_Place_Info_Assy>();
            foreach (MH_Place_Info_Assy item in M_PlaceInfo_Assy)
            {
                Tx_APlant.Properties.Items.Add(item.Name);
            }

            IList<STUserLevel> userLevel = HarnessAppSettings.ManHourManagerDB.Items<STUserLevel>();
            foreach (STUserLevel item in userLevel)
            {
                // Levels are only offered for choice here. GetGridAssy copies the chosen text into
                // UserLevel on every assy row, and OK_button_Click requires it to be non-empty
                // when there are assy rows.
                Tx_AUserLevel.Properties.Items.Add(item.Level);
            }
        }

        /// <summary>
        /// Each repository combo is cleared before its list is added, so repeated calls leave
        /// exactly one copy of each list.
        /// </summary>
        private void SetComboBoxItems()
        {
            ItemComboBoxItemClass.Items.Clear();
            ItemComboBoxItemClass.Items.AddRange(cBoxItemClass);

            ItemComboBoxBoardSize.Items.Clear();
            ItemComboBoxBoardSize.Items.AddRange(cBoxItemBoardSize);

            ItemComboBoxVision.Items.Clear();
            ItemComboBoxVision.Items.AddRange(cBoxItemVisionChk);

            ItemComboBoxStructure.Items.Clear();
            ItemComboBoxStructure.Items.AddRange(cBoxItemStructure);
        }

        /// <summary>
        /// Builds the crimp grid's header tree. Top-level GridBands group process steps, child
        /// bands group machines, and each BandedGridColumn is created by AddField. Its field name
        /// must match, character for character, the DataTable column and the row keys written in
        /// SetDataGridViewCrimp() and read in GetGridCrimp. Clearing bands and columns first lets
        /// the method run again without leftover columns. Every band passes through
        /// SetGridBandHeader, which adds it to the view's Bands, and child bands are then attached
        /// with Children.Add.
        /// </summary>
        private void SetBandGridCrimpInfo()
        {
            gridView_Crimp.Bands.Clear();
            gridView_Crimp.Columns.Clear();

            // Fixed to the left so the part key columns stay on screen while scrolling across the
            // wide UPH columns.
            GridBand band1 = new GridBand()
            {
                Caption = "품번",
                Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left
            };
            SetGridBandHeader(band1, gridView_Crimp);

            //////////////////////////////////////////////////////////////////////

            string[] fieldName = new string[] { "Project", "Item", "PartNumber", "RevId" };
            string[] caption = new string[] { "Project", "ITEM", "품번", "RevId" };
            int count = fieldName.Length;
            BandedGridColumn[] column1 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column1[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column1[nIndex].Caption = caption[nIndex];
                column1[nIndex].OwnerBand = band1;
                // This ReadOnly is reset to false by SetGridBandColumn right after. Of these four
                // columns, only PartNumber ends up read-only, through its own case there.
                column1[nIndex].OptionsColumn.ReadOnly = true;
                SetGridBandColumn(column1[nIndex]);
            }

            //////////////////////////////////////////////////////////////////////

            GridBand band2 = new GridBand()
            {
                Caption = "생산계획",
            };
            SetGridBandHeader(band2, gridView_Crimp);

            fieldName = new string[] { "Plan_Y", "Plan_M", "Plan_D", "ProducedRatio", "OptRatio" };
            caption = new string[] { "년생산계획", "월생산계획", "일생산계획", "생산비율", "옵션율" };
            count = fieldName.Length;
            BandedGridColumn[] column2 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column2[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column2[nIndex].Caption = caption[nIndex];
                column2[nIndex].OwnerBand = band2;
                // SetGridBandColumn runs after this line and sets ReadOnly back to false, so the
                // plan columns stay editable in the grid.
                column2[nIndex].OptionsColumn.ReadOnly = true;
                SetGridBandColumn(column2[nIndex]);
            }

            //////////////////////////////////////////////////////////////////////

            GridBand band3 = new GridBand()
            {
                Caption = "절압공정",
            };
            SetGridBandHeader(band3, gridView_Crimp);

            GridBand band31 = new GridBand()
            {
                Caption = "일반절압",
            };
            SetGridBandHeader(band31, gridView_Crimp);
            band3.Children.Add(band31);

            // From here on the columns hold per-place rate values. SetDataGridViewCrimp()
            // overwrites them from the selected plant, and the user may then edit them per row,
            // since nothing leaves them read-only.
            fieldName = new string[] {  "CrimpNormalDuplex", "CrimpNormalDuplexMs", "CrimpNormalSide", "CrimpNormalSideMs", 
                                        "CrimpNormalNone", "CrimpNormalNoneMs", 
                                        "CrimpNormalTwist", "CrimpNormalMdps"};
            caption = new string[] { "양단", "양단\nM/S", "편단", "편단\nM/S", 
                                     "무단", "무단\nM/S",
                                     "일반양단\n자동절압\n트위스트기", "8.0SQ\n(MDPS전용)" };
            count = fieldName.Length;
            BandedGridColumn[] column31 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column31[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column31[nIndex].Caption = caption[nIndex];
                column31[nIndex].OwnerBand = band31;
                SetGridBandColumn(column31[nIndex]);
            }

            //////////////////////////////////////////////////////////////////////

            GridBand band32 = new GridBand()
            {
                Caption = "쌍압착",
            };
            SetGridBandHeader(band32, gridView_Crimp);
            band3.Children.Add(band32);

            fieldName = new string[] {  "CrimpDoubleDuplex", "CrimpDoubleDuplexMs", "CrimpDoubleSide", "CrimpDoubleSideMs"};
            caption = new string[] { "양단", "양단\nM/S", "편단", "편단\nM/S" };
            count = fieldName.Length;
            BandedGridColumn[] column32 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column32[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column32[nIndex].Caption = caption[nIndex];
                column32[nIndex].OwnerBand = band32;
                SetGridBandColumn(column32[nIndex]);
            }

            //////////////////////////////////////////////////////////////////////

            GridBand band33 = new GridBand()
            {
                Caption = "씰절압(1순위)",
            };
            SetGridBandHeader(band33, gridView_Crimp);
            band3.Children.Add(band33);

            fieldName = new string[] { "CrimpSealDuplex", "CrimpSealDuplexMs", "CrimpSealSideNormal", "CrimpSealSideNormalMs", 
                                        "CrimpSealSideNone", "CrimpSealSideNoneMs", 
                                        "CrimpSealSideSideDouble", "CrimpSealDuplexTwist", "CrimpSealSideTwist"};
            caption = new string[] { "양단씰", "양단씰\nM/S", "편단씰\n+\n일반압착", "편단씰\n+\n일반압착\nM/S", 
                                     "편단씰\n+\n무단", "편단씰\n+\n무단\nM/S", 
                                     "편단씰\n+\n편단씰\n+\n쌍압착", "양단씰\n자동절압\n트위스트기", "편단씰\n자동절압\n트위스트기" };
            count = fieldName.Length;
            BandedGridColumn[] column33 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column33[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column33[nIndex].Caption = caption[nIndex];
                column33[nIndex].OwnerBand = band33;
                SetGridBandColumn(column33[nIndex]);
            }

            //////////////////////////////////////////////////////////////////////

            GridBand band34 = new GridBand()
            {
                Caption = "AUTOMATION",
            };
            SetGridBandHeader(band34, gridView_Crimp);
            band3.Children.Add(band34);

            // Single-column bands add their field directly instead of through an array loop. The
            // same rule applies: the field name must match the row keys used elsewhere.
            BandedGridColumn bandColumn341 = new BandedGridColumn();
            bandColumn341 = gridView_Crimp.Columns.AddField("Ethernet");
            bandColumn341.Caption = "(이더넷전용)";
            bandColumn341.OwnerBand = band34;
            SetGridBandColumn(bandColumn341);

            //////////////////////////////////////////////////////////////////////

            GridBand band4 = new GridBand()
            {
                Caption = "특수선 절단공정",
            };
            SetGridBandHeader(band4, gridView_Crimp);

            GridBand band41 = new GridBand()
            {
                Caption = "실드",
            };
            SetGridBandHeader(band41, gridView_Crimp);
            band4.Children.Add(band41);

            fieldName = new string[] {  "SpecialCutShield1Core", "SpecialCutShield2Core", "SpecialCutShield3Core", "SpecialCutShield4Core", 
                                        "SpecialCutShield5Core", "SpecialCutShield6Core", "SpecialCutShield7Core", "SpecialCutShield8Core", 
                                        "SpecialCutShield9Core", "SpecialCutShield10Core"};
            caption = new string[] { "1\nCORE", "2\nCORE", "3\nCORE", "4\nCORE", 
                                     "5\nCORE", "6\nCORE", "7\nCORE", "8\nCORE", 
                                     "9\nCORE", "10\nCORE" };
            count = fieldName.Length;
            BandedGridColumn[] column41 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column41[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column41[nIndex].Caption = caption[nIndex];
                column41[nIndex].OwnerBand = band41;
                SetGridBandColumn(column41[nIndex]);
            }

            //////////////////////////////////////////////////////////////////////

            GridBand band42 = new GridBand()
            {
                Caption = "트위스트",
            };
            SetGridBandHeader(band42, gridView_Crimp);
            band4.Children.Add(band42);


            BandedGridColumn bandColumn421 = new BandedGridColumn();
            bandColumn421 = gridView_Crimp.Columns.AddField("SpecialCutTwistLeadWire");
            bandColumn421.Caption = "조사선";
            bandColumn421.OwnerBand = band42;
            SetGridBandColumn(bandColumn421);

            //////////////////////////////////////////////////////////////////////

            GridBand band43 = new GridBand()
            {
                Caption = "SQ 범위",
            };
            SetGridBandHeader(band43, gridView_Crimp);
            band4.Children.Add(band43);

            fieldName = new string[] { "SpecialCut_050_080", "SpecialCut_081_250", "SpecialCut_251_600" };
            caption = new string[] { "5.0\n~\n8.0 SQ", "8.1\n~\n25.0 SQ", "25.1\n~\n60.0 SQ" };
            count = fieldName.Length;
            BandedGridColumn[] column43 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column43[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column43[nIndex].Caption = caption[nIndex];
                column43[nIndex].OwnerBand = band43;
                SetGridBandColumn(column43[nIndex]);
            }

            //////////////////////////////////////////////////////////////////////

            GridBand band44 = new GridBand()
            {
                Caption = "편조선",
            };
            SetGridBandHeader(band44, gridView_Crimp);
            BandedGridColumn bandColumn441 = new BandedGridColumn();
            bandColumn441 = gridView_Crimp.Columns.AddField("SpecialCutBattLeadWire");
            bandColumn441.Caption = "(BATT-)";
            bandColumn441.OwnerBand = band44;
            SetGridBandColumn(bandColumn441);

            band4.Children.Add(band44);

            //////////////////////////////////////////////////////////////////////

            GridBand band45 = new GridBand()
            {
                Caption = "휠센서 전용절단기",
            };
            SetGridBandHeader(band45, gridView_Crimp);

            fieldName = new string[] { "SpecialCutWheelSenserMarking", "SpecialCutWheelSenser" };
            caption = new string[] { "마킹기\n有", "마킹기\n無" };
            count = fieldName.Length;
            BandedGridColumn[] column45 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column45[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column45[nIndex].Caption = caption[nIndex];
                column45[nIndex].OwnerBand = band45;
                SetGridBandColumn(column45[nIndex]);
            }

            band4.Children.Add(band45);

            //////////////////////////////////////////////////////////////////////

            GridBand band5 = new GridBand()
            {
                Caption = "탈피공정",
            };
            SetGridBandHeader(band5, gridView_Crimp);

            GridBand band51 = new GridBand()
            {
                Caption = "EPB 전용",
            };
            SetGridBandHeader(band51, gridView_Crimp);

            //////////////////////////////////////////////////////////////////////

            fieldName = new string[] { "StripEpbStrip1", "StripEpbStrip2", "StripEpbStrip3" };
            caption = new string[] { "외피탈피\n1", "외피탈피\n2", "외피탈피\n3" };
            count = fieldName.Length;
            BandedGridColumn[] column51 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column51[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column51[nIndex].Caption = caption[nIndex];
                column51[nIndex].OwnerBand = band51;
                SetGridBandColumn(column51[nIndex]);
            }
            band5.Children.Add(band51);

            //////////////////////////////////////////////////////////////////////////

            GridBand band52 = new GridBand()
            {
                Caption = "반자동압착기\n(실드)",
            };
            SetGridBandHeader(band52, gridView_Crimp);

            fieldName = new string[] { "SemiAutoSealStripCrimp", "SemiAutoStripCrimp" };
            caption = new string[] { "씰삽입\n+\n탈피\n+\n압착", "탈피\n+\n압착" };
            count = fieldName.Length;
            BandedGridColumn[] column52 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column52[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column52[nIndex].Caption = caption[nIndex];
                column52[nIndex].OwnerBand = band52;
                SetGridBandColumn(column52[nIndex]);
            }

            //////////////////////////////////////////////////////////////////////

            GridBand band6 = new GridBand()
            {
                Caption = "선취부품 및 탈피공정",
            };
            SetGridBandHeader(band6, gridView_Crimp);

            GridBand band61 = new GridBand()
            {
                Caption = "부자재 선삽입(수작업)",
            };
            SetGridBandHeader(band61, gridView_Crimp);
            band6.Children.Add(band61);

            //////////////////////////////////////////////////////////////////////

            fieldName = new string[] {  "BCrimpStube", "BCrimpStubeShield", "BCrimpPVC", "BCrimpSleev", 
                                        "BCrimpInsulator", "BCrimpBracket", "BCrimpGrommet", "BCrimpRubberCover", 
                                        "BCrimpRingwinding", "BCrimpLampPVC", "BCrimpLampHousing", "BCrimpLampTube", 
                                        "BCrimpLampInnerSeal", "BCrimpLampSeal", "BCrimpSeal", "BCrimpSealShield"};
            caption = new string[] { "열접착/\n수축튜브\n삽입(일반)", "열접착/\n수축튜브\n삽입(실드)", "PVC튜브\n삽입", "슬리브\n삽입", 
                                     "애자삽입\n(A/BAG)", "브라켓\n삽입", "그로멧트\n삽입", "러버커버\n삽입", 
                                     "링단자\n초음파융착\n선재사림", "PVC튜브\n삽입\n(램프전용)", "하우징\n삽입\n(램프전용)", "튜브삽입\n(램프전용)", 
                                     "INNER씰\n삽입\n(램프전용)", "씰삽입\n(램프전용)", "씰삽입\n(일반)", "씰삽입\n(실드)" };
            count = fieldName.Length;
            BandedGridColumn[] column61 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column61[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column61[nIndex].Caption = caption[nIndex];
                column61[nIndex].OwnerBand = band61;
                SetGridBandColumn(column61[nIndex]);
            }

            //////////////////////////////////////////////////////////////////////
            GridBand band62 = new GridBand()
            {
                Caption = "절단 / 탈피"
            };
            SetGridBandHeader(band62, gridView_Crimp);
            band6.Children.Add(band62);

            fieldName = new string[] { "BCrimpShieldPull", "BCrimpShield1StTaping", "BCrimpShield1StSTube", "BCrimpShieldWinding", 
                                        "BCrimpShieldCut", "BCrimpShieldInnerStrip", "BCrimpTwistStrip", "BCrimpMJointStrip", 
                                        "BCrimpEndingCut", "BCrimpShieldCoreCut" };
            caption = new string[] { "실드선\n차폐\n절단/뽑기", "실드선\n차폐선\n1차테이핑", "실드선\n차폐선\n1차열수축", "실드선\n선재사림", 
                                     "실드선\n차폐\n트위스트\n절단", "실드선\n내피탈피", "TWIST\n끝단탈피\n(조사선)", "반자동\nM/STRIP", 
                                     "끝단\n절단기", "실드\n개별\n절단기" };
            count = fieldName.Length;
            BandedGridColumn[] column62 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column62[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column62[nIndex].Caption = caption[nIndex];
                column62[nIndex].OwnerBand = band62;
                SetGridBandColumn(column62[nIndex]);
            }

            //////////////////////////////////////////////////////////////////////

            GridBand band7 = new GridBand()
            {
                Caption = "반자동 압착공정",
            };
            SetGridBandHeader(band7, gridView_Crimp);

            GridBand band71 = new GridBand()
            {
                Caption = "S/J",
            };
            SetGridBandHeader(band71, gridView_Crimp);
            band7.Children.Add(band71);

            fieldName = new string[] { "SemiAutoLampSJoint", "SemiAutoSJoint_050_Under", "SemiAutoSJoint_051_080", 
                                        "SemiAutoShield_050_Under", "SemiAutoShield_051_080"};
            caption = new string[] { "램프전용", "5.0SQ\n이하", "5.1~8.0SQ\n이하", 
                                     "실드차폐\n5.0SQ\n이하", "실드차폐\n5.1~8.0SQ\n이하" };
            count = fieldName.Length;
            BandedGridColumn[] column71 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column71[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column71[nIndex].Caption = caption[nIndex];
                column71[nIndex].OwnerBand = band71;
                SetGridBandColumn(column71[nIndex]);
            }

            GridBand band72 = new GridBand()
            {
                Caption = "실드선"
            };
            SetGridBandHeader(band72, gridView_Crimp);
            band7.Children.Add(band72);

            //////////////////////////////////////////////////////////////////////

            BandedGridColumn bandColumn721 = new BandedGridColumn();
            bandColumn721 = gridView_Crimp.Columns.AddField("SemiAutoInnerShield");
            bandColumn721.Caption = "내피";
            bandColumn721.OwnerBand = band72;

            SetGridBandColumn(bandColumn721);

            //////////////////////////////////////////////////////////////////////

            GridBand band73 = new GridBand()
            {
                Caption = "씰압착"
            };
            SetGridBandHeader(band73, gridView_Crimp);
            band7.Children.Add(band73);
            ////////////////////////////////////////////////////////////////////////

            fieldName = new string[] { "SemiAutoSeal_050_Under", "SemiAutoSeal_051_Over" };
            caption = new string[] { "5.0SQ\n이하", "5.1~8.0SQ\n이하" };
            count = fieldName.Length;
            BandedGridColumn[] column73 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column73[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column73[nIndex].Caption = caption[nIndex];
                column73[nIndex].OwnerBand = band73;
                SetGridBandColumn(column73[nIndex]);
            }

            GridBand band74 = new GridBand()
            {
                Caption = "쌍압착"
            };
            SetGridBandHeader(band74, gridView_Crimp);
            band7.Children.Add(band74);
            ////////////////////////////////////////////////////////////////////////

            fieldName = new string[] { "SemiAutoDouble_050_Under", "SemiAutoDouble_051_Ovewr" };
            caption = new string[] { "5.0SQ\n이하", "5.1~8.0SQ\n이하" };
            count = fieldName.Length;
            BandedGridColumn[] column74 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column74[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column74[nIndex].Caption = caption[nIndex];
                column74[nIndex].OwnerBand = band74;
                SetGridBandColumn(column74[nIndex]);
            }

            GridBand band75 = new GridBand()
            {
                Caption = "AK2"
            };
            SetGridBandHeader(band75, gridView_Crimp);
            band7.Children.Add(band75);

            //////////////////////////////////////////////////////////////////////

            BandedGridColumn bandColumn751 = new BandedGridColumn();
            bandColumn751 = gridView_Crimp.Columns.AddField("SemiAutoSquib");
            bandColumn751.Caption = "스퀴브\n단자";
            bandColumn751.OwnerBand = band75;

            SetGridBandColumn(bandColumn751);

            //////////////////////////////////////////////////////////////////////

            GridBand band76 = new GridBand()
            {
                Caption = "단압착",
            };
            SetGridBandHeader(band76, gridView_Crimp);
            band7.Children.Add(band76);

            //////////////////////////////////////////////////////////////////////////

            fieldName = new string[] {  "SemiAutoLamp", "SemiAutoSmallWire", "SemiAuto_050_Under", "SemiAuto_051_080", 
                                        "SemiAuto_081_099", "SemiAuto_100_200", "SemiAuto_201_400", "SemiAuto_401_Over" };
            caption = new string[] { "램프전용", "소선경\n전용", "5.0SQ\n이하", "5.1~\n8.0SQ\n이하", 
                                     "8.1~\n9.9SQ\n이하", "10.0~\n20.0SQ\n이하", "20.1~\n40.0SQ\n이하", "41SQ\n이상\n(유압용)" };
            count = fieldName.Length;
            BandedGridColumn[] column76 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column76[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column76[nIndex].Caption = caption[nIndex];
                column76[nIndex].OwnerBand = band76;
                SetGridBandColumn(column76[nIndex]);
            }

            GridBand band77 = new GridBand()
            {
                Caption = "초음파"
            };
            SetGridBandHeader(band77, gridView_Crimp);
            band7.Children.Add(band77);

            ///////////////////////////////////////////////////////////////////////

            fieldName = new string[] { "SemiAutoUsmSide","SemiAutoUsmDuplex", "SemiAutoUsmRing" };
            caption = new string[] { "단방향", "양방향", "링단자" };
            count = fieldName.Length;
            BandedGridColumn[] column77 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column77[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column77[nIndex].Caption = caption[nIndex];
                column77[nIndex].OwnerBand = band77;
                SetGridBandColumn(column77[nIndex]);
            }


            //////////////////////////////////////////////////////////////////////

            GridBand band8 = new GridBand()
            {
                Caption = "마무리 공정",
            };
            SetGridBandHeader(band8, gridView_Crimp);

            GridBand band82 = new GridBand()
            {
                Caption = "TAP'G",
            };
            SetGridBandHeader(band82, gridView_Crimp);
            band8.Children.Add(band82);

            fieldName = new string[] { "EndingSJointTaping", "EndingShieldTaping", "EndingSpotTaping" };
            caption = new string[] { "S/JOINT\nTAP'G", "실드\nTAP'G", "SPOT\nTAP'G" };
            count = fieldName.Length;
            BandedGridColumn[] column82 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column82[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column82[nIndex].Caption = caption[nIndex];
                column82[nIndex].OwnerBand = band82;
                SetGridBandColumn(column82[nIndex]);
            }

            GridBand band83 = new GridBand()
            {
                Caption = "열수축 튜브",
            };
            SetGridBandHeader(band83, gridView_Crimp);
            band8.Children.Add(band83);

            fieldName = new string[] { "EndingSTubeRingTml", "EndingSTubeShield", "EndingSTubeJoint", "EndingSTubeSmall", 
                                        "EndingSTubeHev", "EndingSTubeHeatGun" };
            caption = new string[] { "끝단\n열수축\n링단자", "반자동\n열수축\n실드", "반자동\n열수축\nS/JOINT", "반자동\n열수축\n(소형)", 
                                     "반자동\n열수축\n(고전압)", "수동\n열수축\n(히터건)" };
            count = fieldName.Length;
            BandedGridColumn[] column83 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column83[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column83[nIndex].Caption = caption[nIndex];
                column83[nIndex].OwnerBand = band83;
                SetGridBandColumn(column83[nIndex]);
            }

            GridBand band84 = new GridBand()
            {
                Caption = "직사출",
            };
            SetGridBandHeader(band84, gridView_Crimp);
            band8.Children.Add(band84);

            fieldName = new string[] { "EndingInjectionConn1", "EndingInjectionConn2", "EndingInjectionConn3", "EndingInjectionBranch" };
            caption = new string[] { "커넥터\n1", "커넥터\n2", "커넥터\n3", "분기" };
            count = fieldName.Length;
            BandedGridColumn[] column84 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column84[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column84[nIndex].Caption = caption[nIndex];
                column84[nIndex].OwnerBand = band84;
                SetGridBandColumn(column84[nIndex]);
            }

            GridBand band85 = new GridBand()
            {
                Caption = "트위스트",
            };
            SetGridBandHeader(band85, gridView_Crimp);
            band8.Children.Add(band85);

            fieldName = new string[] {  "EndingTwist3000_Side", "EndingTwist6000_Side", "EndingTwist9000_Side", "EndingTwist3000_Small", 
                                        "EndingTwist6000_Small", "EndingTwist9000_Small", "EndingTwist3000_Duplex", "EndingTwist6000_Duplex", 
                                        "EndingTwist9000_Duplex", "EndingTwist3Core" };
            caption = new string[] { "단방향\n2000MM\n미만", "단방향\n2000~\n4000MM\n미만", "단방향\n4000MM\n이상", "소선경\n2000MM\n미만", 
                                     "소선경\n2000~\n4000MM\n미만", "소선경\n4000~\n6000MM\n미만", "양방향\n2000MM\n미만", "양방향\n2000~4000MM\n미만", 
                                     "양방향\n4000MM\n이상", "3CORE" };
            count = fieldName.Length;
            BandedGridColumn[] column85 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column85[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column85[nIndex].Caption = caption[nIndex];
                column85[nIndex].OwnerBand = band85;
                SetGridBandColumn(column85[nIndex]);
            }

            GridBand band86 = new GridBand()
            {
                Caption = "검사",
            };
            SetGridBandHeader(band86, gridView_Crimp);

            GridBand band861 = new GridBand()
            {
                Caption = "EPB 전용",
            };
            SetGridBandHeader(band861, gridView_Crimp);
            band86.Children.Add(band861);

            fieldName = new string[] { "Check_Epb_SubColor", "Check_Epb_Marking" };
            caption = new string[] { "서브/\n선색\n검사", "고객사\n마킹" };
            count = fieldName.Length;
            BandedGridColumn[] column861 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column861[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column861[nIndex].Caption = caption[nIndex];
                column861[nIndex].OwnerBand = band861;
                SetGridBandColumn(column861[nIndex]);
            }

            GridBand band862 = new GridBand()
            {
                Caption = "내전압",
            };
            SetGridBandHeader(band862, gridView_Crimp);
            band86.Children.Add(band862);

            fieldName = new string[] { "Check_WithStandVol", "Check_WithStandVolWater" };
            caption = new string[] { "일반\n내전압\n검사", "수중\n내전압\n검사" };
            count = fieldName.Length;
            BandedGridColumn[] column862 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column862[nIndex] = gridView_Crimp.Columns.AddField(fieldName[nIndex]);
                column862[nIndex].Caption = caption[nIndex];
                column862[nIndex].OwnerBand = band862;
                SetGridBandColumn(column862[nIndex]);
            }

            GridBand band863 = new GridBand()
            {
                Caption = "링단자"
            };
            SetGridBandHeader(band863, gridView_Crimp);
            band86.Children.Add(band863);

            BandedGridColumn bandColumn8631 = new BandedGridColumn();
            bandColumn8631 = gridView_Crimp.Columns.AddField("Check_RingTmlAirCheck");
            bandColumn8631.Caption = "링단자\nAIR\n검사";
            bandColumn8631.OwnerBand = band863;

            SetGridBandColumn(bandColumn8631);

            GridBand band864 = new GridBand()
            {
                Caption = "검사",
            };
            SetGridBandHeader(band864, gridView_Crimp);
            band86.Children.Add(band864);

            BandedGridColumn bandColumn8641 = new BandedGridColumn();
            bandColumn8641 = gridView_Crimp.Columns.AddField("Check_Gate");
            bandColumn8641.Caption = "게이트\n검사";
            bandColumn8641.OwnerBand = band864;

            SetGridBandColumn(bandColumn8641);
        }

        /// <summary>
        /// Builds the assy grid with three bands: part keys, plan figures and calculation
        /// conditions. RevId and AirBagRevId are hidden by SetGridBandColumn, leaving this visible
        /// order: Project, Item, PartNumber, the five plan fields, AirBagPNo, ProtecCloth,
        /// HandPress, CpgTool, ItemClass, BoardSize, VisionChecker, NutRunner, ClipChecker and
        /// Structure. That order lines up with the sheet indices 0 to 17 that btnImport_ItemClick
        /// reads, so reordering these arrays changes which sheet column maps to which field.
        /// </summary>
        private void SetBandGridAssyInfo()
        {
            gridView_Assy.Bands.Clear();
            gridView_Assy.Columns.Clear();

            GridBand band1 = new GridBand()
            {
                Caption = "품번",
                Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left
            };
            SetGridBandHeader(band1, gridView_Assy);

            //////////////////////////////////////////////////////////////////////

            string[] fieldName = new string[] { "Project", "Item", "PartNumber", "RevId"};
            string[] caption = new string[] { "Project", "ITEM", "품번", "RevId" };
            int count = fieldName.Length;
            BandedGridColumn[] column1 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column1[nIndex] = gridView_Assy.Columns.AddField(fieldName[nIndex]);
                column1[nIndex].Caption = caption[nIndex];
                column1[nIndex].OwnerBand = band1;
                column1[nIndex].OptionsColumn.ReadOnly = true;
                SetGridBandColumn(column1[nIndex]);
            }
            //////////////////////////////////////////////////////////////////////

            GridBand band2 = new GridBand()
            {
                Caption = "생산계획",
            };
            SetGridBandHeader(band2, gridView_Assy);

            fieldName = new string[] { "Plan_Y", "Plan_M", "Plan_D", "ProducedRatio", "OptRatio" };
            caption = new string[] { "년생산계획", "월생산계획", "일생산계획", "생산비율", "옵션율" };
            count = fieldName.Length;
            BandedGridColumn[] column2 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column2[nIndex] = gridView_Assy.Columns.AddField(fieldName[nIndex]);
                column2[nIndex].Caption = caption[nIndex];
                column2[nIndex].OwnerBand = band2;
                column2[nIndex].OptionsColumn.ReadOnly = true;
                SetGridBandColumn(column2[nIndex]);
            }

            //////////////////////////////////////////////////////////////////////

            GridBand band3 = new GridBand()
            {
                Caption = "산출조건",
            };
            SetGridBandHeader(band3, gridView_Assy);

            // The check and combo columns in this band get their editors in SetGridBandColumn by
            // field name; AirBagPNo has no case there and keeps the default text editor.
            fieldName = new string[] {  "AirBagPNo","AirBagRevId", "ProtecCloth", "HandPress", "CpgTool", 
                                        "ItemClass", "BoardSize", "VisionChecker", "NutRunner", "ClipChecker", "Structure"};
            caption = new string[] {    "에어백", "에어백개정", "ERJB보호천", "핸드프레스", "CPG",
                                        "아이템", "판도사이즈", "비젼검사", "너트런너", "클립검출판", "구조검사"};
            count = fieldName.Length;
            BandedGridColumn[] column3 = new BandedGridColumn[count];
            for (int nIndex = 0; nIndex < count; nIndex++)
            {
                column3[nIndex] = gridView_Assy.Columns.AddField(fieldName[nIndex]);
                column3[nIndex].OwnerBand = band3;
                column3[nIndex].Caption = caption[nIndex];
                SetGridBandColumn(column3[nIndex]);
            }

            ////////////////////////////////////////////////////////////////////
        }

        /// <summary>
        /// Shared band styling: the band is made visible and its header text is centred and wrapped
        /// so captions with embedded line breaks show in full. The band is then appended to the
        /// given view's Bands collection.
        /// </summary>
        private void SetGridBandHeader(GridBand band, BandedGridView bGridView)
        {
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            bGridView.Bands.Add(band);
        }

        /// <summary>
        /// Applies common header styling, turns cell merging off and resets ReadOnly to false for
        /// every column, and only then picks per-field settings by FieldName. Because of that
        /// reset, a ReadOnly set by the caller beforehand is lost unless the switch sets it again,
        /// as it does for PartNumber. Fields with no case keep the common settings and the view's
        /// default editor.
        /// </summary>
        private void SetGridBandColumn(BandedGridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;

            column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;

            column.OptionsColumn.ReadOnly = false;
            switch (column.FieldName)
            {
                // Key and revision fields are hidden but remain grid columns. The DataTables built
                // from the columns therefore still carry them, and GetGridCrimp and GetGridAssy
                // can read RevId and AirBagRevId back.
                case "mId":
                case "IDNO":
                case "RevId":
                case "AirBagRevId":
                    column.Visible = false;
                    break;
                case "Project":
                case "Item": column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near; break;
                // PartNumber is the only column locked by both AllowEdit and ReadOnly, so a row's
                // part number cannot be changed in the grid.
                case "PartNumber":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "Plan_Y":
                case "Plan_M":
                case "Plan_D":
                case "ProducedRatio":
                case "OptRatio":
                    // Plan figures are right-aligned and given the numeric display format "n".
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.DisplayFormat.FormatType = FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n"; 
                    break;
                // Each classification column gets the repository combo that SetComboBoxItems
                // filled from the matching cBoxItem list.
                case "VisionChecker":
                    column.OptionsColumn.ReadOnly = false;
                    column.ColumnEdit = ItemComboBoxVision;
                    break;
                case "ItemClass":
                    column.OptionsColumn.ReadOnly = false;
                    column.ColumnEdit = ItemComboBoxItemClass;
                    break;
                case "BoardSize":
                    column.OptionsColumn.ReadOnly = false;
                    column.ColumnEdit = ItemComboBoxBoardSize;
                    break;
                case "Structure":
                    column.OptionsColumn.ReadOnly = false;
                    column.ColumnEdit = ItemComboBoxStructure;
                    break;
                // The five Boolean condition columns share itemCheckEdit. Outside export,
                // SetDataGridViewAssy gives them Boolean DataTable columns so the check editor can
                // toggle them.
                case "ProtecCloth":     //ERJB보호천
                case "HandPress":       //핸드프레싱
                case "CpgTool":         //CPG툴
                case "NutRunner":       //너트런너
                case "ClipChecker":     //클립검사기
                    column.OptionsColumn.ReadOnly = false;
                    column.ColumnEdit = itemCheckEdit;
                    break;
            }
        }

        /// <summary>
        /// Copies the selected plant's Crimp_UPH values into the same columns of every row of the
        /// bound DataTable. Each part starts with the plant's rates, and edits made earlier in
        /// those columns are overwritten. It does nothing until a plant is selected and a table is
        /// bound. It is therefore called from both the plant handler and the list overload, and
        /// whichever runs second fills the rates.
        /// </summary>
        private void SetDataGridViewCrimp()
        {
            if (selPlace_Crimp == null) return;

            DataTable dt = gridControl_Crimp.DataSource as DataTable;
            if (dt == null) return;

            foreach (DataRow row in dt.Rows)
            {
                // Each key must match a field added in SetBandGridCrimpInfo, because the DataTable
                // columns are created from the grid columns; DataRow's string indexer throws for a
                // name the table lacks.
                row["CrimpNormalDuplex"] = selPlace_Crimp.Crimp_UPH.CrimpNormalDuplex;
                row["CrimpNormalDuplexMs"] = selPlace_Crimp.Crimp_UPH.CrimpNormalDuplexMs;
                row["CrimpNormalSide"] = selPlace_Crimp.Crimp_UPH.CrimpNormalSide;
                row["CrimpNormalSideMs"] = selPlace_Crimp.Crimp_UPH.CrimpNormalSideMs;
                row["CrimpNormalNone"] = selPlace_Crimp.Crimp_UPH.CrimpNormalNone;
                row["CrimpNormalNoneMs"] = selPlace_Crimp.Crimp_UPH.CrimpNormalNoneMs;
                row["CrimpNormalTwist"] = selPlace_Crimp.Crimp_UPH.CrimpNormalTwist;
                row["CrimpNormalMdps"] = selPlace_Crimp.Crimp_UPH.CrimpNormalMdps;
                row["CrimpDoubleDuplex"] = selPlace_Crimp.Crimp_UPH.CrimpDoubleDuplex;
                row["CrimpDoubleDuplexMs"] = selPlace_Crimp.Crimp_UPH.CrimpDoubleDuplexMs;
                row["CrimpDoubleSide"] = selPlace_Crimp.Crimp_UPH.CrimpDoubleSide;
                row["CrimpDoubleSideMs"] = selPlace_Crimp.Crimp_UPH.CrimpDoubleSideMs;
                row["CrimpSealDuplex"] = selPlace_Crimp.Crimp_UPH.CrimpSealDuplex;
                row["CrimpSealDuplexMs"] = selPlace_Crimp.Crimp_UPH.CrimpSealDuplexMs;
                row["CrimpSealSideNormal"] = selPlace_Crimp.Crimp_UPH.CrimpSealSideNormal;
                row["CrimpSealSideNormalMs"] = selPlace_Crimp.Crimp_UPH.CrimpSealSideNormalMs;
                row["CrimpSealSideNone"] = selPlace_Crimp.Crimp_UPH.CrimpSealSideNone;
                row["CrimpSealSideNoneMs"] = selPlace_Crimp.Crimp_UPH.CrimpSealSideNoneMs;
                row["CrimpSealSideSideDouble"] = selPlace_Crimp.Crimp_UPH.CrimpSealSideSideDouble;
                row["CrimpSealDuplexTwist"] = selPlace_Crimp.Crimp_UPH.CrimpSealDuplexTwist;
                row["CrimpSealSideTwist"] = selPlace_Crimp.Crimp_UPH.CrimpSealSideTwist;
                row["Ethernet"] = selPlace_Crimp.Crimp_UPH.Ethernet;
                row["SpecialCutShield1Core"] = selPlace_Crimp.Crimp_UPH.SpecialCutShield1Core;
                row["SpecialCutShield2Core"] = selPlace_Crimp.Crimp_UPH.SpecialCutShield2Core;
                row["SpecialCutShield3Core"] = selPlace_Crimp.Crimp_UPH.SpecialCutShield3Core;
                row["SpecialCutShield4Core"] = selPlace_Crimp.Crimp_UPH.SpecialCutShield4Core;
                row["SpecialCutShield5Core"] = selPlace_Crimp.Crimp_UPH.SpecialCutShield5Core;
                row["SpecialCutShield6Core"] = selPlace_Crimp.Crimp_UPH.SpecialCutShield6Core;
                row["SpecialCutShield7Core"] = selPlace_Crimp.Crimp_UPH.SpecialCutShield7Core;
                row["SpecialCutShield8Core"] = selPlace_Crimp.Crimp_UPH.SpecialCutShield8Core;
                row["SpecialCutShield9Core"] = selPlace_Crimp.Crimp_UPH.SpecialCutShield9Core;
                row["SpecialCutShield10Core"] = selPlace_Crimp.Crimp_UPH.SpecialCutShield10Core;
                row["SpecialCutTwistLeadWire"] = selPlace_Crimp.Crimp_UPH.SpecialCutTwistLeadWire;
                row["SpecialCut_050_080"] = selPlace_Crimp.Crimp_UPH.SpecialCut_050_080;
                row["SpecialCut_081_250"] = selPlace_Crimp.Crimp_UPH.SpecialCut_081_250;
                row["SpecialCut_251_600"] = selPlace_Crimp.Crimp_UPH.SpecialCut_251_600;
                row["SpecialCutBattLeadWire"] = selPlace_Crimp.Crimp_UPH.SpecialCutBattLeadWire;

                row["SpecialCutWheelSenserMarking"] = selPlace_Crimp.Crimp_UPH.SpecialCutWheelSenserMarking;
                row["SpecialCutWheelSenser"] = selPlace_Crimp.Crimp_UPH.SpecialCutWheelSenser;
                row["StripEpbStrip1"] = selPlace_Crimp.Crimp_UPH.StripEpbStrip1;
                row["StripEpbStrip2"] = selPlace_Crimp.Crimp_UPH.StripEpbStrip2;
                row["StripEpbStrip3"] = selPlace_Crimp.Crimp_UPH.StripEpbStrip3;
                row["SemiAutoSealStripCrimp"] = selPlace_Crimp.Crimp_UPH.SemiAutoSealStripCrimp;
                row["SemiAutoStripCrimp"] = selPlace_Crimp.Crimp_UPH.SemiAutoStripCrimp;
                row["BCrimpStube"] = selPlace_Crimp.Crimp_UPH.BCrimpStube;
                row["BCrimpStubeShield"] = selPlace_Crimp.Crimp_UPH.BCrimpStubeShield;
                row["BCrimpPVC"] = selPlace_Crimp.Crimp_UPH.BCrimpPVC;
                row["BCrimpSleev"] = selPlace_Crimp.Crimp_UPH.BCrimpSleev;
                row["BCrimpInsulator"] = selPlace_Crimp.Crimp_UPH.BCrimpInsulator;
                row["BCrimpBracket"] = selPlace_Crimp.Crimp_UPH.BCrimpBracket;
                row["BCrimpGrommet"] = selPlace_Crimp.Crimp_UPH.BCrimpGrommet;
                row["BCrimpRubberCover"] = selPlace_Crimp.Crimp_UPH.BCrimpRubberCover;
                row["BCrimpRingwinding"] = selPlace_Crimp.Crimp_UPH.BCrimpRingwinding;
                row["BCrimpLampPVC"] = selPlace_Crimp.Crimp_UPH.BCrimpLampPVC;
                row["BCrimpLampHousing"] = selPlace_Crimp.Crimp_UPH.BCrimpLampHousing;
                row["BCrimpLampTube"] = selPlace_Crimp.Crimp_UPH.BCrimpLampTube;
                row["BCrimpLampInnerSeal"] = selPlace_Crimp.Crimp_UPH.BCrimpLampInnerSeal;
                row["BCrimpLampSeal"] = selPlace_Crimp.Crimp_UPH.BCrimpLampSeal;
                row["BCrimpSeal"] = selPlace_Crimp.Crimp_UPH.BCrimpSeal;
                row["BCrimpSealShield"] = selPlace_Crimp.Crimp_UPH.BCrimpSealShield;
                row["BCrimpShieldPull"] = selPlace_Crimp.Crimp_UPH.BCrimpShieldPull;
                row["BCrimpShield1StTaping"] = selPlace_Crimp.Crimp_UPH.BCrimpShield1StTaping;
                row["BCrimpShield1StSTube"] = selPlace_Crimp.Crimp_UPH.BCrimpShield1StSTube;
                row["BCrimpShieldWinding"] = selPlace_Crimp.Crimp_UPH.BCrimpShieldWinding;
                row["BCrimpShieldCut"] = selPlace_Crimp.Crimp_UPH.BCrimpShieldCut;
                row["BCrimpShieldInnerStrip"] = selPlace_Crimp.Crimp_UPH.BCrimpShieldInnerStrip;
                row["BCrimpTwistStrip"] = selPlace_Crimp.Crimp_UPH.BCrimpTwistStrip;
                row["BCrimpMJointStrip"] = selPlace_Crimp.Crimp_UPH.BCrimpMJointStrip;
                row["BCrimpEndingCut"] = selPlace_Crimp.Crimp_UPH.BCrimpEndingCut;
                row["BCrimpShieldCoreCut"] = selPlace_Crimp.Crimp_UPH.BCrimpShieldCoreCut;
                row["SemiAutoLampSJoint"] = selPlace_Crimp.Crimp_UPH.SemiAutoLampSJoint;
                row["SemiAutoSJoint_050_Under"] = selPlace_Crimp.Crimp_UPH.SemiAutoSJoint_050_Under;
                row["SemiAutoSJoint_051_080"] = selPlace_Crimp.Crimp_UPH.SemiAutoSJoint_051_080;
                row["SemiAutoShield_050_Under"] = selPlace_Crimp.Crimp_UPH.SemiAutoShield_050_Under;
                row["SemiAutoShield_051_080"] = selPlace_Crimp.Crimp_UPH.SemiAutoShield_051_080;
                row["SemiAutoInnerShield"] = selPlace_Crimp.Crimp_UPH.SemiAutoInnerShield;
                row["SemiAutoSeal_050_Under"] = selPlace_Crimp.Crimp_UPH.SemiAutoSeal_050_Under;
                row["SemiAutoSeal_051_Over"] = selPlace_Crimp.Crimp_UPH.SemiAutoSeal_051_Over;
                row["SemiAutoDouble_050_Under"] = selPlace_Crimp.Crimp_UPH.SemiAutoDouble_050_Under;
                // Row key and UPH property differ here ("Ovewr" versus "Over"); the key follows
                // the grid field name.
                row["SemiAutoDouble_051_Ovewr"] = selPlace_Crimp.Crimp_UPH.SemiAutoDouble_051_Over;
                row["SemiAutoSquib"] = selPlace_Crimp.Crimp_UPH.SemiAutoSquib;
                row["SemiAutoLamp"] = selPlace_Crimp.Crimp_UPH.SemiAutoLamp;
                row["SemiAutoSmallWire"] = selPlace_Crimp.Crimp_UPH.SemiAutoSmallWire;
                row["SemiAuto_050_Under"] = selPlace_Crimp.Crimp_UPH.SemiAuto_050_Under;
                row["SemiAuto_051_080"] = selPlace_Crimp.Crimp_UPH.SemiAuto_051_080;
                row["SemiAuto_081_099"] = selPlace_Crimp.Crimp_UPH.SemiAuto_081_099;
                row["SemiAuto_100_200"] = selPlace_Crimp.Crimp_UPH.SemiAuto_100_200;
                row["SemiAuto_201_400"] = selPlace_Crimp.Crimp_UPH.SemiAuto_201_400;
                row["SemiAuto_401_Over"] = selPlace_Crimp.Crimp_UPH.SemiAuto_401_Over;
                row["SemiAutoUsmSide"] = selPlace_Crimp.Crimp_UPH.SemiAutoUsmSide;
                row["SemiAutoUsmDuplex"] = selPlace_Crimp.Crimp_UPH.SemiAutoUsmDuplex;
                row["SemiAutoUsmRing"] = selPlace_Crimp.Crimp_UPH.SemiAutoUsmRing;
                row["EndingSJointTaping"] = selPlace_Crimp.Crimp_UPH.EndingSJointTaping;
                row["EndingShieldTaping"] = selPlace_Crimp.Crimp_UPH.EndingShieldTaping;
                row["EndingSpotTaping"] = selPlace_Crimp.Crimp_UPH.EndingSpotTaping;
                row["EndingSTubeRingTml"] = selPlace_Crimp.Crimp_UPH.EndingSTubeRingTml;
                row["EndingSTubeShield"] = selPlace_Crimp.Crimp_UPH.EndingSTubeShield;
                row["EndingSTubeJoint"] = selPlace_Crimp.Crimp_UPH.EndingSTubeJoint;
                row["EndingSTubeSmall"] = selPlace_Crimp.Crimp_UPH.EndingSTubeSmall;
                row["EndingSTubeHev"] = selPlace_Crimp.Crimp_UPH.EndingSTubeHev;
                row["EndingSTubeHeatGun"] = selPlace_Crimp.Crimp_UPH.EndingSTubeHeatGun;
                row["EndingInjectionConn1"] = selPlace_Crimp.Crimp_UPH.EndingInjectionConn1;
                row["EndingInjectionConn2"] = selPlace_Crimp.Crimp_UPH.EndingInjectionConn2;
                row["EndingInjectionConn3"] = selPlace_Crimp.Crimp_UPH.EndingInjectionConn3;
                row["EndingInjectionBranch"] = selPlace_Crimp.Crimp_UPH.EndingInjectionBranch;
                row["EndingTwist3000_Side"] = selPlace_Crimp.Crimp_UPH.EndingTwist3000_Side;
                row["EndingTwist6000_Side"] = selPlace_Crimp.Crimp_UPH.EndingTwist6000_Side;
                row["EndingTwist9000_Side"] = selPlace_Crimp.Crimp_UPH.EndingTwist9000_Side;
                row["EndingTwist3000_Small"] = selPlace_Crimp.Crimp_UPH.EndingTwist3000_Small;
                row["EndingTwist6000_Small"] = selPlace_Crimp.Crimp_UPH.EndingTwist6000_Small;
                row["EndingTwist9000_Small"] = selPlace_Crimp.Crimp_UPH.EndingTwist9000_Small;
                row["EndingTwist3000_Duplex"] = selPlace_Crimp.Crimp_UPH.EndingTwist3000_Duplex;
                row["EndingTwist6000_Duplex"] = selPlace_Crimp.Crimp_UPH.EndingTwist6000_Duplex;
                row["EndingTwist9000_Duplex"] = selPlace_Crimp.Crimp_UPH.EndingTwist9000_Duplex;
                row["EndingTwist3Core"] = selPlace_Crimp.Crimp_UPH.EndingTwist3Core;
                row["Check_Epb_SubColor"] = selPlace_Crimp.Crimp_UPH.Check_Epb_SubColor;
                row["Check_Epb_Marking"] = selPlace_Crimp.Crimp_UPH.Check_Epb_Marking;
                row["Check_WithStandVol"] = selPlace_Crimp.Crimp_UPH.Check_WithStandVol;
                row["Check_WithStandVolWater"] = selPlace_Crimp.Crimp_UPH.Check_WithStandVolWater;
                row["Check_RingTmlAirCheck"] = selPlace_Crimp.Crimp_UPH.Check_RingTmlAirCheck;
                row["Check_Gate"] = selPlace_Crimp.Crimp_UPH.Check_Gate;
            }
            // Refits column widths now that the cells hold values.
            gridView_Crimp.BestFitColumns();
            
        }

        /// <summary>
        /// Rebuilds the crimp DataTable from scratch with one untyped, string-typed DataColumn per
        /// grid column, so the table always matches the current column set. It then adds one row
        /// per part, setting only the key and plan fields. Binding the new table replaces any
        /// earlier rows. The closing call to the parameterless overload fills the UPH columns if a
        /// plant is already chosen.
        /// </summary>
        private void SetDataGridViewCrimp(List<MH_PartList_Crimp> prdPlan)
        {
            DataTable dt = new DataTable();

            foreach (var item in gridView_Crimp.Columns)
            {
                // The Columns collection is enumerated as object here; the cast to GridColumn
                // serves only to read FieldName.
                var c = item as DevExpress.XtraGrid.Columns.GridColumn;
                DataColumn dc = new DataColumn(c.FieldName);
                dt.Columns.Add(dc);
            }

            foreach (MH_PartList_Crimp item in prdPlan)
            {
                DataRow row = dt.NewRow();
                // The object casts only box the values; the string columns hold them as text, and
                // GetGridCrimp parses them back with ConvertHelper.
                row["Project"] = (object)item.Project;
                row["Item"] = (object)item.Item;
                row["PartNumber"] = (object)item.PartNumber;
                row["RevId"] = (object)item.RevId;
                row["Plan_Y"] = (object)item.Plan_Y;
                row["Plan_M"] = (object)item.Plan_M;
                row["Plan_D"] = (object)item.Plan_D;
                row["ProducedRatio"] = (object)item.ProducedRatio;
                row["OptRatio"] = (object)item.OptRatio;

                dt.Rows.Add(row);
            }
            // Assigning DataSource replaces the previous table, so nothing from the old rows is
            // kept.
            gridControl_Crimp.DataSource = (object)dt;
            SetDataGridViewCrimp();
        }

        /// <summary>
        /// Rebuilds the assy DataTable from a part list in one of two shapes. With exportMode
        /// false, the five condition columns are Boolean so itemCheckEdit can toggle them. With
        /// exportMode true, they are text holding "○" or an empty string, the same mark
        /// btnImport_ItemClick looks for. All other columns are untyped text. Blank classification
        /// fields are replaced by defaults derived from Item, so each row leaves here with values
        /// from the cBoxItem lists unless a non-blank value outside them was supplied.
        /// </summary>
        private void SetDataGridViewAssy(List<MH_PartList_Assy> prdPlan, bool exportMode)
        {
            // Field names are wrapped in '|' on both sides so the Contains test matches whole
            // names only. "|HandPress|" is found, while a field named "Press" would look for
            // "|Press|" and miss.
            string checkGrpFld = "|ProtecCloth|HandPress|CpgTool|NutRunner|ClipChecker|";

            DataTable dt = new DataTable();

            // The column set comes from gridView_Assy, so SetBandGridAssyInfo must have run before
            // this call.
            foreach (var item in gridView_Assy.Columns)
            {
                var c = item as DevExpress.XtraGrid.Columns.GridColumn;
                DataColumn dc = new DataColumn(c.FieldName);
                if (checkGrpFld.Contains("|" + c.FieldName + "|"))
                {
                    if (exportMode)
                    {
                        dt.Columns.Add(c.FieldName);
                    }
                    else
                    {
                        dt.Columns.Add(c.FieldName, typeof(System.Boolean));
                    }
                }
                else
                {
                    // dc is only added for non-check columns; the check columns are added by name,
                    // with a type outside export.
                    dt.Columns.Add(dc);
                }
            }

            foreach (MH_PartList_Assy item in prdPlan)
            {
                DataRow row = dt.NewRow();
                row["Project"] = (object)item.Project;
                row["Item"] = (object)item.Item;
                row["PartNumber"] = (object)item.PartNumber;
                row["RevId"] = (object)item.RevId;
                row["Plan_Y"] = (object)item.Plan_Y;
                row["Plan_M"] = (object)item.Plan_M;
                row["Plan_D"] = (object)item.Plan_D;
                row["ProducedRatio"] = (object)item.ProducedRatio;
                row["OptRatio"] = (object)item.OptRatio;

                row["AirBagPNo"] = (object)item.AirBagPNo;
                row["AirBagRevId"] = (object)item.AirBagRevId;

                // Export mode writes the mark text instead of the Boolean, matching what the
                // import compares cells against.
                if (exportMode)
                {
                    row["ProtecCloth"] = (object)(item.ProtecCloth ? "○" : "");
                    row["HandPress"] = (object)(item.HandPress ? "○" : "");
                    row["CpgTool"] = (object)(item.CpgTool ? "○" : "");
                    row["NutRunner"] = (object)(item.NutRunner ? "○" : "");
                    row["ClipChecker"] = (object)(item.ClipChecker ? "○" : "");
                }
                else
                {
                    // A row with no ItemClass is treated as never classified and gets all five
                    // conditions ticked; once ItemClass is set, the stored Booleans are used.
                    row["ProtecCloth"] = (object)((!string.IsNullOrEmpty(item.ItemClass)) ? item.ProtecCloth : true);
                    row["HandPress"] = (object)((!string.IsNullOrEmpty(item.ItemClass)) ? item.HandPress : true);
                    row["CpgTool"] = (object)((!string.IsNullOrEmpty(item.ItemClass)) ? item.CpgTool : true);
                    row["NutRunner"] = (object)((!string.IsNullOrEmpty(item.ItemClass)) ? item.NutRunner : true);
                    row["ClipChecker"] = (object)((!string.IsNullOrEmpty(item.ItemClass)) ? item.ClipChecker : true);
                }

                // A blank VisionChecker falls back to "비젼검사기", the first entry of
                // cBoxItemVisionChk.
                row["VisionChecker"]    = (object)((!string.IsNullOrEmpty(item.VisionChecker)) ? item.VisionChecker : "비젼검사기");
                // The default class comes from Item. An Item containing "FRONT_CONT" or equal to
                // "FLOOR" gets "대물류". Otherwise "MAIN", "FRONT" or any Item containing "CONT" gets
                // "중물류", and anything else gets "소물류". The first test wins, so "FRONT_CONT" never
                // reaches the "CONT" branch.
                row["ItemClass"]        = (object)((!string.IsNullOrEmpty(item.ItemClass)) ? item.ItemClass : (item.Item.Contains("FRONT_CONT") || item.Item == "FLOOR") ? "대물류" : (item.Item == "MAIN" || item.Item == "FRONT" || item.Item.Contains("CONT")) ? "중물류" : "소물류");
                // The same three-way split picks the board size. For example, Item "FLOOR" gets
                // "4880", Item "MAIN" gets "3660" and Item "DOOR" gets "2440".
                row["BoardSize"]        = (object)((!string.IsNullOrEmpty(item.BoardSize)) ? item.BoardSize : (item.Item.Contains("FRONT_CONT") || item.Item == "FLOOR") ? "4880" : (item.Item == "MAIN" || item.Item == "FRONT" || item.Item.Contains("CONT")) ? "3660" : "2440");
                // Here the first two branches give the same "클립구조일체형", so only Items outside both
                // tests get "회로구조일체형".
                row["Structure"]        = (object)((!string.IsNullOrEmpty(item.Structure)) ? item.Structure : (item.Item.Contains("FRONT_CONT") || item.Item == "FLOOR") ? "클립구조일체형" : (item.Item == "MAIN" || item.Item == "FRONT" || item.Item.Contains("CONT")) ? "클립구조일체형" : "회로구조일체형");

                dt.Rows.Add(row);
            }

            gridControl_Assy.DataSource = (object)dt;
            // Fitted after binding so the widths reflect the data.
            gridView_Assy.BestFitColumns();
        }

	    /// <summary>
	    /// Finds the plant record whose Name equals the combo text, shows its day, hour, change and
	    /// lot figures in the header boxes, and pushes its UPH values into every crimp row. The
	    /// lookup result is stored even when it is null. Text with no match therefore clears the
	    /// selection while the header boxes keep the previous plant's figures.
	    /// </summary>
	    private void Tx_CPlant_SelectedValueChanged(object sender, EventArgs e)
        {
            selPlace_Crimp = M_PlaceInfo_Crimp.FirstOrDefault((MH_Place_Info_Crimp m) => m.Name == Tx_CPlant.Text);
            if (selPlace_Crimp == null)  
                return;

            // The boxes stay editable, but GetGridCrimp reads back only the day and hour boxes, so
            // edits to the change and lot boxes do not reach the result lists.
            Tx_COfficeDay.Text = selPlace_Crimp.OfficeDay.ToString();
		    Tx_CWorkTime.Text = selPlace_Crimp.OfficeHour.ToString();
		    Tx_CChange.Text = selPlace_Crimp.ChangeTime.ToString();
		    Tx_CLot.Text = selPlace_Crimp.LotCount.ToString();


            SetDataGridViewCrimp();
        }

        /// <summary>
        /// Same lookup for the assy side. It fills the header boxes but touches no grid rows, since
        /// the assy grid has no per-plant columns; GetGridAssy takes only the combo text as
        /// PlaceName.
        /// </summary>
        private void Tx_APlant_SelectedValueChanged(object sender, EventArgs e)
        {
            selPlace_Assy = M_PlaceInfo_Assy.FirstOrDefault((MH_Place_Info_Assy m) => m.Name == Tx_APlant.Text);
            if (selPlace_Assy == null)
                return;
            
            Tx_AOfficeDay.Text = selPlace_Assy.OfficeDay.ToString();
		    Tx_AWorkTime.Text = selPlace_Assy.OfficeHour.ToString();
		    Tx_AChange.Text = selPlace_Assy.ChangeTime.ToString();
		    Tx_ALot.Text = selPlace_Assy.LotCount.ToString();
            
        }

        /// <summary>
        /// Runs for every edit made through the four assy combos and the check editor. PostEditor
        /// commits the editor's value into the focused row first; without it the row would still
        /// hold the old value. The new value is then copied into the same field of every row with
        /// the same Project and Item. For example, setting BoardSize to "4880" on one row of
        /// project P, item MAIN sets it on all P/MAIN rows.
        /// </summary>
        private void AssyItem_EditValueChanged(object sender, EventArgs e)
        {
            gridView_Assy.PostEditor();

            string prj = gridView_Assy.GetDataRow(gridView_Assy.FocusedRowHandle)["Project"].ToString();
            string itm = gridView_Assy.GetDataRow(gridView_Assy.FocusedRowHandle)["Item"].ToString();
            // The focused column decides which field is spread, so the handler works the same for
            // every editor that is wired to it.
            string fld = gridView_Assy.FocusedColumn.FieldName;

            object val = gridView_Assy.GetDataRow(gridView_Assy.FocusedRowHandle)[fld];

            int cnt = gridView_Assy.DataRowCount;
            for (int i = 0; i < cnt; i++)
            {
                if (prj != gridView_Assy.GetDataRow(i)["Project"].ToString()) continue;
                if (itm != gridView_Assy.GetDataRow(i)["Item"].ToString()) continue;
                // The focused row is included and simply receives the value it already holds.
                gridView_Assy.GetDataRow(i)[fld] = val;
            }
            // RefreshData redraws the changed rows, and BestFitColumns adjusts widths if a longer
            // value was spread.
            gridView_Assy.RefreshData();
            gridView_Assy.BestFitColumns();
        }

		/// <summary>
		/// Final check before closing. It reads both grids into the public lists, then requires a
		/// chosen plant for each side that has rows and a skill level for the assy side. It also
		/// requires every assy row's four classification values to be in the cBoxItem lists. The
		/// first failing check shows a message and returns, leaving DialogResult unset so the form
		/// stays open. The public lists are already overwritten at that point even when validation
		/// fails.
		/// </summary>
		private void OK_button_Click(object sender, EventArgs e)
        {
            partListCrimp = GetGridCrimp();
		    // GetGridCrimp returns an empty list rather than null, so an empty crimp grid is what
		    // skips the plant check.
		    if (partListCrimp != null && partListCrimp.Count() > 0)
            {
			    if (selPlace_Crimp == null) {
				    XtraMessageBox.Show("가공공장을 선택하세요.");
				    return;
			    } else {
				    // The combo text is checked as well as the stored record; on failure, focus
				    // moves to the combo so the user can pick one.
				    if (Tx_CPlant.Text == "") {
					    XtraMessageBox.Show("가공공장을 선택하세요."); Tx_CPlant.Focus(); return;
				    }
			    }
            }
            
            // The assy side is checked the same way, and its skill level is required only when the
            // grid has rows.
            partListAssy = GetGridAssy();
            if (partListAssy.Count() > 0)
            {
			    if (selPlace_Assy == null) {
				    XtraMessageBox.Show("조립공장을 선택하세요.");
				    return;
			    } else {
				    if (Tx_APlant.Text == "") {
					    XtraMessageBox.Show("조립공장을 선택하세요."); Tx_APlant.Focus(); return;
				    }
                    if (Tx_AUserLevel.Text == "") {
					    XtraMessageBox.Show("작업자 숙련도를 선택하세요."); Tx_AUserLevel.Focus(); return;
				    }
			    }
            }
            
            // An empty assy list skips this loop, so a crimp-only session closes without any
            // classification check. With rows present, blank imported values were already replaced
            // by defaults in SetDataGridViewAssy, so the loop rejects any remaining value not in
            // the lists, such as a non-list value from the sheet or text typed into a combo cell.
            foreach (MH_PartList_Assy item in partListAssy)
            {
                if (!cBoxItemClass.Contains(item.ItemClass))
                {
                    XtraMessageBox.Show("등록되지 않은 아이템입니다. - " + item.ItemClass); return;
                }

                if (!cBoxItemBoardSize.Contains(item.BoardSize))
                {
                    XtraMessageBox.Show("등록되지 않은 보드사이즈입니다. - " + item.BoardSize); return;
                }

                if (!cBoxItemVisionChk.Contains(item.VisionChecker))
                {
                    XtraMessageBox.Show("등록되지 않은 비젼검사기입니다. - " + item.VisionChecker); return;
                }

                if (!cBoxItemStructure.Contains(item.Structure))
                {
                    XtraMessageBox.Show("등록되지 않은 구조검사기입니다. - " + item.Structure); return;
                }
            }

            // On a modal form, assigning DialogResult closes it; the caller then reads
            // partListCrimp and partListAssy.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns the RevisionId of the first BOM record whose ManufacturingPartNumber equals the
        /// argument, or null when there is none. First() throws on an empty result, and the catch
        /// turns that, like any other query exception, into null. Callers treat null as no BOM and
        /// record an error line. The match is exact, so the import strips line breaks and
        /// upper-cases the number first.
        /// </summary>
        private string BOM_Check(string revPartNumber)
        {
            //null : BOM 없음

            string bRev = "";

            try
            {
                // Query.EQ builds an equality filter with the MongoDB driver's Builders; if
                // several records match, only the first is used.
                MFGSubDataPool bom4 = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(Query.EQ("ManufacturingPartNumber", revPartNumber), null).First();
                bRev = bom4.RevisionId;
            }
            catch
            {
                return null;
            }

            return bRev;
        }

        /// <summary>
        /// Converts each DataTable row of the assy grid back into MH_PartList_Assy, reading every
        /// cell through ToString. Plan numbers go through ConvertHelper. A Boolean condition is
        /// true only when the cell text is exactly "True", which is how a Boolean true prints. An
        /// empty cell or a "○" mark therefore reads as false. PlaceName and UserLevel come from the
        /// header combos and are the same for every row. With no table bound, an empty list is
        /// returned rather than null.
        /// </summary>
        private List<MH_PartList_Assy> GetGridAssy()
        {
            List<MH_PartList_Assy> tmpList = new List<MH_PartList_Assy>();
            DataTable dt = gridControl_Assy.DataSource as DataTable;
            if (dt == null) return tmpList;
            // Read once before the loop so every row gets the same level.
            string userLevel = Tx_AUserLevel.Text;
            foreach (DataRow row in dt.Rows)
            {
                MH_PartList_Assy partView = new MH_PartList_Assy
                {
                    Project = row["Project"].ToString(),
                    Item = row["Item"].ToString(),
                    PartNumber = row["PartNumber"].ToString(),
                    Plan_Y = (int)ConvertHelper.StrToInt(row["Plan_Y"].ToString()),
                    Plan_M = (int)ConvertHelper.StrToInt(row["Plan_M"].ToString()),
                    Plan_D = (int)ConvertHelper.StrToInt(row["Plan_D"].ToString()),
                    ProducedRatio = ConvertHelper.StrToDouble(row["ProducedRatio"].ToString()),
                    OptRatio = ConvertHelper.StrToDouble(row["OptRatio"].ToString()),
                    PlaceName = Tx_APlant.Text,
                    RevId = row["RevId"].ToString(),
                    UserLevel = userLevel,
                    AirBagPNo = row["AirBagPNo"].ToString(),
                    AirBagRevId = row["AirBagRevId"].ToString(),
                    ProtecCloth = (row["ProtecCloth"].ToString() == "True"),
                    HandPress = (row["HandPress"].ToString() == "True"),
                    CpgTool = (row["CpgTool"].ToString() == "True"),
                    NutRunner = (row["NutRunner"].ToString() == "True"),
                    ClipChecker = (row["ClipChecker"].ToString() == "True"),

                    ItemClass = row["ItemClass"].ToString(),
                    BoardSize = row["BoardSize"].ToString(),
                    VisionChecker = row["VisionChecker"].ToString(),
                    Structure = row["Structure"].ToString()
                };
                tmpList.Add(partView);
            }
            return tmpList;
        }

        /// <summary>
        /// Converts each row of the crimp DataTable into MH_PartList_Crimp. Key and plan fields are
        /// parsed from the cell text, and PlaceName, OfficeDay and OfficeHour come from the header
        /// controls. The four plant-level values come from selPlace_Crimp, or are 0 when no plant
        /// is selected. Every UPH property is then parsed from the cell with the same name, so
        /// these row keys must stay in step with SetBandGridCrimpInfo. With no table bound, an
        /// empty list is returned.
        /// </summary>
        private List<MH_PartList_Crimp> GetGridCrimp()
        {
            List<MH_PartList_Crimp> tmpList = new List<MH_PartList_Crimp>();
            DataTable dt = gridControl_Crimp.DataSource as DataTable;
            if (dt == null) return tmpList;

            foreach (DataRow row in dt.Rows)
            {
                MH_PartList_Crimp partView = new MH_PartList_Crimp
                {
                    Project = row["Project"].ToString(),
                    Item = row["Item"].ToString(),
                    PartNumber = row["PartNumber"].ToString(),
                    RevId = row["RevId"].ToString(),
                    Plan_Y = (int)ConvertHelper.StrToInt(row["Plan_Y"].ToString()),
                    Plan_M = (int)ConvertHelper.StrToInt(row["Plan_M"].ToString()),
                    Plan_D = (int)ConvertHelper.StrToInt(row["Plan_D"].ToString()),
                    ProducedRatio = ConvertHelper.StrToDouble(row["ProducedRatio"].ToString()),
                    OptRatio = ConvertHelper.StrToDouble(row["OptRatio"].ToString()),
                    PlaceName = Tx_CPlant.Text,
                    InputSealAuto = (selPlace_Crimp == null) ? 0 : selPlace_Crimp.InputSealAuto,
                    CrimpDouble = (selPlace_Crimp == null) ? 0 : selPlace_Crimp.CrimpDouble,
                    CrimpMStrip = (selPlace_Crimp == null) ? 0 : selPlace_Crimp.CrimpMStrip,
                    CrimpSeal = (selPlace_Crimp == null) ? 0 : selPlace_Crimp.CrimpSeal,

                    OfficeDay = ConvertHelper.StrToDouble(Tx_COfficeDay.Text),
                    OfficeHour = ConvertHelper.StrToDouble(Tx_CWorkTime.Text),

                };
                partView.UPH.CrimpNormalDuplex = ConvertHelper.StrToDouble(row["CrimpNormalDuplex"].ToString());
                partView.UPH.CrimpNormalDuplexMs = ConvertHelper.StrToDouble(row["CrimpNormalDuplexMs"].ToString());
                partView.UPH.CrimpNormalSide = ConvertHelper.StrToDouble(row["CrimpNormalSide"].ToString());
                partView.UPH.CrimpNormalSideMs = ConvertHelper.StrToDouble(row["CrimpNormalSideMs"].ToString());
                partView.UPH.CrimpNormalNone = ConvertHelper.StrToDouble(row["CrimpNormalNone"].ToString());
                partView.UPH.CrimpNormalNoneMs = ConvertHelper.StrToDouble(row["CrimpNormalNoneMs"].ToString());
                partView.UPH.CrimpNormalTwist = ConvertHelper.StrToDouble(row["CrimpNormalTwist"].ToString());
                partView.UPH.CrimpNormalMdps = ConvertHelper.StrToDouble(row["CrimpNormalMdps"].ToString());
                partView.UPH.CrimpDoubleDuplex = ConvertHelper.StrToDouble(row["CrimpDoubleDuplex"].ToString());
                partView.UPH.CrimpDoubleDuplexMs = ConvertHelper.StrToDouble(row["CrimpDoubleDuplexMs"].ToString());
                partView.UPH.CrimpDoubleSide = ConvertHelper.StrToDouble(row["CrimpDoubleSide"].ToString());
                partView.UPH.CrimpDoubleSideMs = ConvertHelper.StrToDouble(row["CrimpDoubleSideMs"].ToString());
                partView.UPH.CrimpSealDuplex = ConvertHelper.StrToDouble(row["CrimpSealDuplex"].ToString());
                partView.UPH.CrimpSealDuplexMs = ConvertHelper.StrToDouble(row["CrimpSealDuplexMs"].ToString());
                partView.UPH.CrimpSealSideNormal = ConvertHelper.StrToDouble(row["CrimpSealSideNormal"].ToString());
                partView.UPH.CrimpSealSideNormalMs = ConvertHelper.StrToDouble(row["CrimpSealSideNormalMs"].ToString());
                partView.UPH.CrimpSealSideNone = ConvertHelper.StrToDouble(row["CrimpSealSideNone"].ToString());
                partView.UPH.CrimpSealSideNoneMs = ConvertHelper.StrToDouble(row["CrimpSealSideNoneMs"].ToString());
                partView.UPH.CrimpSealSideSideDouble = ConvertHelper.StrToDouble(row["CrimpSealSideSideDouble"].ToString());
                partView.UPH.CrimpSealDuplexTwist = ConvertHelper.StrToDouble(row["CrimpSealDuplexTwist"].ToString());
                partView.UPH.CrimpSealSideTwist = ConvertHelper.StrToDouble(row["CrimpSealSideTwist"].ToString());
                partView.UPH.Ethernet = ConvertHelper.StrToDouble(row["Ethernet"].ToString());
                partView.UPH.SpecialCutShield1Core = ConvertHelper.StrToDouble(row["SpecialCutShield1Core"].ToString());
                partView.UPH.SpecialCutShield2Core = ConvertHelper.StrToDouble(row["SpecialCutShield2Core"].ToString());
                partView.UPH.SpecialCutShield3Core = ConvertHelper.StrToDouble(row["SpecialCutShield3Core"].ToString());
                partView.UPH.SpecialCutShield4Core = ConvertHelper.StrToDouble(row["SpecialCutShield4Core"].ToString());
                partView.UPH.SpecialCutShield5Core = ConvertHelper.StrToDouble(row["SpecialCutShield5Core"].ToString());
                partView.UPH.SpecialCutShield6Core = ConvertHelper.StrToDouble(row["SpecialCutShield6Core"].ToString());
                partView.UPH.SpecialCutShield7Core = ConvertHelper.StrToDouble(row["SpecialCutShield7Core"].ToString());
                partView.UPH.SpecialCutShield8Core = ConvertHelper.StrToDouble(row["SpecialCutShield8Core"].ToString());
                partView.UPH.SpecialCutShield9Core = ConvertHelper.StrToDouble(row["SpecialCutShield9Core"].ToString());
                partView.UPH.SpecialCutShield10Core = ConvertHelper.StrToDouble(row["SpecialCutShield10Core"].ToString());
                partView.UPH.SpecialCutTwistLeadWire = ConvertHelper.StrToDouble(row["SpecialCutTwistLeadWire"].ToString());
                partView.UPH.SpecialCut_050_080 = ConvertHelper.StrToDouble(row["SpecialCut_050_080"].ToString());
                partView.UPH.SpecialCut_081_250 = ConvertHelper.StrToDouble(row["SpecialCut_081_250"].ToString());
                partView.UPH.SpecialCut_251_600 = ConvertHelper.StrToDouble(row["SpecialCut_251_600"].ToString());
                partView.UPH.SpecialCutBattLeadWire = ConvertHelper.StrToDouble(row["SpecialCutBattLeadWire"].ToString());

                partView.UPH.SpecialCutWheelSenserMarking = ConvertHelper.StrToDouble(row["SpecialCutWheelSenserMarking"].ToString());
                partView.UPH.SpecialCutWheelSenser = ConvertHelper.StrToDouble(row["SpecialCutWheelSenser"].ToString());
                partView.UPH.StripEpbStrip1 = ConvertHelper.StrToDouble(row["StripEpbStrip1"].ToString());
                partView.UPH.StripEpbStrip2 = ConvertHelper.StrToDouble(row["StripEpbStrip2"].ToString());
                partView.UPH.StripEpbStrip3 = ConvertHelper.StrToDouble(row["StripEpbStrip3"].ToString());
                partView.UPH.SemiAutoSealStripCrimp = ConvertHelper.StrToDouble(row["SemiAutoSealStripCrimp"].ToString());
                partView.UPH.SemiAutoStripCrimp = ConvertHelper.StrToDouble(row["SemiAutoStripCrimp"].ToString());
                partView.UPH.BCrimpStube = ConvertHelper.StrToDouble(row["BCrimpStube"].ToString());
                partView.UPH.BCrimpStubeShield = ConvertHelper.StrToDouble(row["BCrimpStubeShield"].ToString());
                partView.UPH.BCrimpPVC = ConvertHelper.StrToDouble(row["BCrimpPVC"].ToString());
                partView.UPH.BCrimpSleev = ConvertHelper.StrToDouble(row["BCrimpSleev"].ToString());
                partView.UPH.BCrimpInsulator = ConvertHelper.StrToDouble(row["BCrimpInsulator"].ToString());
                partView.UPH.BCrimpBracket = ConvertHelper.StrToDouble(row["BCrimpBracket"].ToString());
                partView.UPH.BCrimpGrommet = ConvertHelper.StrToDouble(row["BCrimpGrommet"].ToString());
                partView.UPH.BCrimpRubberCover = ConvertHelper.StrToDouble(row["BCrimpRubberCover"].ToString());
                partView.UPH.BCrimpRingwinding = ConvertHelper.StrToDouble(row["BCrimpRingwinding"].ToString());
                partView.UPH.BCrimpLampPVC = ConvertHelper.StrToDouble(row["BCrimpLampPVC"].ToString());
                partView.UPH.BCrimpLampHousing = ConvertHelper.StrToDouble(row["BCrimpLampHousing"].ToString());
                partView.UPH.BCrimpLampTube = ConvertHelper.StrToDouble(row["BCrimpLampTube"].ToString());
                partView.UPH.BCrimpLampInnerSeal = ConvertHelper.StrToDouble(row["BCrimpLampInnerSeal"].ToString());
                partView.UPH.BCrimpLampSeal = ConvertHelper.StrToDouble(row["BCrimpLampSeal"].ToString());
                partView.UPH.BCrimpSeal = ConvertHelper.StrToDouble(row["BCrimpSeal"].ToString());
                partView.UPH.BCrimpSealShield = ConvertHelper.StrToDouble(row["BCrimpSealShield"].ToString());
                partView.UPH.BCrimpShieldPull = ConvertHelper.StrToDouble(row["BCrimpShieldPull"].ToString());
                partView.UPH.BCrimpShield1StTaping = ConvertHelper.StrToDouble(row["BCrimpShield1StTaping"].ToString());
                partView.UPH.BCrimpShield1StSTube = ConvertHelper.StrToDouble(row["BCrimpShield1StSTube"].ToString());
                partView.UPH.BCrimpShieldWinding = ConvertHelper.StrToDouble(row["BCrimpShieldWinding"].ToString());
                partView.UPH.BCrimpShieldCut = ConvertHelper.StrToDouble(row["BCrimpShieldCut"].ToString());
                partView.UPH.BCrimpShieldInnerStrip = ConvertHelper.StrToDouble(row["BCrimpShieldInnerStrip"].ToString());
                partView.UPH.BCrimpTwistStrip = ConvertHelper.StrToDouble(row["BCrimpTwistStrip"].ToString());
                partView.UPH.BCrimpMJointStrip = ConvertHelper.StrToDouble(row["BCrimpMJointStrip"].ToString());
                partView.UPH.BCrimpEndingCut = ConvertHelper.StrToDouble(row["BCrimpEndingCut"].ToString());
                partView.UPH.BCrimpShieldCoreCut = ConvertHelper.StrToDouble(row["BCrimpShieldCoreCut"].ToString());
                partView.UPH.SemiAutoLampSJoint = ConvertHelper.StrToDouble(row["SemiAutoLampSJoint"].ToString());
                partView.UPH.SemiAutoSJoint_050_Under = ConvertHelper.StrToDouble(row["SemiAutoSJoint_050_Under"].ToString());
                partView.UPH.SemiAutoSJoint_051_080 = ConvertHelper.StrToDouble(row["SemiAutoSJoint_051_080"].ToString());
                partView.UPH.SemiAutoShield_050_Under = ConvertHelper.StrToDouble(row["SemiAutoShield_050_Under"].ToString());
                partView.UPH.SemiAutoShield_051_080 = ConvertHelper.StrToDouble(row["SemiAutoShield_051_080"].ToString());
                partView.UPH.SemiAutoInnerShield = ConvertHelper.StrToDouble(row["SemiAutoInnerShield"].ToString());
                partView.UPH.SemiAutoSeal_050_Under = ConvertHelper.StrToDouble(row["SemiAutoSeal_050_Under"].ToString());
                partView.UPH.SemiAutoSeal_051_Over = ConvertHelper.StrToDouble(row["SemiAutoSeal_051_Over"].ToString());
                partView.UPH.SemiAutoDouble_050_Under = ConvertHelper.StrToDouble(row["SemiAutoDouble_050_Under"].ToString());
                // Reads the "Ovewr" key written by SetDataGridViewCrimp() into the property
                // spelled "Over".
                partView.UPH.SemiAutoDouble_051_Over = ConvertHelper.StrToDouble(row["SemiAutoDouble_051_Ovewr"].ToString());
                partView.UPH.SemiAutoSquib = ConvertHelper.StrToDouble(row["SemiAutoSquib"].ToString());
                partView.UPH.SemiAutoLamp = ConvertHelper.StrToDouble(row["SemiAutoLamp"].ToString());
                partView.UPH.SemiAutoSmallWire = ConvertHelper.StrToDouble(row["SemiAutoSmallWire"].ToString());
                partView.UPH.SemiAuto_050_Under = ConvertHelper.StrToDouble(row["SemiAuto_050_Under"].ToString());
                partView.UPH.SemiAuto_051_080 = ConvertHelper.StrToDouble(row["SemiAuto_051_080"].ToString());
                partView.UPH.SemiAuto_081_099 = ConvertHelper.StrToDouble(row["SemiAuto_081_099"].ToString());
                partView.UPH.SemiAuto_100_200 = ConvertHelper.StrToDouble(row["SemiAuto_100_200"].ToString());
                partView.UPH.SemiAuto_201_400 = ConvertHelper.StrToDouble(row["SemiAuto_201_400"].ToString());
                partView.UPH.SemiAuto_401_Over = ConvertHelper.StrToDouble(row["SemiAuto_401_Over"].ToString());
                partView.UPH.SemiAutoUsmSide = ConvertHelper.StrToDouble(row["SemiAutoUsmSide"].ToString());
                partView.UPH.SemiAutoUsmDuplex = ConvertHelper.StrToDouble(row["SemiAutoUsmDuplex"].ToString());
                partView.UPH.SemiAutoUsmRing = ConvertHelper.StrToDouble(row["SemiAutoUsmRing"].ToString());
                partView.UPH.EndingSJointTaping = ConvertHelper.StrToDouble(row["EndingSJointTaping"].ToString());
                partView.UPH.EndingShieldTaping = ConvertHelper.StrToDouble(row["EndingShieldTaping"].ToString());
                partView.UPH.EndingSpotTaping = ConvertHelper.StrToDouble(row["EndingSpotTaping"].ToString());
                partView.UPH.EndingSTubeRingTml = ConvertHelper.StrToDouble(row["EndingSTubeRingTml"].ToString());
                partView.UPH.EndingSTubeShield = ConvertHelper.StrToDouble(row["EndingSTubeShield"].ToString());
                partView.UPH.EndingSTubeJoint = ConvertHelper.StrToDouble(row["EndingSTubeJoint"].ToString());
                partView.UPH.EndingSTubeSmall = ConvertHelper.StrToDouble(row["EndingSTubeSmall"].ToString());
                partView.UPH.EndingSTubeHev = ConvertHelper.StrToDouble(row["EndingSTubeHev"].ToString());
                partView.UPH.EndingSTubeHeatGun = ConvertHelper.StrToDouble(row["EndingSTubeHeatGun"].ToString());
                partView.UPH.EndingInjectionConn1 = ConvertHelper.StrToDouble(row["EndingInjectionConn1"].ToString());
                partView.UPH.EndingInjectionConn2 = ConvertHelper.StrToDouble(row["EndingInjectionConn2"].ToString());
                partView.UPH.EndingInjectionConn3 = ConvertHelper.StrToDouble(row["EndingInjectionConn3"].ToString());
                partView.UPH.EndingInjectionBranch = ConvertHelper.StrToDouble(row["EndingInjectionBranch"].ToString());
                partView.UPH.EndingTwist3000_Side = ConvertHelper.StrToDouble(row["EndingTwist3000_Side"].ToString());
                partView.UPH.EndingTwist6000_Side = ConvertHelper.StrToDouble(row["EndingTwist6000_Side"].ToString());
                partView.UPH.EndingTwist9000_Side = ConvertHelper.StrToDouble(row["EndingTwist9000_Side"].ToString());
                partView.UPH.EndingTwist3000_Small = ConvertHelper.StrToDouble(row["EndingTwist3000_Small"].ToString());
                partView.UPH.EndingTwist6000_Small = ConvertHelper.StrToDouble(row["EndingTwist6000_Small"].ToString());
                partView.UPH.EndingTwist9000_Small = ConvertHelper.StrToDouble(row["EndingTwist9000_Small"].ToString());
                partView.UPH.EndingTwist3000_Duplex = ConvertHelper.StrToDouble(row["EndingTwist3000_Duplex"].ToString());
                partView.UPH.EndingTwist6000_Duplex = ConvertHelper.StrToDouble(row["EndingTwist6000_Duplex"].ToString());
                partView.UPH.EndingTwist9000_Duplex = ConvertHelper.StrToDouble(row["EndingTwist9000_Duplex"].ToString());
                partView.UPH.EndingTwist3Core = ConvertHelper.StrToDouble(row["EndingTwist3Core"].ToString());
                partView.UPH.Check_Epb_SubColor = ConvertHelper.StrToDouble(row["Check_Epb_SubColor"].ToString());
                partView.UPH.Check_Epb_Marking = ConvertHelper.StrToDouble(row["Check_Epb_Marking"].ToString());
                partView.UPH.Check_WithStandVol = ConvertHelper.StrToDouble(row["Check_WithStandVol"].ToString());
                partView.UPH.Check_WithStandVolWater = ConvertHelper.StrToDouble(row["Check_WithStandVolWater"].ToString());
                partView.UPH.Check_RingTmlAirCheck = ConvertHelper.StrToDouble(row["Check_RingTmlAirCheck"].ToString());
                partView.UPH.Check_Gate = ConvertHelper.StrToDouble(row["Check_Gate"].ToString());
                tmpList.Add(partView);
            }
            return tmpList;
        }

        /// <summary>
        /// Imports production plans from an Excel workbook. Each sheet named "가공_생산계획" or "조립_생산계획"
        /// is read from its second record on, stopping at the first record with an empty Project,
        /// Item or part number. A part number with no BOM record has its row skipped and an error
        /// line added. Assy rows are also checked against the cBoxItem lists and have their airbag
        /// number resolved to its latest revision; those problems only add error lines and the row
        /// is kept. At the end, errors are listed in FrmBomError, or a format message appears when
        /// neither sheet was found.
        /// </summary>
        private void btnImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExcelUtil excel = new ExcelUtil();
            string path = excel.ShowOpenExcelDialog("생산계획 파일 선택");
            
            // A wait form still open from an earlier action is closed first, so ShowForm starts
            // from a clean state.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();

            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("생산계획");
            SplashScreenManager.Default.SetWaitFormDescription("Loading...");

            ExcelTable[] tables = excel.GetExcelTables(path);
            // A null table array ends the import after closing the wait form, with no message
            // shown.
            if (tables == null)
            {
                SplashScreenManager.CloseForm();
                return;
            }

            List<string> errLst = new List<string>();

            // badFile becomes true as soon as a recognised sheet name is seen. If it stays false,
            // the workbook had neither sheet and the format message is shown.
            bool badFile = false;
            foreach (ExcelTable table in tables)
            {
                if (table.Name == "가공_생산계획")
                {
                    badFile = true;

                    // A recognised crimp sheet always replaces partListCrimp, even if every row is
                    // then skipped. The grid is rebound only when at least one row survived, so in
                    // that case the grid keeps its old rows while the field is empty.
                    partListCrimp = new List<MH_PartList_Crimp>();
                    int cnt = table.Rows;
                    // Record 0 is skipped as the header row.
                    for (int i = 1; i < cnt; i++)
                    {
                        string[] tmpRow = table.GetRecord(i);
                        // The first record missing Project, Item or part number ends the sheet, so
                        // rows after a blank line are never read.
                        if (string.IsNullOrEmpty(tmpRow[0]))
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(tmpRow[1]))
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(tmpRow[2]))
                        {
                            break;
                        }

                        // Line breaks from wrapped cells are removed and the number is upper-cased
                        // before the BOM lookup, because BOM_Check matches exactly; the crimp row
                        // stores this upper-cased text.
                        string partNumber = tmpRow[2].Replace("\n", "").ToUpper();
                        string revId = BOM_Check(partNumber);

                        if (revId == null)
                        {
                            // Error lines are '|'-separated: the part number, an empty field, the
                            // message and the sheet name.
                            errLst.Add(partNumber + "||BOM 생성 안됨.|가공_생산계획");
                            continue;
                        }

                        // Columns 3 to 7 fill Plan_Y, Plan_M, Plan_D, ProducedRatio and OptRatio,
                        // the same order as the plan band's columns.
                        MH_PartList_Crimp partRow = new MH_PartList_Crimp
                        {
                            RevId = revId,
                            Project = tmpRow[0].Replace("\n", ""),
                            Item = tmpRow[1].Replace("\n", ""),
                            PartNumber = partNumber,
                            Plan_Y = (int)ConvertHelper.StrToInt(tmpRow[3]),
                            Plan_M = (int)ConvertHelper.StrToInt(tmpRow[4]),
                            Plan_D = (int)ConvertHelper.StrToInt(tmpRow[5]),
                            ProducedRatio = ConvertHelper.StrToDouble(tmpRow[6]),
                            OptRatio = ConvertHelper.StrToDouble(tmpRow[7])
                        };
                        partListCrimp.Add(partRow);
                    }

                    if (partListCrimp.Count > 0)
                    {
                        // The list overload rebuilds the table and then applies the selected
                        // plant's rates, if any.
                        SetDataGridViewCrimp(partListCrimp);
                        gridView_Crimp.BestFitColumns();
                    }
                }

                if (table.Name == "조립_생산계획")
                {
                    badFile = true;

                    // As with the crimp sheet, the field is replaced as soon as the sheet is
                    // found.
                    partListAssy = new List<MH_PartList_Assy>();
                    int cnt = table.Rows;
                    for (int i = 1; i < cnt; i++)
                    {
                        string[] tmpRow = table.GetRecord(i);
                        if (string.IsNullOrEmpty(tmpRow[0]))
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(tmpRow[1]))
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(tmpRow[2]))
                        {
                            break;
                        }
                        // The BOM check uses the upper-cased number, but the assy row below stores
                        // tmpRow[2] with only line breaks removed, so its PartNumber keeps the
                        // sheet's letter case.
                        string partNumber = tmpRow[2].Replace("\n","").ToUpper();
                        string revId = BOM_Check(partNumber);
                        if (revId == null)
                        {
                            errLst.Add(partNumber + "||BOM 생성 안됨.|조립_생산계획");
                            continue;
                        }

                        // Columns 12, 13, 14 and 17 hold the classification values. Blank ones are
                        // accepted here and filled with defaults by SetDataGridViewAssy. A
                        // non-blank value outside its list is logged but still stored, and
                        // OK_button_Click refuses it until it is changed.
                        string item = tmpRow[12].Replace("\n", "");
                        if (!string.IsNullOrEmpty(item) && !cBoxItemClass.Contains(item))
                        {
                            errLst.Add(partNumber + "||등록되지 않은 아이템-" + item + "|조립_생산계획");
                        }

                        string board = tmpRow[13].Replace("\n", "");
                        if (!string.IsNullOrEmpty(board) && !cBoxItemBoardSize.Contains(board))
                        {
                            errLst.Add(partNumber + "||등록되지 않은 보드사이즈-" + board + "|조립_생산계획");
                        }

                        string vision = tmpRow[14].Replace("\n", "");
                        if (!string.IsNullOrEmpty(vision) && !cBoxItemVisionChk.Contains(vision))
                        {
                            errLst.Add(partNumber + "||등록되지 않은 비젼검사-" + vision + "|조립_생산계획");
                        }

                        string strc = tmpRow[17].Replace("\n", "");
                        if (!string.IsNullOrEmpty(strc) && !cBoxItemStructure.Contains(strc))
                        {
                            errLst.Add(partNumber + "||등록되지 않은 구조검사-" + strc + "|조립_생산계획");
                        }

                        
                        // Column 8 is the airbag part number. When it is present,
                        // FindHelper.getLatestRevIdByPtn returns null or a text split on '|' into
                        // AirBagPNo and AirBagRevId. On null, the error is logged and the sheet's
                        // number is kept with an empty revision.
                        string airBagPNo = tmpRow[8].Replace("\n", "");
                        string airBagRevId = "";
                        if (!string.IsNullOrEmpty(airBagPNo))
                        {
                            string airBagPNoCheck = FindHelper.getLatestRevIdByPtn(airBagPNo);
                            if (airBagPNoCheck == null)
                                errLst.Add(airBagPNo + "||에어백 BOM 확인불가" + airBagPNo + "|조립_생산계획");
                            else
                            {
                                string[] splits = airBagPNoCheck.Split('|');
                                airBagPNo = splits[0];
                                airBagRevId = splits[1];
                            }
                        }

                        // Columns 9, 10, 11, 15 and 16 become true only when the cell, with line
                        // breaks removed, is exactly "○", the mark that export writes.
                        MH_PartList_Assy partRow = new MH_PartList_Assy
                        {
                            RevId = revId,
                            Project = tmpRow[0].Replace("\n", ""),
                            Item = tmpRow[1].Replace("\n", ""),
                            PartNumber = tmpRow[2].Replace("\n", ""),
                            Plan_Y = (int)ConvertHelper.StrToInt(tmpRow[3]),
                            Plan_M = (int)ConvertHelper.StrToInt(tmpRow[4]),
                            Plan_D = (int)ConvertHelper.StrToInt(tmpRow[5]),
                            ProducedRatio = ConvertHelper.StrToDouble(tmpRow[6]),
                            OptRatio = ConvertHelper.StrToDouble(tmpRow[7]),

                            AirBagPNo = airBagPNo,
                            AirBagRevId = airBagRevId,
                            ProtecCloth = (tmpRow[9].Replace("\n", "") == "○"),
                            HandPress   = (tmpRow[10].Replace("\n", "") == "○"),
                            CpgTool     = (tmpRow[11].Replace("\n", "") == "○"),
                            ItemClass   = item,
                            BoardSize   = board,
                            VisionChecker = vision,
                            NutRunner   = (tmpRow[15].Replace("\n", "") == "○"),
                            ClipChecker = (tmpRow[16].Replace("\n", "") == "○"),
                            Structure   = strc,

                        };
                        partListAssy.Add(partRow);
                    }

                    if (partListAssy.Count > 0)
                    {
                        // The assy columns are rebuilt before binding, so the new DataTable is
                        // created from a fresh column set.
                        SetBandGridAssyInfo();
                        SetDataGridViewAssy(partListAssy, false);
                    }
                }
            
            }
            // Index 1 is AssyTabPage, the second page in TabPages. It is selected when the
            // workbook produced assy rows while partListCrimp is null or empty.
            if ((partListCrimp == null || partListCrimp.Count == 0) && partListAssy != null && partListAssy.Count > 0)
            {
                xtraTabControl.SelectedTabPageIndex = 1;
            }

            // Closed before any message box, so the dialogs are not hidden behind the wait form.
            SplashScreenManager.CloseForm();

            if (!badFile)
            {
                XtraMessageBox.Show("엑셀양식을 확인하세요.");
            }
            else
            {
                // With recognised sheets and no errors, the method ends without a message.
                if (errLst.Count == 0) return;
                FrmBomError frmError = new FrmBomError();
                frmError.SetErrInfoInListView(errLst);
                frmError.ShowDialog();
            }
        }

        /// <summary>
        /// Writes both grids to one workbook under the sheet names the import looks for, crimp as
        /// index 0 and assy as index 1. Before exporting, the assy grid is rebound in export mode
        /// so its condition columns hold "○" marks. Every crimp band except "품번" and "생산계획" is
        /// hidden, leaving only keys and plan figures visible. Afterwards all crimp bands are shown
        /// again, and the assy grid is rebound normally from the list captured before the switch.
        /// </summary>
        private void btnExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";
            fileDialog.FileName = "생산계획.xlsx";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // Keys 0 and 1 line up with the order of the grid list below: crimp first, assy
                // second.
                Dictionary<int, string> keyValuePairs = new Dictionary<int, string>();
                List<DevExpress.XtraGrid.GridControl> bondItemGridControlCollection = new List<DevExpress.XtraGrid.GridControl>();

                // Captured first because the export-mode rebind replaces the Boolean table with a
                // text one; tmpAssy is what restores the normal table afterwards.
                List<MH_PartList_Assy> tmpAssy = GetGridAssy();
                SetDataGridViewAssy(tmpAssy, true);

                foreach (var band in gridView_Crimp.Bands)
                {
                    var bnd = band as DevExpress.XtraGrid.Views.BandedGrid.GridBand;

                    // The empty branches keep the two named bands visible; matching is by caption
                    // text, so renaming a caption changes what is exported.
                    if (bnd.Caption == "품번") { }
                    else if (bnd.Caption == "생산계획") { }
                    else
                        bnd.Visible = false;
                }
                keyValuePairs.Add(0, "가공_생산계획");
                bondItemGridControlCollection.Add(gridControl_Crimp);
                keyValuePairs.Add(1, "조립_생산계획");
                bondItemGridControlCollection.Add(gridControl_Assy);
                

                ExcelUtil.MultipleSheetsExportToExcel(fileDialog.FileName, keyValuePairs, bondItemGridControlCollection);

                // Every crimp band is made visible again, the same state SetGridBandHeader gave
                // them.
                foreach (var band in gridView_Crimp.Bands)
                {
                    var bnd = band as DevExpress.XtraGrid.Views.BandedGrid.GridBand;
                    bnd.Visible = true;
                }
                // Rebinding rebuilds the table from tmpAssy, so grid values survive the switch to
                // text columns and back.
                SetDataGridViewAssy(tmpAssy, false);
                XtraMessageBox.Show("저장 완료");
            }
        }

        /// <summary>
        /// Button visibility follows the selected page's Name, which InitializeComponent sets to
        /// "CrimpTabPage".
        /// </summary>
        private void xtraTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            var tab = sender as DevExpress.XtraTab.XtraTabControl;
            Btn_AddSublist.Visible = (tab.SelectedTabPage.Name == "CrimpTabPage");

        }

        /// <summary>
        /// Adds one crimp row per chosen sublist file. Each file is opened with ExcelUtil only to
        /// confirm it can be read. Its row keeps the full path in RevId, the file name in
        /// PartNumber, and empty Project and Item. Existing grid rows are read first and the new
        /// rows appended. After the rebuild, their key and plan values are carried over, while the
        /// UPH columns are refilled from the selected plant.
        /// </summary>
        private void Btn_AddSublist_Click(object sender, EventArgs e)
        {
            string fileFilter = "*-sub.xls";

            OpenFileDialog openFileDlg = new OpenFileDialog()
            {
                Filter = "Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx",
                Title = "Select Sublist Excel File...",
                FileName = fileFilter,//initial file name 지정
                Multiselect = true,
            };

            openFileDlg.ShowDialog();

            // The dialog starts with FileName set to the filter text, so if that text is still
            // there after the dialog closes, nothing was chosen and the method returns.
            if (openFileDlg.FileName.Equals(fileFilter))
                return;

            partListCrimp = GetGridCrimp();

            ExcelUtil excel = new ExcelUtil();
            int sz = openFileDlg.SafeFileNames.Count();
            for (int i = 0; i < sz; i++)
            {
                ExcelTable[] tables = excel.GetExcelTables(openFileDlg.FileNames[i]);
                // An unreadable file stops the whole loop, and the grid rebind below is skipped,
                // so files added before it are not shown.
                if (tables == null)
                    return;
                MH_PartList_Crimp partRow = new MH_PartList_Crimp
                {
                    RevId = openFileDlg.FileNames[i],
                    Project = "",
                    Item = "",
                    PartNumber = openFileDlg.SafeFileNames[i]
                };
                partListCrimp.Add(partRow);
            }

            // partListCrimp already holds the previous grid rows, so this is true whenever the
            // grid had rows or a file was added.
            if (partListCrimp.Count > 0)
            {
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();
                SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
                SplashScreenManager.Default.SetWaitFormCaption("조립 생산계획 갱신");
                SplashScreenManager.Default.SetWaitFormDescription("Refresh...");
                // The list overload rebuilds the table and reapplies the plant rates while the
                // wait form is up.
                SetDataGridViewCrimp(partListCrimp);
                gridView_Crimp.BestFitColumns();
                SplashScreenManager.CloseForm();
            }
        }

        /// <summary>
        /// Releases the designer components held in components before base disposal.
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
        /// Designer-built layout: two tab pages, each holding a group with a plant combo, day,
        /// hour, change and lot boxes and a banded grid, plus OK and sublist buttons and a bar menu
        /// with Import and Export. It also wires the events this class depends on. The plant combos
        /// go to the two SelectedValueChanged handlers, and all four repository combos and
        /// itemCheckEdit go to AssyItem_EditValueChanged. Tab change, OK, Import, Export and
        /// sublist clicks are wired too. The grid columns are not defined here; the constructor
        /// builds them afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mh_SettingForm));
            this.groupControl_Crimp = new DevExpress.XtraEditors.GroupControl();
            this.gridControl_Crimp = new DevExpress.XtraGrid.GridControl();
            this.gridView_Crimp = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.ItemCheckEditsCrimp = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.Tx_CLot = new DevExpress.XtraEditors.TextEdit();
            this.Tx_CPlant = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.Tx_COfficeDay = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.Tx_CChange = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.Tx_CWorkTime = new DevExpress.XtraEditors.TextEdit();
            this.groupControl_Assy = new DevExpress.XtraEditors.GroupControl();
            this.gridControl_Assy = new DevExpress.XtraGrid.GridControl();
            this.gridView_Assy = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.itemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.ItemComboBoxItemClass = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ItemComboBoxBoardSize = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ItemComboBoxVision = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ItemComboBoxStructure = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.Tx_AUserLevel = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.Tx_ALot = new DevExpress.XtraEditors.TextEdit();
            this.Tx_AChange = new DevExpress.XtraEditors.TextEdit();
            this.Tx_AWorkTime = new DevExpress.XtraEditors.TextEdit();
            this.Tx_APlant = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.Tx_AOfficeDay = new DevExpress.XtraEditors.TextEdit();
            this.OK_button = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.CrimpTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.AssyTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barMenu = new DevExpress.XtraBars.Bar();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem_ToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonEditmode = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.Btn_AddSublist = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_Crimp)).BeginInit();
            this.groupControl_Crimp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Crimp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Crimp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEditsCrimp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_CLot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_CPlant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_COfficeDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_CChange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_CWorkTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_Assy)).BeginInit();
            this.groupControl_Assy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Assy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Assy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxItemClass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxBoardSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxVision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxStructure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_AUserLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_ALot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_AChange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_AWorkTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_APlant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_AOfficeDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.CrimpTabPage.SuspendLayout();
            this.AssyTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl_Crimp
            // 
            this.groupControl_Crimp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl_Crimp.Controls.Add(this.gridControl_Crimp);
            this.groupControl_Crimp.Controls.Add(this.labelControl8);
            this.groupControl_Crimp.Controls.Add(this.Tx_CLot);
            this.groupControl_Crimp.Controls.Add(this.Tx_CPlant);
            this.groupControl_Crimp.Controls.Add(this.labelControl5);
            this.groupControl_Crimp.Controls.Add(this.Tx_COfficeDay);
            this.groupControl_Crimp.Controls.Add(this.labelControl7);
            this.groupControl_Crimp.Controls.Add(this.Tx_CChange);
            this.groupControl_Crimp.Controls.Add(this.labelControl6);
            this.groupControl_Crimp.Controls.Add(this.Tx_CWorkTime);
            this.groupControl_Crimp.Location = new System.Drawing.Point(3, 3);
            this.groupControl_Crimp.Name = "groupControl_Crimp";
            this.groupControl_Crimp.Size = new System.Drawing.Size(850, 409);
            this.groupControl_Crimp.TabIndex = 6;
            // 
            // gridControl_Crimp
            // 
            this.gridControl_Crimp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl_Crimp.Location = new System.Drawing.Point(5, 51);
            this.gridControl_Crimp.MainView = this.gridView_Crimp;
            this.gridControl_Crimp.Name = "gridControl_Crimp";
            this.gridControl_Crimp.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ItemCheckEditsCrimp});
            this.gridControl_Crimp.Size = new System.Drawing.Size(842, 353);
            this.gridControl_Crimp.TabIndex = 3;
            this.gridControl_Crimp.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_Crimp});
            // 
            // gridView_Crimp
            // 
            this.gridView_Crimp.GridControl = this.gridControl_Crimp;
            this.gridView_Crimp.Name = "gridView_Crimp";
            this.gridView_Crimp.OptionsView.ColumnAutoWidth = false;
            this.gridView_Crimp.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_Crimp.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_Crimp.OptionsView.RowAutoHeight = true;
            this.gridView_Crimp.OptionsView.ShowGroupPanel = false;
            this.gridView_Crimp.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_Crimp.OptionsView.ShowIndicator = false;
            this.gridView_Crimp.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // ItemCheckEditsCrimp
            // 
            this.ItemCheckEditsCrimp.AutoHeight = false;
            this.ItemCheckEditsCrimp.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ItemCheckEditsCrimp.ImageIndexChecked = 0;
            this.ItemCheckEditsCrimp.ImageIndexGrayed = 1;
            this.ItemCheckEditsCrimp.ImageIndexUnchecked = 1;
            this.ItemCheckEditsCrimp.Name = "ItemCheckEditsCrimp";
            // 
            // labelControl8
            // 
            this.labelControl8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl8.Location = new System.Drawing.Point(760, 28);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(21, 14);
            this.labelControl8.TabIndex = 22;
            this.labelControl8.Text = "Lot\'";
            // 
            // Tx_CLot
            // 
            this.Tx_CLot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Tx_CLot.Location = new System.Drawing.Point(787, 25);
            this.Tx_CLot.Name = "Tx_CLot";
            this.Tx_CLot.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Tx_CLot.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.Tx_CLot.Size = new System.Drawing.Size(50, 20);
            this.Tx_CLot.TabIndex = 21;
            // 
            // Tx_CPlant
            // 
            this.Tx_CPlant.Location = new System.Drawing.Point(5, 25);
            this.Tx_CPlant.Name = "Tx_CPlant";
            this.Tx_CPlant.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Tx_CPlant.Properties.NullValuePrompt = "작업장 선택";
            this.Tx_CPlant.Size = new System.Drawing.Size(136, 20);
            this.Tx_CPlant.TabIndex = 13;
            this.Tx_CPlant.SelectedValueChanged += new System.EventHandler(this.Tx_CPlant_SelectedValueChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl5.Location = new System.Drawing.Point(489, 28);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(40, 14);
            this.labelControl5.TabIndex = 16;
            this.labelControl5.Text = "근무일수";
            // 
            // Tx_COfficeDay
            // 
            this.Tx_COfficeDay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Tx_COfficeDay.Location = new System.Drawing.Point(535, 25);
            this.Tx_COfficeDay.Name = "Tx_COfficeDay";
            this.Tx_COfficeDay.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Tx_COfficeDay.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.Tx_COfficeDay.Size = new System.Drawing.Size(39, 20);
            this.Tx_COfficeDay.TabIndex = 15;
            // 
            // labelControl7
            // 
            this.labelControl7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl7.Location = new System.Drawing.Point(678, 28);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(30, 14);
            this.labelControl7.TabIndex = 20;
            this.labelControl7.Text = "교대수";
            // 
            // Tx_CChange
            // 
            this.Tx_CChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Tx_CChange.Location = new System.Drawing.Point(714, 25);
            this.Tx_CChange.Name = "Tx_CChange";
            this.Tx_CChange.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Tx_CChange.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.Tx_CChange.Size = new System.Drawing.Size(37, 20);
            this.Tx_CChange.TabIndex = 19;
            // 
            // labelControl6
            // 
            this.labelControl6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl6.Location = new System.Drawing.Point(584, 28);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(40, 14);
            this.labelControl6.TabIndex = 18;
            this.labelControl6.Text = "근무시간";
            // 
            // Tx_CWorkTime
            // 
            this.Tx_CWorkTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Tx_CWorkTime.Location = new System.Drawing.Point(630, 25);
            this.Tx_CWorkTime.Name = "Tx_CWorkTime";
            this.Tx_CWorkTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Tx_CWorkTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.Tx_CWorkTime.Size = new System.Drawing.Size(39, 20);
            this.Tx_CWorkTime.TabIndex = 17;
            // 
            // groupControl_Assy
            // 
            this.groupControl_Assy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl_Assy.Controls.Add(this.gridControl_Assy);
            this.groupControl_Assy.Controls.Add(this.Tx_AUserLevel);
            this.groupControl_Assy.Controls.Add(this.labelControl9);
            this.groupControl_Assy.Controls.Add(this.labelControl10);
            this.groupControl_Assy.Controls.Add(this.Tx_ALot);
            this.groupControl_Assy.Controls.Add(this.Tx_AChange);
            this.groupControl_Assy.Controls.Add(this.Tx_AWorkTime);
            this.groupControl_Assy.Controls.Add(this.Tx_APlant);
            this.groupControl_Assy.Controls.Add(this.labelControl11);
            this.groupControl_Assy.Controls.Add(this.labelControl12);
            this.groupControl_Assy.Controls.Add(this.Tx_AOfficeDay);
            this.groupControl_Assy.Location = new System.Drawing.Point(3, 3);
            this.groupControl_Assy.Name = "groupControl_Assy";
            this.groupControl_Assy.Size = new System.Drawing.Size(850, 409);
            this.groupControl_Assy.TabIndex = 7;
            // 
            // gridControl_Assy
            // 
            this.gridControl_Assy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl_Assy.Location = new System.Drawing.Point(5, 51);
            this.gridControl_Assy.MainView = this.gridView_Assy;
            this.gridControl_Assy.Name = "gridControl_Assy";
            this.gridControl_Assy.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.itemCheckEdit,
            this.ItemComboBoxItemClass,
            this.ItemComboBoxBoardSize,
            this.ItemComboBoxVision,
            this.ItemComboBoxStructure});
            this.gridControl_Assy.Size = new System.Drawing.Size(842, 353);
            this.gridControl_Assy.TabIndex = 34;
            this.gridControl_Assy.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_Assy});
            // 
            // gridView_Assy
            // 
            this.gridView_Assy.GridControl = this.gridControl_Assy;
            this.gridView_Assy.Name = "gridView_Assy";
            this.gridView_Assy.OptionsView.ColumnAutoWidth = false;
            this.gridView_Assy.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_Assy.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView_Assy.OptionsView.RowAutoHeight = true;
            this.gridView_Assy.OptionsView.ShowGroupPanel = false;
            this.gridView_Assy.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView_Assy.OptionsView.ShowIndicator = false;
            this.gridView_Assy.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // 
            // itemCheckEdit
            // 
            this.itemCheckEdit.Caption = "Check";
            this.itemCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.itemCheckEdit.ImageIndexChecked = 0;
            this.itemCheckEdit.ImageIndexGrayed = 1;
            this.itemCheckEdit.ImageIndexUnchecked = 1;
            this.itemCheckEdit.Images = this.imageCollection;
            this.itemCheckEdit.Name = "itemCheckEdit";
            this.itemCheckEdit.EditValueChanged += new System.EventHandler(this.AssyItem_EditValueChanged);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "checked.png");
            this.imageCollection.Images.SetKeyName(1, "unchecked2.png");
            // 
            // ItemComboBoxItemClass
            // 
            this.ItemComboBoxItemClass.AutoHeight = false;
            this.ItemComboBoxItemClass.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ItemComboBoxItemClass.Name = "ItemComboBoxItemClass";
            this.ItemComboBoxItemClass.EditValueChanged += new System.EventHandler(this.AssyItem_EditValueChanged);
            // 
            // ItemComboBoxBoardSize
            // 
            this.ItemComboBoxBoardSize.AutoHeight = false;
            this.ItemComboBoxBoardSize.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ItemComboBoxBoardSize.Name = "ItemComboBoxBoardSize";
            this.ItemComboBoxBoardSize.EditValueChanged += new System.EventHandler(this.AssyItem_EditValueChanged);
            // 
            // ItemComboBoxVision
            // 
            this.ItemComboBoxVision.AutoHeight = false;
            this.ItemComboBoxVision.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ItemComboBoxVision.Name = "ItemComboBoxVision";
            this.ItemComboBoxVision.EditValueChanged += new System.EventHandler(this.AssyItem_EditValueChanged);
            // 
            // ItemComboBoxStructure
            // 
            this.ItemComboBoxStructure.AutoHeight = false;
            this.ItemComboBoxStructure.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ItemComboBoxStructure.Name = "ItemComboBoxStructure";
            this.ItemComboBoxStructure.EditValueChanged += new System.EventHandler(this.AssyItem_EditValueChanged);
            // 
            // Tx_AUserLevel
            // 
            this.Tx_AUserLevel.Location = new System.Drawing.Point(145, 25);
            this.Tx_AUserLevel.Name = "Tx_AUserLevel";
            this.Tx_AUserLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Tx_AUserLevel.Properties.NullValuePrompt = "숙련도 선택";
            this.Tx_AUserLevel.Size = new System.Drawing.Size(129, 20);
            this.Tx_AUserLevel.TabIndex = 33;
            // 
            // labelControl9
            // 
            this.labelControl9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl9.Location = new System.Drawing.Point(760, 28);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(21, 14);
            this.labelControl9.TabIndex = 32;
            this.labelControl9.Text = "Lot\'";
            // 
            // labelControl10
            // 
            this.labelControl10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl10.Location = new System.Drawing.Point(678, 28);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(30, 14);
            this.labelControl10.TabIndex = 30;
            this.labelControl10.Text = "교대수";
            // 
            // Tx_ALot
            // 
            this.Tx_ALot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Tx_ALot.Location = new System.Drawing.Point(787, 25);
            this.Tx_ALot.Name = "Tx_ALot";
            this.Tx_ALot.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Tx_ALot.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.Tx_ALot.Size = new System.Drawing.Size(50, 20);
            this.Tx_ALot.TabIndex = 31;
            // 
            // Tx_AChange
            // 
            this.Tx_AChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Tx_AChange.Location = new System.Drawing.Point(714, 25);
            this.Tx_AChange.Name = "Tx_AChange";
            this.Tx_AChange.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Tx_AChange.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.Tx_AChange.Size = new System.Drawing.Size(37, 20);
            this.Tx_AChange.TabIndex = 29;
            // 
            // Tx_AWorkTime
            // 
            this.Tx_AWorkTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Tx_AWorkTime.Location = new System.Drawing.Point(630, 25);
            this.Tx_AWorkTime.Name = "Tx_AWorkTime";
            this.Tx_AWorkTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Tx_AWorkTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.Tx_AWorkTime.Size = new System.Drawing.Size(39, 20);
            this.Tx_AWorkTime.TabIndex = 27;
            // 
            // Tx_APlant
            // 
            this.Tx_APlant.Location = new System.Drawing.Point(5, 25);
            this.Tx_APlant.Name = "Tx_APlant";
            this.Tx_APlant.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Tx_APlant.Properties.NullValuePrompt = "작업장 선택";
            this.Tx_APlant.Size = new System.Drawing.Size(134, 20);
            this.Tx_APlant.TabIndex = 23;
            this.Tx_APlant.SelectedValueChanged += new System.EventHandler(this.Tx_APlant_SelectedValueChanged);
            // 
            // labelControl11
            // 
            this.labelControl11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl11.Location = new System.Drawing.Point(584, 28);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(40, 14);
            this.labelControl11.TabIndex = 28;
            this.labelControl11.Text = "근무시간";
            // 
            // labelControl12
            // 
            this.labelControl12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl12.Location = new System.Drawing.Point(489, 28);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(40, 14);
            this.labelControl12.TabIndex = 26;
            this.labelControl12.Text = "근무일수";
            // 
            // Tx_AOfficeDay
            // 
            this.Tx_AOfficeDay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Tx_AOfficeDay.Location = new System.Drawing.Point(535, 25);
            this.Tx_AOfficeDay.Name = "Tx_AOfficeDay";
            this.Tx_AOfficeDay.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.Tx_AOfficeDay.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.Tx_AOfficeDay.Size = new System.Drawing.Size(39, 20);
            this.Tx_AOfficeDay.TabIndex = 25;
            // 
            // OK_button
            // 
            this.OK_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OK_button.Location = new System.Drawing.Point(762, 478);
            this.OK_button.Name = "OK_button";
            this.OK_button.Size = new System.Drawing.Size(112, 32);
            this.OK_button.TabIndex = 34;
            this.OK_button.Text = "원수산출";
            this.OK_button.Click += new System.EventHandler(this.OK_button_Click);
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl.Location = new System.Drawing.Point(12, 28);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.CrimpTabPage;
            this.xtraTabControl.Size = new System.Drawing.Size(862, 444);
            this.xtraTabControl.TabIndex = 35;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.CrimpTabPage,
            this.AssyTabPage});
            this.xtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl_SelectedPageChanged);
            // 
            // CrimpTabPage
            // 
            this.CrimpTabPage.Controls.Add(this.groupControl_Crimp);
            this.CrimpTabPage.Name = "CrimpTabPage";
            this.CrimpTabPage.Size = new System.Drawing.Size(856, 415);
            this.CrimpTabPage.Text = "가공원수 품번설정";
            // 
            // AssyTabPage
            // 
            this.AssyTabPage.Controls.Add(this.groupControl_Assy);
            this.AssyTabPage.Name = "AssyTabPage";
            this.AssyTabPage.Size = new System.Drawing.Size(856, 415);
            this.AssyTabPage.Text = "조립원수 품번설정";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMenu});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barSubItem2,
            this.barButtonItem_ToExcel,
            this.barCheckItem1,
            this.barButtonEditmode,
            this.barSubItem3,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3});
            this.barManager1.MainMenu = this.barMenu;
            this.barManager1.MaxItemId = 17;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            // 
            // barMenu
            // 
            this.barMenu.BarName = "Main menu";
            this.barMenu.DockCol = 0;
            this.barMenu.DockRow = 0;
            this.barMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3)});
            this.barMenu.OptionsBar.MultiLine = true;
            this.barMenu.OptionsBar.UseWholeRow = true;
            this.barMenu.Text = "Main menu";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Import";
            this.barButtonItem2.Id = 15;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImport_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Export";
            this.barButtonItem3.Id = 16;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(886, 22);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 522);
            this.barDockControlBottom.Size = new System.Drawing.Size(886, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 22);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 500);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(886, 22);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 500);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "File";
            this.barSubItem1.Id = 0;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Export";
            this.barSubItem2.Id = 2;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem_ToExcel)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // barButtonItem_ToExcel
            // 
            this.barButtonItem_ToExcel.Caption = "To Excel";
            this.barButtonItem_ToExcel.Id = 3;
            this.barButtonItem_ToExcel.Name = "barButtonItem_ToExcel";
            // 
            // barCheckItem1
            // 
            this.barCheckItem1.Caption = "TopMost";
            this.barCheckItem1.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.AfterText;
            this.barCheckItem1.Id = 5;
            this.barCheckItem1.Name = "barCheckItem1";
            // 
            // barButtonEditmode
            // 
            this.barButtonEditmode.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barButtonEditmode.Caption = "Read Only";
            this.barButtonEditmode.Id = 9;
            this.barButtonEditmode.ItemAppearance.Normal.ForeColor = System.Drawing.Color.Blue;
            this.barButtonEditmode.ItemAppearance.Normal.Options.UseForeColor = true;
            this.barButtonEditmode.Name = "barButtonEditmode";
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "File";
            this.barSubItem3.Id = 10;
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Save";
            this.barButtonItem1.Id = 14;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "Read Only";
            this.repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style4;
            this.repositoryItemCheckEdit1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.repositoryItemCheckEdit1.ImageIndexChecked = 0;
            this.repositoryItemCheckEdit1.ImageIndexGrayed = 1;
            this.repositoryItemCheckEdit1.ImageIndexUnchecked = 1;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // Btn_AddSublist
            // 
            this.Btn_AddSublist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Btn_AddSublist.Location = new System.Drawing.Point(21, 478);
            this.Btn_AddSublist.Name = "Btn_AddSublist";
            this.Btn_AddSublist.Size = new System.Drawing.Size(117, 32);
            this.Btn_AddSublist.TabIndex = 40;
            this.Btn_AddSublist.TabStop = false;
            this.Btn_AddSublist.Text = "XLS 서브리스트 추가";
            this.Btn_AddSublist.Click += new System.EventHandler(this.Btn_AddSublist_Click);
            // 
            // Mh_SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(886, 522);
            this.Controls.Add(this.Btn_AddSublist);
            this.Controls.Add(this.xtraTabControl);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "Mh_SettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "  원수산출 품번 설정";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_Crimp)).EndInit();
            this.groupControl_Crimp.ResumeLayout(false);
            this.groupControl_Crimp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Crimp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Crimp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemCheckEditsCrimp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_CLot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_CPlant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_COfficeDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_CChange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_CWorkTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl_Assy)).EndInit();
            this.groupControl_Assy.ResumeLayout(false);
            this.groupControl_Assy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_Assy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_Assy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxItemClass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxBoardSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxVision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemComboBoxStructure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_AUserLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_ALot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_AChange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_AWorkTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_APlant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Tx_AOfficeDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.CrimpTabPage.ResumeLayout(false);
            this.AssyTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

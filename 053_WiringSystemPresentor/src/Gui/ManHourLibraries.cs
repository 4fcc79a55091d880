/*
 * Loads the man-hour library records from HarnessAppSettings.ManHourManagerDB into one list per
 * record type and builds banded grids for the work-place and assembly-place tables. The
 * constructor sets the order: it shows a loading panel, calls LoadManHourDB, runs the grid setup
 * methods, then closes the panel. LoadManHourDB also collects the distinct subsidiary names from
 * the UPH records and copies them into the ComboSubsidiaryList editor. The two place grids are
 * built from parallel arrays of field names and captions, grouped under bands.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Linq;
// using WiringSystem.Model.HarnessModel; (no file declares this namespace)
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Gui
{
    public partial class ManHourLibraries : RibbonForm
    {
        /// <summary>
        /// UPH records as returned by the database; the subsidiary names for ComboSubsidiaryList
        /// are taken from the Place of each record.
        /// </summary>
        private IList<ManHourUphDataPool> m_ManHourUPHdata;
        private IList<Equipment_Info_Crimp> m_EquipmentData_Crimp;
        private IList<Equipment_Info> m_EquipmentData_Assy;
        private IList<Place_Info_Assembly> m_PlaceInfo_Assy;
        private IList<STInfo_Crimp> m_STinfo_Crimp;
        private IList<STInfo_Sub> m_STinfo_Sub;
        private IList<STInfo_Assy> m_STinfo_Assy;
        private IList<STUserLevel> m_STUserLevel;
        /// <summary>
        /// Distinct subsidiary names in the order they are first met in m_ManHourUPHdata;
        /// LoadManHourDB builds a new list on each call.
        /// </summary>
        private List<string> SubsidiaryList;
        private GridControl CurrGridControl;
        private System.Windows.Forms.ContextMenu m_cxtMenu;
        private BarButtonItem barButtonItem_import;
        private BarButtonItem barButtonItem_ToExcel;
        private BarButtonItem barButtonItem_Print;
        private XtraTabControl tabControl_Main;
        private XtraTabPage tabPagePlace;
        private GridControl gridControlWorkTable;
        private XtraTabPage tabPageUPH;
        private BandedGridView gridViewWorkTable;
        private RibbonControl ribbonControl1;
        private RibbonPage ribbonPage1;
        private RibbonPageGroup ribbonPageGroup1;
        private RibbonPageGroup ribbonPageGroup2;
        private GridControl gridControlUPH;
        private BandedGridView gridViewUPH;
        private RepositoryItemComboBox ComboSubsidiaryList;
        private BarButtonItem barButtonItem_Save;
        private RibbonPageGroup ribbonPageGroup3;
        private RepositoryItemTextEdit repositoryItemNumeric;
        private XtraTabPage tabPageEquipMain;
        private GridControl gridControlAssemblyTable;
        private BandedGridView gridViewAssemblyTable;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private GridControl gridControlEquipAssy;
        private GridView gridViewEquipAssy;
        private RepositoryItemTextEdit repositoryItemPrice;
        private RepositoryItemTextEdit repositoryItemValue;
        private XtraTabPage tabPageSTMain;
        private XtraTabControl tabControlST;
        private XtraTabPage tabPageST_Sub;
        private XtraTabPage tabPageST_Assy;
        private GridControl gridControlST_Sub;
        private GridView gridViewST_Sub;
        private GridControl gridControlST_Assy;
        private GridView gridViewST_Assy;
        private XtraTabPage tabPageUsesrLevel;
        private GridControl gridControlUserLevel;
        private GridView gridViewUserLevel;
        private XtraTabControl tabControlEquip;
        private XtraTabPage tabPageEquipCrimp;
        private XtraTabPage tabPageEquipAssy;
        private GridControl gridControlEquipCrimp;
        private GridView gridViewEquipCrimp;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent runs first because the later steps use ComboSubsidiaryList and the
        /// grid views.
        /// </summary>
        public ManHourLibraries()
        {
            InitializeComponent();

            // A wait form that is still open is closed before a new one is shown; Default is set
            // only after ShowForm, which the caption and description calls rely on.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Library");
            SplashScreenManager.Default.SetWaitFormDescription("Loading...");

            // Loading comes before grid setup, so the lists and the subsidiary combo are filled
            // before any columns are built.
            LoadManHourDB();

            setBandGridPlaceTabPage();
            setBandGridUPHInfo();
            setGridEquipInfo();
            setGridSTinfo();

            SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Each Items&lt;T&gt;() call reads one record type into its own field; only the UPH list
        /// is checked for null before use, and the others are stored as returned.
        /// </summary>
        private void LoadManHourDB()
        {
            m_ManHourUPHdata = HarnessAppSettings.ManHourManagerDB.Items<ManHourUphDataPool>();

            SubsidiaryList = new List<string>();

            // When no UPH data is returned, SubsidiaryList stays empty and the combo ends up with
            // no items.
            if (m_ManHourUPHdata != null)
            {
                // The Where filter runs lazily, once per record, so Contains sees the names added
                // in earlier passes; records with subsidiaries A, B, A add only A and B. Every
                // record needs a non-null Place and Subsidiary, because the filter dereferences
                // both.
                foreach (ManHourUphDataPool ManHour in m_ManHourUPHdata.Where(manHour => !SubsidiaryList.Contains(manHour.Place.Subsidiary.ToString())))
                {
                    SubsidiaryList.Add(ManHour.Place.Subsidiary);
                }
            }

            // The combo is filled right after SubsidiaryList is complete, so it shows exactly the
            // names collected above.
            AddComboSubsidiaryListItems();

            m_EquipmentData_Crimp = HarnessAppSettings.ManHourManagerDB.Items<Equipment_Info_Crimp>();
            m_EquipmentData_Assy = HarnessAppSettings.ManHourManagerDB.Items<Equipment_Info>();

            m_PlaceInfo_Assy = HarnessAppSettings.ManHourManagerDB.Items<Place_Info_Assembly>();

            m_STinfo_Crimp = HarnessAppSettings.ManHourManagerDB.Items<STInfo_Crimp>();
            m_STinfo_Sub = HarnessAppSettings.ManHourManagerDB.Items<STInfo_Sub>();
            m_STinfo_Assy = HarnessAppSettings.ManHourManagerDB.Items<STInfo_Assy>();

            m_STUserLevel = HarnessAppSettings.ManHourManagerDB.Items<STUserLevel>();
        }

        /// <summary>
        /// Items are cleared first, so a repeated call replaces the combo entries rather than
        /// adding duplicates.
        /// </summary>
        private void AddComboSubsidiaryListItems()
        {
            this.ComboSubsidiaryList.Items.Clear();

            foreach (string subsidiary in SubsidiaryList)
            {
                this.ComboSubsidiaryList.Items.Add(subsidiary);
            }
        }

        /// <summary>
        /// Sets up two banded views in the same way: an mId column outside any band, then bands
        /// whose columns come from a field-name array and a caption array of the same length.
        /// </summary>
        private void setBandGridPlaceTabPage()
        {
            // Clearing the columns first means a repeated call rebuilds the layout instead of
            // appending a second set of columns.
            gridViewWorkTable.Columns.Clear();

            // mId is given no OwnerBand, so it sits outside the bands built below.
            BandedGridColumn[] ColumnMid = new BandedGridColumn[1];
            ColumnMid[0] = gridViewWorkTable.Columns.AddField("mId");
            setGridBandColumn(ColumnMid[0]);

            GridBand bandGroup1 = new GridBand() { Caption = "구분" };
            setGridBandHeader(bandGroup1, gridViewWorkTable);

            // AddField binds each column to the data field with that name, and the caption comes
            // from the same index in the parallel array; index 1 binds "Name" and shows "공장". Both
            // arrays must be the same length, because the loop count comes from the header array.
            string[] strGroup1Header = { "Subsidiary", "Name" };
            string[] strGroup1Description = { "법인", "공장" };

            int group1Count = strGroup1Header.Length;
            BandedGridColumn[] ColumnArr_group1 = new BandedGridColumn[group1Count];
            for (int i = 0; i < group1Count; ++i)
            {
                ColumnArr_group1[i] = gridViewWorkTable.Columns.AddField(strGroup1Header[i]);
                ColumnArr_group1[i].OwnerBand = bandGroup1;
                ColumnArr_group1[i].Caption = strGroup1Description[i];

                setGridBandColumn(ColumnArr_group1[i]);
            }

            GridBand bandGroup2 = new GridBand() { Caption = "가공" };
            setGridBandHeader(bandGroup2, gridViewWorkTable);

            string[] strGroup2Header = { "OfficeDay", "OfficeHour", "ChangeTime", "LotCount" };
            string[] strGroup2Description = { "근무일수", "근무시간", "교대수", "로트기준" };

            int group2Count = strGroup2Header.Length;
            BandedGridColumn[] ColumnArr_group2 = new BandedGridColumn[group2Count];
            for (int i = 0; i < group2Count; ++i)
            {
                ColumnArr_group2[i] = gridViewWorkTable.Columns.AddField(strGroup2Header[i]);
                ColumnArr_group2[i].OwnerBand = bandGroup2;
                ColumnArr_group2[i].Caption = strGroup2Description[i];
                // Cell merging is allowed for these columns but not set for the group 1 columns.
                ColumnArr_group2[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;

                setGridBandColumn(ColumnArr_group2[i]);
            }

            GridBand bandGroup3 = new GridBand() { Caption = "자동화 UNIT 적용기준" };
            setGridBandHeader(bandGroup3, gridViewWorkTable);

            // The third band exists only on the work table; the assembly table below stops after
            // its second band.
            string[] strGroup3Header = { "crimpSeal", "crimpDouble", "crimpMStrip", "inputSealAuto" };
            string[] strGroup3Description = { "씰압착", "쌍압착", "중간탈피", "씰삽입압착\n(실  드)" };

            int group3Count = strGroup3Header.Length;
            BandedGridColumn[] ColumnArr_group3 = new BandedGridColumn[group3Count];
            for (int i = 0; i < group3Count; ++i)
            {
                ColumnArr_group3[i] = gridViewWorkTable.Columns.AddField(strGroup3Header[i]);
                ColumnArr_group3[i].OwnerBand = bandGroup3;
                ColumnArr_group3[i].Caption = strGroup3Description[i];
                ColumnArr_group3[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;

                setGridBandColumn(ColumnArr_group3[i]);
            }

            // The work table gets its data only after all of its columns and bands exist.
            setDataGridViewWorkTable();


            // The assembly view is built with the same steps as the work table, but its second
            // band has a different caption and it has no third band.
            gridViewAssemblyTable.Columns.Clear();

            BandedGridColumn[] ColumnMid_Assy = new BandedGridColumn[1];
            ColumnMid_Assy[0] = gridViewAssemblyTable.Columns.AddField("mId");
            setGridBandColumn(ColumnMid_Assy[0]);

            GridBand bandGroup1_Assy = new GridBand() { Caption = "구분" };
            setGridBandHeader(bandGroup1_Assy, gridViewAssemblyTable);

            string[] strGroup1Header_Assy = { "Subsidiary", "Name" };
            string[] strGroup1Description_Assy = { "법인", "공장" };

            int group1Count_Assy = strGroup1Header_Assy.Length;
            BandedGridColumn[] ColumnArr_group1_Assy = new BandedGridColumn[group1Count_Assy];
            for (int i = 0; i < group1Count_Assy; ++i)
            {
                ColumnArr_group1_Assy[i] = gridViewAssemblyTable.Columns.AddField(strGroup1Header_Assy[i]);
                ColumnArr_group1_Assy[i].OwnerBand = bandGroup1_Assy;
                ColumnArr_group1_Assy[i].Caption = strGroup1Description_Assy[i];

                setGridBandColumn(ColumnArr_group1_Assy[i]);
            }

            GridBand bandGroup2_Assy = new GridBand() { Caption = "조립" };
            setGridBandHeader(bandGroup2_Assy, gridViewAssemblyTable);

            string[] strGroup2Header_Assy = { "OfficeDay", "OfficeHour", "ChangeTime", "LotCount" };
            string[] strGroup2Description_Assy = { "근무일수", "근무시간", "교대수", "로트기준" };

            int group2Count_Assy = strGroup2Header_Assy.Length;
            BandedGridColumn[] ColumnArr_group2_Assy = new BandedGridColumn[group2Count_Assy];
            for (int i = 0; i < group2Count_Assy; ++i)
            {
                ColumnArr_group2_Assy[i] = gridViewAssemblyTable.Columns.AddField(strGroup2Header_Assy[i]);
                ColumnArr_group2_Assy[i].OwnerBand = bandGroup2_Assy;
                ColumnArr_group2_Assy[i].Caption = strGroup2Description_Assy[i];
                ColumnArr_group2_Assy[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;

                setGridBandColumn(ColumnArr_group2_Assy[i]);
            }

            // The assembly table's data step runs last, after its columns are in place.
            setDataGridViewPlaceInfo();
        }
    }
}

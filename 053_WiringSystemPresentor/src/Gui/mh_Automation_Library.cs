/*
 * Shows man-hour library data for crimp and assembly plants in banded grids on a ribbon form. The
 * constructor opens a loading panel, records which grid controls belong to the crimp side and
 * which to the assembly side, and calls LoadManHourDB to fill the data lists. It then builds each
 * tab's grid, with the place tabs built here. Each place tab is handled in two steps: a layout
 * method clears the view and adds bands and columns, then a data method turns the view's columns
 * into a DataTable schema, copies one row per list item and binds the table to the grid control.
 * The order matters because the data methods read the lists that LoadManHourDB fills and the
 * columns that the layout methods add.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSplashScreen;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Gui
{
    public partial class mh_Automation_Library : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region 변수

        /// <summary>
        /// Start null and are iterated directly by SetDataGridViewPlaceCrimp and
        /// SetDataGridViewPlaceAssy, so they must be filled before the place grids are built; a
        /// list left null makes that foreach throw NullReferenceException, while an empty list
        /// yields a grid with headers and no rows.
        /// </summary>
        List<MH_Place_Info_Crimp> mh_Crimp_info_List   = null;
        List<MH_Place_Info_Assy>  mh_Assy_info_List    = null;

        /// <summary>
        /// Equipment lists for the crimp and assembly sides, null until loaded.
        /// </summary>
        List<MH_Equip_Crimp>      mh_Equip_Crimp_List  = null;
        List<MH_Equip_Assy>       mh_Equip_Assy_List   = null;

        /// <summary>
        /// Standard-info lists for the sub and assembly sides plus user levels, null until loaded.
        /// </summary>
        List<MH_STInfo_Sub>       mh_STinfo_Sub_List   = null;
        List<MH_STInfo_Assy>      mh_STinfo_Assy_List  = null;
        List<MH_UserLevel>        mh_STinfo_UserLevel_List  = null;
       
        /// <summary>
        /// Grid control names grouped by side: the crimp list holds the crimp place grid and the
        /// UPH grid, and the assembly list holds only the assembly place grid.
        /// </summary>
        List<string> CPlantControlList = null;
        List<string> APlantControlList = null;
      
        DevExpress.XtraGrid.GridControl SelectControl;
        ContextMenu m_cxtMenu ;

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ToExcel;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Print;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_import;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_Save;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraTab.XtraTabControl tabControl_Main;
        private DevExpress.XtraTab.XtraTabPage tabPagePlace;
        private DevExpress.XtraGrid.GridControl gridControlPlaceAssy;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridViewPlaceAssy;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraGrid.GridControl gridControlPlaceCrimp;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridViewPlaceCrimp;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboSubsidiaryList;
        private DevExpress.XtraTab.XtraTabPage tabPageUPH;
        private DevExpress.XtraGrid.GridControl gridControlUPH;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridViewUPH;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemNumeric;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemPrice;
        private DevExpress.XtraTab.XtraTabPage tabPageEquipMain;
        private DevExpress.XtraTab.XtraTabControl tabControlEquip;
        private DevExpress.XtraTab.XtraTabPage tabPageEquipCrimp;
        private DevExpress.XtraTab.XtraTabPage tabPageEquipAssy;
        private DevExpress.XtraTab.XtraTabPage tabPageSTMain;
        private DevExpress.XtraTab.XtraTabControl tabControlST;
        private DevExpress.XtraTab.XtraTabPage tabPageST_Sub;
        private DevExpress.XtraGrid.GridControl gridControlST_Sub;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridViewST_Sub;
        private DevExpress.XtraTab.XtraTabPage tabPageST_Assy;
        private DevExpress.XtraGrid.GridControl gridControlST_Assy;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridViewST_Assy;
        private DevExpress.XtraTab.XtraTabPage tabPageUsesrLevel;
        private DevExpress.XtraGrid.GridControl gridControlUserLevel;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewUserLevel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraGrid.GridControl gridControlEquipCrimp;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridViewEquipCrimp;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraGrid.GridControl gridControlEquipAssy;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridViewEquipAssy;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemFomulaTextEdit;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_MtDn;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_MtUp;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup mattypeMgr;
        private System.ComponentModel.IContainer components = null;

        public mh_Automation_Library()
        {
            InitializeComponent();

            // Closes any splash or wait form still open, so the loading panel shown next is the
            // only one on screen.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();

            //시작 Logo 표시.
            SplashScreenManager.ShowForm(typeof(global::WiringSystem.Presentor.Gui.LoadingPanelForm), true, true);
            // Caption and description can only be set once ShowForm has created
            // SplashScreenManager.Default; calling them before it would dereference a null
            // manager.
            SplashScreenManager.Default.SetWaitFormCaption("M/H Library");
            SplashScreenManager.Default.SetWaitFormDescription("Loading...");
            
            // Names are matched as strings, so renaming one of these grid controls means updating
            // the name here as well.
            CPlantControlList = new List<string>{"gridControlPlaceCrimp","gridControlUPH"};
            APlantControlList = new List<string> { "gridControlPlaceAssy" };
          
              
            // Must run before the grid setup below, because the place data methods iterate
            // mh_Crimp_info_List and mh_Assy_info_List.
            LoadManHourDB();
          

            SetBandGridPlaceTabPage(); //공장탭 : 기본정보
            SetBandGridUPHInfo(); // 공장탭 : UPH 
            SetGridEquipInfo();
            SetGridSTinfo();
            // Closes the loading panel once every tab has been laid out and bound.
            SplashScreenManager.CloseForm();
        }
       
        #endregion
        #region 기능메서드
        /// <summary>
        /// Crimp first, then assembly; each call rebuilds and binds only its own view, so neither
        /// depends on the other.
        /// </summary>
        private void SetBandGridPlaceTabPage()
        {
            SetBandGridPlaceTabPageCrimp();
            SetBandGridPlaceTabPageAssy();
        }
        /// <summary>
        /// Lays out the crimp place grid as the id column plus three bands: division with 2
        /// columns, processing with 4 and automation unit with 4, giving 11 grid columns. These
        /// match the 11 fields written per row in SetDataGridViewPlaceCrimp.
        /// </summary>
        private void SetBandGridPlaceTabPageCrimp()
        {
          
            // Clearing bands and columns first lets the layout be rebuilt without duplicating
            // columns.
            gridViewPlaceCrimp.Bands.Clear();
            gridViewPlaceCrimp.Columns.Clear();
            
            //Id 오브젝트 생성
            var id_column = this.gridViewPlaceCrimp.Columns.AddField("mId");
            // The id column gets no OwnerBand, unlike every other column here, yet it still
            // becomes a DataTable column, so each row carries item.Id.
            SetGridBandColumn(id_column);

            //구분 그룹 생성
            DevExpress.XtraGrid.Views.BandedGrid.GridBand division_band_info = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            division_band_info.Caption = "구분";
            SetGridBandHeader(division_band_info, this.gridViewPlaceCrimp);
            
            // Field names and captions are parallel arrays indexed by the same i, bounded by the
            // field array's length; a caption array shorter than its field array throws
            // IndexOutOfRangeException.
            string[] DevisionColumns = new string[]{"Subsidiary", "Name"};
            string[] DevisionColumnsName = new string[]{"법인", "공장"};

            int DColCount = DevisionColumns.Length;

            var DCols = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[DColCount];
            for (int i = 0; i < DColCount; i++)
            {
                DCols[i] = this.gridViewPlaceCrimp.Columns.AddField(DevisionColumns[i]);
                DCols[i].OwnerBand = division_band_info;
                DCols[i].Caption = DevisionColumnsName[i];
               
                SetGridBandColumn(DCols[i]);
            }

            //가공 그룹 생성
            DevExpress.XtraGrid.Views.BandedGrid.GridBand basic_band_info = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            basic_band_info.Caption = "가공";
            SetGridBandHeader(basic_band_info, this.gridViewPlaceCrimp);

            string[] BasicColumns = new string[] { "OfficeDay", "OfficeHour", "ChangeTime", "LotCount" };
            string[] BasicColumnsName = new string[] { "근무일수", "근무시간", "교대수", "로트기준" };

            int BColCount = BasicColumns.Length;

            var BCols = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[BColCount];
            for (int i = 0; i < BColCount; i++)
            {
                BCols[i] = this.gridViewPlaceCrimp.Columns.AddField(BasicColumns[i]);
                BCols[i].OwnerBand = basic_band_info;
                BCols[i].Caption = BasicColumnsName[i];
                // Processing and automation columns opt into cell merging; the division columns
                // keep the view's default.
                BCols[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;

                SetGridBandColumn(BCols[i]);
            }

            //자동화유닛 그룹 생성
            DevExpress.XtraGrid.Views.BandedGrid.GridBand automationUnit_band_info = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            automationUnit_band_info.Caption = "자동화 UNIT 적용기준";
            SetGridBandHeader(automationUnit_band_info, this.gridViewPlaceCrimp);

            string[] AUColumns = new string[] { 
                        "CrimpSeal"
                        ,"CrimpDouble"
                        ,"CrimpMStrip"
                        ,"InputSealAuto"
            };
            // The fourth caption holds an embedded line break, so its header text is split over
            // two lines.
            string[] AUColumnsName = new string[] {   
                        "씰압착"
                        ,"쌍압착"
                        ,"중간탈피"
                        ,"씰삽입압착\n(실  드)"
            };

            int AUColCount = AUColumns.Length;

            var AUCols = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[AUColCount];
            for (int i = 0; i < AUColCount; i++)
            {
                AUCols[i] = this.gridViewPlaceCrimp.Columns.AddField(AUColumns[i]);
                AUCols[i].OwnerBand = automationUnit_band_info;
                AUCols[i].Caption = AUColumnsName[i];
                AUCols[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;

                SetGridBandColumn(AUCols[i]);
            }
            // Binding comes last because SetDataGridViewPlaceCrimp derives the DataTable schema
            // from the columns added above.
            SetDataGridViewPlaceCrimp();
        }
        /// <summary>
        /// Same pattern as the crimp layout but with only the division and assembly bands, so the
        /// view ends with 7 columns (id, 2 division, 4 assembly) matching the 7 fields in
        /// SetDataGridViewPlaceAssy.
        /// </summary>
        private void SetBandGridPlaceTabPageAssy()
        {
            gridViewPlaceAssy.Bands.Clear();
            gridViewPlaceAssy.Columns.Clear();

            //ID 오브젝트 생성
            var id_column = this.gridViewPlaceAssy.Columns.AddField("mId");
            SetGridBandColumn(id_column);

            //구분 그룹 생성
            DevExpress.XtraGrid.Views.BandedGrid.GridBand division_band_info = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            division_band_info.Caption = "구분";
            SetGridBandHeader(division_band_info, this.gridViewPlaceAssy);

            string[] DevisionColumns = new string[] { "Subsidiary", "Name" };
            string[] DevisionColumnsName = new string[] { "법인", "공장" };

            int DColCount = DevisionColumns.Length;

            var DCols = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[DColCount];
            for (int i = 0; i < DColCount; i++)
            {
                DCols[i] = this.gridViewPlaceAssy.Columns.AddField(DevisionColumns[i]);
                DCols[i].OwnerBand = division_band_info;
                DCols[i].Caption = DevisionColumnsName[i];

                SetGridBandColumn(DCols[i]);
            }

            //조립 그룹 생성
            DevExpress.XtraGrid.Views.BandedGrid.GridBand basic_band_info = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            basic_band_info.Caption = "조립";
            SetGridBandHeader(basic_band_info, this.gridViewPlaceAssy);

            string[] BasicColumns = new string[] { "OfficeDay", "OfficeHour", "ChangeTime", "LotCount" };
            string[] BasicColumnsName = new string[] { "근무일수", "근무시간", "교대수", "로트기준" };

            int BColCount = BasicColumns.Length;

            var BCols = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[BColCount];
            for (int i = 0; i < BColCount; i++)
            {
                BCols[i] = this.gridViewPlaceAssy.Columns.AddField(BasicColumns[i]);
                BCols[i].OwnerBand = basic_band_info;
                BCols[i].Caption = BasicColumnsName[i];
                BCols[i].OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;

                SetGridBandColumn(BCols[i]);
            }
          
            // Runs after the layout for the same reason as in the crimp method: the schema comes
            // from the view's columns.
            SetDataGridViewPlaceAssy();
        }

        /// <summary>
        /// Builds one DataColumn per grid column, in grid order and named by FieldName, so the grid
        /// binds each column to the table column of the same name. The DataColumn(string)
        /// constructor leaves the type as string, so the numeric fields are stored as text.
        /// </summary>
        private void SetDataGridViewPlaceCrimp()
        {
           
            DataTable datatable = new DataTable();

            foreach (var item in gridViewPlaceCrimp.Columns)
            {
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn obj = item as DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn;
                // Applies SetGridBandColumn again to columns already passed to it during layout.
                SetGridBandColumn(obj);
                DataColumn datacolumn = new DataColumn(obj.FieldName);
                datatable.Columns.Add(datacolumn);
            }
            // One row per list item; the string indexer throws ArgumentException for a name not
            // among the table's columns, so these names must stay identical to the layout arrays.
            foreach (var item in this.mh_Crimp_info_List)
            {
                DataRow datarow = datatable.NewRow();

                datarow["mId"] = item.Id;
                datarow["Subsidiary"] = item.Subsidiary;
                datarow["Name"] = item.Name;
                datarow["OfficeDay"] = item.OfficeDay;
                datarow["OfficeHour"] = item.OfficeHour;
                datarow["ChangeTime"] = item.ChangeTime;
                datarow["LotCount"] = item.LotCount;
                // Written in a different order from the layout, which is harmless because each
                // value is assigned by column name.
                datarow["InputSealAuto"] = item.InputSealAuto;
                datarow["CrimpSeal"] = item.CrimpSeal;
                datarow["CrimpDouble"] = item.CrimpDouble;
                datarow["CrimpMStrip"] = item.CrimpMStrip;

                datatable.Rows.Add(datarow);

            }
            // Assigning a new table replaces any earlier binding; BestFitColumns runs afterwards
            // so widths fit the loaded values.
            gridControlPlaceCrimp.DataSource = datatable;
            this.gridViewPlaceCrimp.BestFitColumns();
        }
      
        /// <summary>
        /// Fills the assembly place grid the same way, writing only the seven fields that its
        /// layout defines.
        /// </summary>
        private void SetDataGridViewPlaceAssy()
        {
            // DataTable 생성
            DataTable datatable = new DataTable();

            foreach (var item in gridViewPlaceAssy.Columns)
            {
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn obj = item as DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn;
                SetGridBandColumn(obj);
                DataColumn datacolumn = new DataColumn(obj.FieldName);
                datatable.Columns.Add(datacolumn);
            }
            // Each assembly item becomes one row; the names must match
            // SetBandGridPlaceTabPageAssy's arrays or the indexer throws.
            foreach (var item in this.mh_Assy_info_List)
            {
                DataRow datarow = datatable.NewRow();

                datarow["mId"] = item.Id;
                datarow["Subsidiary"] = item.Subsidiary;
                datarow["Name"] = item.Name;
                datarow["OfficeDay"] = item.OfficeDay;
                datarow["OfficeHour"] = item.OfficeHour;
                datarow["ChangeTime"] = item.ChangeTime;
                datarow["LotCount"] = item.LotCount;
                datatable.Rows.Add(datarow);
            }
            // Binds the new table and then sizes the columns to the data just loaded.
            gridControlPlaceAssy.DataSource = datatable;
            this.gridViewPlaceAssy.BestFitColumns();
        }

        #endregion
    }
}

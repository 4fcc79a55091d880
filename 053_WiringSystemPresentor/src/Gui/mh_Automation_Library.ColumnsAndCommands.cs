/*
 * Fills the standard-time grids from in-memory model lists, styles banded and plain grid columns
 * by field name, and handles the plant context menu, Excel import and export, and saving to
 * MongoDB. Shared state sits in form fields: the mh_*_List model lists, SelectControl and
 * m_cxtMenu. A right-click on a grid stores the clicked control in SelectControl and builds
 * m_cxtMenu, and the add and delete menu handlers read that stored control. Those handlers refresh
 * a place list through its Get* method, change it, re-sort it and then redraw the dependent grids.
 * Import and export first pick a grid from the selected tab pages, and saving reloads each list
 * and replaces its whole MongoDB collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MongoRepository;
using WiringSystem.Model;
using WiringSystem.Presentor.Tool;
using Lemonade.Mathmatics;
// using Lemonade.Utility.Winform; (no file declares this namespace)
// using Lemonade.Core.Data; (no file declares this namespace)

namespace WiringSystem.Presentor.Gui
{
    public partial class mh_Automation_Library : RibbonForm
    {

        #region ===== 표준시간관리 =====

        /// <summary>
        /// 표준시간 정보(조립동) 출력
        /// </summary>
        private void SetDataGridSTinfo_Assy()
        {
            // Builds a table whose columns mirror the view's FieldNames, so every field name
            // assigned below must exist as a grid column or the DataRow indexer throws. Columns
            // created with only a name are string typed, so model values are stored as text.
            DataTable dt = new DataTable();
            foreach (BandedGridColumn dc in gridViewST_Assy.Columns)
            {
                DataColumn cl = new DataColumn(dc.FieldName);
                dt.Columns.Add(cl);
            }

            // The field itself is replaced by the StASorted result before rows are built, so both
            // the stored list and the grid row order follow that sort.
            mh_STinfo_Assy_List = StASorted(mh_STinfo_Assy_List);
            foreach (MH_STInfo_Assy model in mh_STinfo_Assy_List)
            {
                DataRow dr = dt.NewRow();
                // Each key here ("mId", "IDNO", …) is looked up by exact name against the columns
                // created above; a renamed grid field breaks the row fill at this point.
                dr["mId"] = model.Id;
                dr["IDNO"] = model.IDNO;
                dr["ManageNo"] = model.ManageNo;
                dr["CategoryL"] = model.CategoryL;
                dr["CategoryM"] = model.CategoryM;
                dr["Category1"] = model.Category1;
                dr["Category2"] = model.Category2;
                dr["Unit"] = model.Unit;
                dr["ObjUnit"] = model.ObjUnit;
                dr["Counts"] = model.Counts;
                dr["MOD"] = model.MOD;
                dr["UseTime"] = model.UseTime;
                dr["MODAPTS"] = model.MODAPTS;
                dr["StandardTime"] = model.StandardTime;
                dr["ResultTime"] = model.ResultTime;
                // "Fomula" is spelled the same way as the grid field, and SetGridColumn keys its
                // formula editor on the same spelling.
                dr["Fomula"] = model.Fomula;
                dt.Rows.Add(dr);
            }

            // Assigning a new table drops the previous binding. BestFitColumns runs after binding
            // so the widths reflect the new content.
            gridControlST_Assy.DataSource = dt;
            gridViewST_Assy.BestFitColumns();
        }

        /// <summary>
        /// Same table-from-columns pattern as the assembly grid but with no sort step, so rows
        /// appear in the order of mh_STinfo_UserLevel_List.
        /// </summary>
        private void SetDataGridSTUserLevel()
        {
            DataTable dt = new DataTable();
            foreach (GridColumn dc in gridViewUserLevel.Columns)
            {
                DataColumn cl = new DataColumn(dc.FieldName);
                dt.Columns.Add(cl);
            }

            foreach (MH_UserLevel model in mh_STinfo_UserLevel_List)
            {
                DataRow dr = dt.NewRow();
                dr["mId"] = model.Id;
                dr["Level"] = model.Level;
                dr["Value"] = model.Value;
                dt.Rows.Add(dr);
            }

            gridControlUserLevel.DataSource = dt;
            gridViewUserLevel.BestFitColumns();
        }
        #endregion

        #region ===== 배경/설비/선별/검사/표준시간 데이터그리드 설정 관련 =====

        /// <summary>
        /// Band 형태의 그리드 Header 설정
        /// </summary>
        /// <param name="band"></param>
        /// <param name="bGridView"></param>
        private void SetGridBandHeader(GridBand band, BandedGridView bGridView)
        {
            // The band is made visible and gets a centred, wrapping header before it joins the
            // view's top-level Bands collection. AddBandGridEquip* also passes plant bands through
            // here before attaching them under a subsidiary band.
            band.Visible = true;
            band.AppearanceHeader.Options.UseTextOptions = true;
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            bGridView.Bands.Add(band);
        }

        /// <summary>
        /// Band에 포함된 Column 설정
        /// </summary>
        /// <param name="column"></param>
        private void SetGridBandColumn(BandedGridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
            // Styling depends only on FieldName. For example, a field named "P1_Price" matches no
            // case, so it falls to default: it becomes right-aligned and, because it contains
            // "Price", gets repositoryItemPrice and the "n" numeric format. "P1_Space" gets only
            // the right alignment.
            switch (column.FieldName)
            {
                // Identifier columns are hidden and excluded from merging, so they stay in the
                // data without showing.
                case "mId":
                case "IDNO":
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    column.Visible = false;
                    break;

                // Text columns such as subsidiary, name, "0", "1" and equipment name are
                // left-aligned and locked against editing.
                case "Subsidiary":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "Name":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "0":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "1":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "EquipName":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                // Size stays editable but is centred and not merged.
                case "Size":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                // ProcID is both unmergeable and read-only, while ProcName is only read-only and
                // may still merge.
                case "ProcID":
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "ProcName":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                default:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    // The test is case-sensitive, so a field containing "price" in lower case gets
                    // no price editor or number format.
                    if (column.FieldName.Contains("Price"))
                    {
                        column.ColumnEdit = repositoryItemPrice;
                        column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                        column.DisplayFormat.FormatType = FormatType.Numeric;
                        column.DisplayFormat.FormatString = "n";
                    }
                    break;
            }
        }

        /// <summary>
        /// Grid 형태의 Header 설정
        /// </summary>
        /// <param name="column"></param>
        private void SetGridColumn(GridColumn column)
        {
            // Counterpart of SetGridBandColumn for plain GridColumns. The switch keys on
            // FieldName, and BestFit runs at the end for every column, whatever the case.
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            column.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;

            switch (column.FieldName)
            {
                case "mId":
                case "IDNO":
                    // The key columns are hidden but keep their default merge setting here, unlike
                    // in the banded version.
                    column.Visible = false;
                    break;
                case "ManageNo":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "No":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;

                case "WorkTime":
                    // WorkTime reuses the price editor, so it edits like the price columns but
                    // keeps the default display format.
                    column.ColumnEdit = repositoryItemPrice;
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "Level":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                // Value shows three decimals; for example, 1.5 is displayed as "1.500".
                case "Value":
                    column.ColumnEdit = repositoryItemValue;
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    column.DisplayFormat.FormatType = FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n3";
                    break;

                // The category columns are locked; only Category2 is also excluded from cell
                // merging.
                case "CategoryL":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "Category":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "CategoryM":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "CategoryS":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "Category1":
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                case "Category2":
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.ReadOnly = true;
                    break;
                // Unit and ObjUnit stay editable, centred and unmerged.
                case "Unit":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "ObjUnit":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "MOD":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                case "UseTime":
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
                // These computed fields stay in the bound table but are hidden from view.
                case "MODAPTS":
                    column.Visible = false;
                    break;
                case "StandardTime":
                    column.Visible = false;
                    break;
                case "Counts":
                    column.Visible = false;
                    break;
                case "ResultTime":
                    column.Visible = false;
                    break;
                // Fomula cells use a dedicated text editor and never merge.
                case "Fomula":
                    column.ColumnEdit = repositoryItemFomulaTextEdit;
                    column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    break;
            }
            column.BestFit();
        }

        #endregion

        #region ===== 설비 데이터그리드 구성을 위한 ContextMenu & Event =====

        /// <summary>
        /// 데이터그리드 컨트롤 관련 ContextMenu 표시
        /// </summary>
        private void GridControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the right mouse button opens the menu; other clicks return at once.
            if (e.Button != MouseButtons.Right) return;
            // The menu is rebuilt on every right-click, so each menu instance carries its two
            // items once.
            InitControls();

            // The clicked grid is stored for the menu handlers. If the sender is not a
            // GridControl, SelectControl becomes null and no menu is shown.
            SelectControl = sender as GridControl;
            if (SelectControl != null) m_cxtMenu.Show(SelectControl, new Point(e.X, e.Y));
        }

        private void InitControls()
        {
            m_cxtMenu = new ContextMenu();
            m_cxtMenu.MenuItems.Add("공장 추가", new EventHandler(CxtMenu_AddPlace_Click));
            m_cxtMenu.MenuItems.Add("공장 삭제", new EventHandler(CxtMenu_DeleteRow_Click));
        }

        private void CxtMenu_AddPlace_Click(object sender, EventArgs e)
        {
            // The grid is routed by control name. The crimp and assembly checks are separate ifs,
            // so a name in both lists would run both branches.
            if (CPlantControlList.Contains(SelectControl.Name))
            {
                Dictionary<string, List<string>> subsidiaryDic = GetPlaceDic(SelectControl);
                // The dialog gets the subsidiary-to-plants dictionary built from the selected
                // grid. After OK, its subsidiary and plant combo texts give the new entry.
                AddPlaceForm form = new AddPlaceForm(subsidiaryDic);
                form.ShowDialog();

                if (form.DialogResult == DialogResult.OK)
                {
                    // The list is reloaded through GetCrimp_Info before the new entry is appended,
                    // so the append and sort work on what that call returns.
                    mh_Crimp_info_List = GetCrimp_Info();
                    //추가한 데이터 리스트에 추가
                    MH_Place_Info_Crimp addModel = new MH_Place_Info_Crimp
                    {
                        Subsidiary = form.comboBoxEditS.Text,
                        Name = form.comboBoxEditP.Text
                    };
                    mh_Crimp_info_List.Add(addModel);
                    // Re-sorting with MhCrimpSortPlace places the new plant among the others
                    // before the place and UPH grids are redrawn.
                    mh_Crimp_info_List.Sort(MhCrimpSortPlace);

                    SetDataGridViewPlaceCrimp();        //근무조건 탭 데이터 셋팅
                    SetDataGridViewUPH();               //법인별UPH 탭 데이터 셋팅

                    // The equipment grid gains the new band and columns one step at a time here,
                    // while deletion rebuilds it completely.
                    AddBandGridEquipCrimp(form.comboBoxEditS.Text, form.comboBoxEditP.Text);   //설비탭그리드 컬럼추가                    
                }
            }
            if (APlantControlList.Contains(SelectControl.Name))
            {
                Dictionary<string, List<string>> subsidiaryDic = GetPlaceDic(SelectControl);
                AddPlaceForm form = new AddPlaceForm(subsidiaryDic);
                form.ShowDialog();

                if (form.DialogResult == DialogResult.OK)
                {
                    mh_Assy_info_List = GetAssy_Info();
                    MH_Place_Info_Assy addModel = new MH_Place_Info_Assy
                    {
                        Subsidiary = form.comboBoxEditS.Text,
                        Name = form.comboBoxEditP.Text
                    };
                    mh_Assy_info_List.Add(addModel);
                    mh_Assy_info_List.Sort(MhAssySortPlace);

                    // The assembly branch redraws only the place grid and its equipment grid; the
                    // UPH grid is refreshed only for the crimp side.
                    SetDataGridViewPlaceAssy();        //근무조건 탭 데이터 셋팅                                       

                    AddBandGridEquipAssy(form.comboBoxEditS.Text, form.comboBoxEditP.Text);   //설비탭그리드 컬럼추가
                }
            }
        }

        /// <summary>
        /// 설비GridView에 공장 컬럼 추가(가공동)
        /// </summary>
        private void AddBandGridEquipCrimp(string sName, string pName)
        {
            // The view's top-level bands are searched for one whose caption exactly matches the
            // subsidiary name. If one is found, it is reused and the placeholder band created here
            // is discarded.
            bool isSub = false;
            GridBand sBand = new GridBand();    //법인

            foreach (GridBand band in gridViewEquipCrimp.Bands)
            {
                if (band.Caption == sName)
                {
                    isSub = true;
                    sBand = band;   //있으면 참조
                    break;
                }
            }

            if (!isSub)
            {
                sBand = new GridBand { Caption = sName };
                SetGridBandHeader(sBand, gridViewEquipCrimp);
            }

            // A new plant band is always created. No caption check is made for pName, so adding
            // the same plant twice gives two plant bands under the subsidiary.
            GridBand pBand = new GridBand { Caption = pName };  //공장
            SetGridBandHeader(pBand, gridViewEquipCrimp);
            sBand.Children.Add(pBand);

            AddEquipColumn(gridViewEquipCrimp, pBand, pName);
        }

        /// <summary>
        /// 설비GridView에 공장 컬럼 추가(조립동)
        /// </summary>
        private void AddBandGridEquipAssy(string sName, string pName)
        {
            // Same steps as the crimp version, applied to the assembly equipment view.
            bool isSub = false;
            GridBand sBand = new GridBand();    //법인

            foreach (GridBand band in gridViewEquipAssy.Bands)
            {
                if (band.Caption == sName)
                {
                    isSub = true;
                    sBand = band;   //있으면 참조
                    break;
                }
            }

            if (!isSub)
            {
                sBand = new GridBand { Caption = sName };
                SetGridBandHeader(sBand, gridViewEquipAssy);
            }

            GridBand pBand = new GridBand { Caption = pName };  //공장
            SetGridBandHeader(pBand, gridViewEquipAssy);
            sBand.Children.Add(pBand);

            AddEquipColumn(gridViewEquipAssy, pBand, pName);
        }

        private void AddEquipColumn(BandedGridView _gridView, GridBand _pBand, string _pName)
        {
            // Space Column
            BandedGridColumn spaceColumn = new BandedGridColumn();
            // The field name comes from GetFieldName applied to the plant name plus a suffix; for
            // plant "P1" the input is "P1_Space".
            string fieldName_Space = GetFieldName(_pName + "_Space");
            // AddField registers the column with the view and returns it. That returned column
            // replaces the instance created on the line above.
            spaceColumn = _gridView.Columns.AddField(fieldName_Space);
            spaceColumn.Caption = "면적(㎡)";
            // OwnerBand places the column under the plant band, so each plant shows its own area
            // and price pair.
            spaceColumn.OwnerBand = _pBand;
            spaceColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            // Neither this name nor the price name matches a named case in SetGridBandColumn, so
            // both become right-aligned. The price column also gets the price editor and "n"
            // format if the returned field name still contains "Price".
            SetGridBandColumn(spaceColumn);

            // Price Column
            BandedGridColumn priceColumn = new BandedGridColumn();
            string fieldName_Price = GetFieldName(_pName + "_Price");
            priceColumn = _gridView.Columns.AddField(fieldName_Price);
            priceColumn.Caption = "설비단가";
            priceColumn.OwnerBand = _pBand;
            priceColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
            SetGridBandColumn(priceColumn);
        }

        /// <summary>
        /// 컨텍스트 메뉴 - 기준 정보 삭제
        /// </summary>
        private void CxtMenu_DeleteRow_Click(object sender, EventArgs e)
        {
            // Nothing is removed unless the user answers Yes.
            if (XtraMessageBox.Show("삭제하시겠습니까?", "", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
            {
                var view = SelectControl.MainView as BandedGridView;
                // The plant to delete is the Name cell of the focused row; an empty cell ends the
                // handler before the wait form opens.
                if (view.GetRowCellValue(view.FocusedRowHandle, "Name") == null) return;
                string plntName = view.GetRowCellValue(view.FocusedRowHandle, "Name").ToString();
                // Any wait form already open is closed first, so only this deletion's progress
                // form is shown.
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
                SplashScreenManager.Default.SetWaitFormCaption("법인 삭제");
                SplashScreenManager.Default.SetWaitFormDescription(plntName + " 정리하는 중...");

                if (CPlantControlList.Contains(SelectControl.Name))
                {
                    mh_Crimp_info_List = GetCrimp_Info();
                    // Every entry whose Name equals the plant name is removed, so duplicate
                    // entries for one plant go together.
                    mh_Crimp_info_List.RemoveAll(m => m.Name == plntName);
                    mh_Crimp_info_List.Sort(MhCrimpSortPlace);

                    SetDataGridViewPlaceCrimp();    //근무조건 탭 데이터 셋팅
                    SetDataGridViewUPH();           //법인별UPH 탭 데이터 셋팅
                    // The equipment grid is rebuilt from scratch rather than having a single band
                    // removed.
                    SetGridEquipInfoCrimp();        //설비탭그리드 컬럼삭제 후 재구성
                }
                if (APlantControlList.Contains(SelectControl.Name))
                {
                    mh_Assy_info_List = GetAssy_Info();
                    mh_Assy_info_List.RemoveAll(m => m.Name == plntName);
                    mh_Assy_info_List.Sort(MhAssySortPlace);

                    SetDataGridViewPlaceAssy();     //근무조건 탭 데이터 셋팅
                    SetGridEquipInfoAssy();         //설비탭그리드 컬럼삭제 후 재구성
                }

                // The wait form is closed once both branches are done.
                SplashScreenManager.CloseForm();
            }
        }

        #endregion

        #region ===== Excel Import 관련 처리 =====

        /// <summary>
        ///  엑셀 가져오기 버튼 클릭 Event
        ///  해당 데이터그리드에 엑셀파일 불러옴
        /// </summary>
        private void barButtonItem_import_ItemClick(object sender, ItemClickEventArgs e)
        {
            GridControl ctr = null;

            // The grid comes from the main tab page name and then the inner tab page.
            // "tabPagePlace" maps to no grid, so import returns early on that tab.
            switch (tabControl_Main.SelectedTabPage.Name)
            {
                case "tabPagePlace":
                    ctr = null;
                    break;
                case "tabPageUPH":
                    ctr = gridControlUPH;
                    break;
                case "tabPageEquipMain": //설비
                    // If neither inner page is selected, ctr stays null and the handler returns.
                    if (tabControlEquip.SelectedTabPage == tabPageEquipCrimp) ctr = gridControlEquipCrimp;
                    if (tabControlEquip.SelectedTabPage == tabPageEquipAssy) ctr = gridControlEquipAssy;
                    break;
                case "tabPageSTMain": //표준시간
                    if (tabControlST.SelectedTabPage == tabPageST_Sub) ctr = gridControlST_Sub;
                    if (tabControlST.SelectedTabPage == tabPageST_Assy) ctr = gridControlST_Assy;
                    break;
            }

            if (ctr == null) return;

            // Returns when the dialog gives no path or the workbook yields no tables.
            ExcelUtil eUtil = new ExcelUtil();
            string filePath = eUtil.ShowOpenExcelDialog("Select Excel File");
            if (string.IsNullOrEmpty(filePath)) return;
            ExcelTable[] tables = eUtil.GetExcelTables(filePath);
            if (tables == null) return;
            
            // Dispatch uses the chosen control's Name, and each importer receives only the first
            // table of the workbook.
            switch (ctr.Name)
            {
                case "gridControlPlaceCrimp":
                    GetExcelPlaceCrimp(tables[0]); break;
                case "gridControlPlaceAssy":
                    GetExcelPlaceAssy(tables[0]); break;
                case "gridControlUPH":
                    GetExcelUPH(tables[0]); break;
                case "gridControlEquipCrimp":
                    GetExcelEquipCrimp(tables[0]); break;
                case "gridControlEquipAssy":
                    GetExcelEquipAssy(tables[0]); break;
                case "gridControlST_Sub":
                    GetExcelStSub(tables[0]); break;
                case "gridControlST_Assy":
                    GetExcelStAssy(tables[0]); break;
            }
        }
        #endregion

        #region ===== Excel Export 관련 처리 =====

        /// <summary>
        ///  엑셀 저장하기 버튼 클릭 Event
        /// </summary>
        private void barButtonItem_ToExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            GridControl ctr = null;
            string exportFileName = "";

            // Picks the grid the same way as import and also sets the default file name shown in
            // the save dialog.
            switch (tabControl_Main.SelectedTabPage.Name)
            {
                case "tabPagePlace":
                    ctr = null;
                    exportFileName = "근무조건";
                    break;
                case "tabPageUPH":
                    ctr = gridControlUPH;
                    exportFileName = "법인별UPH";
                    break;
                case "tabPageEquipMain": //설비
                    if (tabControlEquip.SelectedTabPage == tabPageEquipCrimp)
                    {
                        ctr = gridControlEquipCrimp;
                        exportFileName = "가공설비";
                    }
                    if (tabControlEquip.SelectedTabPage == tabPageEquipAssy)
                    {
                        ctr = gridControlEquipAssy;
                        exportFileName = "조립설비";
                    }
                    break;
                case "tabPageSTMain": //표준시간
                    if (tabControlST.SelectedTabPage == tabPageST_Sub)
                    {
                        ctr = gridControlST_Sub;
                        exportFileName = "서브표준시간";
                    }
                    if (tabControlST.SelectedTabPage == tabPageST_Assy)
                    {
                        ctr = gridControlST_Assy;
                        exportFileName = "조립표준시간";
                    }
                    break;
            }

            if (ctr == null) return;

            // Only banded views are exported; any other view type returns without showing the
            // dialog.
            BandedGridView gView = ctr.MainView as BandedGridView;
            if (gView == null) return;

            SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel files (*.xlsx)|*.xlsx", FileName = exportFileName + ".xlsx" };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // IDNO is hidden in normal use. It is shown only while exporting so the file
                // carries it, then hidden again below.
                foreach (GridColumn column in gView.Columns)
                {
                    if (column.FieldName.Equals("IDNO")) column.Visible = true;
                }
                gView.BestFitColumns();

                // Sheet titles are keyed by sheet index. Index 0 pairs with the single grid in
                // ctrList, so the export writes one sheet.
                Dictionary<int, string> sheetTitle = new Dictionary<int, string>
                {
                    { 0, exportFileName }, //필요하면 다중등록 - 증설연장
                };
                List<GridControl> ctrList = new List<GridControl>() { ctr }; //핀셋 등록
                // Writes the listed grids to the chosen .xlsx path, using the titles above for the
                // sheets.
                ExcelUtil.MultipleSheetsExportToExcel(dialog.FileName, sheetTitle, ctrList);

                foreach (GridColumn column in gView.Columns)
                {
                    if (column.FieldName.Equals("IDNO")) column.Visible = false;
                }
                // Widths are refitted after IDNO is hidden again, so the on-screen layout returns
                // to its pre-export state.
                gView.BestFitColumns();

                XtraMessageBox.Show("저장 완료");
            }
        }
        #endregion
        
        #region ===== 버튼 이벤트 처리 =====

        /// <summary>
        /// 저장하기 버튼 클릭 Event
        /// </summary>
        private void barButtonItem_Save_ItemClick(object sender, ItemClickEventArgs e)
        {
            //근무조건-가공
            mh_Crimp_info_List = GetCrimp_Info();
            // Each block follows the same steps. It reloads the list through its Get* method,
            // opens a repository at ManHourManagerAddress, calls DeleteAll, and then writes the
            // list with Update. The stored collection ends up holding exactly the current list.
            var repo_MH_Place_Info_Crimp =
                new MongoRepository<MH_Place_Info_Crimp>(HarnessAppSettings.ManHourManagerAddress);
            repo_MH_Place_Info_Crimp.DeleteAll();
            repo_MH_Place_Info_Crimp.Update(mh_Crimp_info_List);

            //근무조건-조립
            mh_Assy_info_List = GetAssy_Info();
            var repo_MH_Place_Info_Assy =
                new MongoRepository<MH_Place_Info_Assy>(HarnessAppSettings.ManHourManagerAddress);
            repo_MH_Place_Info_Assy.DeleteAll();
            repo_MH_Place_Info_Assy.Update(mh_Assy_info_List);            

            //가공설비
            mh_Equip_Crimp_List = GetCrimpEquip();
            // Equipment lists are saved with the same delete-then-write replacement.
            var repo_MH_Equip_Crimp = new MongoRepository<MH_Equip_Crimp>(HarnessAppSettings.ManHourManagerAddress);
            repo_MH_Equip_Crimp.DeleteAll();
            repo_MH_Equip_Crimp.Update(mh_Equip_Crimp_List);

            //조립설비
            mh_Equip_Assy_List = GetAssyEquip();
            var repo_MH_Equip_Assy = new MongoRepository<MH_Equip_Assy>(HarnessAppSettings.ManHourManagerAddress);
            repo_MH_Equip_Assy.DeleteAll();
            repo_MH_Equip_Assy.Update(mh_Equip_Assy_List);

            //표준시간-서브
            mh_STinfo_Sub_List = GetSTinfoSub();
            // The standard-time collections for sub and assembly work are replaced in the same
            // way.
            var reop_MH_STInfo_Sub = new MongoRepository<MH_STInfo_Sub>(HarnessAppSettings.ManHourManagerAddress);
            reop_MH_STInfo_Sub.DeleteAll();
            reop_MH_STInfo_Sub.Update(mh_STinfo_Sub_List);

            //표준시간-조립
            mh_STinfo_Assy_List = GetSTinfoAssy();
            var reop_MH_STInfo_Assy = new MongoRepository<MH_STInfo_Assy>(HarnessAppSettings.ManHourManagerAddress);
            reop_MH_STInfo_Assy.DeleteAll();
            reop_MH_STInfo_Assy.Update(mh_STinfo_Assy_List);

            //표준시간-조립 투입인원
            mh_STinfo_UserLevel_List = GetSTinfoUserLv();
            // The user-level values shown in gridViewUserLevel are stored in their own collection.
            var repo_MH_STInfo_UserLevel = new MongoRepository<MH_UserLevel>(HarnessAppSettings.ManHourManagerAddress);
            repo_MH_STInfo_UserLevel.DeleteAll();
            repo_MH_STInfo_UserLevel.Update(mh_STinfo_UserLevel_List);



            // The confirmation appears only after all seven collections are written; no message is
            // shown per collection.
            XtraMessageBox.Show("DB저장 완료");
        }
        #endregion

    }
}

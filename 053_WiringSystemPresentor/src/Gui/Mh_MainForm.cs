/*
 * Shows saved man-hour results from the repository at HarnessAppSettings.ManHourManagerAddress in
 * two tabs, Crimp and Assy, where each tab pairs a result grid with a part-list grid. The
 * constructor reads every MH_Result_DataPool into MRD_List, and SetGridView turns that list into
 * two DataTables. Clicking or focusing a result row refills the matching part-list grid through
 * AddPartList. Btn_Add_Click runs new calculations from a settings dialog, saves them and rebuilds
 * the grids. Before and after selections come from the Assy part list or from Excel files, are
 * kept in paired fields and are handed to a comparison form by Btn_Compare_Click.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.ManHour;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Management.UserAuthMgr;
using WiringSystem.Presentor.Tool;
using Button = DevExpress.XtraEditors.SimpleButton;

#endregion

namespace WiringSystem.Presentor.Gui
{
    public class Mh_MainForm : XtraForm
    {
        /// <summary>
        /// True while the Crimp tab is selected. It is recomputed from the page caption on every
        /// tab change.
        /// </summary>
        private bool _isCrimpTage;
        private UserMgr_M m_User;
        /// <summary>
        /// Every result record read by GetResultList. SetGridView builds both result grids from it,
        /// and it is not refreshed after a delete.
        /// </summary>
        private List<MH_Result_DataPool> MRD_List;
        /// <summary>
        /// Id of the part-list row registered as the before side. Btn_Compare_Click loads the
        /// record by this Id only while beforePartNumber is empty.
        /// </summary>
        private string selBeforePartID;
        private string selAfterPartID;
        /// <summary>
        /// File name of the chosen before workbook, without .xlsx. When set, it replaces the grid
        /// selection in Btn_Compare_Click. Registering a grid row resets it to null.
        /// </summary>
        public string beforePartNumber;
        /// <summary>
        /// Full path of the before workbook passed to xlsLoad. It is cleared whenever a grid row is
        /// registered as the before side.
        /// </summary>
        private string bfFileName;
        public string afterPartNumber;
        private string afFileName;
        /// <summary>
        /// The result grid last clicked, double-clicked or reached through a description editor.
        /// DeleteRow_Click and RepositoryItemDescription_Leave act on the focused row of this grid.
        /// </summary>
        private GridControl CurrGridControl;
        private ImageCollection projectImageCollection;
        private GroupControl groupControl2;
        private XtraTabControl xtraTabControl;
        private XtraTabPage TabPageCrimp;
        private Panel panel1;
        private GridControl gridControl_Crimp;
        private GridView gridView_Crimp;
        private XtraTabPage TabPageAssy;
        private Panel panel2;
        private GridControl gridControl_Assy;
        private GridView gridView_Assy;
        private GroupControl groupControl1;
        private SimpleButton btn_Cpr;
        private SimpleButton btn_Add;
        public TextEdit textEditBefore;
        public TextEdit textEditAfter;
        private SimpleButton regBeforeBtn;
        private SimpleButton regAfterBtn;
        private SplitContainer splitContainer1;
        private GridControl gridControl_CPartList;
        private GridView gridView_CPartList;
        private SplitContainer splitContainer2;
        private GridControl gridControl_APartList;
        private GridView gridView_APartList;
        private RepositoryItemTextEdit repositoryItemDescription_Crimp;
        private RepositoryItemTextEdit repositoryItemDescription_Assy;
        private SimpleButton xlsBeforeBtn;
        private SimpleButton xlsAfterBtn;
        private IContainer components = null;

        public Mh_MainForm(UserMgr_M _user)
        {
            // Results are loaded and grids built only after InitializeComponent, because
            // SetGridView needs the views and editor items created there. The compare button stays
            // disabled until both sides are filled.
            InitializeComponent();
            m_User = _user;
            _isCrimpTage = true;
            btn_Cpr.Enabled = false;
            selBeforePartID = "";
            selAfterPartID = "";
            GetResultList();
            SetGridView();
        }

        //
        // 이전에 생성한 항목 Load
        //
        private void GetResultList()
        {
            // A fresh list on each call, so reloading after Btn_Add_Click does not duplicate
            // earlier records.
            MRD_List = new List<MH_Result_DataPool>();
            string address =HarnessAppSettings.ManHourManagerAddress;
            var MRD_rep = new MongoRepository.MongoRepository<MH_Result_DataPool>(address);
            foreach (MH_Result_DataPool datapool in MRD_rep)
            {
                MRD_List.Add(datapool);
            }
        }
        //
        // 이전에 생성된 결과 View update
        //
        private void SetGridView()
        {
            // Clearing the columns lets each view take its columns from the new DataTable instead
            // of keeping the previous set.
            gridView_Crimp.Columns.Clear();
            gridView_Assy.Columns.Clear();

            // Assy results carry a UserLevel column that the Crimp table lacks.
            var resultAssy_DT = new DataTable();
            resultAssy_DT.Columns.Add("Id");
            resultAssy_DT.Columns.Add("type");
            resultAssy_DT.Columns.Add("Plant");
            resultAssy_DT.Columns.Add("UserLevel");
            resultAssy_DT.Columns.Add("Description");
            resultAssy_DT.Columns.Add("Date");
            resultAssy_DT.Columns.Add("UserNm");

            var resultCrimp_DT = new DataTable();
            resultCrimp_DT.Columns.Add("Id");
            resultCrimp_DT.Columns.Add("type");
            resultCrimp_DT.Columns.Add("Plant");
            resultCrimp_DT.Columns.Add("Description");
            resultCrimp_DT.Columns.Add("Date");
            resultCrimp_DT.Columns.Add("UserNm");
            if (MRD_List != null)
            {
                foreach (MH_Result_DataPool datapool in MRD_List)
                {
                    DataRow row;
                    // Any type other than exactly "Assy" goes to the Crimp table.
                    row = datapool.type == "Assy" ? resultAssy_DT.NewRow() : resultCrimp_DT.NewRow();

                    row["Id"] = datapool.Id;
                    row["type"] = datapool.type;
                    row["UserNm"] = datapool.UserNm;
                    // Written only for Assy rows, because the DataRow indexer throws for a column
                    // the Crimp table does not have.
                    if (datapool.type == "Assy") row["UserLevel"] = datapool.UserLevel;
                    row["Plant"] = datapool.placeName;
                    row["Date"] = datapool.Date;
                    row["Description"] = datapool.Description;
                    if (datapool.type == "Assy")
                    {
                        resultAssy_DT.Rows.Add(row);
                    }
                    else
                    {
                        resultCrimp_DT.Rows.Add(row);
                    }
                }
            }
            // SetGridColumn runs after DataSource is set so that it styles the columns generated
            // for the new table.
            gridControl_Assy.DataSource = resultAssy_DT;
            SetGridColumn(gridView_Assy);
            gridView_Assy.BestFitColumns();
            gridControl_Crimp.DataSource = resultCrimp_DT;
            SetGridColumn(gridView_Crimp);
            gridView_Crimp.BestFitColumns();
        }

        /// <summary>
        /// Makes every column visible, read-only and center-headed. It then hides Id and type and
        /// makes Description the one editable column. The Id and type values stay in the rows
        /// because the click, delete and double-click handlers read them. The Description editor is
        /// chosen by the view's Name, so renaming either result view would leave that column with
        /// the default editor. Part-list views go through the same method and only get the common
        /// styling.
        /// </summary>
        private void SetGridColumn(GridView gridView)
        {
            foreach (var item in gridView.Columns)
            {
                GridColumn col = item as GridColumn;
                col.Visible = true;
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                col.AppearanceHeader.TextOptions.Trimming = Trimming.None;
                col.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
                col.OptionsColumn.AllowMerge = DefaultBoolean.False;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsColumn.AllowEdit = false;
                switch (col.FieldName)
                {
                    case "Id":
                    case "type":
                        col.Visible = false;
                        break;
                    case "Description":
                        col.OptionsColumn.ReadOnly = false;
                        col.OptionsColumn.AllowEdit = true;
                        if (gridView.Name == "gridView_Crimp")
                        {
                            col.ColumnEdit = repositoryItemDescription_Crimp;
                        }
                        if (gridView.Name == "gridView_Assy")
                        {
                            col.ColumnEdit = repositoryItemDescription_Assy;
                        }
                        break;
                }
                col.BestFit();
            }
        }

        private void XtraTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The Crimp tab is recognised by comparing the page caption with the Text given to
            // TabPageCrimp in InitializeComponent, so changing that caption breaks this check.
            string selectedTapPage = e.Page.Text;
            _isCrimpTage = selectedTapPage == "가공원수";

            // On the Crimp tab every compare control is disabled. On the Assy tab only the Excel
            // buttons are enabled; the register buttons wait for a click in the Assy part list,
            // and the compare button waits for both boxes to be filled.
            if (_isCrimpTage)
            {
                regAfterBtn.Enabled = false;
                regBeforeBtn.Enabled = false;
                xlsAfterBtn.Enabled = false;
                xlsBeforeBtn.Enabled = false;
                btn_Cpr.Enabled = false;
            }
            else
            {
                xlsAfterBtn.Enabled = true;
                xlsBeforeBtn.Enabled = true;
            }
            // Only the text boxes are cleared; the stored ids, part numbers and file names keep
            // their values.
            textEditBefore.Text = "";
            textEditAfter.Text = "";
        }

       

        private void RegBeforeBtn_Click(object sender, EventArgs e)
        {
            // Index 0 is the Crimp tab. These buttons are enabled only by a click in the Assy part
            // list and are disabled on moving to the Crimp tab, so the Assy part list is the one
            // read here.
            GridControl gridControl_PartList = xtraTabControl.SelectedTabPageIndex == 0 ? gridControl_CPartList : gridControl_APartList;
            var partView = (ColumnView) gridControl_PartList.FocusedView;
            object partView_FocusRow = partView.GetFocusedRow();
            if (partView_FocusRow == null) return;
            int rowIndex = partView.FocusedRowHandle;
            var partView_data = partView.GetDataRow(rowIndex);
            // The Id column holds the PartListDic key that SetGridPartList put into the row.
            selBeforePartID = partView_data["Id"].ToString();
            // Clearing the Excel choice makes Btn_Compare_Click load the record by selBeforePartID
            // instead of using an earlier workbook.
            beforePartNumber = null;
            bfFileName = null;
            textEditBefore.Text = partView_data["PartNumber"].ToString();
            if (!string.IsNullOrEmpty(textEditAfter.Text)) btn_Cpr.Enabled = true;
        }
        private void RegAfterBtn_Click(object sender, EventArgs e)
        {
            // Mirror of RegBeforeBtn_Click for the after side. It fills selAfterPartID and
            // textEditAfter and clears any after workbook.
            GridControl gridControl_PartList = xtraTabControl.SelectedTabPageIndex == 0 ? gridControl_CPartList : gridControl_APartList;
            var partView = (ColumnView) gridControl_PartList.FocusedView;
            object partView_FocusRow = partView.GetFocusedRow();
            if (partView_FocusRow == null) return;
            int rowIndex = partView.FocusedRowHandle;
            var partView_data = partView.GetDataRow(rowIndex);
            selAfterPartID = partView_data["Id"].ToString();
            afterPartNumber = null;
            afFileName = null;
            textEditAfter.Text = partView_data["PartNumber"].ToString();
            if (!string.IsNullOrEmpty(textEditBefore.Text)) btn_Cpr.Enabled = true;
        }


        //
        // GridView MouseClicked -> 우클릭 시 삭제 메뉴, 그 외 PartList 표시
        //
        private void GridControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Stored for DeleteRow_Click and RepositoryItemDescription_Leave, which act on this
            // grid's focused row.
            CurrGridControl = sender as GridControl;
            if (CurrGridControl == null) return;
            var gridView = (ColumnView) CurrGridControl.FocusedView;
            object FocusRow = gridView.GetFocusedRow();
            if (FocusRow == null) return;

            // Right click attaches a delete menu only when the current user wrote the row. For
            // other users the grid's ContextMenu is removed.
            if (e.Button == MouseButtons.Right)
            {
                int rowIndex = gridView.FocusedRowHandle;
                var selRow = gridView.GetDataRow(rowIndex);
                string writer = selRow["UserNm"].ToString();
                if (m_User.UserNm != writer)
                {
                    CurrGridControl.ContextMenu = null;
                    return;
                }
                var m = new ContextMenu();
                var item = new MenuItem
                {
                    Text = "데이터 삭제"
                };
                item.Click += DeleteRow_Click;
                m.MenuItems.Add(item);
                CurrGridControl.ContextMenu = m;
            }
            else
            {
                // Any button other than the right one shows the part list of the focused result.
                int rowIndex = gridView.FocusedRowHandle;
                var selRow = gridView.GetDataRow(rowIndex);
                string dataID = selRow["Id"].ToString();
                AddPartList(dataID);
            }
        }
        //
        // GridView FocusedRowChanged
        //
        private void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Keeps the part-list grid in step when focus moves by keyboard or code as well as by
            // mouse. A mouse click that also moves focus runs AddPartList through both this
            // handler and GridControl_MouseClick.
            var gridView = sender as ColumnView;
            object FocusRow = gridView.GetFocusedRow();
            if (FocusRow == null) return;
            int rowIndex = gridView.FocusedRowHandle;
            var selRow = gridView.GetDataRow(rowIndex);
            string dataID = selRow["Id"].ToString();
            AddPartList(dataID);
        }
        //
        // 기 계산된 PartList를 불러와 Grid update
        //
        private void AddPartList(string dataID)
        {
            // Reads the record again by Id instead of using MRD_List, so the part list reflects
            // what is stored now. The record's type picks which part-list grid is refilled; any
            // other type leaves both grids unchanged.
            string address =HarnessAppSettings.ManHourManagerAddress;
            var result_rep = new MongoRepository.MongoRepository<MH_Result_DataPool>(address);
            MH_Result_DataPool datapool = result_rep.GetById(dataID);
            if (datapool.type == "Crimp")
            {
                SetGridPartList(gridControl_CPartList, datapool.PartListDic);

            }
            if (datapool.type == "Assy")
            {
                SetGridPartList(gridControl_APartList, datapool.PartListDic);

            }
        }
        //
        // Dic 을 받아 PartList 에 Set
        //
        private void SetGridPartList(GridControl gridControl_PartList, Dictionary<string, string> partListDic)
        {
            var gridView = gridControl_PartList.MainView as GridView;
            gridView.Columns.Clear();
            var resultDataTable = new DataTable();
            resultDataTable.Columns.Add("Id");
            resultDataTable.Columns.Add("Prj");
            resultDataTable.Columns.Add("Item");
            resultDataTable.Columns.Add("PartNumber");
            foreach (KeyValuePair<string, string> keyValue in partListDic)
            {
                DataRow dataRow = resultDataTable.NewRow();
                string[] names = keyValue.Value.Split('|');
                dataRow["Id"] = keyValue.Key;
                dataRow["Prj"] = names[0];
                dataRow["Item"] = names[1];
                dataRow["PartNumber"] = names[2];
                resultDataTable.Rows.Add(dataRow);
            }
            gridControl_PartList.DataSource = resultDataTable;
            SetGridColumn(gridView);
            gridView.BestFitColumns();
        }

        //
        // 결과데이터 삭제
        //
        private void DeleteRow_Click(object sender, EventArgs e)
        {
            // The delete goes ahead only when the user confirms.
            DialogResult result = XtraMessageBox.Show("원수데이터를 삭제합니다. \n계속 진행하시겠습니까?", "", MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question);
            if (result == DialogResult.Cancel) return;

            var gridView = (ColumnView)CurrGridControl.FocusedView;
            object FocusRow = gridView.GetFocusedRow();
            if (FocusRow == null) return;
            int rowIndex = gridView.FocusedRowHandle;
            var selRow = gridView.GetDataRow(rowIndex);
            // The menu may still be the one attached for an earlier row, so the writer is checked
            // again here.
            if (m_User.UserNm != selRow["UserNm"].ToString()) return;
            // The result's Id is the key of both its data pool record and, for Assy, its main
            // part-list record.
            string selOriginFileName = selRow["Id"].ToString();
            string selDataType = selRow["type"].ToString();

            string address =HarnessAppSettings.ManHourManagerAddress;
            var result_rep = new MongoRepository.MongoRepository<MH_Result_DataPool>(address);
            var crimp_rep = new MongoRepository.MongoRepository<MH_Result_Crimp>(address);
            var assy_rep = new MongoRepository.MongoRepository<MH_Result_Assy>(address);
            var mainPartList_rep = new MongoRepository.MongoRepository<MH_Result_Main_Partlist>(address);

            MH_Result_DataPool datapool = result_rep.GetById(selOriginFileName);
            // Child records listed in PartListDic are deleted first, from the Crimp or Assy
            // collection chosen by the row's type, while the pool record that lists them can still
            // be read.
            foreach (KeyValuePair<string, string> keyValue in datapool.PartListDic)
            {
                if (selDataType == "Crimp")
                {
                    crimp_rep.Delete(keyValue.Key);
                }
                if(selDataType == "Assy")
                {
                   assy_rep.Delete(keyValue.Key);
                }
            }
            result_rep.Delete(selOriginFileName);
            // Btn_Add_Click writes a main part-list record only for Assy results, but this delete
            // is issued for either type.
            mainPartList_rep.Delete(selOriginFileName); 
            // Only the grid row is removed; MRD_List keeps the record until the next
            // GetResultList.
            gridView.DeleteRow(rowIndex);

            // Clearing the columns blanks the part-list grid that showed the deleted result.
            if (selDataType == "Crimp")
            {
                gridView_CPartList.Columns.Clear();
            }
            if (selDataType == "Assy")
            {
                gridView_APartList.Columns.Clear();
            }
        }
        //
        // PartList DoubleClick 이벤트 - 결과를 보여주는 form 호출
        //
        private void GridControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The same handler serves both result grids and opens a result form for the focused
            // row's type.
            CurrGridControl = sender as GridControl;
            if (CurrGridControl == null) return;
            var gridView = (ColumnView) CurrGridControl.FocusedView;
            object FocusRow = gridView.GetFocusedRow();
            if (FocusRow == null) return;
            int rowIndex = gridView.FocusedRowHandle;
            var selRow = gridView.GetDataRow(rowIndex);
            string dataID = selRow["Id"].ToString();

            string address =HarnessAppSettings.ManHourManagerAddress;
            var result_rep = new MongoRepository.MongoRepository<MH_Result_DataPool>(address);
            MH_Result_DataPool mhResult = result_rep.GetById(dataID);
            if (mhResult.type == "Crimp")
            {
                var crimp_rep = new MongoRepository.MongoRepository<MH_Result_Crimp>(address);
                var crimpList = new List<MH_Result_Crimp>();
                var partNubmerWire = new Dictionary<string, List<WireSubRecordDX>>();
                foreach (KeyValuePair<string, string> keyValue in mhResult.PartListDic)
                {
                    MH_Result_Crimp crimp = crimp_rep.GetById(keyValue.Key);
                    crimpList.Add(crimp);
                    // The third '|' field is the part number, in the same layout SetGridPartList
                    // reads. It keys both the BOM lookup and partNubmerWire.
                    string key = keyValue.Value.Split('|')[2].ToString();
                    MFGSubDataPool mfg_sub = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(MongoDB.Driver.Builders.Query.EQ("ManufacturingPartNumber",key)).FirstOrDefault();
                    // A part with no BOM record whose ManufacturingPartNumber matches gets an
                    // empty wire list, never null.
                    List<WireSubRecordDX> subList =mfg_sub==null? new List<WireSubRecordDX>() : mfg_sub.SubList;
                    // Dictionary.Add throws if two entries in PartListDic share a part number.
                    partNubmerWire.Add(key, subList);
                }
                var resultForm_Crimp= new Mh_ResultForm_Crimp(crimpList, partNubmerWire,mhResult.saC_Dic,mhResult.saD_Dic,mhResult.saM_Dic,mhResult.saS_Dic);
                resultForm_Crimp.Show();
            }
            if (mhResult.type == "Assy")
            {
                var assy_rep = new MongoRepository.MongoRepository<MH_Result_Assy>(address);
                var assyList = new List<MH_Result_Assy>();
                foreach (string id in mhResult.PartListDic.Keys)
                {
                    MH_Result_Assy assyItem = assy_rep.GetById(id);
                    assyList.Add(assyItem);
                }

                var place_rep = new MongoRepository.MongoRepository<MH_Place_Info_Assy>(address);
                // LINQ First throws when no place record has the result's placeName.
                MH_Place_Info_Assy place = place_rep.First(p => p.Name==mhResult.placeName);

                var mainPartList_rep = new MongoRepository.MongoRepository<MH_Result_Main_Partlist>(address);
                // The main part-list record shares the result's Id, as written by Btn_Add_Click.
                MH_Result_Main_Partlist mhMainList = mainPartList_rep.GetById(dataID);

                var resultForm_Assy = new Mh_ResultForm_Assy(assyList, place,mhMainList);
                resultForm_Assy.Show();
            }
        }
        //
        // Repository Edit  -> Description db 저장
        //
        private void RepositoryItemDescription_Leave(object sender, EventArgs e)
        {
            // Saves the edited description when the editor loses focus. The row comes from
            // CurrGridControl, which the editor's Click handlers point at the right grid before
            // editing starts.
            if (CurrGridControl == null) return;
            var textEdit = sender as TextEdit;
            var gridView = (ColumnView) CurrGridControl.FocusedView;
            object FocusRow = gridView.GetFocusedRow();
            if (FocusRow == null) return;
            int rowIndex = gridView.FocusedRowHandle;
            var selRow = gridView.GetDataRow(rowIndex);
            string selOriginFileName = selRow["Id"].ToString();
            string description = textEdit.EditValue.ToString();
            string address =HarnessAppSettings.ManHourManagerAddress;
            var result_rep = new MongoRepository.MongoRepository<MH_Result_DataPool>(address);
            MH_Result_DataPool datapool = result_rep.GetById(selOriginFileName);
            // Unchanged text skips the write, so leaving the cell without an edit costs only the
            // read.
            if (datapool.Description == description) return;
            datapool.Description = description;
            // The DataRow is updated directly so the grid shows the new text without a reload.
            // Both views are refitted because the edit could have been in either.
            selRow["Description"] = description;
            result_rep.Update(datapool);
            gridView_Crimp.BestFitColumns();
            gridView_Assy.BestFitColumns();
        }

        private void RepositoryItemDescription_Crimp_Click(object sender, EventArgs e)
        {
            // Points CurrGridControl at the Crimp grid so that Leave saves to this row. Users
            // other than the row's writer get a read-only editor, so their text stays unchanged
            // and Leave skips the write.
            CurrGridControl = gridControl_Crimp;
            var gridView = (ColumnView)CurrGridControl.FocusedView;
            object FocusRow = gridView.GetFocusedRow();
            if (FocusRow == null) return;
            int rowIndex = gridView.FocusedRowHandle;
            var selRow = gridView.GetDataRow(rowIndex);
            string writer = selRow["UserNm"].ToString();
            repositoryItemDescription_Crimp.ReadOnly = writer != m_User.UserNm;
            string dataID = selRow["Id"].ToString();
            AddPartList(dataID);
        }
        private void RepositoryItemDescription_Assy_Click(object sender, EventArgs e)
        {
            // Same as the Crimp handler, applied to the Assy grid and its editor.
            CurrGridControl = gridControl_Assy;
            var gridView = (ColumnView)CurrGridControl.FocusedView;
            object FocusRow = gridView.GetFocusedRow();
            if (FocusRow == null) return;
            int rowIndex = gridView.FocusedRowHandle;
            var selRow = gridView.GetDataRow(rowIndex);
            string writer = selRow["UserNm"].ToString();
            repositoryItemDescription_Assy.ReadOnly = writer != m_User.UserNm;
            string dataID = selRow["Id"].ToString();
            AddPartList(dataID);
        }
        //
        // 공수산출
        //
        private void Btn_Add_Click(object sender, EventArgs e)
        {

            //1. Setting 화면의 파라미터로 Partlist 생성 Call
            var setting_form = new Mh_SettingForm(m_User);
            setting_form.ShowDialog();
            //2. 취소하면 return, 확인하면 계산 진해
            if (setting_form.DialogResult != DialogResult.OK) return;
            // Both calculations use the part lists picked in the dialog. crimp maps part numbers
            // to crimp times and is read below to fill the Assy part summaries.
            var mh_Crimp = new MH_CreationToolCrimp(setting_form.partListCrimp, m_User);

            Dictionary<string, double> crimp = MhHelper.GetCrimpNeedTime(mh_Crimp.ResultMH);
            var mh_Assy = new MH_CreationToolAssy(setting_form.partListAssy, m_User);
            XtraMessageBox.Show("생성 완료");
            //3. DataPool 을 본 폴더에 저장, Partlist 요약정보를 조립공수 폴더에 저장
            string address =HarnessAppSettings.ManHourManagerAddress;
            var result_rep = new MongoRepository.MongoRepository<MH_Result_DataPool>(address);
            // A calculation whose result_DataPool is null is not saved.
            if (mh_Crimp.result_DataPool != null) result_rep.Update(mh_Crimp.result_DataPool);
            if (mh_Assy.result_DataPool != null)
            {
                result_rep.Update(mh_Assy.result_DataPool);
                var assy_rep = new MongoRepository.MongoRepository<MH_Result_Assy>(address);
                // The summary record takes the Assy pool's Id, which is how
                // GridControl_MouseDoubleClick and DeleteRow_Click find it later.
                var mhMain = new MH_Result_Main_Partlist
                {
                    Id = mh_Assy.result_DataPool.Id,
                    PartList_Assy = setting_form.partListAssy,
                    PartList_Crimp=setting_form.partListCrimp
                };
                foreach (string id in mh_Assy.result_DataPool.PartListDic.Keys)
                {
                    MH_Result_Assy assyItem = assy_rep.GetById(id);
                    
                    var resultList = new MH_Result_Part(assyItem);
                    // For example, if crimp holds {"A": 12.5} and a part's number is A, its
                    // CrimpTime becomes 12.5. Parts with no entry are left as MH_Result_Part built
                    // them.
                    if (crimp.ContainsKey(resultList.PartNumber)) resultList.CrimpTime = crimp[resultList.PartNumber];
                    mhMain.PartList.Add(resultList);
                }
                var mainPartList_rep = new MongoRepository.MongoRepository<MH_Result_Main_Partlist>(address);
                mainPartList_rep.Update(mhMain);
            }
            // Reloads from the repository so the new results appear in both grids.
            GetResultList();
            SetGridView();
        }

        private void GridView_PartList_Click(object sender, EventArgs e)
        {
            // Wired only to the Assy part-list view, so the register buttons become usable only
            // after a click there.
            regAfterBtn.Enabled = true;
            regBeforeBtn.Enabled = true;
        }
        //
        // Compare
        //
        private void Btn_Compare_Click(object sender, EventArgs e)
        {
            // Each side needs either a registered part Id or a chosen workbook. The before side is
            // checked first, so when both are missing only its message is shown.
            if (string.IsNullOrEmpty(selBeforePartID) && string.IsNullOrEmpty(beforePartNumber))
            {
                XtraMessageBox.Show("비교 품번을 선택하세요.");
            }
            else if (string.IsNullOrEmpty(selAfterPartID) && string.IsNullOrEmpty(afterPartNumber))
            {
                XtraMessageBox.Show("비교대상 품번을 선택하세요.");
            }
            else
            {
                string address =HarnessAppSettings.ManHourManagerAddress;
                var assy_rep = new MongoRepository.MongoRepository<MH_Result_Assy>(address);
                // With a workbook chosen, that side's record is null and only its Excel data is
                // passed; otherwise the record is read by Id. xlsLoad is called for both sides in
                // every case.
                var beforeAssy = string.IsNullOrEmpty(beforePartNumber) ? assy_rep.GetById(selBeforePartID) : null;
                var beforeXlsDic = xlsLoad(bfFileName);
                var afterAssy = string.IsNullOrEmpty(afterPartNumber) ? assy_rep.GetById(selAfterPartID) : null;
                var afterXlsDic = xlsLoad(afFileName);
                // Only when no file was chosen is the part number taken from the loaded record.
                // The fields are not changed, so later selections are still honoured.
                string beforeNo = string.IsNullOrEmpty(beforePartNumber) ? beforeAssy.PartNumber : beforePartNumber;
                string afterNo = string.IsNullOrEmpty(afterPartNumber) ? afterAssy.PartNumber : afterPartNumber;
                var compareForm = new Mh_CompareForm(beforeNo, beforeAssy, beforeXlsDic, afterNo,
                    afterAssy, afterXlsDic);
                compareForm.Show();
            }
        }

        #region [내부 메서드]

        //
        // Load xlls data
        //
        private Dictionary<string, string> xlsLoad(string bfFileName)
        {
            // Reads the first two sheets into a map from part number to "strip_Len|strip_wd" text.
            // An empty strip cell becomes "0.0". For example, a first-sheet row with column 22
            // "X1", column 18 "3.5" and column 19 empty adds X1 -> "3.5|0.0". A part number
            // repeated across rows or sheets makes Add throw.
            var excel_util = new ExcelUtil();
            ExcelTable[] e_tables = excel_util.GetExcelTables(bfFileName);
            // No tables means no data, and the caller receives null instead of an empty map.
            if (e_tables == null) return null;

            var resultDic = new Dictionary<string, string>();

            const int strip_Len = 18;
            const int strip_wd = 19;
            int strip_partnumber = 22;
            ExcelTable table = e_tables[0];
            int nRows = table.Rows;
            // Rows before index 4 are skipped, and the first row with an empty part-number cell
            // ends the sheet.
            for (int i = 4; i < nRows; i++)
            {
                string[] row = table.GetRecord(i);
                if (string.IsNullOrEmpty(row[strip_partnumber].ToString()))
                {
                    break;
                }
                string stripLen = string.IsNullOrEmpty(row[strip_Len].ToString()) ? "0.0" : row[strip_Len].ToString();
                string stripWD = string.IsNullOrEmpty(row[strip_wd].ToString()) ? "0.0" : row[strip_wd].ToString();
                resultDic.Add(row[strip_partnumber].ToString(), stripLen + "|" + stripWD);
            }
            // The second sheet has its part number one column to the left, while the strip columns
            // stay at 18 and 19.
            strip_partnumber = 21;
            table = e_tables[1];
            nRows = table.Rows;
            for (int i = 4; i < nRows; i++)
            {
                string[] row = table.GetRecord(i);
                if (string.IsNullOrEmpty(row[strip_partnumber].ToString()))
                {
                    break;
                }
                string stripLen = string.IsNullOrEmpty(row[strip_Len].ToString()) ? "0.0" : row[strip_Len].ToString();
                string stripWD = string.IsNullOrEmpty(row[strip_wd].ToString()) ? "0.0" : row[strip_wd].ToString();
                resultDic.Add(row[strip_partnumber].ToString(), stripLen + "|" + stripWD);
            }
            return resultDic;
        }


        #endregion

        private void xlsBeforeBtn_Click(object sender, EventArgs e)
        {
            // Picks a .xlsx workbook for the before side. For example, choosing AB-100.xlsx sets
            // beforePartNumber to AB-100, which wins over any grid selection in Btn_Compare_Click,
            // and stores the full path in bfFileName.
            var open = new OpenFileDialog
            {
                Filter = @"Excel통합문서|*.xlsx|Excel(*.xlsx)|*.xlsx",
                Title = @"원수분석 엑셀파일 선택"
            };
            if (open.ShowDialog().Equals(DialogResult.OK))
            {
                beforePartNumber = open.SafeFileName.Replace(".xlsx", "");
                bfFileName = open.FileName;
                textEditBefore.Text = open.SafeFileName;

                if (!string.IsNullOrEmpty(textEditAfter.Text)) btn_Cpr.Enabled = true;
            }
        }

        private void xlsAfterBtn_Click(object sender, EventArgs e)
        {
            // Mirror of xlsBeforeBtn_Click for the after side, filling afterPartNumber, afFileName
            // and textEditAfter.
            var open = new OpenFileDialog
            {
                Filter = @"Excel통합문서|*.xlsx|Excel(*.xlsx)|*.xlsx",
                Title = @"원수분석 엑셀파일 선택"
            };
            if (open.ShowDialog().Equals(DialogResult.OK))
            {
                afterPartNumber = open.SafeFileName.Replace(".xlsx", "");
                afFileName = open.FileName;
                textEditAfter.Text = open.SafeFileName;
                if (!string.IsNullOrEmpty(textEditBefore.Text)) btn_Cpr.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The component container owns projectImageCollection. The base call disposes the
            // form's controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: two tab pages, each split into a result grid and a part-list grid,
        /// plus an add group and a compare group. It wires every event the handlers above rely on.
        /// The two result grids share the mouse handlers, both description editors share the Leave
        /// handler, and only the Assy part-list view gets a Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(Mh_MainForm));
            projectImageCollection = new ImageCollection(components);
            groupControl2 = new GroupControl();
            btn_Add = new SimpleButton();
            xtraTabControl = new XtraTabControl();
            TabPageCrimp = new XtraTabPage();
            panel1 = new Panel();
            splitContainer1 = new SplitContainer();
            gridControl_Crimp = new GridControl();
            gridView_Crimp = new GridView();
            repositoryItemDescription_Crimp = new RepositoryItemTextEdit();
            gridControl_CPartList = new GridControl();
            gridView_CPartList = new GridView();
            TabPageAssy = new XtraTabPage();
            panel2 = new Panel();
            splitContainer2 = new SplitContainer();
            gridControl_Assy = new GridControl();
            gridView_Assy = new GridView();
            repositoryItemDescription_Assy = new RepositoryItemTextEdit();
            gridControl_APartList = new GridControl();
            gridView_APartList = new GridView();
            groupControl1 = new GroupControl();
            xlsAfterBtn = new SimpleButton();
            xlsBeforeBtn = new SimpleButton();
            btn_Cpr = new SimpleButton();
            textEditBefore = new TextEdit();
            textEditAfter = new TextEdit();
            regBeforeBtn = new SimpleButton();
            regAfterBtn = new SimpleButton();
            ((ISupportInitialize)projectImageCollection).BeginInit();
            ((ISupportInitialize)groupControl2).BeginInit();
            groupControl2.SuspendLayout();
            ((ISupportInitialize)xtraTabControl).BeginInit();
            xtraTabControl.SuspendLayout();
            TabPageCrimp.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize)gridControl_Crimp).BeginInit();
            ((ISupportInitialize)gridView_Crimp).BeginInit();
            ((ISupportInitialize)repositoryItemDescription_Crimp).BeginInit();
            ((ISupportInitialize)gridControl_CPartList).BeginInit();
            ((ISupportInitialize)gridView_CPartList).BeginInit();
            TabPageAssy.SuspendLayout();
            panel2.SuspendLayout();
            ((ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((ISupportInitialize)gridControl_Assy).BeginInit();
            ((ISupportInitialize)gridView_Assy).BeginInit();
            ((ISupportInitialize)repositoryItemDescription_Assy).BeginInit();
            ((ISupportInitialize)gridControl_APartList).BeginInit();
            ((ISupportInitialize)gridView_APartList).BeginInit();
            ((ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((ISupportInitialize)textEditBefore.Properties).BeginInit();
            ((ISupportInitialize)textEditAfter.Properties).BeginInit();
            SuspendLayout();
            //
            // projectImageCollection
            //
            projectImageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject("projectImageCollection.ImageStream");
            projectImageCollection.Images.SetKeyName(0, "project.png");
            projectImageCollection.Images.SetKeyName(1, "modelyear.png");
            projectImageCollection.Images.SetKeyName(2, "step.png");
            projectImageCollection.Images.SetKeyName(3, "item.png");
            projectImageCollection.Images.SetKeyName(4, "revision.png");
            projectImageCollection.Images.SetKeyName(5, "drawing.png");
            //
            // groupControl2
            //
            groupControl2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            groupControl2.Controls.Add(btn_Add);
            groupControl2.Location = new System.Drawing.Point(12, 392);
            groupControl2.Name = "groupControl2";
            groupControl2.Size = new System.Drawing.Size(155, 85);
            groupControl2.TabIndex = 48;
            groupControl2.Text = "신규 생성";
            //
            // btn_Add
            //
            btn_Add.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btn_Add.Location = new System.Drawing.Point(5, 25);
            btn_Add.Name = "btn_Add";
            btn_Add.Size = new System.Drawing.Size(145, 53);
            btn_Add.TabIndex = 30;
            btn_Add.Text = "원수 산출";
            btn_Add.Click += Btn_Add_Click;
            //
            // xtraTabControl
            //
            xtraTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            xtraTabControl.Location = new System.Drawing.Point(12, 12);
            xtraTabControl.Name = "xtraTabControl";
            xtraTabControl.SelectedTabPage = TabPageCrimp;
            xtraTabControl.Size = new System.Drawing.Size(723, 374);
            xtraTabControl.TabIndex = 46;
            xtraTabControl.TabPages.AddRange(new[] { TabPageCrimp, TabPageAssy });
            xtraTabControl.SelectedPageChanged += XtraTabControl_SelectedPageChanged;
            //
            // TabPageCrimp
            //
            TabPageCrimp.Controls.Add(panel1);
            TabPageCrimp.Name = "TabPageCrimp";
            TabPageCrimp.Size = new System.Drawing.Size(717, 345);
            TabPageCrimp.Text = "가공원수";
            //
            // panel1
            //
            panel1.Controls.Add(splitContainer1);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(717, 345);
            panel1.TabIndex = 6;
            //
            // splitContainer1
            //
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(gridControl_Crimp);
            splitContainer1.Panel2.Controls.Add(gridControl_CPartList);
            splitContainer1.Size = new System.Drawing.Size(717, 345);
            splitContainer1.SplitterDistance = 480;
            splitContainer1.TabIndex = 21;
            //
            // gridControl_Crimp
            //
            gridControl_Crimp.Dock = DockStyle.Fill;
            gridControl_Crimp.Location = new System.Drawing.Point(0, 0);
            gridControl_Crimp.MainView = gridView_Crimp;
            gridControl_Crimp.Name = "gridControl_Crimp";
            gridControl_Crimp.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemDescription_Crimp });
            gridControl_Crimp.Size = new System.Drawing.Size(480, 345);
            gridControl_Crimp.TabIndex = 20;
            gridControl_Crimp.ViewCollection.AddRange(new BaseView[] { gridView_Crimp });
            gridControl_Crimp.MouseClick += GridControl_MouseClick;
            gridControl_Crimp.MouseDoubleClick += GridControl_MouseDoubleClick;
            //
            // gridView_Crimp
            //
            gridView_Crimp.GridControl = gridControl_Crimp;
            gridView_Crimp.Name = "gridView_Crimp";
            gridView_Crimp.OptionsView.EnableAppearanceEvenRow = true;
            gridView_Crimp.OptionsView.ShowGroupPanel = false;
            gridView_Crimp.FocusedRowChanged += GridView_FocusedRowChanged;
            //
            // repositoryItemDescription_Crimp
            //
            repositoryItemDescription_Crimp.AutoHeight = false;
            repositoryItemDescription_Crimp.Name = "repositoryItemDescription_Crimp";
            repositoryItemDescription_Crimp.Click += RepositoryItemDescription_Crimp_Click;
            repositoryItemDescription_Crimp.Leave += RepositoryItemDescription_Leave;
            //
            // gridControl_CPartList
            //
            gridControl_CPartList.Dock = DockStyle.Fill;
            gridControl_CPartList.Location = new System.Drawing.Point(0, 0);
            gridControl_CPartList.MainView = gridView_CPartList;
            gridControl_CPartList.Name = "gridControl_CPartList";
            gridControl_CPartList.Size = new System.Drawing.Size(233, 345);
            gridControl_CPartList.TabIndex = 21;
            gridControl_CPartList.ViewCollection.AddRange(new BaseView[] { gridView_CPartList });
            //
            // gridView_CPartList
            //
            gridView_CPartList.GridControl = gridControl_CPartList;
            gridView_CPartList.Name = "gridView_CPartList";
            gridView_CPartList.OptionsView.EnableAppearanceEvenRow = true;
            gridView_CPartList.OptionsView.ShowGroupPanel = false;
            //
            // TabPageAssy
            //
            TabPageAssy.Controls.Add(panel2);
            TabPageAssy.Name = "TabPageAssy";
            TabPageAssy.Size = new System.Drawing.Size(717, 345);
            TabPageAssy.Text = "조립원수";
            //
            // panel2
            //
            panel2.Controls.Add(splitContainer2);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(717, 345);
            panel2.TabIndex = 7;
            //
            // splitContainer2
            //
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new System.Drawing.Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Panel1.Controls.Add(gridControl_Assy);
            splitContainer2.Panel2.Controls.Add(gridControl_APartList);
            splitContainer2.Size = new System.Drawing.Size(717, 345);
            splitContainer2.SplitterDistance = 480;
            splitContainer2.TabIndex = 21;
            //
            // gridControl_Assy
            //
            gridControl_Assy.Dock = DockStyle.Fill;
            gridControl_Assy.Location = new System.Drawing.Point(0, 0);
            gridControl_Assy.MainView = gridView_Assy;
            gridControl_Assy.Name = "gridControl_Assy";
            gridControl_Assy.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemDescription_Assy });
            gridControl_Assy.Size = new System.Drawing.Size(480, 345);
            gridControl_Assy.TabIndex = 20;
            gridControl_Assy.ViewCollection.AddRange(new BaseView[] { gridView_Assy });
            gridControl_Assy.MouseClick += GridControl_MouseClick;
            gridControl_Assy.MouseDoubleClick += GridControl_MouseDoubleClick;
            //
            // gridView_Assy
            //
            gridView_Assy.GridControl = gridControl_Assy;
            gridView_Assy.Name = "gridView_Assy";
            gridView_Assy.OptionsView.EnableAppearanceEvenRow = true;
            gridView_Assy.OptionsView.ShowGroupPanel = false;
            gridView_Assy.FocusedRowChanged += GridView_FocusedRowChanged;
            //
            // repositoryItemDescription_Assy
            //
            repositoryItemDescription_Assy.AutoHeight = false;
            repositoryItemDescription_Assy.Name = "repositoryItemDescription_Assy";
            repositoryItemDescription_Assy.Click += RepositoryItemDescription_Assy_Click;
            repositoryItemDescription_Assy.Leave += RepositoryItemDescription_Leave;
            //
            // gridControl_APartList
            //
            gridControl_APartList.Dock = DockStyle.Fill;
            gridControl_APartList.Location = new System.Drawing.Point(0, 0);
            gridControl_APartList.MainView = gridView_APartList;
            gridControl_APartList.Name = "gridControl_APartList";
            gridControl_APartList.Size = new System.Drawing.Size(233, 345);
            gridControl_APartList.TabIndex = 21;
            gridControl_APartList.ViewCollection.AddRange(new BaseView[] { gridView_APartList });
            //
            // gridView_APartList
            //
            gridView_APartList.GridControl = gridControl_APartList;
            gridView_APartList.Name = "gridView_APartList";
            gridView_APartList.OptionsView.EnableAppearanceEvenRow = true;
            gridView_APartList.OptionsView.ShowGroupPanel = false;
            gridView_APartList.Click += GridView_PartList_Click;
            //
            // groupControl1
            //
            groupControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupControl1.Controls.Add(xlsAfterBtn);
            groupControl1.Controls.Add(xlsBeforeBtn);
            groupControl1.Controls.Add(btn_Cpr);
            groupControl1.Controls.Add(textEditBefore);
            groupControl1.Controls.Add(textEditAfter);
            groupControl1.Controls.Add(regBeforeBtn);
            groupControl1.Controls.Add(regAfterBtn);
            groupControl1.Location = new System.Drawing.Point(173, 392);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(562, 85);
            groupControl1.TabIndex = 47;
            groupControl1.Text = "원수 비교";
            //
            // xlsAfterBtn
            //
            xlsAfterBtn.Enabled = false;
            xlsAfterBtn.Image = (System.Drawing.Image)resources.GetObject("xlsAfterBtn.Image");
            xlsAfterBtn.ImageLocation = ImageLocation.MiddleCenter;
            xlsAfterBtn.Location = new System.Drawing.Point(59, 53);
            xlsAfterBtn.Name = "xlsAfterBtn";
            xlsAfterBtn.Size = new System.Drawing.Size(22, 22);
            xlsAfterBtn.TabIndex = 31;
            xlsAfterBtn.Click += xlsAfterBtn_Click;
            //
            // xlsBeforeBtn
            //
            xlsBeforeBtn.Enabled = false;
            xlsBeforeBtn.Image = (System.Drawing.Image)resources.GetObject("xlsBeforeBtn.Image");
            xlsBeforeBtn.ImageLocation = ImageLocation.MiddleCenter;
            xlsBeforeBtn.Location = new System.Drawing.Point(59, 25);
            xlsBeforeBtn.Name = "xlsBeforeBtn";
            xlsBeforeBtn.Size = new System.Drawing.Size(22, 22);
            xlsBeforeBtn.TabIndex = 30;
            xlsBeforeBtn.Click += xlsBeforeBtn_Click;
            //
            // btn_Cpr
            //
            btn_Cpr.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_Cpr.Location = new System.Drawing.Point(423, 25);
            btn_Cpr.Name = "btn_Cpr";
            btn_Cpr.Size = new System.Drawing.Size(133, 50);
            btn_Cpr.TabIndex = 29;
            btn_Cpr.Text = "서브/조립원수 비교";
            btn_Cpr.Click += Btn_Compare_Click;
            //
            // textEditBefore
            //
            textEditBefore.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textEditBefore.Location = new System.Drawing.Point(87, 26);
            textEditBefore.Name = "textEditBefore";
            textEditBefore.Properties.ReadOnly = true;
            textEditBefore.Size = new System.Drawing.Size(330, 20);
            textEditBefore.TabIndex = 23;
            //
            // textEditAfter
            //
            textEditAfter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textEditAfter.Location = new System.Drawing.Point(87, 54);
            textEditAfter.Name = "textEditAfter";
            textEditAfter.Properties.ReadOnly = true;
            textEditAfter.Size = new System.Drawing.Size(330, 20);
            textEditAfter.TabIndex = 24;
            //
            // regBeforeBtn
            //
            regBeforeBtn.Enabled = false;
            regBeforeBtn.Location = new System.Drawing.Point(5, 25);
            regBeforeBtn.Name = "regBeforeBtn";
            regBeforeBtn.Size = new System.Drawing.Size(52, 22);
            regBeforeBtn.TabIndex = 25;
            regBeforeBtn.Text = "Before";
            regBeforeBtn.Click += RegBeforeBtn_Click;
            //
            // regAfterBtn
            //
            regAfterBtn.Enabled = false;
            regAfterBtn.Location = new System.Drawing.Point(5, 53);
            regAfterBtn.Name = "regAfterBtn";
            regAfterBtn.Size = new System.Drawing.Size(52, 22);
            regAfterBtn.TabIndex = 26;
            regAfterBtn.Text = "After";
            regAfterBtn.Click += RegAfterBtn_Click;
            //
            // Mh_MainForm
            //
            AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(747, 485);
            Controls.Add(groupControl2);
            Controls.Add(xtraTabControl);
            Controls.Add(groupControl1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "Mh_MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "  공수산출";
            ((ISupportInitialize)projectImageCollection).EndInit();
            ((ISupportInitialize)groupControl2).EndInit();
            groupControl2.ResumeLayout(false);
            ((ISupportInitialize)xtraTabControl).EndInit();
            xtraTabControl.ResumeLayout(false);
            TabPageCrimp.ResumeLayout(false);
            panel1.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)gridControl_Crimp).EndInit();
            ((ISupportInitialize)gridView_Crimp).EndInit();
            ((ISupportInitialize)repositoryItemDescription_Crimp).EndInit();
            ((ISupportInitialize)gridControl_CPartList).EndInit();
            ((ISupportInitialize)gridView_CPartList).EndInit();
            TabPageAssy.ResumeLayout(false);
            panel2.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            ((ISupportInitialize)gridControl_Assy).EndInit();
            ((ISupportInitialize)gridView_Assy).EndInit();
            ((ISupportInitialize)repositoryItemDescription_Assy).EndInit();
            ((ISupportInitialize)gridControl_APartList).EndInit();
            ((ISupportInitialize)gridView_APartList).EndInit();
            ((ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((ISupportInitialize)textEditBefore.Properties).EndInit();
            ((ISupportInitialize)textEditAfter.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}

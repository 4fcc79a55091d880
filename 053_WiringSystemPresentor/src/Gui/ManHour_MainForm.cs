/*
 * Edits and runs one man-hour calculation record, which holds a header plus two part-number lists,
 * one for crimping and one for sub/assembly, each with its own plant and work-time settings. The
 * record in m_MHData is the working copy. setPage pushes it into the text boxes and grids, and
 * getPage pulls the screen back into it. Every button handler calls getPage first, so the
 * calculation tools, the result forms and the Mongo repository always see what is on screen. The
 * left-hand data map lists every stored record. Clicking a row, or pressing Enter on it, replaces
 * m_MHData with that record, and its context menu deletes records. Edits to yearly plans, ratios
 * or work days in either part grid recompute the monthly and daily plans and rebind that grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

// using Lemonade.CadSytemInterface; (no file declares this namespace)

using WiringSystem.Presentor.Management;
using MongoRepository;

namespace WiringSystem.Presentor.Gui
{
    public partial class ManHour_MainForm : XtraForm
    {
        /// <summary>
        /// Receives the tree data that is handed on to the part-number and airbag selection
        /// dialogs, and the user the new record is created for. m_MHData must exist before setPage
        /// reads it, and the combo lists must be filled by getDbDatas before setPage sets their
        /// text. So this order is required: create the record, build the controls, load the
        /// lookups, then show the page.
        /// </summary>
        public ManHour_MainForm(object treeData, WiringSystem.Presentor.Management.UserAuthMgr.UserMgr_M _user)
        {
            // Kept only to pass on to ManHourSelectPartNumber and ManHourAirBagSelectForm; this
            // form never reads it itself.
            pTreeData = treeData;

            m_UserInfo = _user;
            // A fresh record for this user, so the form opens on a new, unsaved calculation rather
            // than a stored one.
            m_MHData = new ManHourDataPool(m_UserInfo);
            InitializeComponent();

            this.getDbDatas();
            this.setPage(m_MHData.WorkDate);

        }

        /// <summary>
        /// Loads every collection the form needs from HarnessAppSettings.ManHourManagerDB and fills
        /// the three combo boxes. The combos are only appended to here and are never cleared, which
        /// is why this runs once, from the constructor. The UPH and assembly place lists are also
        /// cached in fields, because the plant-change handlers look up the selected name in them.
        /// </summary>
        private void getDbDatas()
        {
            // All stored records, shown in the data map on the left.
            m_ManHourDataPool = HarnessAppSettings.ManHourManagerDB.Items<ManHourDataPool>();
            this.setMHDataGrid();

            // Crimp plants come from UPH entries, and each entry's Place name becomes a combo
            // item. The crimp button later reloads this list to copy the plant's machine flags.
            m_ManHourUPHdata = HarnessAppSettings.ManHourManagerDB.Items<ManHourUphDataPool>();
            foreach (ManHourUphDataPool item in m_ManHourUPHdata)
            {
                this.tx_CPlant.Properties.Items.Add(item.Place.Name);
            }

            // Assembly plants come from a separate collection, unlike the crimp ones.
            m_PlaceInfo_Assy = HarnessAppSettings.ManHourManagerDB.Items<Place_Info_Assembly>();
            foreach (Place_Info_Assembly item in m_PlaceInfo_Assy)
            {
                this.tx_APlant.Properties.Items.Add(item.Name);
            }

            // Skill levels only feed the assembly combo; the chosen text is what
            // assyMHCreateButton_Click checks for.
            m_UserLevel = HarnessAppSettings.ManHourManagerDB.Items<STUserLevel>();
            foreach (STUserLevel item in m_UserLevel)
            {
                this.tx_AUserLevel.Properties.Items.Add(item.Level);
            }
        }

        /// <summary>
        /// Copies m_MHData onto the screen and rebuilds both part grids from its stored part lists.
        /// CreateTime is a parameter rather than read from the record, because the data map
        /// handlers pass a local-time conversion of WorkDate. Each section sets its plant and
        /// numeric boxes first, then rebuilds its grid from scratch.
        /// </summary>
        private void setPage(DateTime CreateTime)
        {
            this.tx_userName.Text = m_UserInfo.UserNm;
            this.tx_Date.Text = CreateTime.ToString();
            this.tx_Description.Text = m_MHData.Description;

            // An empty plant name becomes null, so the combo shows its NullValuePrompt instead of
            // an empty selection.
            this.tx_CPlant.Text = string.IsNullOrEmpty(m_MHData.PartListCrimp.PlantName) ? null : m_MHData.PartListCrimp.PlantName;
            this.tx_COfficeDay.Text = m_MHData.PartListCrimp.OfficeDay.ToString();
            this.tx_CWorkTime.Text = m_MHData.PartListCrimp.OfficeHour.ToString();
            this.tx_CChange.Text = m_MHData.PartListCrimp.ChangeTime.ToString();
            this.tx_CLot.Text = m_MHData.PartListCrimp.LotCount.ToString();
            // Rebuilds the columns as well as the rows, so any column layout the user changed is
            // reset.
            this.setCrimpPtnGrid(this.gridControlCrimpList, this.gridViewCrimpList, m_MHData.PartListCrimp.partList);

            this.tx_APlant.Text = string.IsNullOrEmpty(m_MHData.PartListAssy.PlantName) ? null : m_MHData.PartListAssy.PlantName;
            // Empty user level maps to null for the same reason as the plant names above.
            this.tx_AUserLevel.Text = string.IsNullOrEmpty(m_MHData.PartListAssy.UserLevel) ? null : m_MHData.PartListAssy.UserLevel;
            this.tx_AOfficeDay.Text = m_MHData.PartListAssy.OfficeDay.ToString();
            this.tx_AWorkTime.Text = m_MHData.PartListAssy.OfficeHour.ToString();
            this.tx_AChange.Text = m_MHData.PartListAssy.ChangeTime.ToString();
            this.tx_ALot.Text = m_MHData.PartListAssy.LotCount.ToString();
            this.setAssyPtnGrid(this.gridControlAssyList, this.gridViewAssyList, m_MHData.PartListAssy.partList);
        }

        /// <summary>
        /// Rebuilds the data map columns, Id, writer, creation date and description, then fills the
        /// rows. Each column goes through setGridColumn, whose "Id" case hides the Id column. The
        /// column is still kept, because the row handlers read it. AllowEdit is turned off after
        /// setGridColumn, so this list stays read-only whatever setGridColumn allows.
        /// </summary>
        private void setMHDataGrid()
        {
            gridViewManHourDataMap.Columns.Clear();
            // Field names must line up one-for-one with colCaption. The loop indexes both arrays
            // with the length of this one.
            string[] colTaga = { "Id", "User", "WorkDate", "Description" };
            string[] colCaption = { "Id", "작성자", "생성일자", "설명" };
            int col_cnt = colTaga.Length;
            DevExpress.XtraGrid.Columns.GridColumn[] column = new DevExpress.XtraGrid.Columns.GridColumn[col_cnt];
            for (int ii = 0; ii < col_cnt; ii++)
            {
                column[ii] = gridViewManHourDataMap.Columns.AddField(colTaga[ii]);
                column[ii].Caption = colCaption[ii];
                this.setGridColumn(column[ii]);
                column[ii].OptionsColumn.AllowEdit = false;
            }

            // Called after the columns exist, because setMHData builds its DataTable from the
            // grid's column collection.
            this.setMHData();
        }

        /// <summary>
        /// Binds m_ManHourDataPool to the data map through a DataTable whose columns follow the
        /// grid's column order. Id therefore stays at index 0, which the MouseDown and KeyDown
        /// handlers rely on when they read ItemArray[0]. Every cell is stored as text. The date is
        /// formatted as year/month/day, so the time of day is not shown.
        /// </summary>
        private void setMHData()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridViewManHourDataMap.Columns)
            {
                System.Data.DataColumn cell = new System.Data.DataColumn(column.FieldName);
                dt.Columns.Add(cell);
            }

            foreach (ManHourDataPool item in m_ManHourDataPool)
            {
                System.Data.DataRow row = dt.NewRow();
                row["Id"] = item.Id;
                row["User"] = item.User.UserNm;
                // Shown as stored, with no UTC-to-local conversion, unlike the date box filled
                // when a row is opened.
                row["WorkDate"] = item.WorkDate.ToString("yyyy/MM/dd");
                row["Description"] = item.Description;

                dt.Rows.Add(row);
            }

            gridControlManHourDataMap.DataSource = dt;
            gridViewManHourDataMap.BestFitColumns();
        }

        private void crimpMHCreateButton_Click(object sender, EventArgs e)
        {
            this.getPage();

            // Checked before the plant, so an empty list is reported even when no plant is chosen.
            if (m_MHData.PartListCrimp.partList.Count == 0)
            {
                XtraMessageBox.Show("원수산출 대상 품번이 없습니다.");
                return;
            }
            else if (string.IsNullOrEmpty(m_MHData.PartListCrimp.PlantName))
            {
                XtraMessageBox.Show("가공 작업장을 선택하세요.");
                return;
            }

            // Reloaded from the database rather than taken from the cached field, and the reload
            // also replaces that cache for tx_CPlant_SelectedValueChanged.
            m_ManHourUPHdata = HarnessAppSettings.ManHourManagerDB.Items<ManHourUphDataPool>();
            foreach (ManHourUphDataPool item in m_ManHourUPHdata)
            {
                // Every matching place is applied in turn, so if two entries share a name the last
                // one's flags win. If none match, the flags keep whatever values the record
                // already held.
                if (item.Place.Name.Equals(m_MHData.PartListCrimp.PlantName))
                {
                    m_MHData.PartListCrimp.inputSealAuto = item.Place.inputSealAuto;
                    m_MHData.PartListCrimp.crimpSeal = item.Place.crimpSeal;
                    m_MHData.PartListCrimp.crimpDouble = item.Place.crimpDouble;
                    m_MHData.PartListCrimp.crimpMStrip = item.Place.crimpMStrip;
                }
            }

            WiringSystem.Presentor.ManHour.CrimpMHCreationTool cmct = new ManHour.CrimpMHCreationTool(m_MHData);
            // With no result rows nothing is shown at all, not even a message, and the error map
            // is not examined.
            if (cmct.ResultMH.Count() > 0)
            {
                ManHourResultFormCrimp frm_ManHourResult = new ManHourResultFormCrimp(cmct.ResultMH, cmct.saD_List, cmct.saD_Dic,
                                                                            cmct.saM_List, cmct.saM_Dic, cmct.saS_List, cmct.saS_Dic,
                                                                            cmct.ptnSubListMap);
                frm_ManHourResult.Show();
                // The result form is already open when the error list appears, so the errors are
                // shown on top of the results.
                if (cmct.ErrMap.Count > 0)
                {
                    FrmLibError frmCLE = new FrmLibError();
                    frmCLE.SetMattypeErrInfoInListView(cmct.ErrMap);
                    frmCLE.Width = 400;
                    if (frmCLE.ShowDialog() != DialogResult.Yes) return;
                }
            }
        }

        /// <summary>
        /// Same flow as the crimp button, but for the assembly list. It also requires a skill
        /// level. The result form is opened whatever AssyMHCreationTool produced, and it receives
        /// the whole record as well as the results.
        /// </summary>
        private void assyMHCreateButton_Click(object sender, EventArgs e)
        {
            this.getPage();

            if (m_MHData.PartListAssy.partList.Count == 0)
            {
                XtraMessageBox.Show("원수산출 대상 품번이 없습니다.");
                return;
            }
            else if (string.IsNullOrEmpty(m_MHData.PartListAssy.PlantName))
            {
                XtraMessageBox.Show("서브/조립 작업장을 선택하세요.");
                return;
            }
            else if (string.IsNullOrEmpty(m_MHData.PartListAssy.UserLevel))
            {
                XtraMessageBox.Show("서브/조립 작업자 숙련도를 선택하세요.");
                return;
            }

            WiringSystem.Presentor.ManHour.AssyMHCreationTool amct = new ManHour.AssyMHCreationTool(m_MHData);
            ManHourResultFormAssy frm_ManHourResult = new ManHourResultFormAssy(amct.ResultMH, m_MHData);
            frm_ManHourResult.Show();
        }

        /// <summary>
        /// Discards the working record, including unsaved edits, and starts a new one for the same
        /// user. Nothing is written to the database.
        /// </summary>
        private void simpleButtonNew_Click(object sender, EventArgs e)
        {
            m_MHData = new ManHourDataPool(m_UserInfo);
            this.setPage(m_MHData.WorkDate);
        }

        /// <summary>
        /// Writes the on-screen record through a MongoRepository built from the configured address,
        /// then reloads and rebuilds the data map so the saved record appears. The repository is
        /// created per click. getPage runs before Update, so the stored document matches the
        /// screen, and getPage's numeric conversions can throw here too.
        /// </summary>
        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            string mhManagerAddress = HarnessAppSettings.ManHourManagerAddress;
            MongoRepository<ManHourDataPool> mhMananger = new MongoRepository<ManHourDataPool>(mhManagerAddress);

            this.getPage();
            mhMananger.Update(m_MHData);

            // Reloaded from the database, not patched locally, so the list shows exactly what is
            // stored.
            m_ManHourDataPool = HarnessAppSettings.ManHourManagerDB.Items<ManHourDataPool>();
            this.setMHDataGrid();

            XtraMessageBox.Show(" 저장 완료 ");
        }

        #region GRID
        /// <summary>
        /// Shared styling for the columns of all three grids, chosen by field name. The default is
        /// visible, read-only, unmerged, with a centred and ellipsised header. The switch then
        /// makes the editable fields writable and attaches their in-place editors, right-aligns and
        /// formats the plan columns, and hides identifier columns. A field name missing from the
        /// switch keeps the read-only default. That is why PartNumber, Item and RevNo cannot be
        /// typed into.
        /// </summary>
        private void setGridColumn(DevExpress.XtraGrid.Columns.GridColumn column)
        {
            column.Visible = true;
            column.AppearanceHeader.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            column.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            column.OptionsColumn.ReadOnly = true;

            switch (column.FieldName)
            {
                case "PartNumber":
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    break;

                case "ItemClass":
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.OptionsColumn.ReadOnly = false;
                    column.ColumnEdit = ItemComboBoxItemClass;
                    break;

                case "FbdSize":
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.OptionsColumn.ReadOnly = false;
                    column.ColumnEdit = ItemComboBoxItemFbdSize;
                    break;

                case "VisionChecker":
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.OptionsColumn.ReadOnly = false;
                    column.ColumnEdit = ItemComboBoxVision;
                    break;

                // Only the crimp grid has this field, and it uses the crimp radio-style check
                // editor. The assembly grid's equivalent is "sRailA".
                case "sRailC":
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.OptionsColumn.ReadOnly = false;
                    column.ColumnEdit = ItemCheckEditsCrimp;
                    break;

                case "Structure":
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.OptionsColumn.ReadOnly = false;
                    column.ColumnEdit = ItemComboBoxStructure;
                    break;

                // This list must match the bool columns created in setDataGridPartNumberListAssy.
                // Otherwise the check editor binds to a text column.
                case "sRailA":
                case "CpgTool":
                case "Portable":
                case "Fbd3D":
                case "NutRunner":
                case "MESScan":
                case "HandPress":
                case "ClipChecker":
                case "ERJB":
                case "VinylPack":
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.OptionsColumn.ReadOnly = false;
                    column.ColumnEdit = ItemCheckEditAssy;
                    break;

                // "n0" shows whole numbers with group separators, for example 12000 as 12,000 in a
                // culture that groups with commas.
                case "Plan_Y":
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n0"; 
                    column.OptionsColumn.ReadOnly = false;
                    break;

                case "Plan_M":
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n0";
                    column.OptionsColumn.ReadOnly = false;
                    break;

                case "Plan_D":
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n0";
                    column.OptionsColumn.ReadOnly = false;
                    break;

                case "ProducedRatio":
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                    column.OptionsColumn.ReadOnly = false;
                    break;

                case "OptRatio":
                    column.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                    column.OptionsColumn.ReadOnly = false;
                    break;

                // Hiding keeps the column in the grid's collection, so DataTables built from the
                // columns still carry the value.
                case "Id":
                    column.Visible = false;
                    break;

                case "RevId":
                    column.Visible = false;
                    break;

                case "Project":
                    column.Visible = false;
                    break;

                case "Model":
                    column.Visible = false;
                    break;

                case "Circuits":
                    column.Visible = false;
                    break;

                case "Sales":
                    column.Visible = false;
                    break;

                case "AirBagRevId":
                    column.Visible = false;
                    break;

                // Editable so the in-place text editor can receive the double-click. The value
                // itself is normally set by ItemTextEditAirBag_DoubleClick from the selection
                // dialog.
                case "AirBagPartNumber":
                    column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                    column.OptionsColumn.ReadOnly = false;
                    column.ColumnEdit = ItemTextEditAirBag;
                    break;
            }
            // Sizes this column now. The fill methods call BestFitColumns again once rows exist.
            column.BestFit();
        }

        /// <summary>
        /// Rebuilds the crimp grid's columns from the arrays below, styling each through
        /// setGridColumn, then binds pList. The grid control and view are passed in, but the fill
        /// step always calls the crimp-specific row mapping.
        /// </summary>
        private void setCrimpPtnGrid(DevExpress.XtraGrid.GridControl mGridControl, DevExpress.XtraGrid.Views.Grid.GridView mGridView,
                                    IList<ManHourPartList> pList)
        {
            mGridView.Columns.Clear();

            // Project, Model, Circuits, Sales and RevId are hidden by setGridColumn, yet they are
            // carried so that getGridPartListCrimp can rebuild complete part entries.
            string[] colTaga = { "Project", "Model", "Circuits", "Sales", "Item", "RevNo", "RevId", "PartNumber",
                                "Plan_Y", "Plan_M", "Plan_D", "ProducedRatio", "OptRatio", "sRailC" };
            string[] colCaption = { "Project", "Model", "Circuits", "Sales", "ITEM", "개정", "RevId", "품번",
                                    "년생산계획", "월생산계획", "일생산계획", "생산비율", "옵션율", "직결화" };

            // Both arrays hold fourteen entries. A caption array shorter than colTaga would throw
            // IndexOutOfRangeException in the loop.
            int col_cnt = colTaga.Length;
            DevExpress.XtraGrid.Columns.GridColumn[] column = new DevExpress.XtraGrid.Columns.GridColumn[col_cnt];
            for (int ii = 0; ii < col_cnt; ii++)
            {
                column[ii] = mGridView.Columns.AddField(colTaga[ii]);
                column[ii].Caption = colCaption[ii];
                this.setGridColumn(column[ii]);
            }

            this.setDataGridPartNumberListCrimp(mGridControl, mGridView, pList);
        }

        /// <summary>
        /// Assembly counterpart of setCrimpPtnGrid, with twenty-nine columns including the
        /// equipment flags, combo-edited attributes and airbag link. AirBagRevId is hidden along
        /// with the identifier columns.
        /// </summary>
        private void setAssyPtnGrid(DevExpress.XtraGrid.GridControl mGridControl, DevExpress.XtraGrid.Views.Grid.GridView mGridView,
                                    IList<ManHourPartList> pList)
        {
            mGridView.Columns.Clear();
            string[] colTaga = { "Project", "Model", "Circuits", "Sales", "Item", "RevNo", "RevId", "PartNumber", 
                                "Plan_Y", "Plan_M", "Plan_D", "ProducedRatio", "OptRatio", "AirBagPartNumber", 
                                "HandPress", "ERJB", "AirBagRevId", "VinylPack", "sRailA", "CpgTool", "Portable", "Fbd3D", 
                                "ItemClass", "FbdSize", "VisionChecker", "NutRunner", "MESScan", "ClipChecker", "Structure" };
            string[] colCaption = { "Project", "Model", "Circuits", "Sales", "ITEM", "개정", "RevId", "품번", 
                                    "년생산계획", "월생산계획", "일생산계획", "생산비율", "옵션율", "에어백", 
                                    "핸드프레스", "ERJB보호천", "AirBagRevId", "비닐포장", "직결화", "CPG", "포터블", "3면조립판",
                                    "아이템", "판도사이즈", "비젼검사", "너트런너", "MES", "클립검출판", "구조검사" };
            // colTaga and colCaption each hold twenty-nine entries and must stay aligned.
            int col_cnt = colTaga.Length;
            DevExpress.XtraGrid.Columns.GridColumn[] column = new DevExpress.XtraGrid.Columns.GridColumn[col_cnt];
            for (int ii = 0; ii < col_cnt; ii++)
            {
                column[ii] = mGridView.Columns.AddField(colTaga[ii]);
                column[ii].Caption = colCaption[ii];
                this.setGridColumn(column[ii]);
            }

            this.setDataGridPartNumberListAssy(mGridControl, mGridView, pList);
        }

        /// <summary>
        /// Creates a new DataTable shaped like the grid's columns and binds it, replacing any
        /// previous table. sRailC is typed bool so the check editor toggles a real boolean. Every
        /// other column uses DataColumn's default string type, so plan figures and ratios sit in
        /// the table as text and are parsed back by getGridPartListCrimp.
        /// </summary>
        private void setDataGridPartNumberListCrimp(DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.Views.Grid.GridView gridView, IList<ManHourPartList> mParList)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView.Columns)
            {
                System.Data.DataColumn cell = new System.Data.DataColumn(column.FieldName);
                if (column.FieldName.Equals("sRailC"))
                {
                    dt.Columns.Add(column.FieldName, typeof(bool));
                }
                else
                {
                    dt.Columns.Add(cell);
                }
            }

            foreach (ManHourPartList item in mParList)
            {
                System.Data.DataRow row = dt.NewRow();
                row["Project"] = item.Project;
                row["Model"] = item.Model;
                row["Circuits"] = item.Circuits;
                row["Sales"] = item.Sales;
                row["Item"] = item.Item;
                row["RevNo"] = item.RevNo;
                row["RevId"] = item.RevId;
                row["PartNumber"] = item.PartNumber;
                row["Plan_Y"] = item.Plan_Y;
                row["Plan_M"] = item.Plan_M;
                row["Plan_D"] = item.Plan_D;
                row["ProducedRatio"] = item.ProducedRatio;
                row["OptRatio"] = item.OptRatio;
                // The crimp grid's sRailC and the assembly grid's sRailA both map to the same
                // sRail property of a part entry.
                row["sRailC"] = item.sRail;

                dt.Rows.Add(row);
            }

            gridControl.DataSource = dt;
            gridView.BestFitColumns();
        }

        /// <summary>
        /// Same as the crimp mapping, with ten bool-typed equipment columns and the extra assembly
        /// fields. Because the table is rebuilt from the record, whatever the user typed in the
        /// previous table survives only if getGridPartListAssy read it first.
        /// </summary>
        private void setDataGridPartNumberListAssy(DevExpress.XtraGrid.GridControl gridControl, DevExpress.XtraGrid.Views.Grid.GridView gridView, IList<ManHourPartList> mParList)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView.Columns)
            {
                System.Data.DataColumn cell = new System.Data.DataColumn(column.FieldName);
                // These ten names must match the ItemCheckEditAssy case in setGridColumn and the
                // bool reads in getGridPartListAssy.
                if (column.FieldName.Equals("VinylPack") ||
                    column.FieldName.Equals("sRailA") ||
                    column.FieldName.Equals("Fbd3D") ||
                    column.FieldName.Equals("NutRunner") ||
                    column.FieldName.Equals("CpgTool") ||
                    column.FieldName.Equals("Portable") ||
                    column.FieldName.Equals("MESScan") ||
                    column.FieldName.Equals("ClipChecker") ||
                    column.FieldName.Equals("HandPress") ||
                    column.FieldName.Equals("ERJB"))
                {
                    dt.Columns.Add(column.FieldName, typeof(bool));
                }
                else
                {
                    dt.Columns.Add(cell);
                }
            }

            foreach (ManHourPartList item in mParList)
            {
                System.Data.DataRow row = dt.NewRow();
                row["Project"] = item.Project;
                row["Model"] = item.Model;
                row["Circuits"] = item.Circuits;
                row["Sales"] = item.Sales;
                row["Item"] = item.Item;
                row["RevNo"] = item.RevNo;
                row["RevId"] = item.RevId;
                row["PartNumber"] = item.PartNumber;
                row["Plan_Y"] = item.Plan_Y;
                row["Plan_M"] = item.Plan_M;
                row["Plan_D"] = item.Plan_D;
                row["ProducedRatio"] = item.ProducedRatio;
                row["OptRatio"] = item.OptRatio;
                row["AirBagPartNumber"] = item.AirBagPartNumber;
                row["AirBagRevId"] = item.AirBagRevId;
                row["VinylPack"] = item.VinylPack;
                row["sRailA"] = item.sRail;
                row["CpgTool"] = item.CpgTool;
                row["Portable"] = item.Portable;
                row["Fbd3D"] = item.Fbd3D;
                row["ItemClass"] = item.ItemClass;
                row["FbdSize"] = item.FbdSize;
                row["VisionChecker"] = item.VisionChecker;
                row["NutRunner"] = item.NutRunner;
                row["MESScan"] = item.MESScan;
                row["ClipChecker"] = item.ClipChecker;
                // An empty Structure is shown as the first choice of ItemComboBoxStructure. Since
                // getGridPartListAssy reads the cell back, that default is what getPage stores.
                row["Structure"] = string.IsNullOrEmpty(item.Structure) ? "구조검사" : item.Structure;
                row["HandPress"] = item.HandPress;
                row["ERJB"] = item.ERJB;

                dt.Rows.Add(row);
            }

            gridControl.DataSource = dt;
            gridView.BestFitColumns();
        }
        #endregion

        private void getPage()
        {
            m_MHData.Description = this.tx_Description.Text;

            m_MHData.PartListCrimp.PlantName = this.tx_CPlant.Text;
            m_MHData.PartListCrimp.OfficeDay = Convert.ToDouble(this.tx_COfficeDay.Text);
            m_MHData.PartListCrimp.OfficeHour = Convert.ToDouble(this.tx_CWorkTime.Text);
            m_MHData.PartListCrimp.ChangeTime = Convert.ToDouble(this.tx_CChange.Text);
            m_MHData.PartListCrimp.LotCount = Convert.ToDouble(this.tx_CLot.Text);
            m_MHData.PartListCrimp.partList = getGridPartListCrimp();

            m_MHData.PartListAssy.PlantName = this.tx_APlant.Text;
            m_MHData.PartListAssy.UserLevel = this.tx_AUserLevel.Text;
            m_MHData.PartListAssy.OfficeDay = Convert.ToDouble(this.tx_AOfficeDay.Text);
            m_MHData.PartListAssy.OfficeHour = Convert.ToDouble(this.tx_AWorkTime.Text);
            m_MHData.PartListAssy.ChangeTime = Convert.ToDouble(this.tx_AChange.Text);
            m_MHData.PartListAssy.LotCount = Convert.ToDouble(this.tx_ALot.Text);
            m_MHData.PartListAssy.partList = getGridPartListAssy();
        }

        /// <summary>
        /// Replaces the crimp part list inside the given set and redraws the grid from it. Because
        /// the set passed in is m_MHData.PartListCrimp, the record changes immediately, without
        /// waiting for getPage.
        /// </summary>
        private void refreshCrimpPtn(DevExpress.XtraGrid.GridControl mGridControl, DevExpress.XtraGrid.Views.Grid.GridView mGridView,
                                     CrimpPartListSet partListSet, IList<ManHourPartList> pList)
        {
            partListSet.partList = pList;

            this.setCrimpPtnGrid(mGridControl, mGridView, partListSet.partList);
        }

        /// <summary>
        /// Assembly version of refreshCrimpPtn, writing into the record's assembly set.
        /// </summary>
        private void refreshAssyPtn(DevExpress.XtraGrid.GridControl mGridControl, DevExpress.XtraGrid.Views.Grid.GridView mGridView,
                                    AssyPartListSet partListSet, IList<ManHourPartList> pList)
        {
            partListSet.partList = pList;

            this.setAssyPtnGrid(mGridControl, mGridView, partListSet.partList);
        }

        /// <summary>
        /// Rebuilds crimp part entries from the rows now bound to the crimp grid, returning an
        /// empty list when no DataTable is bound. A boolean cell counts as set only when its text
        /// is exactly "True", so DBNull reads as false. Empty numeric cells become 0. Any other
        /// text must parse in full: Convert.ToInt32 throws on "12.5" or "abc".
        /// </summary>
        private List<ManHourPartList> getGridPartListCrimp()
        {
            List<ManHourPartList> parList = new List<ManHourPartList>();

            System.Data.DataTable dtListCrimp = gridControlCrimpList.DataSource as System.Data.DataTable;
            if (dtListCrimp == null) return parList;

            foreach (System.Data.DataRow r in dtListCrimp.Rows)
            {
                // DBNull.ToString() is "", so a never-set check cell reads as false.
                bool sRailC = r["sRailC"].ToString().Equals("True");

                int circuits = string.IsNullOrEmpty(r["Circuits"].ToString()) ? 0 : Convert.ToInt32(r["Circuits"]);
                int sales = string.IsNullOrEmpty(r["Sales"].ToString()) ? 0 : Convert.ToInt32(r["Sales"]);

                int plan_Y = string.IsNullOrEmpty(r["Plan_Y"].ToString()) ? 0 : Convert.ToInt32(r["Plan_Y"]);
                int plan_M = string.IsNullOrEmpty(r["Plan_M"].ToString()) ? 0 : Convert.ToInt32(r["Plan_M"]);
                int plan_D = string.IsNullOrEmpty(r["Plan_D"].ToString()) ? 0 : Convert.ToInt32(r["Plan_D"]);

                double producedRatio = string.IsNullOrEmpty(r["ProducedRatio"].ToString()) ? 0.0 : Convert.ToDouble(r["ProducedRatio"]);
                double optRatio = string.IsNullOrEmpty(r["OptRatio"].ToString()) ? 0.0 : Convert.ToDouble(r["OptRatio"]);

                ManHourPartList mPartList = new ManHourPartList
                {
                    Project = r["Project"].ToString(),
                    Model = r["Model"].ToString(),
                    Circuits = circuits,
                    Sales = sales,
                    PartNumber = r["PartNumber"].ToString(),
                    Item = r["Item"].ToString(),
                    RevNo = r["RevNo"].ToString(),
                    RevId = r["RevId"].ToString(),
                    Plan_Y = plan_Y,
                    Plan_M = plan_M,
                    Plan_D = plan_D,
                    ProducedRatio = producedRatio,
                    OptRatio = optRatio,
                    sRail = sRailC
                };

                parList.Add(mPartList);
            }

            return parList;
        }

        /// <summary>
        /// Assembly counterpart of getGridPartListCrimp, reading the ten flags, the airbag link and
        /// the combo-edited text fields as well. Row order and count match the grid's DataTable.
        /// </summary>
        private List<ManHourPartList> getGridPartListAssy()
        {
            List<ManHourPartList> parList = new List<ManHourPartList>();

            System.Data.DataTable dtListAssy = gridControlAssyList.DataSource as System.Data.DataTable;
            if (dtListAssy == null) return parList;
            foreach (System.Data.DataRow r in dtListAssy.Rows)
            {

                bool vinylPack = r["VinylPack"].ToString().Equals("True");
                bool sRailA = r["sRailA"].ToString().Equals("True");
                bool CpgTool = r["CpgTool"].ToString().Equals("True");
                bool Portable = r["Portable"].ToString().Equals("True");
                bool Fbd3D = r["Fbd3D"].ToString().Equals("True");
                bool NutRunner = r["NutRunner"].ToString().Equals("True");
                bool MESScan = r["MESScan"].ToString().Equals("True");
                bool ClipChecker = r["ClipChecker"].ToString().Equals("True");
                bool HandPress = r["HandPress"].ToString().Equals("True");
                bool ERJB = r["ERJB"].ToString().Equals("True");

                int circuits = string.IsNullOrEmpty(r["Circuits"].ToString()) ? 0 : Convert.ToInt32(r["Circuits"]);
                int sales = string.IsNullOrEmpty(r["Sales"].ToString()) ? 0 : Convert.ToInt32(r["Sales"]);

                int plan_Y = string.IsNullOrEmpty(r["Plan_Y"].ToString()) ? 0 : Convert.ToInt32(r["Plan_Y"]);
                int plan_M = string.IsNullOrEmpty(r["Plan_M"].ToString()) ? 0 : Convert.ToInt32(r["Plan_M"]);
                int plan_D = string.IsNullOrEmpty(r["Plan_D"].ToString()) ? 0 : Convert.ToInt32(r["Plan_D"]);

                double producedRatio = string.IsNullOrEmpty(r["ProducedRatio"].ToString()) ? 0.0 : Convert.ToDouble(r["ProducedRatio"]);
                double optRatio = string.IsNullOrEmpty(r["OptRatio"].ToString()) ? 0.0 : Convert.ToDouble(r["OptRatio"]);

                ManHourPartList mPartList = new ManHourPartList
                {
                    Project = r["Project"].ToString(),
                    Model = r["Model"].ToString(),
                    Circuits = circuits,
                    Sales = sales,
                    PartNumber = r["PartNumber"].ToString(),
                    Item = r["Item"].ToString(),
                    RevNo = r["RevNo"].ToString(),
                    RevId = r["RevId"].ToString(),
                    Plan_Y = plan_Y,
                    Plan_M = plan_M,
                    Plan_D = plan_D,
                    ProducedRatio = producedRatio,
                    OptRatio = optRatio,
                    AirBagRevId = r["AirBagRevId"].ToString(),
                    AirBagPartNumber = r["AirBagPartNumber"].ToString(),
                    VinylPack = vinylPack,
                    sRail = sRailA,
                    CpgTool = CpgTool,
                    Portable = Portable,
                    Fbd3D = Fbd3D,
                    NutRunner = NutRunner,
                    MESScan = MESScan,
                    ClipChecker = ClipChecker,
                    Structure = r["Structure"].ToString(),
                    HandPress = HandPress,
                    ERJB = ERJB,
                    ItemClass = r["ItemClass"].ToString(),
                    FbdSize = r["FbdSize"].ToString(),
                    VisionChecker = r["VisionChecker"].ToString()
                };

                parList.Add(mPartList);
            }

            return parList;
        }

        /// <summary>
        /// Monthly plan is the yearly plan scaled by two percentages and spread over twelve months,
        /// rounded up. Example: Plan_Y 12000, ProducedRatio 50, OptRatio 80 gives 12000 × 0.5 × 0.8
        /// / 12 = 400. Plan_Y 1000 at 100 and 100 gives 83.33, which becomes 84. Any value already
        /// in Plan_M is overwritten.
        /// </summary>
        private void calcPlan_M(IList<ManHourPartList> mParList)
        {
            foreach (ManHourPartList item in mParList)
            {
                item.Plan_M = Convert.ToInt32(Math.Ceiling((item.Plan_Y * (item.ProducedRatio / 100) * (item.OptRatio / 100)) / 12));
            }
        }

        private void calcPlan_D(IList<ManHourPartList> mParList, double workDay)
        {
            // Zero or a negative day count is treated as one day. A zero would give infinity,
            // which Convert.ToInt32 rejects with OverflowException.
            if (workDay <= 0) workDay = 1;
            foreach (ManHourPartList item in mParList)
            {
                // Daily plan divides the monthly figure, which already includes ProducedRatio and
                // OptRatio, by work days and rounds up. Example: Plan_M 400, workDay 20 gives
                // 400 / 20 = 20.
                item.Plan_D = Convert.ToInt32(Math.Ceiling(item.Plan_M / workDay));
            }
        }

        private void Ctx_OfficeDay_EditValueChanged(object sender, EventArgs e)
        {
            TextEdit tx_Ctemp = sender as TextEdit;
            if (tx_Ctemp.Text == "") return;

            IList<ManHourPartList> parList = getGridPartListCrimp();
            // An empty grid has nothing to recompute, and returning avoids rebinding an empty
            // table.
            if (parList.Count == 0) return;
            this.calcPlan_M(parList);
            // Plan_M must be computed before Plan_D, because the daily figure divides the monthly
            // one.
            this.calcPlan_D(parList, Convert.ToDouble(tx_Ctemp.Text));
            this.setDataGridPartNumberListCrimp(gridControlCrimpList, gridViewCrimpList, parList);
        }

        /// <summary>
        /// Assembly copy of Ctx_OfficeDay_EditValueChanged, working on the assembly grid with its
        /// own day count.
        /// </summary>
        private void Atx_OfficeDay_EditValueChanged(object sender, EventArgs e)
        {
            TextEdit tx_Atemp = sender as TextEdit;
            if (tx_Atemp.Text == "") return;

            IList<ManHourPartList> parList = getGridPartListAssy();
            if (parList.Count == 0) return;
            this.calcPlan_M(parList);
            this.calcPlan_D(parList, Convert.ToDouble(tx_Atemp.Text));
            this.setDataGridPartNumberListAssy(gridControlAssyList, gridViewAssyList, parList);
        }

        /// <summary>
        /// PostEditor pushes the radio check's new state into the bound DataRow straight away, so
        /// the row is current even before focus leaves the cell. The value is then echoed to the
        /// console.
        /// </summary>
        private void CrimpItemCheckEdits_EditValueChanged(object sender, EventArgs e)
        {
            gridViewCrimpList.PostEditor();
            Console.WriteLine(gridViewCrimpList.GetDataRow(gridViewCrimpList.FocusedRowHandle)[gridViewCrimpList.FocusedColumn.FieldName]);
        }

        private void AssyItemCheckEdits_EditValueChanged(object sender, EventArgs e)
        {
            gridViewAssyList.PostEditor();
            Console.WriteLine(gridViewAssyList.GetDataRow(gridViewAssyList.FocusedRowHandle)[gridViewAssyList.FocusedColumn.FieldName]);
        }

        /// <summary>
        /// Fills the crimp work-day, work-time, change and lot boxes from the cached place whose
        /// name equals the chosen text. With no match the boxes keep their values. tx_COfficeDay is
        /// wired to Ctx_OfficeDay_EditValueChanged, so a new day count here also feeds the plan
        /// recalculation.
        /// </summary>
        private void tx_CPlant_SelectedValueChanged(object sender, EventArgs e)
        {
            foreach (ManHourUphDataPool item in m_ManHourUPHdata)
            {
                if (item.Place.Name.Equals(this.tx_CPlant.Text))
                {
                    this.tx_COfficeDay.Text = item.Place.OfficeDay.ToString();
                    this.tx_CWorkTime.Text = item.Place.OfficeHour.ToString();
                    this.tx_CChange.Text = item.Place.ChangeTime.ToString();
                    this.tx_CLot.Text = item.Place.LotCount.ToString();
                }
            }
        }

        /// <summary>
        /// Assembly counterpart, looking the name up in the assembly place list loaded by
        /// getDbDatas.
        /// </summary>
        private void tx_APlant_SelectedValueChanged(object sender, EventArgs e)
        {
            foreach (Place_Info_Assembly item in m_PlaceInfo_Assy)
            {
                if (item.Name.Equals(this.tx_APlant.Text))
                {
                    this.tx_AOfficeDay.Text = item.OfficeDay.ToString();
                    this.tx_AWorkTime.Text = item.OfficeHour.ToString();
                    this.tx_AChange.Text = item.ChangeTime.ToString();
                    this.tx_ALot.Text = item.LotCount.ToString();
                }
            }
        }

        /// <summary>
        /// The three combo handlers below commit the chosen value to the focused DataRow at once,
        /// just as the check handlers do. Without that commit, getGridPartListAssy could read the
        /// old cell text.
        /// </summary>
        private void ItemComboBoxItemClass_EditValueChanged(object sender, EventArgs e)
        {
            gridViewAssyList.PostEditor();
            Console.WriteLine(gridViewAssyList.GetDataRow(gridViewAssyList.FocusedRowHandle)[gridViewAssyList.FocusedColumn.FieldName]);
        }

        private void ItemComboBoxItemFbdSize_EditValueChanged(object sender, EventArgs e)
        {
            gridViewAssyList.PostEditor();
            Console.WriteLine(gridViewAssyList.GetDataRow(gridViewAssyList.FocusedRowHandle)[gridViewAssyList.FocusedColumn.FieldName]);
        }

        private void ItemComboBoxVision_EditValueChanged(object sender, EventArgs e)
        {
            gridViewAssyList.PostEditor();
            Console.WriteLine(gridViewAssyList.GetDataRow(gridViewAssyList.FocusedRowHandle)[gridViewAssyList.FocusedColumn.FieldName]);
        }

        /// <summary>
        /// Opens the airbag selector modally. On OK it writes the chosen revision and part number
        /// into the focused assembly row, then rounds the whole page through the record: getPage
        /// reads the grids, and setPage rebuilds them. The date box gets WorkDate as stored,
        /// without the UTC-to-local conversion the data map handlers apply.
        /// </summary>
        private void ItemTextEditAirBag_DoubleClick(object sender, EventArgs e)
        {
            ManHourAirBagSelectForm afrm = new ManHourAirBagSelectForm(this.pTreeData);
            afrm.ShowDialog();
            // Any result other than OK leaves the row and the record untouched.
            if (afrm.DialogResult != DialogResult.OK) return;

            this.gridViewAssyList.GetDataRow(this.gridViewAssyList.FocusedRowHandle)["AirBagRevId"] = afrm.selRevId;
            this.gridViewAssyList.GetDataRow(this.gridViewAssyList.FocusedRowHandle)["AirBagPartNumber"] = afrm.selPartNo;

            this.getPage();
            this.setPage(m_MHData.WorkDate);
        }

        private void gridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName.Equals("Plan_Y") ||
                e.Column.FieldName.Equals("ProducedRatio") ||
                e.Column.FieldName.Equals("OptRatio"))
            {
                // Names are compared rather than instances, so renaming either view in the
                // designer would silently stop its recompute.
                DevExpress.XtraGrid.Views.Grid.GridView mGridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;

                if (mGridView.Name.Equals("gridViewCrimpList"))
                {
                    IList<ManHourPartList> parList = getGridPartListCrimp();
                    this.calcPlan_M(parList);
                    this.calcPlan_D(parList, Convert.ToDouble(this.tx_COfficeDay.Text));
                    this.setDataGridPartNumberListCrimp(gridControlCrimpList, gridViewCrimpList, parList);
                }

                if (mGridView.Name.Equals("gridViewAssyList"))
                {
                    IList<ManHourPartList> parList = getGridPartListAssy();
                    this.calcPlan_M(parList);
                    this.calcPlan_D(parList, Convert.ToDouble(this.tx_AOfficeDay.Text));
                    this.setDataGridPartNumberListAssy(gridControlAssyList, gridViewAssyList, parList);
                }
            }
        }

        /// <summary>
        /// Opens the record under the mouse, discarding unsaved edits to the current one. Clicks
        /// outside a data row are ignored.
        /// </summary>
        private void gridViewManHourDataMap_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gridViewManHourDataMap.CalcHitInfo(e.X, e.Y);
            if (!info.InRow) return;

            System.Data.DataRow selectedRow = gridViewManHourDataMap.GetDataRow(info.RowHandle);
            // Index 0 is the hidden Id column, because setMHData builds its columns in grid order
            // starting with Id.
            string Id = selectedRow.ItemArray[0].ToString();
            m_MHData = HarnessAppSettings.ManHourManagerDB.Find<ManHourDataPool>(Id);
            DateTime utc = m_MHData.WorkDate;
            // The stored time is taken as UTC and converted to local time for the date box.
            // Example: 00:00 UTC in a UTC+9 zone is shown as 09:00 the same day.
            DateTime specifiedTime = DateTime.SpecifyKind(utc, DateTimeKind.Utc);
            DateTime local = specifiedTime.ToLocalTime();

            this.setPage(local);
        }

        /// <summary>
        /// Keyboard version of the row click: Enter opens the focused record, with the same Id
        /// lookup and UTC-to-local conversion.
        /// </summary>
        private void gridViewManHourDataMap_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;

            int rowHandle = gridViewManHourDataMap.FocusedRowHandle;

            System.Data.DataRow selectedRow = gridViewManHourDataMap.GetDataRow(rowHandle);
            // Enter with no focused data row gives a null DataRow and is ignored.
            if (selectedRow == null) return;
            string Id = selectedRow.ItemArray[0].ToString();
            m_MHData = HarnessAppSettings.ManHourManagerDB.Find<ManHourDataPool>(Id);
            DateTime utc = m_MHData.WorkDate;
            DateTime specifiedTime = DateTime.SpecifyKind(utc, DateTimeKind.Utc);
            DateTime local = specifiedTime.ToLocalTime();

            this.setPage(local);
        }

        /// <summary>
        /// Right-click handler shared by both part grids. It builds a fresh one-item menu on each
        /// click and remembers which grid was clicked in CurrGridControl.
        /// CxtMenu_EditPartNumber_Click relies on that field to know which section to edit.
        /// </summary>
        private void gridControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            InitControls();
            CurrGridControl = sender as DevExpress.XtraGrid.GridControl;
            if (CurrGridControl != null)
                m_cxtMenu.Show(CurrGridControl, new System.Drawing.Point(e.X, e.Y));

        }

        /// <summary>
        /// Replaces the previous menu instance on every call, so handlers never pile up on one
        /// menu.
        /// </summary>
        private void InitControls()
        {
            m_cxtMenu = new System.Windows.Forms.ContextMenu();

            m_cxtMenu.MenuItems.Add("품번 수정", new EventHandler(CxtMenu_EditPartNumber_Click));
        }

        /// <summary>
        /// Opens the part-number selector modally, seeded with the clicked grid's current rows. On
        /// OK it replaces that section's list in m_MHData and redraws the grid. The other section
        /// is untouched. The branch is chosen by control name, so it depends on the designer names
        /// staying as they are.
        /// </summary>
        private void CxtMenu_EditPartNumber_Click(Object sender, EventArgs e)
        {
            if (this.CurrGridControl.Name.Equals("gridControlCrimpList"))
            {
                IList<ManHourPartList> parList = getGridPartListCrimp();
                ManHourSelectPartNumber selisf = new ManHourSelectPartNumber(this.pTreeData, parList);
                selisf.ShowDialog();

                if (selisf.DialogResult != DialogResult.OK) return;

                // selisf.m_SelectedParList becomes the list itself, not a copy made here, so the
                // record now shares it with the dialog's field.
                this.refreshCrimpPtn(gridControlCrimpList, gridViewCrimpList, m_MHData.PartListCrimp, selisf.m_SelectedParList);
            }

            if (this.CurrGridControl.Name.Equals("gridControlAssyList"))
            {
                IList<ManHourPartList> parList = getGridPartListAssy();
                ManHourSelectPartNumber selisf = new ManHourSelectPartNumber(this.pTreeData, parList);
                selisf.ShowDialog();

                if (selisf.DialogResult != DialogResult.OK) return;

                this.refreshAssyPtn(gridControlAssyList, gridViewAssyList, m_MHData.PartListAssy, selisf.m_SelectedParList);
            }
        }

        /// <summary>
        /// Right-click on the data map offers deletion. A click that hits no column, such as empty
        /// space below the rows, shows no menu. A click on a data row focuses it first, so the
        /// delete acts on the row under the mouse rather than on an earlier focus.
        /// </summary>
        private void gridControlManHourDataMap_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gridViewManHourDataMap.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (info.Column == null) return;
            if (info.InRow) gridViewManHourDataMap.FocusedRowHandle = info.RowHandle;

            InitControls_ManHourDataMap();
            // Overwritten here too, so CurrGridControl always names the grid whose menu was opened
            // last.
            CurrGridControl = sender as DevExpress.XtraGrid.GridControl;
            if (CurrGridControl != null)
                m_cxtMenu.Show(CurrGridControl, new System.Drawing.Point(e.X, e.Y));
        }

        /// <summary>
        /// A separate one-item menu for the data map, so its delete entry never appears on the part
        /// grids.
        /// </summary>
        private void InitControls_ManHourDataMap()
        {
            m_cxtMenu = new System.Windows.Forms.ContextMenu();

            m_cxtMenu.MenuItems.Add("삭제", new EventHandler(removeManHourData));
        }

        private void removeManHourData(Object sender, EventArgs e)
        {
            // The focused row is taken; a right-click on a data row focuses that row first, and
            // with no focused row nothing is deleted.
            object dgvRow = this.gridViewManHourDataMap.GetFocusedRow();
            System.Data.DataRowView drView = dgvRow as System.Data.DataRowView;
            if (drView == null) return;
            // Read by column name from the row view, unlike the open handlers, which use the
            // column position.
            string Id = drView["Id"].ToString();

            string mhManagerAddress = HarnessAppSettings.ManHourManagerAddress;
            MongoRepository<ManHourDataPool> mhMananger = new MongoRepository<ManHourDataPool>(mhManagerAddress);
            // Deletes only the stored document. m_MHData still holds the record, so the page keeps
            // showing it after deletion.
            mhMananger.Delete(Id);

            // The list is reloaded from the database so the deleted row disappears.
            m_ManHourDataPool = HarnessAppSettings.ManHourManagerDB.Items<ManHourDataPool>();
            this.setMHDataGrid();
        }
    }
}

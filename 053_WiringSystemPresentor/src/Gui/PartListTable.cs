/*
 * Shows a harness revision's part list in a DevExpress grid and saves edits back to the revision
 * store when the form closes. SetGrid turns PartList items into a DataTable with four fixed
 * columns (P/NO, DESCRIPTION, CIRCUIT, OPTIONS) plus one column per option key. GetGrid reads the
 * table back into PartList objects. Export and print call GetGrid, rebuild the grid in export mode
 * so options appear as text marks, then rebuild it in checkbox mode. Every edit path sets the
 * shared changed flag, and the readOnly flag decides whether columns can be edited. On a user
 * close with permission and changes, the form checks for duplicates, compares against the stored
 * list, trims CreatedBomList and updates the revision.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
// using Lemonade.CadSystemInterface; (no file declares this namespace)
// using Lemonade.CadSystemInterface.Components; (no file declares this namespace)
using WiringSystem.Model;
using WiringSystem.Presentor.Data;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.IGraph; (no file declares this namespace)
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Tool;
using DevExpress.XtraSplashScreen;
// using WiringSystem.Presentor.Bom.MsExcel; (no file declares this namespace)
using MongoRepository;
using WiringSystem.Presentor.Bom;
using DevExpress.XtraTreeList;



namespace WiringSystem.Presentor.Gui
{
    public partial class PartListTable : DevExpress.XtraEditors.XtraForm
    {
        #region properties
        /// <summary>
        /// Holds the design the form was opened for, or null when it was opened from a Revision;
        /// only a non-null design allows saving on close and wire counting on import.
        /// </summary>
        private readonly IHarnessDesign m_design;
        private ContextMenu m_cxtMenu;
        /// <summary>
        /// Fixed at construction; gates the edit-mode button, import, the context-menu actions and
        /// saving on close.
        /// </summary>
        private readonly bool ModPermission;
        /// <summary>
        /// Set by any import, row, option or cell edit; FormClosing saves only when it is true.
        /// </summary>
        private bool changed;
        /// <summary>
        /// In the design constructor it is read from the database; its WireList is used for wire
        /// counts and its CreatedBomList is trimmed on save.
        /// </summary>
        private readonly Revision mRevision;
        /// <summary>
        /// Rebuilt from the saved revision after a successful save, when one was passed in.
        /// </summary>
        private TreeList BomTree { get; set; }
        /// <summary>
        /// Starts true to match the designer's "Read Only" caption on barButtonEditmode;
        /// gridviewColumnset reapplies it to every rebuilt column.
        /// </summary>
        private bool readOnly = true;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the grid from a design's part list while a loading panel is shown; mRevision is
        /// looked up from the design, and wire counts are applied to partnumberTable before the
        /// grid reads it.
        /// </summary>
        public PartListTable(IHarnessDesign design, IList<PartList> partnumberTable, string caption, bool editable, TreeList bomTree)
        {   
            // Closes any wait form that is already open so that a fresh loading panel can be
            // shown.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Part List");
            SplashScreenManager.Default.SetWaitFormDescription("Loading...");

            InitializeComponent();

            m_design = design;

            if (m_design != null)
            {
                
                mRevision = FindHelper.GetDbRevisionModelByIHarnessDesign(m_design,null);
                // Runs on partnumberTable before SetGrid, so the grid shows the counted values
                // from the first render.
                DesignDataExcelInput.WireCountPerPartnumber(partnumberTable, mRevision.WireList);
            }

            if (mRevision != null)
                Text = HarnessProjectHelper.GetRevisionInfoByRevID(mRevision.Id, "/") + "/PartList";

            // exportMode false gives boolean option columns edited through ItemCheckEdit
            // checkboxes.
            SetGrid(partnumberTable, false);

            ModPermission = editable;

            barButtonEditmode.Enabled = ModPermission;
                        
            barButtonItem_import.Enabled = ModPermission;
            // Only this constructor enables the ECD check button; the Revision constructor leaves
            // it disabled as the designer sets it.
            ECDCheckbtn.Enabled = ModPermission;

            BomTree = bomTree;

            SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Builds the grid straight from a stored revision with no design, so wire counts are not
        /// recomputed, the OPTIONS column is never hidden, and closing never saves; mRevisionData
        /// must not be null because its PartList is read unconditionally.
        /// </summary>
        public PartListTable(Revision mRevisionData, bool editable)
        {
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("Part List");
            SplashScreenManager.Default.SetWaitFormDescription("Loading...");

            InitializeComponent();

            m_design = null;

            mRevision = mRevisionData;

            if (mRevision != null)
                Text = HarnessProjectHelper.GetRevisionInfoByRevID(mRevision.Id, "/") + "/PartList";

            SetGrid(mRevision.PartList, false);

            ModPermission = editable;
            barButtonEditmode.Enabled = ModPermission;
            barButtonItem_import.Enabled = ModPermission;

            SplashScreenManager.CloseForm();
        }

        private void SetGrid(IList<PartList> partnumberTable, bool exportMode)
        {
            gridView.Columns.Clear();

            gridView.CustomDrawRowIndicator += gridView_CustomDrawRowIndicator;

            // The indicator width grows with the digit count of the row total, e.g. 250 rows gives
            // 3 digits, so 25 + 3*7 = 46 pixels.
            int rowCount = partnumberTable.Count.ToString().Length;
            gridView.IndicatorWidth = 25 + (rowCount * 7);

            var dataTable = new DataTable();
            dataTable.Columns.Add("P/NO");
            dataTable.Columns.Add("DESCRIPTION");
            dataTable.Columns.Add("CIRCUIT");
            dataTable.Columns.Add("OPTIONS");
            if (partnumberTable.Count != 0)
            {
                // The option columns come only from the first dictionary of the first part; keys
                // that appear only in other parts get no column and are filtered out at the inner
                // loop.
                if (partnumberTable[0].OptionFair != null && partnumberTable[0].OptionFair.Count != 0)
                {
                    foreach (KeyValuePair<string, bool> opt in partnumberTable[0].OptionFair[0])
                    {
                        if (dataTable.Columns.Contains(opt.Key) == false)
                        {
                            // Export mode uses string columns so that a cell can hold a text mark;
                            // normal mode uses bool columns so that the grid shows checkboxes.
                            if (exportMode)
                            {
                                dataTable.Columns.Add(opt.Key);
                            }
                            else
                            {
                                dataTable.Columns.Add(opt.Key, typeof(bool));
                            }
                        }
                    }
                }
                foreach (PartList ptn in partnumberTable)
                {
                    string Option = string.Empty;
                    DataRow row = dataTable.NewRow();
                    row["P/NO"] = ptn.PartNumber;
                    row["DESCRIPTION"] = ptn.Description;
                    row["CIRCUIT"] = ptn.NumberOfCircuits;
                    if (partnumberTable[0].OptionFair != null && ptn.OptionFair.Count != 0)
                    {

                        foreach (var opt in ptn.OptionFair[0].Where(opt => dataTable.Columns.Contains(opt.Key)))
                        {
                            // In export mode true becomes "○" and false an empty cell; otherwise
                            // the raw bool is stored.
                            row[opt.Key] = exportMode ? (opt.Value ? "○" : "") : opt.Value;
                            if (opt.Value)
                            {
                                // Joins the true keys with commas, e.g. A=true, B=false, C=true
                                // gives "A,C" in OPTIONS.
                                if (!string.IsNullOrEmpty(Option)) Option += ",";
                                Option += opt.Key;
                            }
                        }
                    }
                    row["OPTIONS"] = Option;
                    dataTable.Rows.Add(row);
                }
            }
            
            gridControl.DataSource = dataTable;
            gridviewColumnset(exportMode);
        }

        /// <summary>
        /// Must run after DataSource is assigned, because the grid creates its columns from the
        /// bound table; it pins the four fixed columns on the left and sets each column's edit
        /// state from readOnly.
        /// </summary>
        private void gridviewColumnset(bool exportMode)
        {
            foreach (GridColumn gridCol in gridView.Columns)
            {
                //OptionList 또는 ctnp 항목 수 만큼 갯수만큼 cellcheckbox 만들어준다.
                //자동 생성되었을때 column 속성
                gridCol.AppearanceHeader.Options.UseTextOptions = true;
                gridCol.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                gridCol.AppearanceHeader.Options.UseFont = true;

                // font 상자 옆으로 삐져나가는 font 를 사용해보자
                gridCol.AppearanceHeader.TextOptions.Trimming = Trimming.None;

                gridCol.OptionsColumn.ReadOnly = readOnly;

                gridCol.OptionsColumn.AllowEdit = !readOnly;


                switch (gridCol.FieldName)
                {
                    case "P/NO":
                        gridCol.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                        gridCol.BestFit();
                        break;
                    case "DESCRIPTION":
                        gridCol.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                        gridCol.Width = 100;
                        break;
                    case "CIRCUIT":
                        gridCol.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                        // CIRCUIT is forced read-only after the general readOnly setting, so it
                        // stays locked even in edit mode.
                        gridCol.OptionsColumn.ReadOnly = true;
                        gridCol.AppearanceCell.Options.UseTextOptions = true;
                        gridCol.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        gridCol.BestFit();
                        break;
                    case "OPTIONS":
                        gridCol.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                        gridCol.OptionsColumn.ReadOnly = true;
                        gridCol.BestFit();
                        // With no design, as in the Revision constructor, the column stays
                        // visible.
                        if (m_design != null) 
                        {
                            // The OPTIONS summary is shown only for designs of the harness (MFG)
                            // category.
                            if (!m_design.Category.Equals(DesignCategory.MFG.ToString())) gridCol.Visible = false;
                        }
                        break;
                    default:
                        // Centering only takes effect in export mode, where option cells hold text
                        // marks instead of checkboxes.
                        gridCol.AppearanceCell.Options.UseTextOptions = exportMode;
                        gridCol.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;

                        if (exportMode == false) gridCol.ColumnEdit = ItemCheckEdit;
                        gridCol.BestFit();
                        break;
                }
            }
        }

        /// <summary>
        /// Turns the bound table back into PartList objects, one per row with a non-empty P/NO,
        /// each with one option dictionary built from every non-fixed column.
        /// </summary>
        private IList<PartList> GetGrid(DataTable dataTable)
        {
            var partnumberdata = new List<PartList>();
            foreach (DataRow row in
                from object item in dataTable.Rows
                select item as DataRow)
            {
                // A row whose P/NO is empty, e.g. a row just added through the context menu and
                // not yet filled, is left out of the result.
                if (row["P/NO"].ToString() == "") { continue; }
                var ptnNo = new PartList
                {
                    PartNumber = row["P/NO"].ToString(),
                    Description = row["DESCRIPTION"].ToString(),
                    NumberOfCircuits = row["CIRCUIT"].ToString() == "" ? 0 : Convert.ToInt32(row["CIRCUIT"].ToString())
                };
                int colCnt = 0;
                var fair = new Dictionary<string, bool>();
                foreach (var dataCol in from object gridCol in dataTable.Columns let dataCol = gridCol as DataColumn where dataCol != null select dataCol)
                {
                    if (dataCol.ColumnName != "P/NO" && dataCol.ColumnName != "DESCRIPTION" && dataCol.ColumnName != "CIRCUIT" && dataCol.ColumnName != "OPTIONS")
                    {
                        // An empty cell (DBNull, whose text is "") reads as false; otherwise the
                        // value is cast to bool, which requires the checkbox-mode table.
                        bool s = row[dataCol.ColumnName].ToString() != "" && (bool)row[dataCol.ColumnName];
                        fair.Add(dataCol.ColumnName, s);
                    }
                    colCnt++;
                }
                ptnNo.OptionFair.Add(fair);
                partnumberdata.Add(ptnNo);
            }
            return partnumberdata;            
        }
        #endregion

        #region Event
        /// <summary>
        /// Replaces the indicator text with 1-based row numbers, so handle 0 shows "1"; invalid
        /// handles such as the header indicator are left unchanged.
        /// </summary>
        private void gridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
             var view = sender as GridView;
             if (!view.IsValidRowHandle(e.RowHandle)) return;

             int indicatorValueControl = e.RowHandle + 1;
             e.Info.DisplayText = indicatorValueControl.ToString();
        }

        private void PtnTable_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user-initiated closes by a user with permission are saved; other close reasons
            // and read-only users close without a prompt.
            if (e.CloseReason != CloseReason.UserClosing || !ModPermission) return;

            if (!changed) return;

            var dataTable = gridControl.DataSource as DataTable;
            if (dataTable == null) return;

            // A form opened from a Revision has no design and therefore never saves.
            if (m_design == null) return;

            // The stored list is read fresh from the database so that the comparison and deletions
            // work against the saved state, not the list passed in.
            var entirePartnumberList = FindHelper.GetDbRevisionModelByIHarnessDesign(m_design, null).PartList;
            var partnumberList = GetGrid(dataTable);

            string projectAddress = HarnessAppSettings.ProjectAddress;
            var revRepo = new MongoRepository<Revision>(projectAddress);

            //중복품번 찾기
                foreach (var ptn in partnumberList)
                {
                    // A part number that occurs twice is reported once for each occurrence, so it
                    // prompts twice; Yes continues the check, No closes without saving, Cancel
                    // keeps the form open.
                    int cnt = partnumberList.Where(p => p.PartNumber.Equals(ptn.PartNumber)).Count();

                    if (cnt > 1)
                    {
                        var dr = XtraMessageBox.Show("품번이 중복되었습니다. \n "+ptn.PartNumber+"\n계속 진행하시겠습니까?", "", MessageBoxButtons.YesNoCancel);
                        if (dr == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                            return;
                        }
                        if (dr == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                
            //신규품번 모델여부
            var comparePtn = new CompareRevisionDataForm(entirePartnumberList, partnumberList);
            // When the comparison finds changes and its dialog is not confirmed, a second
            // Yes/No/Cancel prompt decides: Cancel keeps the form open, No closes without saving,
            // Yes goes on to save.
            if (comparePtn.changePtn)
            {
                if(comparePtn.ShowDialog() != DialogResult.OK)
                {
                    var dr = XtraMessageBox.Show(" PartList를 저장하시겠습니까? ", "", MessageBoxButtons.YesNoCancel);
                    if (dr == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (dr == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            //기존품번에서 삭제된 품번리스트, createdBom, MFGbom db 업데이트
            IList<string> bomList = mRevision.CreatedBomList;
            var mfgDelList = new List<string>();
            foreach (var ptn in entirePartnumberList)
            {
                if (partnumberList.Any(p => p.PartNumber.Equals(ptn.PartNumber)))
                {
                    PartList tempPtn = partnumberList.First(p => p.PartNumber.Equals(ptn.PartNumber));
                    tempPtn.Selected = ptn.Selected;
                }
                else
                { 
                //CreatedBom Data 업데이트 
                    if (bomList.Contains(ptn.PartNumber))
                    { 
                        mfgDelList.Add(ptn.PartNumber);
                        bomList.Remove(ptn.PartNumber); 
                    }
                }
            }
            
            mRevision.CreatedBomList = bomList;
            mRevision.PartList = partnumberList;
            // The revision is written first, and only then is MFG data deleted for the removed
            // part numbers and the BOM tree rebuilt.
            revRepo.Update(mRevision);
            
            if(mfgDelList.Count >0) BOMHelper.MFGdataDelete(mfgDelList, mRevision.Id);
            
            if (BomTree != null) HarnessProjectHelper.InitBomTree(BomTree, mRevision);

        }

        /// <summary>
        /// Replaces the whole grid with a part list read from an Excel file; a null result from the
        /// reader aborts without changes.
        /// </summary>
        private void barButtonItem_Upload_ItemClick(object sender, ItemClickEventArgs e)
        {
            var excelHelper = new ExcelUtil();
            string ptnPath = excelHelper.ShowOpenExcelDialog("Select PartnumberList");

            IList<PartList> partListData = DesignDataExcelInput.GetPartListData(ptnPath, true);
            if (partListData == null) return;

            // Wire counts are applied only when a design is present, matching the design
            // constructor.
            if (m_design != null)
            {
                DesignDataExcelInput.WireCountPerPartnumber(partListData, mRevision.WireList);
            }

            SetGrid(partListData,false);
            gridView.RefreshData();
            changed = true;
            XtraMessageBox.Show(" PartNumber List Upload 완료 ", "PartList");
        }

        /// <summary>
        /// Rebuilds the grid in export mode so that option values are written as marks, exports the
        /// view to xlsx, then rebuilds the checkbox grid whether or not a file was chosen.
        /// </summary>
        private void barButtonItem_ToExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            var dataTable = gridControl.DataSource as DataTable;
            if (dataTable == null) return;

            IList<PartList> partnumberdata = GetGrid(dataTable);
            SetGrid(partnumberdata, true);

            string title = "";
            if (!string.IsNullOrEmpty(Text))
            {
                title = Text ?? "";
                // "/" is not allowed in file names, so a caption such as "P/R1/PartList" becomes
                // "P_R1_PartList".
                if (title.Contains("/")) title = title.Replace("/", "_");
            }

            // Create a SaveFileDialog to request a path and file name to save to.
            var saveFile1 = new SaveFileDialog
            {
                Filter = @"Excel files (*.xlsx)|*.xlsx",
                FileName = title
            };

            // If the file name is not an empty string open it for saving.
            if (saveFile1.ShowDialog() == DialogResult.OK) gridView.ExportToXlsx(saveFile1.FileName);
            SetGrid(partnumberdata, false);
        }

        /// <summary>
        /// Uses the same export-mode rebuild as the Excel export, then shows an A3 landscape print
        /// preview with the caption in the header and page numbers in the footer.
        /// </summary>
        private void barButtonItem_Print_ItemClick(object sender, ItemClickEventArgs e)
        {
            var dataTable = gridControl.DataSource as DataTable;
            if (dataTable == null) return;

            IList<PartList> partnumberdata = GetGrid(dataTable);
            SetGrid(partnumberdata, true);

            var header = new PageHeaderArea();
            header.Content.Add(Text);
            header.LineAlignment = BrickAlignment.Far;
            var footer = new PageFooterArea();
            footer.Content.Add("[Page # of Pages #]");
            footer.LineAlignment = BrickAlignment.Far;
            var pageTitle = new PageHeaderFooter(header, footer);
            var link1 = new PrintableComponentLink(new PrintingSystem()) { Component = gridControl };
            link1.PaperKind = System.Drawing.Printing.PaperKind.A3;
            link1.Landscape = true;
            link1.Margins.Bottom = 40;
            link1.Margins.Left = 10;
            link1.Margins.Right = 10;
            link1.Margins.Top = 40;
            link1.PageHeaderFooter = pageTitle;
            link1.CreateDocument();
            var printTool = new PrintTool(link1.PrintingSystemBase);
            printTool.ShowPreviewDialog();
            // Restores the checkbox grid after the preview dialog closes.
            SetGrid(partnumberdata, false);
        }

        private void barCheckItem_ChangedCheck(object sender, ItemClickEventArgs e)
        {
            this.TopMost = barCheckItemTopMost.Checked;
        }

        private void barButtonEditmode_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The caption itself holds the mode: clicking switches between "Read Only" (blue) and
            // "Edit Mode" (red), and readOnly is derived from the new caption.
            barButtonEditmode.Caption = barButtonEditmode.Caption.Equals("Read Only") ? "Edit Mode" : "Read Only";
            barButtonEditmode.Appearance.ForeColor = barButtonEditmode.Caption.Equals("Read Only") ? Color.Blue : Color.Red;
            readOnly = barButtonEditmode.Caption.Equals("Read Only");
            foreach (GridColumn col in gridView.Columns)
            {
                // CIRCUIT is skipped, so it keeps the read-only state set in gridviewColumnset.
                if (col.FieldName == "CIRCUIT") continue;
                col.OptionsColumn.ReadOnly = readOnly;
                col.OptionsColumn.AllowEdit = !readOnly;
            }
        }

        /// <summary>
        /// Only right clicks open the menu, and the menu is created again on each click.
        /// </summary>
        private void gridControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (!(e.Button == MouseButtons.Right)) return;

            //ContextMenu 초기화
            InitControls();
            m_cxtMenu.Show(gridControl, new Point(e.X, e.Y));
        }
        #endregion

        #region ContextMenu
        private void InitControls()
        {
            m_cxtMenu = new ContextMenu();
            m_cxtMenu.MenuItems.Add("PartNumber 추가", CxtMenu_AddRow_Click);
            m_cxtMenu.MenuItems.Add("PartNumber 삭제", CxtMenu_DeleteRow_Click);
            m_cxtMenu.MenuItems.Add("Option 편집",CxtMenu_EditOption_Click);
        }

        /// <summary>
        /// Needs both ModPermission and edit mode; the new row starts with an empty P/NO, so
        /// GetGrid ignores it until a part number is typed.
        /// </summary>
        private void CxtMenu_AddRow_Click(object sender, EventArgs e)
        {
            if (!ModPermission)
            {
                XtraMessageBox.Show(@" 수정 권한이 없습니다.", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if(readOnly)
            {
                XtraMessageBox.Show(@" EditMode로 변경 후 실행하세요.", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            var gridView = (ColumnView)gridControl.FocusedView;
            gridView.AddNewRow();
            changed = true;
        }
        /// <summary>
        /// Needs both ModPermission and edit mode; a focused row with an empty P/NO is deleted
        /// without asking, and any other row needs a Yes answer.
        /// </summary>
        private void CxtMenu_DeleteRow_Click(object sender, EventArgs e)
        {   
            if (!ModPermission)
            {
                XtraMessageBox.Show(@" 수정 권한이 없습니다.", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if(readOnly)
            {
                XtraMessageBox.Show(@" EditMode로 변경 후 실행하세요.", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            var selPartnumber = gridView.GetRowCellValue(gridView.FocusedRowHandle, "P/NO").ToString();
            bool baseBOM =  ((selPartnumber.Equals("") || XtraMessageBox.Show(@" PartNumber(" + selPartnumber + @")를 삭제하시겠습니까?", @"PartNumber 삭제", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes));
            if (!baseBOM) return;

            gridView.DeleteRow(gridView.FocusedRowHandle);
            changed = true;
        }

        /// <summary>
        /// Passes the current option column names to SetOptionListForm and, when it returns OK,
        /// rebuilds the columns from the list the dialog leaves in m_OptonList.
        /// </summary>
        private void CxtMenu_EditOption_Click(object sender, EventArgs e)
        {
            if (!ModPermission)
            {
                XtraMessageBox.Show(@" 수정 권한이 없습니다.", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (readOnly)
            {
                XtraMessageBox.Show(@" EditMode로 변경 후 실행하세요.", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            var dataTable = gridControl.DataSource as DataTable;
            if (dataTable == null) return;
            var curOptonList = dataTable.Columns.Cast<object>().Select(gridCol => gridCol as DataColumn).Where(dataCol => dataCol.ColumnName != "P/NO" && dataCol.ColumnName != "DESCRIPTION" && dataCol.ColumnName != "CIRCUIT" && dataCol.ColumnName != "OPTIONS").Select(dataCol => dataCol.ColumnName).ToList();
            var dlg = new SetOptionListForm
            {
                 m_OptonList=curOptonList
            };
            foreach (string opt in curOptonList)
            {                
                dlg.OptionlistBox.Items.Add(opt);
            }
            dlg.ShowDialog();

            if (dlg.DialogResult != DialogResult.OK) return;

            resetOptList(dlg.m_OptonList);
            changed = true;
        }

        /// <summary>
        /// Reads the current cells through GetGrid before clearing the grid, so checked values
        /// survive a change in the option set; the new columns follow the order of OptionList.
        /// </summary>
        private void resetOptList(IList<string> OptionList)
        {
            var dataTable = gridControl.DataSource as DataTable;
            if (dataTable == null) return;

            IList<PartList> partnumberdata = GetGrid(dataTable);

            gridView.Columns.Clear();

            gridView.CustomDrawRowIndicator += gridView_CustomDrawRowIndicator;

            int rowCount = partnumberdata.Count.ToString().Length;
            gridView.IndicatorWidth = 25 + (rowCount * 7);

            var newDataTable = new DataTable();
            newDataTable.Columns.Add("P/NO");
            newDataTable.Columns.Add("DESCRIPTION");
            newDataTable.Columns.Add("CIRCUIT");
            newDataTable.Columns.Add("OPTIONS");
                
            // With no rows, no option columns are added, so an option list edited on an empty grid
            // is not kept.
            if (partnumberdata.Count != 0)
            {
                foreach (string fair in OptionList)
                {
                    newDataTable.Columns.Add(fair, typeof(bool));
                }
                
                foreach (PartList ptn in partnumberdata)
                {
                    DataRow row = newDataTable.NewRow();
                    row["P/NO"] = ptn.PartNumber;
                    row["DESCRIPTION"] = ptn.Description;
                    row["CIRCUIT"] = ptn.NumberOfCircuits;
                    foreach (string opt in OptionList)
                    {                        
                        // Options that are new to a part default to false, e.g. a row with A=true,
                        // B=false and a new list [B, C] gets B=false, C=false and loses A.
                        row[opt] = ptn.OptionFair[0].ContainsKey(opt) && ptn.OptionFair[0][opt];
                        
                    }
                    newDataTable.Rows.Add(row);
                }
            }
            gridControl.DataSource = newDataTable;
            gridviewColumnset(false);
        }
        #endregion

        /// <summary>
        /// A checkbox click sets changed and posts the editor at once, so the DataTable holds the
        /// new value before focus leaves the cell; the posted value is then written to the console.
        /// </summary>
        private void ItemCheckEdit_EditValueChanged(object sender, EventArgs e)
        {
            changed = true;
            //checkbox 이벤트가 발생하면 post const under control ! 
            gridView.PostEditor();

            Console.WriteLine(gridView.GetDataRow(gridView.FocusedRowHandle)[gridView.FocusedColumn.FieldName]);
        }

        private void gridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            changed = true;
        }

        /// <summary>
        /// Compares the grid's current part list with one read from a chosen Excel file and shows
        /// the comparison dialog when they differ; nothing is saved and changed is not set.
        /// </summary>
        private void ECDCheckbtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            var dataTable = gridControl.DataSource as DataTable;
            if (dataTable == null) return;
            IList<PartList> partnumberList = GetGrid(dataTable);

            var excelHelper = new ExcelUtil();
            string ptnPath = excelHelper.ShowOpenExcelDialog("Select PartnumberList");

            IList<PartList> partListData = DesignDataExcelInput.GetPartListData(ptnPath, true);
            if (partListData == null) return;
            
            //신규품번 모델여부
            var comparePtn = new CompareRevisionDataForm(partListData, partnumberList);
            if (comparePtn.changePtn)
                comparePtn.ShowDialog(); 
        }
    }
}

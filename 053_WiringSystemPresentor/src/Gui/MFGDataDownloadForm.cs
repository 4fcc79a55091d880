/*
 * Builds a list of manufacturing part numbers that end in a two-character revision, checks each
 * one against the project revisions, and exports BOM spreadsheets and drawings for the ones found
 * into a folder the user picks. Entries come in one at a time through the text box and Add button,
 * or in bulk from an Excel file. Both paths resolve a revision id and rebuild the grid through
 * SetGrid. The grid's DataTable is the only live copy of the list: getGrid reads it back into
 * findBomInfo objects before each add and each download, and the download skips entries marked not
 * found.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using ZenbeNex;
using Microsoft.WindowsAPICodePack.Dialogs;
using MongoDB.Driver.Builders;
using MongoRepository;
using WiringSystem.Model;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Report;
using WiringSystem.Presentor.Report.Data;
using WiringSystem.Presentor.Tool;
using MFGBomDataPool = WiringSystem.Presentor.Management.MFGBomDataPool;
using MFGCstDataPool = WiringSystem.Presentor.Management.MFGCstDataPool;
using MFGCst2DataPool = WiringSystem.Presentor.Management.MFGCst2DataPool;
using MFGSubDataPool = WiringSystem.Presentor.Management.MFGSubDataPool;

namespace WiringSystem.Presentor.Gui
{
    public partial class MFGDataDownloadForm : XtraForm
    {
        /// <summary>
        /// Starting empty list that the grid is first built from in the constructor.
        /// </summary>
        private List<findBomInfo> partList;
        /// <summary>
        /// Recreated by InitControls on every right-click and also attached to any cell editor that
        /// opens, so it stays null until the first right-click on the grid.
        /// </summary>
        private ContextMenu m_cxtMenu;

        public MFGDataDownloadForm()
        {
            InitializeComponent();
            partList = new List<findBomInfo>();
            SetGrid(partList);
        }

        /// <summary>
        /// Rebuilds the grid from a list. Besides the shown PartNumber and Find columns, the hidden
        /// OnlyPartNumber and RevId columns hold what getGrid needs to restore each findBomInfo.
        /// The row indicator widens with the digit count of the list size: 120 entries give 25 + 3
        /// × 7 = 46 pixels.
        /// </summary>
        private void SetGrid(List<findBomInfo> partList)
        {
            gridView.Columns.Clear();
            gridView.CustomDrawRowIndicator += gridView1_CustomDrawRowIndicator;
            var nMaxRow = partList.Count.ToString().Length;
            this.gridView.IndicatorWidth = 25 + nMaxRow * 7;
            var dataTable = new DataTable();
            dataTable.Columns.Add("PartNumber");
            dataTable.Columns.Add("Find");
            dataTable.Columns.Add("OnlyPartNumber");
            dataTable.Columns.Add("RevId");
            // An empty list binds nothing, so gridviewColumnset, which indexes the OnlyPartNumber
            // and RevId columns by name, only runs once those columns exist.
            if (partList.Count() != 0)
            {
                foreach (var item in partList)
                {
                    var row = dataTable.NewRow();
                    row["PartNumber"] = item.PartNumberRev;
                    // The Find text is the only place Result is kept; getGrid turns it back into a
                    // bool by comparing it with "OK".
                    row["Find"] = item.Result ? "OK" : "Not found!";
                    row["OnlyPartNumber"] = item.PartNumber;
                    row["RevId"] = item.RevId;
                    dataTable.Rows.Add(row);
                }
                gridControl.DataSource = dataTable;
                gridviewColumnset();
            }
        }

        /// <summary>
        /// Makes every column centred and read-only and sizes the columns to their content, then
        /// hides the two columns that are kept only for getGrid.
        /// </summary>
        private void gridviewColumnset()
        {
            foreach (var item in gridView.Columns)
            {
                var col = item as GridColumn;
                col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                col.AppearanceHeader.Options.UseFont = true;
                col.AppearanceHeader.TextOptions.Trimming = Trimming.None;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsColumn.AllowEdit = false;
                col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            }
            this.gridView.BestFitColumns();
            gridView.Columns["OnlyPartNumber"].Visible = false;
            gridView.Columns["RevId"].Visible = false;
        }

        /// <summary>
        /// Numbers the rows from 1 in the indicator column; handles that are not valid data rows
        /// keep their default text.
        /// </summary>
        private void gridView1_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            var view = sender as GridView;
            if (!view.IsValidRowHandle(e.RowHandle)) return;
            var nNum = e.RowHandle + 1;
            e.Info.DisplayText = nNum.ToString();
        }

        /// <summary>
        /// Gives an opened cell editor the same context menu as the grid, so right-clicking inside
        /// an editor also offers row deletion.
        /// </summary>
        private void gridView_ShownEditor(object sender, EventArgs e)
        {
            var view = sender as GridView;
            view.ActiveEditor.ContextMenu = m_cxtMenu;
        }

        /// <summary>
        /// Only a right-button click rebuilds the menu, and the menu opens at the click point
        /// relative to the grid.
        /// </summary>
        private void gridControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            InitControls();
            m_cxtMenu.Show(gridControl, new Point(e.X, e.Y));
        }

        private void InitControls()
        {
            this.m_cxtMenu = new ContextMenu();
            this.m_cxtMenu.MenuItems.Add("품번 삭제", new EventHandler(this.CxtMenu_DeleteRow_Click));
        }
        
        /// <summary>
        /// Removes the focused row from the view; adding and downloading read the list back through
        /// getGrid, not from a separate copy.
        /// </summary>
        private void CxtMenu_DeleteRow_Click(object sender, EventArgs e)
        {
            gridView.DeleteRow(gridView.FocusedRowHandle);
        }

        /// <summary>
        /// Checks the typed part number, resolves its revision id and appends it to the grid.
        /// Unlike the Excel upload, an entry with no matching revision is rejected instead of being
        /// listed as not found.
        /// </summary>
        private void addBtn_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tx_partNumber.Text)) return;

            var mfgPartNumber = tx_partNumber.Text;
            // The text after the last dash must be exactly two characters: "ABC-123-01" gives REV
            // "01" and PTN "ABC-123". With no dash the whole text is both REV and PTN, so only a
            // two-character entry passes.
            var ptnRev = mfgPartNumber.Split('-');
            var REV = ptnRev.Last();
            if (string.IsNullOrEmpty(REV) || REV.Length != 2)
            {
                XtraMessageBox.Show("Check the Part number and revision number");
                tx_partNumber.Focus();
                return;
            }
            var PTN = mfgPartNumber.Contains("-") ? mfgPartNumber.Substring(0, mfgPartNumber.LastIndexOf('-')) : mfgPartNumber;
            findBomInfo findBomInfo = new findBomInfo()
            {
                Result = true,
                PartNumberRev = mfgPartNumber,
                PartNumber = PTN
            };
            // Candidate revisions are those whose manufacturing revision equals REV and whose
            // created BOM list contains PTN.
            var containsData = HarnessAppSettings.ProjectDB.Finds<Revision>(rv => rv.ManufacturingRevision.Equals(REV) && rv.CreatedBomList.Contains(PTN));

            if (containsData == null || containsData.Count == 0)
            {
                XtraMessageBox.Show("Not found MFG data : " + mfgPartNumber);
                return;
            }

            // Several matches are narrowed by FindHelper using the product design category; a null
            // result ends the add with no message here.
            if (containsData.Count > 1)
            {
                var revId = FindHelper.getRevisionByPtnRev(containsData, DesignCategory.ProductDesign.ToString(), PTN, REV);
                if (revId == null)
                {
                    return;
                }
                findBomInfo.RevId = revId;
            }
            else
            {
                findBomInfo.RevId = containsData[0].Id;
            }

            // Duplicates are checked on the full part-and-revision text, so the same part under
            // another revision is accepted.
            var nowList = getGrid();
            foreach (var part in nowList)
            {
                if (part.PartNumberRev == mfgPartNumber)
                {
                    XtraMessageBox.Show("This part number is already registered.");
                    return;
                }
            }
            nowList.Add(findBomInfo);
            SetGrid(nowList);
        }

        /// <summary>
        /// Reads the bound DataTable back into findBomInfo objects and skips rows whose PartNumber
        /// is empty; an unbound grid yields an empty list. Result is true only where the Find
        /// column reads "OK".
        /// </summary>
        private List<findBomInfo> getGrid()
        {
            var result = new List<findBomInfo>();
            var dataSource = gridControl.DataSource as DataTable;

            if (dataSource == null) return result;

            result = dataSource.Rows.Cast<object>()
                .Select(row => row as DataRow)
                .Where(dataRow => dataRow["PartNumber"].ToString() != "")
                .Select(dataRow => new findBomInfo()
                {
                    PartNumberRev = dataRow["PartNumber"].ToString(),
                    PartNumber = dataRow["OnlyPartNumber"].ToString(),
                    RevId = dataRow["RevId"].ToString(),
                    Result = dataRow["Find"].ToString() == "OK"
                }).ToList();

            return result;
        }

        /// <summary>
        /// For each found entry, exports the BOM to Excel through FrmBomView and/or the product
        /// drawing as a CAD file, depending on the two check boxes. Drawing-library problems from
        /// all parts are gathered in libErrInfos and shown together after the loop.
        /// </summary>
        private void downloadButton_Click(object sender, EventArgs e)
        {
            var nowList = getGrid();
            // This only warns; the loop below skips the not-found entries itself.
            if (nowList.Any(p => !p.Result))
            {
                XtraMessageBox.Show("MFG data를 찾지 못한 품번은 생략됩니다.");
            }

            var dialog = new CommonOpenFileDialog
            {
                IsFolderPicker = true,
                Title = "Select Folder"
            };
            if (dialog.ShowDialog() != CommonFileDialogResult.Ok) return;
            string folderPath = dialog.FileName;

            var isDwg = ce_dwg.Checked;
            var isBom = ce_bom.Checked;

            var bomDB = new MongoRepository<MFGBomDataPool>(HarnessAppSettings.BomManagerAddress);
            var subDB = new MongoRepository<MFGSubDataPool>(HarnessAppSettings.BomManagerAddress);
            var cstDB = new MongoRepository<MFGCstDataPool>(HarnessAppSettings.BomManagerAddress);
            var cstDB2 = new MongoRepository<MFGCst2DataPool>(HarnessAppSettings.BomManagerAddress);

            // Any wait form that is already open is closed first, then a new one shows progress
            // text that is updated for each part.
            if (SplashScreenManager.Default != null) 
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("MFG Data download...");

            // i is the 1-based progress number shown as "[i/total]". It advances only for entries
            // that reach the end of the loop body, while total counts every listed entry.
            var i = 1;
            var libErrInfos = new Dictionary<string, LibErrInfo>();
            
            foreach (findBomInfo ptn in nowList)
            {
                if (!ptn.Result)
                {
                    continue;
                }

                if (isBom)
                {
                    SplashScreenManager.Default.SetWaitFormDescription("[" + i + "/" + nowList.Count() +
                                                                        "] BOM Data 저장 중...");

                    var PTNRev = ptn.PartNumberRev;
                    // The revision is reloaded by id so that its created BOM list is checked
                    // again. A part missing from that list is reported, and continue also skips
                    // the drawing step for that entry.
                    var containsData = HarnessProjectHelper.GetRevisionByRevisionId(ptn.RevId);
                    if (!containsData.CreatedBomList.Contains(ptn.PartNumber))
                    {
                        XtraMessageBox.Show(PTNRev + "\nBOM Data가 생성되지 않았습니다.");
                        continue;
                    }
                    List<BOMData> bomDatas = null;
                    List<WireSubRecordDX> subList = null;
                    List<CSTData> cstDatas = null;
                    List<CSTData> cstDatas2 = null;

                    // Each of the four pool lookups takes the record for this part-and-revision
                    // text whose RevisionId matches. Any exception, including one from reading a
                    // list off a missing record, is swallowed and leaves that list null when it is
                    // passed to FrmBomView.Setting.
                    try
                    {
                        var temp = HarnessAppSettings.BomManagerDB.FindQuery<MFGBomDataPool>(Query.EQ("ManufacturingPartNumber", PTNRev), null)
                            .Find(m => m.RevisionId == ptn.RevId);
                        bomDatas = temp.UsageList;
                    }
                    catch
                    {
                        // ignored
                    }

                    try
                    {
                        var temp = HarnessAppSettings.BomManagerDB.FindQuery<MFGSubDataPool>(Query.EQ("ManufacturingPartNumber", PTNRev), null)
                            .Find(m => m.RevisionId == ptn.RevId);
                        subList = temp.SubList;
                    }
                    catch
                    {
                        // ignored
                    }

                    try
                    {
                        var temp = HarnessAppSettings.BomManagerDB.FindQuery<MFGCstDataPool>(Query.EQ("ManufacturingPartNumber", PTNRev), null)
                            .Find(m => m.RevisionId == ptn.RevId);
                        cstDatas = temp.CHSList;
                    }
                    catch
                    {
                        // ignored
                    }

                    try
                    {
                        var temp = HarnessAppSettings.BomManagerDB.FindQuery<MFGCst2DataPool>(Query.EQ("ManufacturingPartNumber", PTNRev), null)
                            .Find(m => m.RevisionId == ptn.RevId);
                        cstDatas2 = temp.CstList;
                    }
                    catch
                    {
                        // ignored
                    }
                    
                    // Setting runs before ExportToExcel, which writes into the folder with a
                    // trailing backslash appended.
                    var frmBomView = new FrmBomView();
                    frmBomView.Setting(PTNRev, bomDatas, subList, cstDatas, cstDatas2, null, null);
                    frmBomView.ExportToExcel(folderPath + "\\");
                }

                if (isDwg)
                {
                    SplashScreenManager.Default.SetWaitFormDescription("[" + i + "/" + nowList.Count() +
                                                                  "] 도면 저장 중...");
                    // Only the product-design design under this revision is exported; if none is
                    // found, the part is reported and the loop moves to the next entry.
                    var design = HarnessAppSettings.ProjectDB.Find<Management.Design>(ds => ds.ParentRevisionId.Equals(ptn.RevId) &&
                                                                    ds.Category.Equals(DesignCategory.ProductDesign.ToString()) );
                    if (design == null)
                    {
                        XtraMessageBox.Show(ptn.PartNumberRev + "\n제조원도를 찾을 수 없습니다.");
                        continue;
                    }
                    var cad = new CadControl();
                    // The design is loaded into a new CadControl and then built into the part's
                    // drawing; the builder adds library problems to the shared libErrInfos, which
                    // is passed by ref.
                    var harnessDesign = new DesignLoader(cad, design.Id, null).Create();

                    var conLocbom = PartNumberDrawingBuilder.Build(ptn.PartNumber, harnessDesign, ref libErrInfos);


                    // The ExportToCadFile constructor does the export and names the output after
                    // the part-and-revision text; the object is not used afterwards.
                    var batchRes = new ExportToCadFile(conLocbom, folderPath, ptn.PartNumberRev, "");
                    conLocbom = null;
                    batchRes = null;

                    // After each drawing a full collection is forced and finalizers are awaited,
                    // so one part's CAD objects can be reclaimed before the next part is loaded.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }

                i++;
            }
            SplashScreenManager.CloseForm();

            // The error dialog is modal, so the folder opens only after the dialog is closed.
            if (libErrInfos.Keys.Count > 0)
            {
                var frmBomError = new FrmBomError();
                frmBomError.SetLibErrInfoInListView(libErrInfos);
                frmBomError.ShowDialog();
            }

            // Starting the folder path opens it in the shell.
            System.Diagnostics.Process.Start(folderPath);
            XtraMessageBox.Show("저장 완료");
        }

        /// <summary>
        /// Replaces the grid with part numbers read from column 0 of the first table returned for
        /// the chosen Excel file. Blank cells and values without a dash are skipped silently. A
        /// last segment that is not two characters is reported and skipped. Parts with no matching
        /// revision are kept with Result false, so they show as "Not found!".
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            var exUtil = new ExcelUtil();
            var strFile = exUtil.ShowOpenExcelDialog("Select PartNumber List");
            var strDataTable = FindHelper.GetDataTableMapInExcelAllSheetsByFilename(strFile);

            // A null or empty table map means the file could not be read as a part list.
            if (strDataTable == null || strDataTable.Count == 0)
            {
                XtraMessageBox.Show(" 알 수 없는 파일입니다. ", @"Wirelist UpLoad Fail",  MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            var result = new List<findBomInfo>();
            foreach (DataRow n in strDataTable.First().Value.Rows)
            {
                if (n[0].ToString().Trim() == "") { continue; }
                if (!n[0].ToString().Trim().Contains("-")) { continue; }
                var ptnRev = n[0].ToString().Trim().Split('-');
                var REV = ptnRev.Last();
                if (string.IsNullOrEmpty(REV) || REV.Length != 2)
                {
                    XtraMessageBox.Show(n[0].ToString().Trim() + "\n Revision을 확인하세요.");
                    continue;
                }
                var PTN = n[0].ToString().Trim().Substring(0, n[0].ToString().Trim().LastIndexOf('-'));
                findBomInfo findBomInfo = new findBomInfo()
                {
                    Result = true,
                    PartNumberRev = n[0].ToString().Trim(),
                    PartNumber = PTN
                };

                var containsData = HarnessAppSettings.ProjectDB.Finds<Revision>(rv => rv.ManufacturingRevision.Equals(REV) && rv.CreatedBomList.Contains(PTN));

                if (containsData == null || containsData.Count == 0)
                {
                    findBomInfo.Result = false;
                }
                else if (containsData.Count > 1)
                {
                    // When several revisions match and none is chosen, the entry is dropped
                    // entirely instead of being listed as not found.
                    var revId = FindHelper.getRevisionByPtnRev(containsData, DesignCategory.ProductDesign.ToString(), PTN, REV);
                    if (revId == null)
                    {
                        findBomInfo.Result = false;
                        continue;
                    }
                    findBomInfo.RevId = revId;
                }
                else
                {
                    findBomInfo.RevId = containsData[0].Id;  
                }
                result.Add(findBomInfo);
            }

            // The upload replaces the current grid instead of adding to it, and its rows are not
            // checked for duplicates.
            SetGrid(result);
            XtraMessageBox.Show("Upload 완료");
        }
    }
}

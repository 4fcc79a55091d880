/*
 * Shows the shortbar part library in an editable grid and writes changes back to the part
 * database. The form loads every stored shortbar into a DataTable with one row per part and eight
 * pattern columns, and edits happen only in that table. Saving reads the table back into Shortbar
 * objects, checks their pin patterns, creates or updates each part, then deletes stored parts that
 * no longer have a row. Add, delete, cell edit and Excel import set the _isEdit flag, and a
 * successful save clears it. FormClosing reads that flag to offer saving before the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using MongoDB.Bson;
using MongoDB.Driver;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Report;
using WiringSystem.Presentor.Report.Data;
// using WiringSystem.Presentor.Report.DevExpress; (no file declares this namespace)
// using WiringSystem.Presentor.Report.UI; (no file declares this namespace)
using WiringSystem.Presentor.Tool;

namespace WiringSystem.Presentor.Gui
{
    public class ShortbarLibrary : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Unsaved-change flag: set by add, delete, cell edits and Excel import, and cleared only
        /// by a save that passes the pattern check or by the constructor.
        /// </summary>
        bool _isEdit;
        /// <summary>
        /// Replaced by a new menu on every right click of the grid.
        /// </summary>
        ContextMenu m_cxtMenu;


        /// <summary>
        /// The flag is cleared after the initial load, so the form starts with no pending changes.
        /// </summary>
        public ShortbarLibrary()
        {
            InitializeComponent();
            loadLibrary();
            _isEdit = false;
        }

        private void loadLibrary()
        {
            var shortbarList = HarnessAppSettings.PartDB.Parts<Shortbar>();
            List<Shortbar> shortbarVnList = shortbarList.ToList();

            setGridVew(shortbarVnList);
        }

        /// <summary>
        /// Rebuilds Shortbar objects from the grid's DataTable, so it is the only path from
        /// on-screen edits to save and add; an unbound grid gives an empty list.
        /// </summary>
        private IList<Shortbar> getGridVew()
        {
            var dt = this.gridControl.DataSource as DataTable;
            var ShortbarList = new List<Shortbar>();
            if (dt == null)
                return ShortbarList;

            foreach (var rowObj in dt.Rows)
            {
                var row = rowObj as DataRow;
                // An empty Pin cell becomes 0 cavities, which checkPattern reports as a missing
                // pin count.
                var Shortbar = new Shortbar
                {
                    Id = row["Id"].ToString(),
                    InternalNumber = row["InternalNumber"].ToString(),
                    ManufacturerNumber = row["ManufacturerNumber"].ToString(),
                    Description = row["Description"].ToString(),
                    cavities = string.IsNullOrEmpty(row["Pin"].ToString()) ? 0 : Convert.ToInt32(row["Pin"].ToString()),
                    unused = row["unused"].ToString(),
                };
                 
                // Empty pattern cells are skipped and later ones move up, so pattern1 empty with
                // pattern2 "3" gives PatternList ["3"]; a later setGridVew then shows "3" under
                // pattern1.
                if (!string.IsNullOrEmpty(row["pattern1"].ToString()))
                    Shortbar.PatternList.Add(row["pattern1"].ToString());
                if (!string.IsNullOrEmpty(row["pattern2"].ToString()))
                    Shortbar.PatternList.Add(row["pattern2"].ToString());
                if (!string.IsNullOrEmpty(row["pattern3"].ToString()))
                    Shortbar.PatternList.Add(row["pattern3"].ToString());
                if (!string.IsNullOrEmpty(row["pattern4"].ToString()))
                    Shortbar.PatternList.Add(row["pattern4"].ToString());
                if (!string.IsNullOrEmpty(row["pattern5"].ToString()))
                    Shortbar.PatternList.Add(row["pattern5"].ToString());
                if (!string.IsNullOrEmpty(row["pattern6"].ToString()))
                    Shortbar.PatternList.Add(row["pattern6"].ToString());
                if (!string.IsNullOrEmpty(row["pattern7"].ToString()))
                    Shortbar.PatternList.Add(row["pattern7"].ToString());
                if (!string.IsNullOrEmpty(row["pattern8"].ToString()))
                    Shortbar.PatternList.Add(row["pattern8"].ToString());

                ShortbarList.Add(Shortbar);
            }

            return ShortbarList;
        }


        /// <summary>
        /// Replaces the grid's data with a new DataTable built from the list. The grid holds only
        /// this table and never the Shortbar objects, which getGridVew rebuilds on demand.
        /// </summary>
        private void setGridVew(IList<Shortbar> ShortbarList)
        {
            // Clearing the old columns lets the grid build its columns from the new table when
            // DataSource is set below.
            this.gridView.Columns.Clear();

            var dt = new DataTable();
            dt.Columns.Add("Id");
            dt.Columns.Add("InternalNumber");
            dt.Columns.Add("ManufacturerNumber");
            dt.Columns.Add("Description");
            dt.Columns.Add("Pin", typeof(int));
            dt.Columns.Add("pattern1");
            dt.Columns.Add("pattern2");
            dt.Columns.Add("pattern3");
            dt.Columns.Add("pattern4");
            dt.Columns.Add("pattern5");
            dt.Columns.Add("pattern6");
            dt.Columns.Add("pattern7");
            dt.Columns.Add("pattern8");
            dt.Columns.Add("unused");

            foreach (var shortbar in ShortbarList)
            {
                var row = dt.NewRow();
                row["Id"] = shortbar.Id;
                row["InternalNumber"] = shortbar.InternalNumber;
                row["ManufacturerNumber"] = shortbar.ManufacturerNumber;
                row["Description"] = shortbar.Description;
                row["Pin"] = shortbar.cavities;

                // Patterns fill pattern1, pattern2 and so on in list order; the table only has
                // columns up to pattern8, so a list is expected to hold at most eight.
                int iCnt = 1;
                foreach(var pattern in shortbar.PatternList)
                {
                    row["pattern" + iCnt] = pattern;
                    iCnt++;
                }
                row["unused"] = shortbar.unused;

                dt.Rows.Add(row);
            }
            this.gridControl.DataSource = dt;

            gridviewColumnset(this.gridView);
        }

        /// <summary>
        /// Makes every column editable with centred, untrimmed headers and hides Id, which stays in
        /// the table because save and delete match parts by it.
        /// </summary>
        private void gridviewColumnset(DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            foreach (var colObj in gridView.Columns)
            {
                var colm = colObj as DevExpress.XtraGrid.Columns.GridColumn;

                colm.AppearanceHeader.Options.UseTextOptions = true;
                colm.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                colm.AppearanceHeader.Options.UseFont = true;

                colm.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
                colm.OptionsColumn.ReadOnly = false;
                colm.OptionsColumn.AllowEdit = true;

                switch (colm.FieldName)
                {
                    case "Id":
                        colm.Visible = false;
                        break;
                }
            }
            gridView.BestFitColumns();
        }


        /// <summary>
        /// Inserts a blank shortbar just below the focused row by rebuilding the whole table from
        /// the current grid contents.
        /// </summary>
        private void addGridView()
        {
            var shortbarList = getGridVew();

            var iHandle = 0;

            var iFocusedRowHandle = this.gridView.FocusedRowHandle;
            var focusedRow = gridView.GetDataRow(iFocusedRowHandle);
            if (focusedRow != null)
            {
                string sButton = focusedRow["Id"].ToString();
                var index = 0;

                // index is incremented before the compare, so a match at list position 2 gives
                // iHandle 3 and the new row goes right after it; with no focused row iHandle stays
                // 0 and the row goes first.
                foreach (var info in shortbarList)
                {
                    index++;
                    if (info.Id == sButton)
                    {
                        iHandle = index;
                        break;
                    }
                }
            }

            var new_shortbar = new Shortbar();

            shortbarList.Insert(iHandle, new_shortbar);

            // setGridVew replaces the table, so the scroll position is saved here and restored
            // afterwards.
            var iTopIndex = this.gridView.TopRowIndex;

            setGridVew(shortbarList);

            this.gridView.TopRowIndex = iTopIndex;
            
            _isEdit = true;
        }

        /// <summary>
        /// Removes the row from the grid only after OK; the database record is deleted on the next
        /// save, when its Id is no longer found among the grid rows.
        /// </summary>
        private void delGridView()
        {
            var dlg = DevExpress.XtraEditors.XtraMessageBox.Show("쇼트바를 삭제할까요?", "Delete shortbar",MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dlg != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            gridView.DeleteRow(gridView.FocusedRowHandle);

            _isEdit = true;
        }

        /// <summary>
        /// Validates first and writes nothing if any pattern error is found, which leaves _isEdit
        /// set; FormClosing relies on that to keep the form open.
        /// </summary>
        private void saveLibrary()
        {
            var ShortbarList = getGridVew();

            // pattern Check
            var chkPttn = checkPattern(ShortbarList);
            if (!chkPttn)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("라이브러리를 저장할 수 없습니다.");
                return;
            }

            // Each part is first created; if CreatePart throws, the same part is written with
            // UpdatePart instead.
            foreach(var Shortbar in ShortbarList)
            {
                try
                {
                    HarnessAppSettings.PartDB.CreatePart(Shortbar); 
                }
                catch
                {
                    HarnessAppSettings.PartDB.UpdatePart(Shortbar);
                }
            }

            //// Delete
            MongoCollection<BsonDocument> DbTable = PartLibHelper.GetDbTable("Shortbar");
            // All stored shortbar documents are read into a list before any of them is deleted.
            var dbShortbarList = new List<BsonDocument>(DbTable.FindAll());
            foreach (var dbShortbar in dbShortbarList)
            {
                var dbShortbarId = PartGetter.Id(dbShortbar);
                // Stays true only when no grid row carries this document's Id, and such documents
                // are deleted.
                var file_exist = true;

                foreach (var Shortbar in ShortbarList)
                {
                    if (Shortbar.Id == dbShortbarId)
                    {
                        file_exist = false;
                        break;
                    }
                }
                if (file_exist)
                {
                    HarnessAppSettings.PartDB.DeletePart<Shortbar>(dbShortbarId);
                }
            }
            _isEdit = false;

            DevExpress.XtraEditors.XtraMessageBox.Show("저장완료");
        }


        /// <summary>
        /// Replaces the grid with the rows read from the chosen workbook and marks the form as
        /// edited; nothing is stored until Save.
        /// </summary>
        private void xlsxUpload()
        {
            ExcelUtil excelUtil = new ExcelUtil();
            string excelPath = excelUtil.ShowOpenExcelDialog("Select shortbar list");

            var data = DesignDataExcelInput.GetShortbarXlsxData(excelPath);
            if (data == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("파일을 읽을 수 없습니다.");
                return;
            }

            var chkPttn = checkPattern(data);

            setGridVew(data);
            _isEdit = true;

            DevExpress.XtraEditors.XtraMessageBox.Show("Xls 업로드 완료");
        }

        /// <summary>
        /// Checks each shortbar's pins and returns false after showing every error in one dialog. A
        /// shortbar with 0 cavities gets a single error and no further checks.
        /// </summary>
        private bool checkPattern(IList<Shortbar> sbarList)
        {
            ErrorContainer errorContainer = new ErrorContainer();

            foreach (var sbar in sbarList)
            {
                if (sbar.cavities == 0)
                {
                    errorContainer.AddError(CheckerType.Pattern, sbar.InternalNumber, "핀 수 누락");
                    continue;
                }

                // One dictionary per shortbar is shared by unused and all patterns, so a pin
                // listed twice anywhere in the part counts as a duplicate.
                Dictionary<int, int> pttnPinDic = new Dictionary<int, int>();

                var ommitPin = "";
                var duplPin = "";
                var errChr = "";
                var overPin = "";

                chkPattern(sbar.unused, ref pttnPinDic, ref ommitPin, ref duplPin, ref errChr);
                foreach (var pttn in sbar.PatternList)
                {
                    chkPattern(pttn, ref pttnPinDic, ref ommitPin, ref duplPin, ref errChr);
                }

                // Example: cavities 4, unused "4", pattern1 "1-3" covers pins 1 to 4 with no
                // errors; adding pattern2 "3" gives duplPin "3", and pattern1 "1-5" gives overPin
                // "5,".
                for (int iPin = 1; iPin <= sbar.cavities; iPin++)
                {
                    if (!pttnPinDic.ContainsKey(iPin))
                        ommitPin += iPin + ",";
                }

                // Keys and values are the same pin number, so reading Values checks every recorded
                // pin.
                foreach (var pin in pttnPinDic.Values)
                {
                    if (sbar.cavities < pin)
                        overPin += pin + ",";
                }

                if (!string.IsNullOrEmpty(errChr))
                    errorContainer.AddError(CheckerType.Pattern, sbar.InternalNumber, "허용되지 않는 문자 사용 : " + errChr);
                if (!string.IsNullOrEmpty(ommitPin))
                    errorContainer.AddError(CheckerType.Pattern, sbar.InternalNumber, "핀번호 누락 : " + ommitPin);
                if (!string.IsNullOrEmpty(duplPin))
                    errorContainer.AddError(CheckerType.Pattern, sbar.InternalNumber, "핀번호 중복 : " + duplPin);
                if (!string.IsNullOrEmpty(overPin))
                    errorContainer.AddError(CheckerType.Pattern, sbar.InternalNumber, "패턴 핀번호 초과 - 핀수[" + sbar.cavities + "], 패턴 핀번호 : " + overPin);
            }

            // Any shortbar with an error fails the whole list.
            if (errorContainer._Errors[CheckerType.Pattern].Count() > 0)
            {
                FrmBomError bomErr = new FrmBomError();
                bomErr.SetErrInfoInListView(errorContainer._Errors);
                bomErr.ShowDialog();

                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses one comma-separated pattern of single pins and hyphen ranges, adding each pin to
        /// pttnPinDic and appending problems to the three text arguments, which collect results
        /// over several calls.
        /// </summary>
        private void chkPattern(string pttn, ref Dictionary<int, int> pttnPinDic, ref string ommitPin, ref string duplPin, ref string errChr)
        {
            if (string.IsNullOrEmpty(pttn))
                return;

            // Each character outside digits, comma and hyphen is added to errChr and turned into a
            // comma, so "1;2" records ";" and is read as pins 1 and 2.
            var validStr = "0123456789,-";
            var len = pttn.Length;
            var pttnReplace = "";
            for (int i = 0; i < len; i++)
            {
                var strChr = pttn.Substring(i, 1);
                if (!validStr.Contains(strChr))
                {
                    if (!string.IsNullOrEmpty(errChr))
                        errChr += ",";
                    errChr += strChr;

                    pttnReplace += ",";
                }
                else
                {
                    pttnReplace += strChr;
                }
            }

            var pttnArr = pttnReplace.Split(',');
            foreach (var ptn in pttnArr)
            {
                // Empty tokens from repeated or trailing commas, such as in "1,,2,", are skipped.
                if (string.IsNullOrEmpty(ptn))
                    continue;

                if (ptn.Contains("-"))
                {
                    var arrRng = ptn.Split('-');
                    // A token made only of hyphens, or a range with an empty side such as "3-",
                    // is recorded in errChr and skipped.
                    if (string.IsNullOrEmpty(arrRng[0]) || string.IsNullOrEmpty(arrRng[1]))
                    {
                        if (!string.IsNullOrEmpty(errChr))
                            errChr += ",";
                        errChr += ptn;
                        continue;
                    }
                    var iStart = Convert.ToInt32(arrRng[0]);
                    var iEnd = Convert.ToInt32(arrRng[1]);
                    // Both ends are included, so "2-4" adds pins 2, 3 and 4.
                    for (int i = iStart; i <= iEnd; i++)
                    {
                        if (pttnPinDic.ContainsKey(i))
                        {
                            if (!string.IsNullOrEmpty(duplPin))
                                duplPin += ",";
                            duplPin += i;
                        }
                        else
                        {
                            pttnPinDic.Add(i, i);
                        }
                    }
                }
                else
                {
                    var iPattern = Convert.ToInt32(ptn);
                    if (pttnPinDic.ContainsKey(iPattern))
                    { 
                        if (!string.IsNullOrEmpty(duplPin))
                            duplPin += ",";
                        duplPin += iPattern;
                    }
                    else
                    {
                        pttnPinDic.Add(iPattern, iPattern);
                    }
                }
            }
        }


        #region event
        private void btn_Save_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            saveLibrary();
        }

        /// <summary>
        /// Prints the grid on A3 landscape with the form title centred in the header and "Page # of
        /// Pages #" in the footer, then opens a preview.
        /// </summary>
        private void btn_Print_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PageHeaderArea pageHeaderArea1 = new PageHeaderArea();
            pageHeaderArea1.Content.Add(Text);
            pageHeaderArea1.LineAlignment = BrickAlignment.Center;
            PageFooterArea pageFooterArea1 = new PageFooterArea();
            pageFooterArea1.Content.Add("[Page # of Pages #]");
            pageFooterArea1.LineAlignment = BrickAlignment.Center;
            PageHeaderFooter pageHeaderFooter1 = new PageHeaderFooter(pageHeaderArea1, pageFooterArea1);
	
            PrintableComponentLink link1 = new PrintableComponentLink(new PrintingSystem())
	        {
                Component = gridControl,
                PaperKind = System.Drawing.Printing.PaperKind.A3,
                Landscape = true,
                Margins = { Bottom = 40, Left = 10, Right = 10, Top = 40 },
                PageHeaderFooter = pageHeaderFooter1
	        };
	        link1.CreateDocument();
            PrintTool printTool = new PrintTool(link1.PrintingSystemBase);
            printTool.ShowPreviewDialog();
        }

        /// <summary>
        /// Exports the grid as shown, without the hidden Id column, to an .xlsx file whose
        /// suggested name is SHORTBAR_LIB.
        /// </summary>
        private void btn_Excel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Excel files (*.xlsx)|*.xlsx";
            sfd.FileName = "SHORTBAR_LIB";

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                this.gridView.ExportToXlsx(sfd.FileName);
            }
        }

        private void btn_Upload_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            xlsxUpload();
        }


        private void btn_addNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            addGridView();
        }

        private void btn_Del_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            delGridView();
        }


        /// <summary>
        /// Only a right click opens the menu, placed at the click point inside the grid.
        /// </summary>
        private void gridControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            m_cxtMenu = new ContextMenu();

            m_cxtMenu.MenuItems.Add(new MenuItem("쇼트바 추가", this.CxtMenu_addGridView));
            m_cxtMenu.MenuItems.Add(new MenuItem("쇼트바 삭제", this.CxtMenu_delGridView));

            m_cxtMenu.Show(this.gridControl, new Point(e.X, e.Y));
        }

        void CxtMenu_addGridView(Object sender, System.EventArgs e)
        {
            this.addGridView();
        }

        void CxtMenu_delGridView(Object sender, System.EventArgs e)
        {
            this.delGridView();
        }

        /// <summary>
        /// Any cell edit marks the library as unsaved.
        /// </summary>
        private void gridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            _isEdit = true;
        }


        /// <summary>
        /// A Yes answer saves, and the form stays open if save was refused by the pattern
        /// check; Cancel also keeps the form open.
        /// </summary>
        private void ShortbarLibrary_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without unsaved changes the form closes with no prompt; a No answer also closes
            // without saving.
            if (_isEdit)
            {
                var dlg = DevExpress.XtraEditors.XtraMessageBox.Show("라이브러리를 저장할까요?", "Save library",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dlg == System.Windows.Forms.DialogResult.Yes)
                {
                    saveLibrary();
                    // saveLibrary clears _isEdit only after a successful save, so a flag still set
                    // here means validation refused the save.
                    if (_isEdit)
                        e.Cancel = true;
                }
                if (dlg == System.Windows.Forms.DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else
                { 
                }
            }
        }

        #endregion

        #region designer

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the grid's MouseClick and CellValueChanged, the File and Edit
        /// menu items and FormClosing to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShortbarLibrary));
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.sitm_File = new DevExpress.XtraBars.BarSubItem();
            this.btn_Save = new DevExpress.XtraBars.BarButtonItem();
            this.btn_Print = new DevExpress.XtraBars.BarButtonItem();
            this.btn_Excel = new DevExpress.XtraBars.BarButtonItem();
            this.btn_Upload = new DevExpress.XtraBars.BarButtonItem();
            this.sitm_Edit = new DevExpress.XtraBars.BarSubItem();
            this.btn_addNew = new DevExpress.XtraBars.BarButtonItem();
            this.btn_Del = new DevExpress.XtraBars.BarButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btn_File = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 22);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(1171, 554);
            this.gridControl.TabIndex = 2;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl_MouseClick);
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsPrint.AutoWidth = false;
            this.gridView.OptionsView.ColumnAutoWidth = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanged);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btn_File,
            this.barButtonItem2,
            this.sitm_File,
            this.btn_Excel,
            this.btn_Save,
            this.btn_Print,
            this.sitm_Edit,
            this.btn_addNew,
            this.btn_Del,
            this.btn_Upload});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 12;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.sitm_File),
            new DevExpress.XtraBars.LinkPersistInfo(this.sitm_Edit)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // sitm_File
            // 
            this.sitm_File.Caption = "File";
            this.sitm_File.Id = 2;
            this.sitm_File.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btn_Save),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn_Print),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn_Excel, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn_Upload)});
            this.sitm_File.Name = "sitm_File";
            // 
            // btn_Save
            // 
            this.btn_Save.Caption = "Save";
            this.btn_Save.Id = 4;
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_Save_ItemClick);
            // 
            // btn_Print
            // 
            this.btn_Print.Caption = "Print";
            this.btn_Print.Id = 5;
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_Print_ItemClick);
            // 
            // btn_Excel
            // 
            this.btn_Excel.Caption = "Export to Excel";
            this.btn_Excel.Id = 3;
            this.btn_Excel.Name = "btn_Excel";
            this.btn_Excel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_Excel_ItemClick);
            // 
            // btn_Upload
            // 
            this.btn_Upload.Caption = "Import Excel";
            this.btn_Upload.Id = 11;
            this.btn_Upload.Name = "btn_Upload";
            this.btn_Upload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_Upload_ItemClick);
            // 
            // sitm_Edit
            // 
            this.sitm_Edit.Caption = "Edit";
            this.sitm_Edit.Id = 6;
            this.sitm_Edit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btn_addNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.btn_Del)});
            this.sitm_Edit.Name = "sitm_Edit";
            // 
            // btn_addNew
            // 
            this.btn_addNew.Caption = "Add new shortbar";
            this.btn_addNew.Id = 7;
            this.btn_addNew.Name = "btn_addNew";
            this.btn_addNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_addNew_ItemClick);
            // 
            // btn_Del
            // 
            this.btn_Del.Caption = "Delete shortbar";
            this.btn_Del.Id = 8;
            this.btn_Del.Name = "btn_Del";
            this.btn_Del.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btn_Del_ItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1171, 22);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 576);
            this.barDockControlBottom.Size = new System.Drawing.Size(1171, 23);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 22);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 554);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1171, 22);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 554);
            // 
            // btn_File
            // 
            this.btn_File.Caption = "Save";
            this.btn_File.Id = 0;
            this.btn_File.Name = "btn_File";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "barButtonItem2";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // ShortbarLibrary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1171, 599);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ShortbarLibrary";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " Shortbar Library";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShortbarLibrary_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarSubItem sitm_File;
        private DevExpress.XtraBars.BarButtonItem btn_Save;
        private DevExpress.XtraBars.BarButtonItem btn_Excel;
        private DevExpress.XtraBars.BarButtonItem btn_Print;
        private DevExpress.XtraBars.BarSubItem sitm_Edit;
        private DevExpress.XtraBars.BarButtonItem btn_addNew;
        private DevExpress.XtraBars.BarButtonItem btn_Del;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem btn_File;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem btn_Upload;

        #endregion
    }
}

/*
 * Lets a user choose an XML or Excel library file, read it into lists of new and existing parts,
 * save those lists to the database according to two checkboxes, and show what was read in a grid.
 * be_file_ButtonClick stores the chosen file's name, path and extension. btnInput_Click then
 * checks the extension, builds _dt with a column set for that file type, and passes lis and uptLis
 * to SaveDataToDB. After that it fills _dt from the same lists and binds it to the grid. Each fill
 * method needs its matching InitDataTableColumn method to run first, because the fill methods
 * write to columns by name. The grid handlers number the rows, format Cost, and paint rows classed
 * "Update" yellow.
 */
using CircuitDesignMain.Gui.Editor.Library.UI.ConvertUI;
using CircuitDesignPackage;
// using CircuitDesignPackage.Connector; (no file declares this namespace)
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Interface; (no file declares this namespace)
// using CircuitDesignPackage.PDF; (no file declares this namespace)
// using CircuitDesignPackage.Reference; (no file declares this namespace)
// using CircuitDesignPackage.User; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Circuit;
// using CircuitDesignPresentor.Presenter.LibraryManager; (no file declares this namespace)
// using CircuitDesignPresentor.Property.ListControl; (no file declares this namespace)
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using Gui.Library.Event;
using ProjectSystem.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
// using XtraFormSyleHelper; (no file declares this namespace)

namespace CircuitDesignMain.Gui.Editor.Library.UI.ConvertUI
{
    public partial class ui_libraryXml : XtraForm
    {
        /// <summary>
        /// Gives the signed-in user name for the button check and the library manager attributes
        /// that set the grid column visibility, alignment and captions.
        /// </summary>
        private IApp App;
        private Localization.MenuLocalizer loc;
        /// <summary>
        /// Together with the next two fields, set by be_file_ButtonClick and empty until a file is
        /// picked; btnInput_Click returns at once while the extension is still empty.
        /// </summary>
        private string fileName;
        private string filePath;
        private string fileExtension;

        public ui_libraryXml(IApp app)
        {
            // The event hookups in InitEvent use gv, so they must run after InitializeComponent
            // has created the grid controls.
            InitializeComponent();
            this.App = app;
            this.loc = Localization.LocalizerUtil.GetMenuLocalizer();
            this.fileName = string.Empty;
            this.filePath = string.Empty;
            this.fileExtension = string.Empty;
            this.Init();
            this.InitEvent();
        }

        private void Init()
        {
            this.SetButtonVisibleById();
        }

        private void InitEvent()
        {
            this.gv.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(gv_CustomDrawRowIndicator);
            this.gv.RowCellStyle += new RowCellStyleEventHandler(gv_RowCellStyle);
        }

        private void SetButtonVisibleById()
        {

            // The user name is compared exactly, and only these three names make the button
            // visible; for any other user it keeps the visibility the designer resources gave it.
            if (this.App.AuthMgr.User == "Master" || this.App.AuthMgr.User == "LibraryAdmin1" || this.App.AuthMgr.User == "LibraryAdmin2")
            {
                this.btnUploadDigikeyLibrary.Visible = true;
            }
        }

        /// <summary>
        /// Data source of the grid, rebuilt on every import by one of the two InitDataTableColumn
        /// methods, so its columns always match the last file type read.
        /// </summary>
        DataTable _dt;
        /// <summary>
        /// Columns for spreadsheet imports; Cost, CSA and OutsideDiameter are typed double and the
        /// rest keep the default string type. "Classification" records whether a row is New or
        /// Update for styling and is hidden after binding.
        /// </summary>
        private void InitDataTableColumnByExcel()
        {
            this._dt = new DataTable();
            this._dt.Columns.Add(CommonCol.SerialNo);
            this._dt.Columns.Add(CommonCol.PartNo);
            this._dt.Columns.Add(CommonCol.Manufacturer);
            this._dt.Columns.Add(CommonCol.CustomerNo);
            this._dt.Columns.Add(CommonCol.Description);
            this._dt.Columns.Add(CommonCol.Cavity);
            this._dt.Columns.Add(CommonCol.SealType);
            this._dt.Columns.Add(CommonCol.Material);
            this._dt.Columns.Add(CommonCol.CSA);
            this._dt.Columns.Add(CommonCol.AWG);
            this._dt.Columns.Add(CommonCol.OutsideDiameter);
            this._dt.Columns.Add(CommonCol.Color);
            this._dt.Columns.Add(CommonCol.Cost);
            this._dt.Columns.Add(CommonCol.Type);
            this._dt.Columns.Add(CommonCol.SubType);
            this._dt.Columns.Add("Classification");
            this._dt.Columns[CommonCol.Cost].DataType = Type.GetType("System.Double");
            this._dt.Columns[CommonCol.CSA].DataType = Type.GetType("System.Double");
            this._dt.Columns[CommonCol.OutsideDiameter].DataType = Type.GetType("System.Double");
        }

        /// <summary>
        /// Appends rows to _dt and never clears it, so the two Excel passes in btnInput_Click end
        /// up in one table. Rows from lis come first, tagged New, then rows from uptLis, tagged
        /// Update. Entries with a null LibBase or EtcData are skipped.
        /// </summary>
        private void SetExcelDataToTable()
        {
            if (this.lis != null)
            {
                foreach (LibraryInfo li in this.lis)
                {
                    if (li == null) continue;
                    if (li.LibBase == null) continue;
                    if (li.EtcData == null) continue;

                    DataRow newRow = this._dt.NewRow();
                    newRow[CommonCol.PartNo] = li.LibBase.PARTNo;
                    newRow[CommonCol.Type] = li.LibBase.Type;
                    newRow[CommonCol.SubType] = li.LibBase.SubType;
                    newRow[CommonCol.Cost] = li.LibBase.Cost;

                    newRow["Classification"] = "New";

                    // The part type picks the columns: a "Wire" part gets Material, CSA, AWG,
                    // OutsideDiameter and Color, and any other type gets CustomerNo, SerialNo,
                    // Manufacturer, Cavity, SealType and Description. Columns that are not written
                    // stay DBNull.
                    if (li.LibBase.Type != "Wire")
                    {
                        newRow[CommonCol.CustomerNo] = li.LibBase.CustomerNo;
                        newRow[CommonCol.SerialNo] = li.LibBase.SerialNo;
                        newRow[CommonCol.Manufacturer] = li.LibBase.Manufacturer;

                        newRow[CommonCol.Cavity] = li.EtcData.CavityNum;
                        newRow[CommonCol.SealType] = li.EtcData.SealType;

                        newRow[CommonCol.Description] = li.LibBase.Description;
                    }
                    else if (li.LibBase.Type == "Wire")
                    {
                        newRow[CommonCol.Material] = li.EtcData.Material;
                        newRow[CommonCol.CSA] = li.PhysicalData.CSA;
                        newRow[CommonCol.AWG] = li.PhysicalData.AWG;
                        newRow[CommonCol.OutsideDiameter] = li.PhysicalData.OutsideDiameter;
                        newRow[CommonCol.Color] = li.EtcData.Color;
                    }

                    this._dt.Rows.Add(newRow);
                }
            }

            // Same mapping as above for parts that already exist, so those rows differ only in
            // their Classification.
            if (this.uptLis != null)
            {
                foreach (LibraryInfo li in this.uptLis)
                {
                    if (li == null) continue;
                    if (li.LibBase == null) continue;
                    if (li.EtcData == null) continue;

                    DataRow newRow = this._dt.NewRow();
                    newRow[CommonCol.PartNo] = li.LibBase.PARTNo;
                    newRow[CommonCol.Type] = li.LibBase.Type;
                    newRow[CommonCol.SubType] = li.LibBase.SubType;
                    newRow[CommonCol.Cost] = li.LibBase.Cost;

                    newRow["Classification"] = "Update";

                    if (li.LibBase.Type != "Wire")
                    {
                        newRow[CommonCol.CustomerNo] = li.LibBase.CustomerNo;
                        newRow[CommonCol.SerialNo] = li.LibBase.SerialNo;
                        newRow[CommonCol.Manufacturer] = li.LibBase.Manufacturer;

                        newRow[CommonCol.Cavity] = li.EtcData.CavityNum;
                        newRow[CommonCol.SealType] = li.EtcData.SealType;

                        newRow[CommonCol.Description] = li.LibBase.Description;
                    }
                    else if (li.LibBase.Type == "Wire")
                    {
                        newRow[CommonCol.Material] = li.EtcData.Material;
                        newRow[CommonCol.CSA] = li.PhysicalData.CSA;
                        newRow[CommonCol.AWG] = li.PhysicalData.AWG;
                        newRow[CommonCol.OutsideDiameter] = li.PhysicalData.OutsideDiameter;
                        newRow[CommonCol.Color] = li.EtcData.Color;
                    }

                    this._dt.Rows.Add(newRow);
                }
            }
        }

        /// <summary>
        /// Set by btnInput_Click from the XML helper or the spreadsheet uploader. lis holds the
        /// returned new parts; uptLis is created empty and handed to the reader, which fills it
        /// with existing parts.
        /// </summary>
        public List<LibraryInfo> lis { get; set; }
        public List<LibraryInfo> uptLis { get; set; }
        /// <summary>
        /// Columns for XML imports; every physical measurement, plus Cost, is typed double, while
        /// WaterProof, Cavity and the text fields stay strings.
        /// </summary>
        private void InitDataTableColumnByXml()
        {
            this._dt = new DataTable();
            this._dt.Columns.Add(CommonCol.PartNo);
            this._dt.Columns.Add(CommonCol.CustomerNo);
            this._dt.Columns.Add(CommonCol.SerialNo);
            this._dt.Columns.Add(CommonCol.Manufacturer);
            this._dt.Columns.Add(CommonCol.Cavity);
            this._dt.Columns.Add(CommonCol.Cost);
            this._dt.Columns.Add(CommonCol.Description);
            this._dt.Columns.Add(CommonCol.Material);
            this._dt.Columns.Add(CommonCol.CSA);
            this._dt.Columns.Add(CommonCol.Color);
            this._dt.Columns.Add(CommonCol.OutsideDiameter);
            this._dt.Columns.Add(CommonCol.Strip);
            this._dt.Columns.Add(CommonCol.Weight);
            this._dt.Columns.Add(CommonCol.Width);
            this._dt.Columns.Add(CommonCol.InsertionForce);
            this._dt.Columns.Add(CommonCol.InsertionSound);
            this._dt.Columns.Add(CommonCol.WaterProof);
            this._dt.Columns.Add(CommonCol.SealType);
            this._dt.Columns.Add(CommonCol.Type);
            this._dt.Columns.Add("Classification");
            this._dt.Columns[CommonCol.CSA].DataType = Type.GetType("System.Double");
            this._dt.Columns[CommonCol.OutsideDiameter].DataType = Type.GetType("System.Double");
            this._dt.Columns[CommonCol.Strip].DataType = Type.GetType("System.Double");
            this._dt.Columns[CommonCol.Weight].DataType = Type.GetType("System.Double");
            this._dt.Columns[CommonCol.Width].DataType = Type.GetType("System.Double");
            this._dt.Columns[CommonCol.InsertionForce].DataType = Type.GetType("System.Double");
            this._dt.Columns[CommonCol.InsertionSound].DataType = Type.GetType("System.Double");
            this._dt.Columns[CommonCol.Cost].DataType = Type.GetType("System.Double");
        }

        /// <summary>
        /// Unlike the Excel fill, every column is written whatever the part type, and entries also
        /// need a non-null PhysicalData. New parts come first, then Update rows.
        /// </summary>
        private void SetXmlDataToTable()
        {
            if (this.lis != null)
            {
                foreach (LibraryInfo li in this.lis)
                {
                    if (li == null) continue;
                    if (li.LibBase == null) continue;
                    if (li.PhysicalData == null) continue;
                    if (li.EtcData == null) continue;

                    DataRow r = this._dt.NewRow();
                    r[CommonCol.PartNo] = li.LibBase.PARTNo;
                    r[CommonCol.CustomerNo] = li.LibBase.CustomerNo;
                    r[CommonCol.SerialNo] = li.LibBase.SerialNo;
                    r[CommonCol.Manufacturer] = li.LibBase.Manufacturer;
                    r[CommonCol.Cavity] = li.EtcData.CavityNum;
                    r[CommonCol.Cost] = li.LibBase.Cost;
                    r[CommonCol.Description] = li.LibBase.Description;
                    r[CommonCol.Material] = li.EtcData.Material;
                    r[CommonCol.CSA] = li.PhysicalData.CSA;
                    r[CommonCol.Color] = li.EtcData.Color;
                    r[CommonCol.OutsideDiameter] = li.PhysicalData.OutsideDiameter;
                    r[CommonCol.Strip] = li.PhysicalData.Strip;
                    r[CommonCol.Weight] = li.PhysicalData.Weight;
                    r[CommonCol.Width] = li.PhysicalData.Width;
                    r[CommonCol.InsertionForce] = li.PhysicalData.InsertionForce;
                    r[CommonCol.InsertionSound] = li.PhysicalData.InsertionSound;
                    // WaterProof goes in as text because its column keeps the default string type.
                    r[CommonCol.WaterProof] = li.EtcData.WaterProof.ToString();
                    r[CommonCol.SealType] = li.EtcData.SealType;
                    r[CommonCol.Type] = li.LibBase.Type;

                    r["Classification"] = "New";

                    this._dt.Rows.Add(r);
                }
            }

            if (this.uptLis != null)
            {
                foreach (LibraryInfo li in this.uptLis)
                {
                    if (li == null) continue;
                    if (li.LibBase == null) continue;
                    if (li.PhysicalData == null) continue;
                    if (li.EtcData == null) continue;

                    DataRow r = this._dt.NewRow();
                    r[CommonCol.PartNo] = li.LibBase.PARTNo;
                    r[CommonCol.CustomerNo] = li.LibBase.CustomerNo;
                    r[CommonCol.SerialNo] = li.LibBase.SerialNo;
                    r[CommonCol.Manufacturer] = li.LibBase.Manufacturer;
                    r[CommonCol.Cavity] = li.EtcData.CavityNum;
                    r[CommonCol.Cost] = li.LibBase.Cost; 
                    r[CommonCol.Description] = li.LibBase.Description;
                    r[CommonCol.Material] = li.EtcData.Material;
                    r[CommonCol.CSA] = li.PhysicalData.CSA;
                    r[CommonCol.Color] = li.EtcData.Color;
                    r[CommonCol.OutsideDiameter] = li.PhysicalData.OutsideDiameter;
                    r[CommonCol.Strip] = li.PhysicalData.Strip;
                    r[CommonCol.Weight] = li.PhysicalData.Weight;
                    r[CommonCol.Width] = li.PhysicalData.Width;
                    r[CommonCol.InsertionForce] = li.PhysicalData.InsertionForce;
                    r[CommonCol.InsertionSound] = li.PhysicalData.InsertionSound;
                    r[CommonCol.WaterProof] = li.EtcData.WaterProof.ToString();
                    r[CommonCol.SealType] = li.EtcData.SealType;
                    r[CommonCol.Type] = li.LibBase.Type;

                    r["Classification"] = "Update";

                    this._dt.Rows.Add(r);
                }
            }
        }

        /// <summary>
        /// UI 변경사항 정리
        /// </summary>
        private void SetUIControl()
        {
            // Both column sets contain Classification, so it is hidden after every import, yet
            // gv_RowCellStyle still reads it from the row data to colour Update rows.
            if(this._dt.Columns.Contains("Classification")) this.gv.Columns["Classification"].Visible = false;
        }

        /// <summary>
        /// library를 Upload 처리함
        /// </summary>
        private void SaveDataToDB(List<LibraryInfo> lis, List<LibraryInfo> uptLis)
        {
            // Any splash form still open is closed first so that the saving panel is the one
            // shown.
            if(SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlSaving), true, true);

            // Added to library
            if (this.ce_Addoperate.Checked)
            {
                // A null lis ends the method here, so the update section below is not reached
                // either.
                if (lis == null) return;
                if (lis.Count != 0)
                {
                    // The same UpdateDatas call stores both new and existing parts. If it returns
                    // false, a localized message is shown and the method stops, so a failed add
                    // also skips the update step.
                    bool isInsert = MainFormEvent.UpdateDatas(lis);
                    if (isInsert == false)
                    {
                        if(SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                        XtraMessageBox.Show(this.loc.GetCaption(LocalizationPackage.MenuStrings._1108));
                        return;
                    }
                }
            }
            // Updated to library
            if (this.ce_Uptoperate.Checked)
            {
                if (uptLis == null) return;
                if (uptLis.Count != 0)
                {
                    bool isInsert = MainFormEvent.UpdateDatas(uptLis);
                    if (isInsert == false)
                    {
                        if(SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                        XtraMessageBox.Show(this.loc.GetCaption(LocalizationPackage.MenuStrings._1108));
                        return;
                    }
                }
            }

            // Reached when both steps succeed or are switched off by their checkboxes.
            if(SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
        }

        private void be_file_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonEdit be = (ButtonEdit)sender;
            EditorButton eb = e.Button;
            // The editor button's Tag tells which button was pressed; only a Tag of "Upload" is
            // handled and the others are ignored.
            var cmdName = eb.Tag;
            if (cmdName == null) return;
            if (cmdName.ToString() == "Upload")
            {
                // XmlHelper fills both the name and the path (out parameters). An empty path means no
                // file was chosen, and the previous selection stays.
                XmlHelper.FilePath(out this.fileName, out this.filePath);
                if (String.IsNullOrEmpty(this.filePath)) return;
                this.be_file.Text = this.filePath;
                // The extension keeps its original case here; btnInput_Click uppercases it before
                // comparing.
                this.fileExtension = Path.GetExtension(this.filePath);
            }
        }

        /// <summary>
        /// XML, Excle - Library들을 DB에 넣는 작업
        /// </summary>
        private void btnInput_Click(object sender, EventArgs e)
        {
            // The button is disabled for the whole import to block a second click, and each return
            // path below enables it again.
            if (!(sender as Control).Enabled) return;
            (sender as Control).Enabled = false;
            // The previous table and grid columns are cleared first, so an import that stops early
            // leaves an empty grid rather than stale rows.
            this._dt = null;
            gv.Columns.Clear();
            gc.DataSource = null;

            // 라이브러리 가져오기
            if (String.IsNullOrEmpty(this.fileExtension))
            {
                (sender as Control).Enabled = true;
                return;
            }
            // For example ".Xlsx" becomes ".XLSX", so the checks below ignore case.
            string extension = this.fileExtension.ToUpper();

            if (extension != ".XML" && extension != ".XLS" && extension != ".XLSX")
            {
                XtraMessageBox.Show("Please upload xml or excel file");
                (sender as Control).Enabled = true;
                return;
            }

            if (extension == ".XML")
            {
                bool correctFromXml = true;
                // be_file.Text holds the path that be_file_ButtonClick copied from filePath.
                XmlDocument doc = XmlHelper.GetDocument(this.be_file.Text);

                this.uptLis = new List<LibraryInfo>();
                // The helper returns the new parts and puts parts that already exist into uptLis.
                // It reports a file that is not a library through the out flag, not through the
                // return value.
                this.lis = XmlHelper.GetLibraryInfosFromXML(doc, this.uptLis, out correctFromXml);
                if (correctFromXml == false)
                {
                    XtraMessageBox.Show("Please upload library xml file");
                    (sender as Control).Enabled = true;
                    return;
                }

                // The table is built before the null check, so when lis is null the grid gets the
                // XML columns but no rows.
                this.InitDataTableColumnByXml();
                // Update to DB
                if (this.lis != null)
                {
                    // Both the new-part and update lists are passed for saving. Whether each is
                    // written depends on its checkbox inside SaveDataToDB.
                    this.SaveDataToDB(this.lis, this.uptLis);
                    // To make view
                    this.SetXmlDataToTable();
                }
            }
            else
            {
                // Xml이 아닌경우 XlS, XLSX
                FileInfo fi = new FileInfo(this.filePath);
                // Only the spreadsheet path checks that the file still exists; a missing file ends
                // the import silently.
                if (!fi.Exists)
                {
                    (sender as Control).Enabled = true;
                    return;
                }

                this.InitDataTableColumnByExcel();

                // A single uploader serves both reads below, so its ExceptionMaps gathers errors
                // from both passes.
                LibraryUploader uploader = new LibraryUploader();

                //2. Supplementdata
                this.uptLis = new List<LibraryInfo>();
                // Supplement data is read and saved first. Each pass replaces uptLis with a new
                // list, and its rows are appended to _dt before the next pass.
                this.lis = uploader.GetSupplementdataFromFile(this.fileName, this.filePath, this.fileExtension, this.uptLis);
                // Library가 존재할 시 DB에 저장
                if (this.lis != null)
                {
                    this.SaveDataToDB(this.lis, this.uptLis);
                    // To make view
                    this.SetExcelDataToTable();
                }

                //3. MainpartData
                this.uptLis = new List<LibraryInfo>();
                // This overwrites lis and uptLis, so after both passes lis holds only the
                // main-part list, which the grid setup below checks and counts.
                this.lis = uploader.GetMainpartdataFromFile(this.fileName, this.filePath, this.fileExtension, this.uptLis);
                // Library가 존재할 시 DB에 저장
                if (this.lis != null)
                {
                    this.SaveDataToDB(this.lis, this.uptLis);
                    // To make view
                    this.SetExcelDataToTable();
                }

                // 에러창 Show
                if(uploader.ExceptionMaps.Count != 0)
                {
                    // Shown without blocking, so the error list and the result grid can be open at
                    // the same time.
                    ui_exception exceptionForm = new ui_exception(uploader.ExceptionMaps);
                    exceptionForm.Show();
                }
            }

            // Loading
            if(SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            // The updating panel shows a localized description while the table is bound and the
            // columns are sized.
            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlUpdating), true, true);
            SplashScreenManager.Default.SetWaitFormDescription(this.loc.GetCaption(LocalizationPackage.MenuStrings._1070));

            this.gc.DataSource = this._dt;

            // Column layout, indicator width and cost formatting are applied only when the last
            // read returned a list.
            if (this.lis != null)
            {
                GridStyleHelper.ColumnAttribute(this.gc, this.gv, App.LibraryManager.Attr.Visible, App.LibraryManager.Attr.Alignment,
                    App.LibraryManager.Attr.Caption, null, null);
                // Based on the last lis count only, not on the table's row count: for example
                // 12000 parts gives 60 and 800 gives 50.
                this.gv.IndicatorWidth = this.lis.Count > 10000 ? 60 : 50;
                this.gv.BestFitColumns();
                // Removing before adding keeps exactly one subscription, however many imports the
                // form runs.
                this.gv.CustomColumnDisplayText -= new CustomColumnDisplayTextEventHandler(gv_CustomColumnDisplayText);
                this.gv.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(gv_CustomColumnDisplayText);
            }

            // End Loading
            if(SplashScreenManager.Default != null) SplashScreenManager.CloseForm();

            this.SetUIControl();

            string result = loc.GetCaption(LocalizationPackage.MenuStrings._793);
            // The localized completion message appears whether or not any rows were read.
            XtraMessageBox.Show(result);

            // Pending window messages are processed before the button is enabled again.
            Application.DoEvents();

            (sender as Control).Enabled = true;
        }

        void gv_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Only the Cost column gets custom text; a null value keeps the grid's default text.
            if (e.Column.FieldName == CommonCol.Cost)
            {
                if (e.Value == null) return;
                e.DisplayText = GridStyleHelper.CurrencyFormat(e.Value.ToString(), 6);
            }
        }
        
        /// <summary>
        /// XmlDigikeyLibrary Upload btn
        /// </summary>
        private void btnUploadDigikeyLibrary_Click(object sender, EventArgs e)
        {
            LibraryUploader dataUploader = new LibraryUploader();
            // Runs its own upload through a new uploader and uses neither the file chosen in this
            // form nor the grid.
            dataUploader.UploadExcelFileDataAndStoreDirectlyInDatabase();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void gv_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            GridView gView = sender as GridView;
            // Only valid data-row handles get a number, shown one-based: handle 0 shows "1",
            // handle 41 shows "42". Other indicator cells keep their default text.
            if (gView.IsValidRowHandle(e.RowHandle))
            {
                int no = e.RowHandle + 1;
                e.Info.DisplayText = no.ToString();
            }
        }

        private void gv_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Ends early when the current table has no Classification column; both column sets add
            // one.
            if (!this._dt.Columns.Contains("Classification")) return;
            GridView view = sender as GridView;
            object objClassification = view.GetRowCellValue(e.RowHandle, view.Columns["Classification"]);
            if (objClassification == null) return;
            // Only Update rows are painted, yellow with black text; New rows keep the default
            // look, including the even-row colouring set in the designer.
            if (objClassification.ToString() == "Update")
            {
                e.Appearance.Options.UseBackColor = true;
                e.Appearance.BackColor = System.Drawing.Color.Yellow;
                e.Appearance.BackColor2 = System.Drawing.Color.Yellow;
                e.Appearance.ForeColor = System.Drawing.Color.Black;
            } 
        }

        private void be_Symbol_ButtonClick(object sender, ButtonPressedEventArgs e)
        {

        }
    }
}

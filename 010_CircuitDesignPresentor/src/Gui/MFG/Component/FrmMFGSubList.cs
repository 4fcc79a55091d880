/*
 * Shows three tabbed grids for a circuit design, optionally limited to one manufacturing part: a
 * material BOM, a wire BOM and a wire sublist. The constructor fills the material grid at once.
 * The other two grids are filled the first time their tab is opened, using the design and part
 * kept in fields; a grid whose DataSource is still null counts as not yet built. Ribbon buttons
 * export, print-preview or open the active tab's grid in a spreadsheet form, and each picks its
 * grid by tab index: 0 is material, 1 is wire, 2 is sublist. Each builder runs its helper call
 * inside a wait form and a wait cursor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class FrmMFGSubList : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /*local variables*/
        IApp _app = null;
        /// <summary>
        /// The design and optional part given to the constructor are kept so that tabs filled later
        /// use the same inputs as the first grid.
        /// </summary>
        ICircuitDesign _design = null;
        /// <summary>
        /// The part may be null; it is passed unchanged to every MFGHelper call.
        /// </summary>
        MFGPartNumberData _part = null;

        /*constructors*/
        public FrmMFGSubList(ICircuitDesign design, MFGPartNumberData part = null)
        {
            // InitializeComponent must run first, because the code below uses the grids and the
            // tab control it creates.
            InitializeComponent();
            // The window title becomes the part number only when a part is given; otherwise the
            // designer's caption stays.
            if (part != null) this.Text = part.PartNumber;
            // The design must not be null, because its App is read here; that App is later passed
            // to the spreadsheet form.
            this._app = design.App;
            this._design = design;
            this._part = part;

            // Runs on the design before any BOM is built, so every grid filled later, in the
            // constructor or on a tab change, sees its effect.
            CircuitDesignPresentor.Helper.MFG.MFGHelper.SetModelLibraryByMap(design);
            // The material BOM is built eagerly, so tab 0 already has data when the form first
            // appears.
            SetMaterialBOM(this._design,this._part);
            // The handler is attached only after the material grid is filled. The designer already
            // selects the material page, so selecting TabPages[0] on the next line chooses the
            // same page. Even if an event fires, the handler finds a non-null DataSource and does
            // not rebuild.
            this.xtraTabControl1.SelectedPageChanged += XtraTabControl1_SelectedPageChanged;
            // TabPages[0] is the material BOM page, because the designer adds the pages in the
            // order material, wire, sublist.
            this.xtraTabControl1.SelectedTabPage = this.xtraTabControl1.TabPages[0];
        }

        /// <summary>
        /// Fills the newly selected tab's grid on first visit only. Because DataSource is tested
        /// for null, returning to a tab keeps its existing rows and does not call the helper again.
        /// </summary>
        void XtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (this.xtraTabControl1.SelectedTabPageIndex == 0)
            {
                // This branch runs only when the constructor's material load left DataSource null.
                if (this.gridControl_MaterialBOM.DataSource == null) { SetMaterialBOM(this._design, this._part); }
            }
            else if (this.xtraTabControl1.SelectedTabPageIndex == 1)
            {
                if (this.gridControl_WireBOM.DataSource == null) { SetWireBOM(this._design, this._part); }
            }
            else if (this.xtraTabControl1.SelectedTabPageIndex == 2)
            {
                // The sublist is built only after the user confirms it. Answering No returns with
                // the grid still null, so the prompt appears again the next time this tab is
                // selected.
                if (this.gridControl_SubList.DataSource == null)
                {
                    // The prompt appears before the wait form, so the user can decline before any
                    // sublist work starts.
                    if (DevExpress.XtraEditors.XtraMessageBox.Show("Create SubList?", "Yes or No", MessageBoxButtons.YesNo) ==
                      DialogResult.No) return;
                    SetSubList(this._design, this._part);
                }
            }
        }

        /// <summary>
        /// Set materialBom
        /// </summary>
        /// <param name="design"></param>
        /// <param name="part"></param>
        private void SetMaterialBOM(ICircuitDesign design, MFGPartNumberData part)
        {
            // Any wait form still open is closed first, so the one shown next is the only wait
            // form. The same pattern opens SetWireBOM and SetSubList.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null) DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(); ;
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Creating MaterialBOM..");
            Cursor.Current = Cursors.WaitCursor;

            // The list is bound directly to the grid, and the view builds its columns from the
            // element type's public properties.
            List<MFGBom> master = MFGHelper.GetMfgBom(design, part);
            this.gridControl_MaterialBOM.DataSource = master;
            this.gridControl_MaterialBOM.RefreshDataSource();
            this.gridView_MaterialBOM.BestFitColumns();
            // The grid is read-only. Export, print and spreadsheet transfer all read its current
            // contents.
            this.gridView_MaterialBOM.OptionsBehavior.Editable = false; //true: cell is Editable false: Not Editable
            // This needs a column named Id, which the view creates only when MFGBom exposes an Id
            // property. Without it the indexer returns null and setting Visible throws.
            this.gridView_MaterialBOM.Columns["Id"].Visible = false;

            // The cursor is restored and the wait form is closed only after binding and layout are
            // done, so the wait form covers the whole build.
            Cursor.Current = Cursors.Default;
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Set wireBom
        /// </summary>
        /// <param name="design"></param>
        /// <param name="part"></param>
        private void SetWireBOM(ICircuitDesign design, MFGPartNumberData part)
        {
            // Same structure as SetMaterialBOM, but for wire records and their grid.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null) DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(); ;
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Creating WireBOM..");
            Cursor.Current = Cursors.WaitCursor;
           
            List<MFGWireBOM> wireBom = MFGHelper.GetMfgWireBom(design, part);
            this.gridControl_WireBOM.DataSource = wireBom;
            this.gridControl_WireBOM.RefreshDataSource();
            this.gridView_WireBOM.BestFitColumns();
            this.gridView_WireBOM.OptionsBehavior.Editable = false;
            // As with Id in the material grid, the view must have created a CablePartnumber column
            // from the MFGWireBOM properties, or this line throws.
            this.gridView_WireBOM.Columns["CablePartnumber"].Visible = false;

            Cursor.Current = Cursors.Default;
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
        }


        /// <summary>
        /// Set sublist
        /// </summary>
        /// <param name="design"></param>
        /// <param name="part"></param>
        private void SetSubList(ICircuitDesign design, MFGPartNumberData part)
        {
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null) DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm(); ;            
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("Creating SubList..");
            Cursor.Current = Cursors.WaitCursor;

            // Records are copied into a DataTable instead of being bound as a list, so column
            // order and column types are set by SetSubListGridColumn.
            List<WireSublistRecord> subList = MFGHelper.GetMfgSubList(design, part);
            // The columns must exist before the loop below runs. The method binds the new table,
            // and the loop then reads the columns the view created from it.
            SetSubListGridColumn(subList);

            //set background color
            for (int i = 0; i < this.gridView_SubList.Columns.Count; i++)
            {
                // Matching is on FieldName, which equals the DataTable column names. The 16 gray
                // columns are mdim1 to mdim4, w_internalNumber, pair, HV_pair, sl, tl, m1 to m4,
                // sr, tr and lnk_ind. Any other name keeps the default background.
                string columName = this.gridView_SubList.Columns[i].FieldName;
                switch (columName)
                {
                    case "mdim1":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                    case "mdim2":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                    case "mdim3":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                    case "mdim4":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                    case "w_internalNumber":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                    case "pair":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                    case "HV_pair":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                    case "sl":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                    case "tl":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                    case "m1":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                    case "m2":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                    case "m3":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                    case "m4":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                    case "sr":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                    case "tr":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                    case "lnk_ind":
                        this.gridView_SubList.Columns[i].AppearanceCell.BackColor = Color.LightGray; break;
                }
            }

            // Column widths are fitted after the colors are set and the data is bound, so the fit
            // measures the real cell values.
            this.gridView_SubList.BestFitColumns();
            this.gridView_SubList.OptionsBehavior.Editable = false;
            // wireName is pinned to the left edge, so each row's wire name stays visible while the
            // wide table scrolls sideways.
            this.gridView_SubList.Columns["wireName"].Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;

            Cursor.Current = Cursors.Default;
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// Builds a 56-column DataTable in a fixed order, adds one row per record, and binds the
        /// table to the sublist grid. The column names are the field names that SetSubList colors
        /// and that bti_SubListHelp explains.
        /// </summary>
        private void SetSubListGridColumn(List<WireSublistRecord> subList)
        {
            DataTable dataTable = new DataTable();
            // Clearing the view's columns first lets it rebuild them from the new table's schema
            // when the table is bound at the end of this method.
            this.gridView_SubList.Columns.Clear();    

            // Create DatabTable
            dataTable = new DataTable();
            dataTable.Columns.Add("wireName");
            dataTable.Columns.Add("material");
            // Columns given a type (Double for csa, fstrip and tstrip; Int32 for the lengths and
            // system values) are typed. The rest default to string. A value assigned later is
            // converted to its column's type, and a value that cannot be converted throws.
            dataTable.Columns.Add("csa", typeof(Double));
            dataTable.Columns.Add("color");
            dataTable.Columns.Add("dim", typeof(Int32));
            dataTable.Columns.Add("a_dim", typeof(Int32));
            dataTable.Columns.Add("dim_p", typeof(Int32));
            dataTable.Columns.Add("f_adj", typeof(Int32));
            dataTable.Columns.Add("t_adj", typeof(Int32));
            dataTable.Columns.Add("fstrip", typeof(Double));
            dataTable.Columns.Add("tstrip", typeof(Double));
            dataTable.Columns.Add("ftml");
            dataTable.Columns.Add("ftml2");
            dataTable.Columns.Add("ftml3");
            dataTable.Columns.Add("fpc");
            dataTable.Columns.Add("fpc2");
            dataTable.Columns.Add("fpc3");
            dataTable.Columns.Add("fpc4");
            dataTable.Columns.Add("fpc5");
            dataTable.Columns.Add("ttml");
            dataTable.Columns.Add("ttml2");
            dataTable.Columns.Add("ttml3");
            dataTable.Columns.Add("tpc");
            dataTable.Columns.Add("tpc2");
            dataTable.Columns.Add("tpc3");
            dataTable.Columns.Add("tpc4");
            dataTable.Columns.Add("tpc5");
            dataTable.Columns.Add("f_conn");
            dataTable.Columns.Add("f_loc");
            dataTable.Columns.Add("f_h_no");
            dataTable.Columns.Add("j_sym1");
            dataTable.Columns.Add("j_sym2");
            dataTable.Columns.Add("j_sym3");
            dataTable.Columns.Add("j_sym4");
            dataTable.Columns.Add("j_sym5");
            dataTable.Columns.Add("j_sym6");
            dataTable.Columns.Add("j_sym7");
            dataTable.Columns.Add("t_conn");
            dataTable.Columns.Add("t_loc");
            dataTable.Columns.Add("t_h_no");
            dataTable.Columns.Add("mdim1",typeof(Int32));
            dataTable.Columns.Add("mdim2",typeof(Int32));
            dataTable.Columns.Add("mdim3",typeof(Int32));
            dataTable.Columns.Add("mdim4",typeof(Int32));
            dataTable.Columns.Add("w_internalNumber");
            dataTable.Columns.Add("pair");
            dataTable.Columns.Add("HV_pair");
            dataTable.Columns.Add("sl", typeof(Int32));
            dataTable.Columns.Add("tl", typeof(Int32));
            dataTable.Columns.Add("m1", typeof(Int32));
            dataTable.Columns.Add("m2", typeof(Int32));
            dataTable.Columns.Add("m3", typeof(Int32));
            dataTable.Columns.Add("m4", typeof(Int32));
            dataTable.Columns.Add("sr", typeof(Int32));
            dataTable.Columns.Add("tr", typeof(Int32));
            dataTable.Columns.Add("lnk_ind");
            
            // A null list leaves the table with all its columns but no rows. The table is still
            // bound, so the grid's DataSource becomes non-null and the tab does not prompt again.
            if (subList != null)
            {
                DataRow dataRow;
                foreach (WireSublistRecord wl in subList)
                {
                    // Each record field is copied into the column of the same name, one row per
                    // record, in list order.
                    dataRow = dataTable.NewRow();
                    dataRow["wireName"] = wl.wireName;
                    dataRow["material"] = wl.material;
                    dataRow["csa"] = wl.csa;
                    dataRow["color"] = wl.color;
                    dataRow["dim"] = wl.dim;
                    dataRow["a_dim"] = wl.a_dim;
                    dataRow["dim_p"] = wl.dim_p;
                    dataRow["f_adj"] = wl.f_adj;
                    dataRow["t_adj"] = wl.t_adj;
                    dataRow["fstrip"] = wl.fstrip;
                    dataRow["tstrip"] = wl.tstrip;
                    dataRow["ftml"] = wl.ftml;
                    dataRow["ftml2"] = wl.ftml2;
                    dataRow["ftml3"] = wl.ftml3;
                    dataRow["fpc"] = wl.fpc;
                    dataRow["fpc2"] = wl.fpc2;
                    dataRow["fpc3"] = wl.fpc3;
                    dataRow["fpc4"] = wl.fpc4;
                    dataRow["fpc5"] = wl.fpc5;
                    dataRow["ttml"] = wl.ttml;
                    dataRow["ttml2"] = wl.ttml2;
                    dataRow["ttml3"] = wl.ttml3;
                    dataRow["tpc"] = wl.tpc;
                    dataRow["tpc2"] = wl.tpc2;
                    dataRow["tpc3"] = wl.tpc3;
                    dataRow["tpc4"] = wl.tpc4;
                    dataRow["tpc5"] = wl.tpc5;
                    dataRow["f_conn"] = wl.f_conn;
                    dataRow["f_loc"] = wl.f_loc;
                    dataRow["f_h_no"] = wl.f_h_no;
                    dataRow["j_sym1"] = wl.j_sym1;
                    dataRow["j_sym2"] = wl.j_sym2;
                    dataRow["j_sym3"] = wl.j_sym3;
                    dataRow["j_sym4"] = wl.j_sym4;
                    dataRow["j_sym5"] = wl.j_sym5;
                    dataRow["j_sym6"] = wl.j_sym6;
                    dataRow["j_sym7"] = wl.j_sym7;
                    dataRow["t_conn"] = wl.t_conn;
                    dataRow["t_loc"] = wl.t_loc;
                    dataRow["t_h_no"] = wl.t_h_no;
                    dataRow["mdim1"] = wl.mdim1;
                    dataRow["mdim2"] = wl.mdim2;
                    dataRow["mdim3"] = wl.mdim3;
                    dataRow["mdim4"] = wl.mdim4;
                    dataRow["w_internalNumber"] = wl.w_internalNumber;
                    dataRow["pair"] = wl.pair;
                    dataRow["HV_pair"] = wl.HV_pair;
                    dataRow["sl"] = wl.sl;
                    dataRow["tl"] = wl.tl;
                    dataRow["m1"] = wl.m1;
                    dataRow["m2"] = wl.m2;
                    dataRow["m3"] = wl.m3;
                    dataRow["m4"] = wl.m4;
                    dataRow["sr"] = wl.sr;
                    dataRow["tr"] = wl.tr;
                    dataRow["lnk_ind"] = wl.lnk_ind;
                    dataTable.Rows.Add(dataRow);
                }
            }
            // Binding happens last, once all rows are added. This assignment also marks the
            // sublist as built for the tab-change handler.
            this.gridControl_SubList.DataSource = dataTable;
        }


        /// <summary>
        /// Converts the active tab's grid view to a DataTable, opens it in a spreadsheet form with
        /// this form's size and position, and then closes this form. The spreadsheet form is shown
        /// without an owner, so it stays open after this form closes.
        /// </summary>
        private void bti_designInsert_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (xtraTabControl1.SelectedTabPageIndex == 0)
            {
                // Index 0 is the material tab. Indexes 1 and 2 below take the same steps with the
                // wire and sublist views.
                DataTable dataTable = MFGExcelHelper.GetDataTableByGridview(this.gridView_MaterialBOM);
                FrmSpreadSheet frmSpreadSheet = new FrmSpreadSheet(this._app, dataTable);
                frmSpreadSheet.Size = this.Size;
                frmSpreadSheet.Location = this.Location;
                frmSpreadSheet.Show();
                // Closing this form last means the new form is already shown at the same place, so
                // it takes over the window's position.
                this.Close();
            }
            else if (xtraTabControl1.SelectedTabPageIndex == 1)
            {
                DataTable dataTable = MFGExcelHelper.GetDataTableByGridview(this.gridView_WireBOM);
                FrmSpreadSheet frmSpreadSheet = new FrmSpreadSheet(this._app, dataTable);
                frmSpreadSheet.Size = this.Size;
                frmSpreadSheet.Location = this.Location;
                frmSpreadSheet.Show();
                this.Close();
            }
            else if (xtraTabControl1.SelectedTabPageIndex == 2)
            {
                DataTable dataTable = MFGExcelHelper.GetDataTableByGridview(this.gridView_SubList);
                FrmSpreadSheet frmSpreadSheet = new FrmSpreadSheet(this._app, dataTable);
                frmSpreadSheet.Size = this.Size;
                frmSpreadSheet.Location = this.Location;
                frmSpreadSheet.Show();
                this.Close();
            }
        }

        /// <summary>
        /// Writes the given grid to a file the user picks, in the format given by the file's
        /// extension, then asks the OS to open the file. The download buttons call this for each of
        /// the three grids.
        /// </summary>
        private void ExportFile(GridControl gridcontrol)
        {
            // A grid on a tab that was never opened, or a sublist the user declined, still has a
            // null DataSource. The user gets a message and no dialog opens.
            if (gridcontrol.DataSource == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Execute after data generation.");
                return;
            }

            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                // The filter offers four formats, and each maps to one export call in the switch
                // below.
                saveFileDialog.Filter = "Excel (2010) (.xlsx)|*.xlsx |RichText File (.rtf)|*.rtf |Pdf File (.pdf)|*.pdf |Html File (.html)|*.html";
                if (saveFileDialog.ShowDialog() == DialogResult.Cancel) return;
                string exportFilePath = saveFileDialog.FileName;
                // Extension includes the leading dot, for example ".pdf" for a file named
                // report.pdf.
                string fileExtenstion = new FileInfo(exportFilePath).Extension;
                if (gridcontrol == null) return;
                // Matching is exact and case-sensitive. An extension outside the four cases, such
                // as ".XLSX", writes nothing and then falls through to the existence check.
                switch (fileExtenstion)
                {
                    case ".xlsx":
                        gridcontrol.ExportToXlsx(exportFilePath);
                        break;
                    case ".rtf":
                        gridcontrol.ExportToRtf(exportFilePath);
                        break;
                    case ".pdf":
                        gridcontrol.ExportToPdf(exportFilePath);
                        break;
                    case ".html":
                        gridcontrol.ExportToHtml(exportFilePath);
                        break;
                }
                // Success is judged only by whether a file exists at the chosen path after the
                // export.
                if (File.Exists(exportFilePath))
                {
                    try
                    {
                        // The path is handed to the OS, which opens it with the program registered
                        // for that extension. A failure, such as no registered program, is caught
                        // and reported, and the saved file stays in place.
                        Process.Start(exportFilePath);
                    }
                    catch
                    {
                        string msg = "The file could not be opened." + Environment.NewLine + Environment.NewLine + "Path: " + exportFilePath;
                        MessageBox.Show(msg, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    string msg = "The file could not be saved." + Environment.NewLine + Environment.NewLine + "Path: " + exportFilePath;
                    MessageBox.Show(msg, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Shows a print preview of the active tab's grid, using the same index-to-grid mapping as
        /// the spreadsheet button.
        /// </summary>
        private void bti_Print_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (xtraTabControl1.SelectedTabPageIndex == 0)
            {
                ShowPrintPreview(this.gridControl_MaterialBOM);
            }
            else if (xtraTabControl1.SelectedTabPageIndex == 1)
            {
                ShowPrintPreview(this.gridControl_WireBOM);
            }
            else if (xtraTabControl1.SelectedTabPageIndex == 2)
            {
                ShowPrintPreview(this.gridControl_SubList);
            }
        }

        /// <summary>
        /// 그리드 프린트
        /// </summary>
        /// <param name="grid"></param>
        private void ShowPrintPreview(GridControl grid)
        {
            // A grid that was never built returns silently, without a message, unlike ExportFile.
            if (grid.DataSource == null) return;
            // IsPrintingAvailable reports whether the printing library the grid needs can be used.
            // When it cannot, the user sees a short error.
            if (!grid.IsPrintingAvailable)
            {
                MessageBox.Show("Print Error.");
                return;
            }
            grid.ShowPrintPreview();
        }

        /// <summary>
        /// Writes a 1-based row number into the row indicator. The designer sets IndicatorWidth to
        /// 50 on all three views so the numbers fit. The wire and sublist handlers below are
        /// identical.
        /// </summary>
        private void gridView_MaterialBOM_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView View = sender as GridView;
            // Indicator cells that are not valid data rows, such as the column header, keep their
            // default drawing.
            if (!View.IsValidRowHandle(e.RowHandle)) return;
            // Row handles start at 0, so handle 0 shows as "1" and handle 9 shows as "10".
            int val = e.RowHandle + 1;
            e.Info.DisplayText = val.ToString();
        }

        private void gridView_WireBOM_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView View = sender as GridView;
            if (!View.IsValidRowHandle(e.RowHandle)) return;
            int val = e.RowHandle + 1;
            e.Info.DisplayText = val.ToString();
        }

        private void gridView1_SubList_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            GridView View = sender as GridView;
            if (!View.IsValidRowHandle(e.RowHandle)) return;
            int val = e.RowHandle + 1;
            e.Info.DisplayText = val.ToString();
        }

        /// <summary>
        /// Materail BOM Download
        /// </summary>
        private void barButtonItem_DownloadMaterialBOM_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportFile(this.gridControl_MaterialBOM);
        }

        /// <summary>
        /// Wire BOM Download
        /// </summary>
        private void barButtonItem_DownLoadWireBOM_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportFile(this.gridControl_WireBOM);
        }

        /// <summary>
        /// SubList Download
        /// </summary>
        private void barButtonItem_DownLoadSubList_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportFile(this.gridControl_SubList);
        }

        /// <summary>
        /// SubList Help
        /// </summary>
        private void bti_SubListHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Maps every sublist column name, in the same order as SetSubListGridColumn, to a
            // description. Add throws on a duplicate key, so a new column needs a new, unique key
            // here.
            Dictionary<string, string> subListColumns = new Dictionary<string, string>();
            subListColumns.Add("wireName", "Wire Name");
            subListColumns.Add("material", "Wire material");
            subListColumns.Add("csa", "Cross section area");
            subListColumns.Add("color", "Wire color");
            // This is only help text; the form shows the dim value it receives. For example, a_dim
            // 1000, dim_p 20, f_adj 5 and t_adj 5 give a dim of 1030 by this rule.
            subListColumns.Add("dim", "Wire dimension: a_dim + dim_p + f_adj + t_adj");
            subListColumns.Add("a_dim", "Bundle length(Net)");
            subListColumns.Add("dim_p", "Wire additional length");
            subListColumns.Add("f_adj", "From wire end point additional length(Adjustment)");
            subListColumns.Add("t_adj", "To  wire end point additional length(Adjustment)");
            subListColumns.Add("fstrip", "From terminal crimp strip length");
            subListColumns.Add("tstrip", "To terminal crimp strip length");
            subListColumns.Add("ftml", "From terminal");
            subListColumns.Add("ftml2", "From terminal");
            subListColumns.Add("ftml3", "From terminal");
            subListColumns.Add("fpc", "From wire seal");
            subListColumns.Add("fpc2", "From wire addition material");
            subListColumns.Add("fpc3", "From wire addition material");
            subListColumns.Add("fpc4", "From wire addition material");
            subListColumns.Add("fpc5", "From wire addition material");
            subListColumns.Add("ttml", "To terminal");
            subListColumns.Add("ttml2", "To terminal");
            subListColumns.Add("ttml3", "To terminal");
            subListColumns.Add("tpc", "To wire seal");
            subListColumns.Add("tpc2", "To wire addition material");
            subListColumns.Add("tpc3", "To wire addition material");
            subListColumns.Add("tpc4", "To wire addition material");
            subListColumns.Add("tpc5", "To wire addition material");
            subListColumns.Add("f_conn", "From connector partnumber");
            subListColumns.Add("f_loc", "From connector location name)");
            subListColumns.Add("f_h_no", "From connector pin(Hole No.)");
            subListColumns.Add("j_sym1", "wire connection symbol(Joint, double crimp)");
            subListColumns.Add("j_sym2", "wire connection symbol(Joint, double crimp)");
            subListColumns.Add("j_sym3", "wire connection symbol(Joint, double crimp)");
            subListColumns.Add("j_sym4", "wire connection symbol(Joint, double crimp)");
            subListColumns.Add("j_sym5", "wire connection symbol(Joint, double crimp)");
            subListColumns.Add("j_sym6", "wire connection symbol(Joint, double crimp)");
            subListColumns.Add("j_sym7", "wire connection symbol(Joint, double crimp)");
            subListColumns.Add("t_conn", "To connector partnumber");
            subListColumns.Add("t_loc", "To connector location name");
            subListColumns.Add("t_h_no", "To connector pin(Hole No.)");
            subListColumns.Add("mdim1", "Variables for System");
            subListColumns.Add("mdim2", "Variables for System");
            subListColumns.Add("mdim3", "Variables for System");
            subListColumns.Add("mdim4", "Variables for System");
            subListColumns.Add("w_internalNumber", "wire internal number(Company's material name)");
            subListColumns.Add("pair", "wire Pair");
            subListColumns.Add("HV_pair", "composite wire pair");
            subListColumns.Add("sl","Variables for System");
            subListColumns.Add("tl","Variables for System");
            subListColumns.Add("m1","Variables for System");
            subListColumns.Add("m2","Variables for System");
            subListColumns.Add("m3","Variables for System");
            subListColumns.Add("m4","Variables for System");
            subListColumns.Add("sr","Variables for System");
            subListColumns.Add("tr","Variables for System");
            subListColumns.Add("lnk_ind", "Linked wire unit");

            // The help window is built in code each time the button is clicked and is not kept in
            // a field.
            XtraForm frm = new XtraForm();
            frm.Text = "Sublist Help";
            frm.Size = new Size(600, 800);
            GridControl gridControl = new GridControl();
            GridView gridView = new GridView(gridControl);
            gridControl.MainView = gridView;
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            gridView.OptionsView.ShowGroupPanel = false;
            // With cell merging on, adjacent equal values in a column draw as one cell. For
            // example, the three "From terminal" rows for ftml, ftml2 and ftml3 appear as one
            // block.
            gridView.OptionsView.AllowCellMerge = true;
            gridView.OptionsView.ColumnAutoWidth = false;
            gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            // The dictionary itself is bound as the data source, and its keys and descriptions
            // fill the grid.
            gridControl.DataSource = subListColumns;
            frm.Controls.Add(gridControl);
            gridControl.Dock = DockStyle.Fill;
            frm.StartPosition = FormStartPosition.CenterParent;
            gridView.BestFitColumns();
            // The help window opens modally with this form as owner and is centered on it, so the
            // caller waits until it is closed.
            frm.ShowDialog(this);
        }       
    }
}

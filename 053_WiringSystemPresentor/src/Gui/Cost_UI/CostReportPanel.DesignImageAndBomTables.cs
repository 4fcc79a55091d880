/*
 * Builds and shows a design picture and fills the cost report grids for part numbers, wire BOM,
 * housing BOM and material cost. SetDesignImage renders the design off screen into OriImage, and
 * the zoom combo box, drag handlers, save and replace actions all work from OriImage and
 * pictureBox1.Image. The Set methods bind the grids to m_partnumberList, m_wireList and m_hsgList.
 * Right-clicking a wire or housing row stores it in selectedWireItem or selectedHsgItem, and that
 * field is read by the Find method the context menu runs later. RealMaterialCostDataTable_TEST
 * copies the material cost table, fills real unit prices from an RFC query and opens the result in
 * a separate form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WiringSystem.Presentor.OptionBom;
using System.Drawing;
using ZenbeNex;
using DevExpress.XtraSplashScreen;
using System.Data;
using WiringSystem.Model.Connectivity;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.OptionBom_CostTeam;
using SAP.Middleware.Connector;


namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostReportPanel : UserControl
    {
        #region Design 이미지 Zoom

        /// <summary>
        /// Loads the design into an off-screen CadControl, recolours its figures and stores the
        /// rendered bitmap in OriImage. If DesignId is empty nothing is loaded, but the zoom items
        /// are still added. pictureBox1 is not set here; it is filled from OriImage when a zoom
        /// level is picked in toolStripComboBox1.
        /// </summary>
        private void SetDesignImage()
        {
            // Forces a collection before the large canvas bitmap is allocated, because running out
            // of memory here lands in the catch below.
            GC.Collect();

            if (!string.IsNullOrEmpty(this.DesignId))
            {
                // Hit-test bitmap drawing is turned off so the canvas only builds the bitmap that
                // becomes the picture.
                CadControl canvas = new CadControl();
                canvas.CanDrawHitTestBitmap = false;

                try
                {
                    // The fixed canvas size sets the pixel size of OffScreenBitmap, so OriImage is
                    // 2378 by 1682 and every zoom level scales from that.
                    canvas.Size = new Size(2378, 1682);
                    DesignLoader load = new DesignLoader(canvas, DesignId, null);
                    load.Create();
                    canvas.BackColor = Color.White;
                    // Every top-level figure gets a black stroke. Children of compound figures are
                    // also blackened, with text children filled black as well.
                    foreach (IFigure figure in canvas.FigureContainer.AllFigures)
                    {
                        figure.StrokeColor = Color.Black;

                        CompoundFigure cp = figure as CompoundFigure;

                        if (cp != null)
                        {
                            foreach (IFigure fg in cp.Figures)
                            {
                                fg.StrokeColor = Color.Black;
                                TextFigure text1 = fg as TextFigure;

                                if (text1 != null)
                                {
                                    text1.StrokeColor = Color.Black;
                                    text1.FillColor = Color.Black;
                                }
                            }
                        }

                        TextFigure text2 = figure as TextFigure;
                        if (text2 != null)
                        {
                            // Only top-level text figures are checked here: those whose Category
                            // is -9981 are drawn red and all other text is black. Text nested
                            // inside a compound figure was already set to black above.
                            if (text2.Category == -9981)
                            {
                                text2.StrokeColor = Color.Red;
                                text2.FillColor = Color.Red;
                            }
                            else
                            {
                                text2.StrokeColor = Color.Black;
                                text2.FillColor = Color.Black;
                            }
                        }

                    }
                    // Fits the whole document into the canvas before the bitmap is read, so the
                    // saved image shows the full drawing.
                    canvas.ZoomDocumentArea();
                    Bitmap oimg = canvas.OffScreenBitmap;


                    this.OriImage = oimg;

                    canvas = null;
                }
                catch
                {
                    // Any failure while loading or rendering replaces the panel contents with a
                    // message label. The early return also skips adding the zoom items, so the
                    // combo box stays empty for this design.
                    this.panelDesignImage.Controls.Clear();
                    Label lbl = new Label();
                    lbl.Text = "메모리가 부족하여 이미지를 생성하지 못했습니다.";
                    lbl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
                    lbl.AutoSize = true;
                    lbl.Location = new Point(panelDesignImage.Location.X + 20, panelDesignImage.Location.Y);
                    this.panelDesignImage.Controls.Add(lbl);

                    return;
                }
            }

            // Zoom steps go from 100% down to 10%. The numeric part of the chosen text becomes the
            // scale factor in toolStripComboBox1_SelectedIndexChanged, so each item must keep the
            // number-plus-% format.
            this.toolStripComboBox1.Items.Add("100%");
            this.toolStripComboBox1.Items.Add("90%");
            this.toolStripComboBox1.Items.Add("80%");
            this.toolStripComboBox1.Items.Add("70%");
            this.toolStripComboBox1.Items.Add("60%");
            this.toolStripComboBox1.Items.Add("50%");
            this.toolStripComboBox1.Items.Add("40%");
            this.toolStripComboBox1.Items.Add("30%");
            this.toolStripComboBox1.Items.Add("20%");
            this.toolStripComboBox1.Items.Add("10%");
            this.toolStripComboBox1.Text = "100%";

        }

        /// <summary>
        /// Begins a drag-pan. The press point is stored so that MouseMove can measure how far the
        /// mouse has moved from it.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            mousing = true;
            this.Cursor = Cursors.Hand;
            mouseDownPt = e.Location;
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            mousing = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Pans only while the button is held, measuring the offset from the point where the button
        /// was pressed.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (!mousing) return;


            int deltaX = e.X - mouseDownPt.X;
            int deltaY = e.Y - mouseDownPt.Y;


            // The AutoScrollPosition getter returns negative offsets while the setter takes
            // positive ones, so the getter is negated to get the current scroll position. For
            // example, if the panel is scrolled to (100, 50), the getter returns (-100, -50), and
            // dragging 10 px to the right sets (90, 50), so the image moves with the mouse.
            panelDesignImage.AutoScrollPosition = new Point(
                -panelDesignImage.AutoScrollPosition.X - deltaX,
                 -panelDesignImage.AutoScrollPosition.Y - deltaY);

        }

        /// <summary>
        /// Rescales the picture from OriImage, never from the currently shown bitmap, so switching
        /// between zoom levels does not add up scaling losses. Nothing happens until an image
        /// exists.
        /// </summary>
        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (OriImage == null) return;


            // Strips the % sign so the remaining number can be converted to a double percentage.
            string tscbText = toolStripComboBox1.SelectedItem.ToString();
            tscbText = tscbText.Replace("%", "");


            int newWidth = this.OriImage.Size.Width;
            int newHeight = this.OriImage.Size.Height;


            // The size is scaled by percentage times 0.01 and rounded. At 30%, 2378 × 0.3 = 713.4
            // becomes 713 and 1682 × 0.3 = 504.6 becomes 505.
            double newWidthDou = newWidth * Convert.ToDouble(tscbText) * 0.01;
            newWidth = Convert.ToInt32(Math.Round(newWidthDou));

            double newHeightDou = newHeight * Convert.ToDouble(tscbText) * 0.01;
            newHeight = Convert.ToInt32(Math.Round(newHeightDou));

            Size size = new Size(newWidth, newHeight);

            GC.Collect();

            Bitmap newbitmap;
            try
            {
                // Creates a resized copy. If allocation fails, a message is shown and the current
                // picture is left unchanged.
                newbitmap = new Bitmap(this.OriImage, size);
            }
            catch
            {
                new MessBox("메모리가 부족하여 실행할 수 없습니다.").ShowDialog();
                return;

            }
            if (newbitmap != null)
            {
                // The previous bitmap shown in the picture box is disposed before the new one
                // replaces it. This is why OriImage is never assigned to the picture box directly.
                if (this.pictureBox1.Image != null)
                {
                    this.pictureBox1.Image.Dispose();
                    this.pictureBox1.Image = null;
                }
                this.pictureBox1.Image = newbitmap;
            }
        }

        /// <summary>
        /// Saves the image currently shown, at its current zoom, as a BMP. The default file name
        /// carries today's date.
        /// </summary>
        private void toolStripMenuItem9_Click(object sender, EventArgs e)
        {
            if (this.pictureBox1.Image == null)
            {
                new MessBox("이미지가 없습니다.").ShowDialog();
            }
            else
            {

                SaveFileDialog sfdImage = new SaveFileDialog();
                sfdImage.Filter = "Bmp files (*.bmp)|*.bmp";
                sfdImage.DefaultExt = "bmp";
                sfdImage.FileName = "DesignImage_" + DateTime.Now.ToString("yyyyMMdd");
                if (sfdImage.ShowDialog() == DialogResult.OK)
                {
                    // Any wait form that is already open is closed first, then a new one is shown
                    // for the length of the save.
                    if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                    SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
                    SplashScreenManager.Default.SetWaitFormDescription("Image 저장중..");
                    this.pictureBox1.Image.Save(sfdImage.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                    SplashScreenManager.CloseForm();

                    new MessBox("Design Image File Save Complete.").ShowDialog();
                }
            }
        }
        /// <summary>
        /// Replaces the design picture with an image file chosen by the user. Only a No answer
        /// cancels; any other dialog result continues.
        /// </summary>
        private void changeImageFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            YesNoBox yn = new YesNoBox("Insert Image", "이미지파일을 변경하시겠습니까?", false);
            if (yn.ShowDialog() == DialogResult.No) return;


            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                GC.Collect();
                Bitmap newBitmap;
                try
                {
                    // A file that cannot be decoded as an image throws here and only produces an
                    // error message.
                    newBitmap = new Bitmap(openFileDialog.FileName);
                }
                catch
                {
                    new MessBox("이미지 파일 로드 에러").ShowDialog();
                    return;
                }
                if (newBitmap == null) return;

                OriImage = null;
                OriImage = newBitmap;
                // The picture box gets a clone, so OriImage stays separate from the displayed
                // bitmap that the zoom handler later disposes.
                this.pictureBox1.Image = OriImage.Clone() as Image;
                this.pictureBox1.Refresh();
                this.toolStripComboBox1.Text = "100%";
            }
        }
        /// <summary>
        /// The print menu item only shows a message box; printDocument_PrintPage is the handler
        /// that draws the picture.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new MessBox("준비중입니다.").ShowDialog();
        }


        /// <summary>
        /// Draws the picture box image at its current zoom at the page origin, without scaling it
        /// to the page.
        /// </summary>
        private void printDocument_PrintPage(object sender,
               System.Drawing.Printing.PrintPageEventArgs e)
        {
            e.Graphics.DrawImage(this.pictureBox1.Image, 0, 0);
        }

        #endregion


        #region P/N Table Method

        /// <summary>
        /// Each Export Excel menu item asks for confirmation and then passes its grid to
        /// SaveToExcel with a date-stamped file name.
        /// </summary>
        private void toolStripMenuItem15_Click(object sender, EventArgs e)
        {
            YesNoBox yn = new YesNoBox("Export Excel", "P/N Table을 Excel파일로 저장하시겠습니까?", false);
            if (yn.ShowDialog() == DialogResult.No) return;

            SaveToExcel(this.gridControlPartnumberTable, "PN_" + DateTime.Now.ToString("yyyyMMdd"));
        }


        /// <summary>
        /// Shades every odd data row light gray to give alternating stripes, leaving row 0 white.
        /// Negative row handles, which are not data rows, are skipped.
        /// </summary>
        private void gridViewPartnumberTable_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView View = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            if (e.RowHandle < 0) return;

            if (e.RowHandle % 2 == 1)
            {
                e.Appearance.BackColor = Color.FromArgb(242, 242, 242);
            }
        }

        /// <summary>
        /// Builds a table with P/NO and P/NAME columns plus one column per option key. The option
        /// keys are taken from the first part's OptionFair[0].
        /// </summary>
        private void SetPartnumberTable()
        {
            if (m_partnumberList == null) return;
            // Returns early on an empty list because the option columns are read from element 0.
            if (m_partnumberList.Count == 0) return;

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("P/NO");
            dataTable.Columns.Add("P/NAME");

            // The first part's option keys define the columns. Every later part's OptionFair[0]
            // must contain each of these keys, or the indexer below throws.
            Dictionary<string, bool> dic = m_partnumberList[0].OptionFair[0];
            foreach (string key in dic.Keys)
            {
                dataTable.Columns.Add(key);
            }

            foreach (PartList item in m_partnumberList)
            {
                DataRow row = dataTable.NewRow();
                row["P/NO"] = item.PartNumber;
                row["P/NAME"] = item.Description;

                foreach (string key in dic.Keys)
                {
                    // Each option cell holds the part's bool value for that key, stored in a
                    // DataColumn created without a type.
                    row[key] = item.OptionFair[0][key];
                }

                dataTable.Rows.Add(row);
            }
            gridControlPartnumberTable.DataSource = dataTable;
            this.gridViewPartnumberTable.BestFitColumns();
            gridControlPartnumberTable.MouseClick += gridControlPartnumberTable_MouseClick;
        }

        private void gridControlPartnumberTable_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Context menu action for the part-number table; it forwards to FindPNCostItemInDrawing.
        /// </summary>
        private void mItemPNTable_Click(Object sender, System.EventArgs e)
        {
            FindPNCostItemInDrawing();
        }
        #endregion
        #region Wire BOM Method

        private void toolStripMenuItem13_Click(object sender, EventArgs e)
        {
            YesNoBox yn = new YesNoBox("Export Excel", "WireBom를 Excel파일로 저장하시겠습니까?", false);
            if (yn.ShowDialog() == DialogResult.No) return;

            SaveToExcel(this.gridControlWireList, "WireBom_" + DateTime.Now.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Binds the wire BOM list directly to the grid and sizes its columns to fit their
        /// contents.
        /// </summary>
        private void SetWireBom()
        {

            this.gridControlWireList.DataSource = this.m_wireList;

            this.gridViewWireList.BestFitColumns();

            this.gridControlWireList.MouseClick += new MouseEventHandler(this.gridControlWireList_MouseClick);

        }

        /// <summary>
        /// On a right click only, records the focused wire row in selectedWireItem and shows a Find
        /// Design menu at the click point. The menu runs FindWireItemInDrawing, which reads that
        /// field.
        /// </summary>
        private void gridControlWireList_MouseClick(Object sender, MouseEventArgs e)
        {
			if (e.Button != System.Windows.Forms.MouseButtons.Right) return;

			// The focused row is used instead of the row under the cursor, so the item found is
			// the one last focused in the grid.
			DevExpress.XtraGrid.Views.Base.ColumnView View = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gridControlWireList.FocusedView;
			object row = View.GetFocusedRow();
			if (row == null) return;

			WireOptionBomItem wireItem = row as WireOptionBomItem;
			if (wireItem == null) return;

			this.selectedWireItem = wireItem;

			System.Windows.Forms.ContextMenu contextMenu = new ContextMenu();
			System.Windows.Forms.MenuItem mItem = new MenuItem();
			mItem.Text = "Find Design (&F)";
			mItem.Click += new System.EventHandler(this.mItemWire_Click);
			contextMenu.MenuItems.Add(mItem);
			contextMenu.Show(this.gridControlWireList, new System.Drawing.Point(e.X, e.Y));
		}

        private void mItemWire_Click(Object sender, System.EventArgs e)
        {
            FindWireItemInDrawing();
        }

        /// <summary>
        /// Finds the open design tab for DesignId, rebuilds the selected wire as one CircuitPair
        /// and installs a FindCircuitConnectionTool as that design's controller. Nothing happens if
        /// the design is not open in the tabbed view.
        /// </summary>
        private void FindWireItemInDrawing()
        {
            IHarnessDesign design = FindHelper.GetHarnessDesignInTabbedViewById(this.m_designs, this.m_tabbedView, this.DesignId);
            if (design == null)
                return;

            List<CircuitPair> pairList = new List<CircuitPair>();
            CircuitPair pair = new CircuitPair();
            // Both circuit ends are looked up by id in the design's connectivity, so the wire
            // item's ids must refer to this design.
            pair.FirstCircuitReference = design.Document.Connectivities.FindItem<CircuitReference>(selectedWireItem.FirstCircuitReferenceId);
            pair.SecondCircuitReference = design.Document.Connectivities.FindItem<CircuitReference>(selectedWireItem.SecondCircuitReferenceId);
            pair.SegmentIdList = selectedWireItem.segmentIdList;
            pair.OptionExpressions.Add(selectedWireItem.Option);
            // The length comes from the item's NetLen after ChangeToDouble converts it.
            pair.Length = ChangeToDouble(selectedWireItem.NetLen);
            pairList.Add(pair);

            // Fills the route info list view from the single pair before the tool that uses that
            // view is created.
            FindHelper.SetRouteListView(pairList, design, ref this.RouteInfoListView, null);

            WiringSystem.Presentor.CreationTool.FindCircuitConnectionTool tool = new WiringSystem.Presentor.CreationTool.FindCircuitConnectionTool(design, selectedWireItem.Circuit, pairList, this.RouteInfoDockPanel, this.RouteInfoListView,true);
            design.Presentor.Controller = tool;
        }

        /// <summary>
        /// Colours a wire row by looking up its CostCode cell text in m_codeColorMap, using the map
        /// value as a packed ARGB colour. If several entries match, the last one applied wins; with
        /// no match the default appearance stays.
        /// </summary>
        private void gridViewWireList_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView View = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            string custCode = View.GetRowCellDisplayText(e.RowHandle, View.Columns["CostCode"]);
            foreach (KeyValuePair<string, int> pair in m_codeColorMap)
            {
                if (custCode.Equals(pair.Key))
                {
                    e.Appearance.BackColor = System.Drawing.Color.FromArgb(pair.Value);
                }
            }
        }
        #endregion
        #region Hsg BOM  Method

        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            YesNoBox yn = new YesNoBox("Export Excel", "HsgBom를 Excel파일로 저장하시겠습니까?", false);
            if (yn.ShowDialog() == DialogResult.No) return;

            SaveToExcel(this.gridControlHsgList, "HsgBom_" + DateTime.Now.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Binds the housing BOM list and best-fits the columns, then caps the Option column at 300
        /// px so long option text cannot widen it past that.
        /// </summary>
        private void SetHsgBom()
        {

            this.gridControlHsgList.DataSource = this.m_hsgList;

            this.gridViewHsgList.BestFitColumns();

            if (this.gridViewHsgList.Columns["Option"].VisibleWidth > 300) this.gridViewHsgList.Columns["Option"].Width = 300;

            gridControlHsgList.MouseClick += gridControlHsgList_MouseClick;
        }

        /// <summary>
        /// Clears selectedHsgItem on every click, whatever the button, so a stale item cannot be
        /// used later. The field is set again only on a right click on a housing row.
        /// </summary>
        private void gridControlHsgList_MouseClick(Object sender, MouseEventArgs e)
        {
            selectedHsgItem = null;

            if (e.Button != System.Windows.Forms.MouseButtons.Right) return;

            DevExpress.XtraGrid.Views.Base.ColumnView View = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControlHsgList.FocusedView;
            object row = View.GetFocusedRow();
            if (row == null) return;

            HsgOptionBomItem hsgItem = row as HsgOptionBomItem;
            if (hsgItem == null) return;

            selectedHsgItem = hsgItem;

            // Rows without a FigureID have no figure to find, so no menu is shown for them,
            // although the item stays selected.
            if (string.IsNullOrEmpty(selectedHsgItem.FigureID)) return;

            System.Windows.Forms.ContextMenu contextMenu = new ContextMenu();
            System.Windows.Forms.MenuItem mItem = new MenuItem();
            mItem.Text = "Find Design (&F)";
            mItem.Click += new System.EventHandler(this.mItem1_Click);
            contextMenu.MenuItems.Add(mItem);
            contextMenu.Show(this.gridControlHsgList, new System.Drawing.Point(e.X, e.Y));
        }

        private void mItem1_Click(Object sender, System.EventArgs e)
        {
            FindHsgItemInDrawing();
        }

        /// <summary>
        /// Finds the open design for DesignId and sets a FindCostItemTool for the selected
        /// housing's FigureID as its controller.
        /// </summary>
        private void FindHsgItemInDrawing()
        {
            IHarnessDesign design = FindHelper.GetHarnessDesignInTabbedViewById(this.m_designs, this.m_tabbedView, this.DesignId);
            if (design == null)
                return;

            WiringSystem.Presentor.CreationTool.FindCostItemTool tool = new WiringSystem.Presentor.CreationTool.FindCostItemTool(design, selectedHsgItem.FigureID, null, false);
            design.Presentor.Controller = tool;
        }

        /// <summary>
        /// Uses the same CostCode-to-colour lookup as the wire grid.
        /// </summary>
        private void gridViewHsgList_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView View = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            string custCode = View.GetRowCellDisplayText(e.RowHandle, View.Columns["CostCode"]);
            foreach (KeyValuePair<string, int> pair in m_codeColorMap)
            {
                if (custCode.Equals(pair.Key))
                {
                    e.Appearance.BackColor = System.Drawing.Color.FromArgb(pair.Value);
                }
            }
        }

        #endregion
        #region 재료비 Method

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            YesNoBox yn = new YesNoBox("Export Excel", "재료비를 Excel파일로 저장하시겠습니까?", false);
            if (yn.ShowDialog() == DialogResult.No) return;

            SaveToExcel(this.gridControlMatCost, "재료비_" + DateTime.Now.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Styles material cost rows in order: red text when the unit price cell is empty or ERROR,
        /// gray for quantity columns, odd-row striping, then yellow for rows that hold a total
        /// label.
        /// </summary>
        private void bandedGridViewMatCost_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridView View = sender as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;

            if (e.RowHandle < 0) return;

            string amount = View.GetRowCellDisplayText(e.RowHandle, View.Columns["단가"]);
            if (string.IsNullOrEmpty(amount) || amount.Equals("ERROR"))
            {
                e.Appearance.ForeColor = System.Drawing.Color.Red;
            }

            foreach (DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column in View.Columns)
            {
                // This sets the appearance of whole columns whose caption matches, not of one
                // cell, and it is done again on every row event.
                if (column.Caption == "소요량") column.AppearanceCell.BackColor = System.Drawing.Color.LightGray;
            }

            if (e.RowHandle % 2 == 1)
            {
                e.Appearance.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            }

            // Total rows hold their label text in the unit price column, so the same cell is read
            // again and compared with the fixed labels. For example, row handle 3 holding "WIRE
            // TOTAL =" is first striped gray and then set to yellow, because the later assignment
            // wins.
            string claseee = View.GetRowCellDisplayText(e.RowHandle, View.Columns["단가"]);

            if (claseee == "[재료비 TOTAL]" ||
                claseee == "WIRE TOTAL =" ||
                claseee == "HSG TOTAL =" ||
                claseee == "TML TOTAL =" ||
                claseee == "SEAL TOTAL =" ||
                claseee == "기타 TOTAL =" ||
                claseee == "총      합 =")
            {
                e.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 150);
            }
        }

        /// <summary>
        /// Copies the material cost grid table, replaces its unit prices with real prices and opens
        /// the result in CostRealMatForm. The grid's DataSource must be a DataTable, and the grid's
        /// own data is not changed.
        /// </summary>
        private void RealMaterialCostDataTable_TEST()
        {
            List<string> talrimexCodeList = new List<string>();
            DataTable incomeDataTable = gridControlMatCost.DataSource as DataTable;
            DataTable copyTable = incomeDataTable.Copy();

            // 먼저 matcode가 없는 row 삭제하자..
            List<DataRow> deleteList = new List<DataRow>();
            // Rows are collected first and removed afterwards, because removing rows while
            // enumerating Rows throws.
            foreach (DataRow incomeRow in copyTable.Rows)
            {
                string matcode = incomeRow["MATCHCODE"].ToString();
                if (string.IsNullOrEmpty(matcode)) deleteList.Add(incomeRow);
            }
            foreach (DataRow deleteRow in deleteList)
            {
                copyTable.Rows.Remove(deleteRow);
            }

            // "단가" Column에 집어넣은 데이터 백업컬럼에 옮기고.
            // TalrimexCode, 실제단가 Column 추가
            copyTable.Columns.Add("인정단가");
            copyTable.Columns.Add("실제단가A");
            copyTable.Columns.Add("실제단가B");
            copyTable.Columns.Add("TalrimexCode");

            foreach (DataRow copyRow in copyTable.Rows)
            {
                string matcode = copyRow["MATCHCODE"].ToString();
                // Each remaining row gets a TalrimexCode derived from its MATCHCODE using the wire
                // and housing lists. The codes are also collected in row order for the RFC query.
                string talrimexCode = CostHelper.GetTalrimexCodeByQuarirenVenCode(matcode, m_wireList, m_hsgList);

                talrimexCodeList.Add(talrimexCode);
                copyRow["TalrimexCode"] = talrimexCode;
            }

            foreach (DataRow copyRow in copyTable.Rows)
            {
                // Keeps the original price in 인정단가 and clears the price, amount, note and quantity
                // cells for each option and sample part. These columns must already exist in the
                // copied table or the indexer throws.
                copyRow["인정단가"] = copyRow["단가"].ToString();
                copyRow["단가"] = "";

                foreach (string strOpt in m_optionList)
                {
                    copyRow["금액" + strOpt] = "";
                    copyRow["비고" + strOpt] = "";
                }
                foreach (PartList pn in _samplePnList)
                {
                    copyRow["소요량" + pn.PartNumber] = "";
                    copyRow["금액" + pn.PartNumber] = "";
                    copyRow["비고" + pn.PartNumber] = "";
                }


            }

            // One RFC table is fetched for all codes and turned into a price per TalrimexCode. The
            // same table is also converted for display in the form.
            IRfcTable outTable = GetRfcTable(talrimexCodeList);
            Dictionary<string, double> realMatDic = GetRealMatCost_TEST(outTable);


            foreach (DataRow copyRow in copyTable.Rows)
            {
                string talrimexCode = copyRow["TalrimexCode"].ToString();
                string matCode = copyRow["MATCHCODE"].ToString();

                // Materials that CostHelper treats as outside materials get their real price in
                // 실제단가B. Other rows get 실제단가A only when the RFC result has their code.
                if (CostHelper.isOutMaterialForRealCost(matCode))
                {
                    copyRow["실제단가B"] = CostHelper.GetRealCostOutMaterial(matCode).ToString();
                }
                else
                {
                    if (realMatDic.ContainsKey(talrimexCode))
                    {
                        copyRow["실제단가A"] = realMatDic[talrimexCode].ToString();
                    }
                }
            }
            DataTable tempOutPutTable = CostHelper.GetDataTableFromRFCTable(outTable);

            // For rows still without any real price, B is set to 97% of a positive 인정단가. For
            // example, 1.50 becomes 1.455; rows priced at zero or below stay blank.
            foreach (DataRow copyRow in copyTable.Rows)
            {
                string B = copyRow["실제단가B"].ToString();
                if (!string.IsNullOrEmpty(B)) continue;

                double p = CostHelper.ObjToDouble(copyRow["인정단가"].ToString());
                string A = copyRow["실제단가A"].ToString();

                if (p > 0 && string.IsNullOrEmpty(A))
                {
                    double pp = p * 0.97;
                    copyRow["실제단가B"] = pp.ToString();
                }
            }

            //단가에 A값. B값집어넣기..
            foreach (DataRow copyRow in copyTable.Rows)
            {
                string A = copyRow["실제단가A"].ToString();
                string B = copyRow["실제단가B"].ToString();
                // A takes precedence over B when filling the price column. Rows with neither keep
                // an empty price, which the row style shows in red.
                if (!string.IsNullOrEmpty(A))
                {
                    copyRow["단가"] = A;
                }
                else
                {
                    if (!string.IsNullOrEmpty(B))
                        copyRow["단가"] = B;
                }
            }
            // Per-row costs are built first and totals afterwards, and both work on the table
            // whose prices were just filled.
            CreateMatRowDataEachCost(ref copyTable);
            CreateMatRowDataTotalCost(ref copyTable);

            // The form header adds the USD, EUR and JPY values to HsgBomInfo.
            string hInfo = this.HsgBomInfo + "  (USD:" + this.USD.ToString() + " EUR:" + this.EUR.ToString() + " JPY:" + this.JPY.ToString() + ")";
            CostRealMatForm form = new CostRealMatForm(this._samplePnList, this.m_optionList, copyTable, tempOutPutTable, hInfo);
            form.Show();
        }
        #endregion
    }
}

/*
 * Searches part records in the DATAPORTAL domain, lists them one page at a time in a grid, shows
 * an image for the clicked row in an embedded shape panel, and sends checked rows back to the
 * library as updates. Init takes the application object from Data, and SetViewModel fills the
 * filter combos; picking a type resets the filters and loads that type's subtypes and
 * manufacturers. Search runs from the search button, the Return key, the paging buttons or Space
 * in the page box. It turns the filters into a condition dictionary, parses the returned
 * comma-separated lines into _portalLis, and binds that to the grid through BasisData. The
 * right-click menu runs transferItem_Click, which compares the checked rows with stored library
 * data, raises revisions and calls MainFormEvent.UpdateDatas for the rows that differ.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
// using CircuitDesignMain.Gui.Editor.Library.Event; (no file declares this namespace)
// using CircuitDesignMain.Gui.Editor.Library.UC.Parttype; (no file declares this namespace)
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Mvc;
using CommPackage;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
namespace CircuitDesignMain.Gui.Editor.Library.UC.CommunalUC
{
    public partial class ucRecentPartdata : BaseControl
    {
        /// <summary>
        /// Both stay null until Init receives Data; nearly every later method reads _loc or _app,
        /// so Init must run first.
        /// </summary>
        ProjectSystem.AboveApp _app = null;
        Localization.MenuLocalizer _loc = null;

        /// <summary>
        /// Rebuilt by every SetInitialData call and docked into shapePanel; CanShowImage returns
        /// false while it is null.
        /// </summary>
        ucShapedata shapeUI = null;

        RepositoryItemCheckEdit Rice = null;

        /// <summary>
        /// Results of the latest search, keyed by record Id. It is null until the first search, so
        /// BasisData returns null until then. Empty gives it a fresh dictionary on every search, so
        /// pages never add up.
        /// </summary>
        Dictionary<string, LibraryInfo> _portalLis = null;
        /// <summary>
        /// Focused row handle at the last KeyUp, starting at -1; it lets arrow keys at the grid's
        /// edges skip reloading the image.
        /// </summary>
        int _prevRowHandle = -1;
        /// <summary>
        /// Created in Init and reused as the grid's data source on every search, so Search needs
        /// Init to have run.
        /// </summary>
        BindingSource binding = null;

        List<string> _manufacturers = null;
        /// <summary>
        /// Current page number kept as text, because it is sent unchanged as the "Page" condition;
        /// it starts at "1".
        /// </summary>
        string _page = null;

        public ucRecentPartdata()
        {
            InitializeComponent();

            _manufacturers = new List<string>();
            _page = "1";
        }
        /// <summary>
        /// Return anywhere in the control starts a new search from page 1, just like
        /// btnSearch_Click. The search button's Enabled flag guards against a second search
        /// starting while one is running. The key is still passed on to the base class afterwards.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                if (!btnSearch.Enabled)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }

                btnSearch.Enabled = false;

                _page = "1";
                te_page.Text = _page;
                Search();

                // Pending messages are handled while the button is still disabled, so Return
                // presses or clicks queued during the search hit the disabled guard and start
                // nothing.
                Application.DoEvents();

                btnSearch.Enabled = true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        #region "Override"
        public override void Init()
        {
            // With no Data the control stays uninitialised, and later calls that use _loc or _app
            // would fail.
            if (Data == null) return;

            _app = Data as ProjectSystem.AboveApp;
            _loc = _app.Localizer;

            binding = new BindingSource();
            Rice = new RepositoryItemCheckEdit();
            _prevRowHandle = -1;
        }
        public override void SetViewModel()
        {
            base.SetViewModel();
            // The combos are filled only after the base view model is set.
            SetInitialData();
        }
        #endregion

        #region "Set"
        private void SetInitialData()
        {
            // The old shape view is removed first, so repeated calls leave only one preview
            // control in the panel.
            shapePanel.Controls.Clear();
            shapeUI = new ucShapedata(_app);
            shapePanel.Controls.Add(shapeUI);
            shapeUI.Dock = DockStyle.Fill;

            // Four fixed part types; the chosen text goes both to the subtype/manufacturer lookup
            // and to the "Type" search condition.
            cb_Type.Properties.Items.Clear();
            cb_Type.Properties.Items.Add("Housing");
            cb_Type.Properties.Items.Add("Wire");
            cb_Type.Properties.Items.Add("Cable");
            cb_Type.Properties.Items.Add("ETC");
            cb_Type.SelectedIndexChanged += cb_Type_SelectedIndexChanged;
            // No type is selected at start, so the dependent combos stay empty until the user
            // picks one.
            cb_Type.SelectedIndex = -1;

            cb_Keyword.Properties.Items.Clear();
            // Index 0, the all-items mode, is the default keyword mode; Search maps these two
            // entries to the "AllItem" and "PartName" conditions.
            cb_Keyword.Properties.Items.Add(CircuitDesignPackage.Data.LibraryCol.AllItem);
            cb_Keyword.Properties.Items.Add(CircuitDesignPackage.Data.LibraryCol.PartName);
            cb_Keyword.SelectedIndex = 0;
        }
        private void SetComboboxRelatedParttype()
        {
            // Returns when no type is chosen, so the subtype and manufacturer lists keep their
            // current items.
            if (string.IsNullOrEmpty(cb_Type.Text)) return;

            cb_Manufacturer.Properties.Items.Clear();
            cb_Subtype.Properties.Items.Clear();

            // The lookup returns lists keyed "SubType" and "Manufacturer"; a key that is missing
            // leaves its combo with no items at all.
            Dictionary<string, List<string>> res = CircuitDesignPresentor.Helper.Library.DBCommand.GetDataRelatedtotheParttypeBySpecialTag(cb_Type.Text);
            if (res.ContainsKey("SubType"))
            {
                // The leading empty entry lets the user clear the filter, since Search sends the
                // combo text and an empty text means no subtype.
                cb_Subtype.Properties.Items.Add(string.Empty);
                List<string> types = res["SubType"];
                if (types.Count != 0)
                {
                    foreach (string type in types) cb_Subtype.Properties.Items.Add(type);
                    cb_Subtype.SelectedIndex = -1;
                }
            }
            if (res.ContainsKey("Manufacturer"))
            {
                // The empty entry is added whenever the key exists, even with an empty list. The
                // combo therefore has one item, and cb_Type_SelectedIndexChanged enables it.
                cb_Manufacturer.Properties.Items.Add(string.Empty);
                _manufacturers = res["Manufacturer"];
                if (_manufacturers.Count != 0)
                {
                    foreach (string manu in _manufacturers) cb_Manufacturer.Properties.Items.Add(manu);
                    cb_Manufacturer.SelectedIndex = -1;
                }
            }
        }
        /// <summary>
        /// Builds the grid's table from _portalLis, with an Id column plus the CommonCol columns in
        /// display order.
        /// </summary>
        private DataTable BasisData()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Id");
            dt.Columns.Add(CommonCol.Selection);
            dt.Columns.Add(CommonCol.PartNo);
            dt.Columns.Add(CommonCol.SerialNo);
            dt.Columns.Add(CommonCol.Manufacturer);
            dt.Columns.Add(CommonCol.Cost);
            dt.Columns.Add(CommonCol.Description);
            dt.Columns.Add(CommonCol.Cavity);
            dt.Columns.Add(CommonCol.ETC);
            dt.Columns.Add(CommonCol.Discontinue);
            dt.Columns.Add(CommonCol.Type);

            // Column types are set after the columns are added, while the table is still empty, so
            // the Boolean, Double and Int32 values below go in typed.
            dt.Columns[CommonCol.Discontinue].DataType = System.Type.GetType("System.Boolean");
            dt.Columns[CommonCol.Selection].DataType = System.Type.GetType("System.Boolean");

            dt.Columns[CommonCol.Cost].DataType = System.Type.GetType("System.Double");
            dt.Columns[CommonCol.Cavity].DataType = System.Type.GetType("System.Int32");
            


            // Before any search there are no results, so this returns null rather than an empty
            // table.
            if (_portalLis == null) return null;

            foreach (string key in _portalLis.Keys)
            {
                LibraryInfo info = _portalLis[key];
                // Entries without base or extra data give no row. Rows follow the dictionary's key
                // order, and each starts unchecked.
                if (info == null) continue;
                if (info.LibBase == null) continue;
                if (info.EtcData == null) continue;

                DataRow row = dt.NewRow();
                row["Id"] = info.LibBase.Id;
                row[CommonCol.Selection] = false;
                row[CommonCol.PartNo] = info.LibBase.PARTNo;
                row[CommonCol.SerialNo] = info.LibBase.SerialNo;
                row[CommonCol.Manufacturer] = info.LibBase.Manufacturer;
                row[CommonCol.Cavity] = info.EtcData.CavityNum;
                row[CommonCol.Description] = info.LibBase.Description;
                row[CommonCol.Cost] = info.LibBase.Cost;
                row[CommonCol.ETC] = info.LibBase.ETC;
                row[CommonCol.Discontinue] = info.LibBase.Obsolete;
                row[CommonCol.Type] = info.LibBase.Type;

                dt.Rows.Add(row);
            }

            return dt;
        }
        #endregion "Set"

        #region "Image"
        /// <summary>
        /// The ETC column holds the image path, which Search fills from the seventh field of each
        /// result line. This returns false, and blanks the picture, for a negative handle, a null
        /// or empty value, or "-". It returns false without touching the picture when there is no
        /// shape view.
        /// </summary>
        private bool CanShowImage(int rowHandle)
        {
            if (shapeUI == null) return false;

            if (rowHandle < 0)
            {
                shapeUI.ImagePicture.Image = null;
                return false;
            }

            object obj = gvbasisData.GetRowCellValue(rowHandle, gvbasisData.Columns[CircuitDesignPackage.Data.CommonCol.ETC]);
            if (obj == null)
            {
                shapeUI.ImagePicture.Image = null;
                return false;
            }
            if (string.IsNullOrEmpty(obj.ToString()))
            {
                shapeUI.ImagePicture.Image = null;
                return false;
            }
            else if (obj.ToString() == '-'.ToString())
            {
                shapeUI.ImagePicture.Image = null;
                return false;
            }

            return true;
        }
        private void ImageData(int rowHandle)
        {
            if (!CanShowImage(rowHandle)) return;

            // This reads the same ETC cell that CanShowImage has just checked, so the value here
            // is a non-empty path that is not "-".
            string localImagePath = gvbasisData.GetRowCellValue(rowHandle, gvbasisData.Columns[CircuitDesignPackage.Data.CommonCol.ETC]).ToString();

            shapeUI.SetImageTrackBar(localImagePath);
        }
        #endregion "Image"

        #region "Search"
        private bool ValidSearchCondition()
        {
            return true;
        }
        /// <summary>
        /// Clears the grid, its columns, any validation errors and the preview image, and resets
        /// the result dictionary before a new query fills it.
        /// </summary>
        private void Empty()
        {
            gcbasisData.DataSource = null;
            gvbasisData.Columns.Clear();

            errorProvider.ClearErrors();
            
            if (shapeUI != null) shapeUI.ImagePicture.Image = null;

            _portalLis = new Dictionary<string, LibraryInfo>();
        }
        #endregion “Search”

        #region "Clear"
        /// <summary>
        /// Resets every filter except the type. The manufacturer and subtype combos are disabled
        /// until SetComboboxRelatedParttype refills them, and status index 1 selects the second
        /// radio item. It expects shapeUI to have been created by SetInitialData.
        /// </summary>
        private void InitRelationUI()
        {
            shapeUI.ImagePicture.Image = null;

            cb_Keyword.SelectedIndex = 0;
            te_Keyword.Text = string.Empty;

            cb_Manufacturer.SelectedIndex = -1;
            cb_Manufacturer.Text = string.Empty;
            cb_Manufacturer.Enabled = false;

            cb_Subtype.SelectedIndex = -1;
            cb_Subtype.Text = string.Empty;
            cb_Subtype.Enabled = false;

            statusRadioGroup.SelectedIndex = 1;
            gvbasisData.Columns.Clear();
            gcbasisData.DataSource = null;
        }
        #endregion "Clear“

        #region "Search"
        /// <summary>
        /// Called for every page change as well as for new searches; each call clears the grid and
        /// replaces all results.
        /// </summary>
        private void Search()
        {
            if (!ValidSearchCondition()) return;

            Empty();
            


            Dictionary<string, List<string>> condition = new Dictionary<string, List<string>>();
            // Each condition value is a one-element list. The domain is fixed, and the type,
            // subtype and manufacturer are sent as text, empty when not chosen.
            condition.Add("Domain", new List<string>() { "DATAPORTAL" });
            condition.Add("Type", new List<string>() { cb_Type.Text });
            condition.Add("SubType", new List<string>() { cb_Subtype.Text });
            condition.Add("Manufacturer", new List<string>() { cb_Manufacturer.Text });

            // The keyword goes under the key of the chosen mode; if the combo text matches neither
            // mode, no keyword condition is sent.
            if (cb_Keyword.Text == CircuitDesignPackage.Data.LibraryCol.AllItem)
            {
                condition.Add("AllItem", new List<string>() { te_Keyword.Text });
            }
            else if (cb_Keyword.Text == CircuitDesignPackage.Data.LibraryCol.PartName)
            {
                condition.Add("PartName", new List<string>() { te_Keyword.Text });
            }

            // The status sent is the Value of the selected radio item, not its caption.
            condition.Add("Status", new List<string>() { statusRadioGroup.Properties.Items[statusRadioGroup.SelectedIndex].Value.ToString() });
            condition.Add("Page", new List<string>() { _page });

            // Any open splash form is closed first, so only one progress form is shown at a time.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription(_loc.GetCaption(LocalizationPackage.MenuStrings.SEARCHING));

            List<string> resData = DBCommand.GetLibraryDataBySpecialTag(condition, "FindLibraryDataUsingWorklog");
            // With no results the grid stays empty from Empty(), and totalLabel and the Next
            // button keep their previous state.
            if (resData == null || resData.Count == 0)
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                return;
            }

            // The last line of the result is taken as the total page count. Next is disabled when
            // it equals the current page as a string: with total "3" and page "3", Next turns off.
            totalLabel.Text = resData.Last();

            btnNext.Enabled = true;
            if (totalLabel.Text == _page) btnNext.Enabled = false;

            
            bool res = false;
            double value = 0; int num = 0;
            
            // Each line must split into exactly ten fields, in this order: id, part no, serial no,
            // manufacturer, cost, description, image path, obsolete flag, type and cavity count.
            // Other lines are skipped, including the total line when it has no commas.
            foreach (string data in resData)
            {
                string[] split = data.Split(',');
                if (split.Length != 10) continue;

                string id = split[0];
                string pn = split[1];
                string sn = split[2];
                string mf = split[3];
                string cp = split[4];
                string desc = split[5];
                string p = split[6];
                string obsolete = split[7];
                string fc = split[8];
                string cn = split[9];

                if (string.IsNullOrEmpty(pn) && string.IsNullOrEmpty(sn)) // both part no. and serial no. are empty
                {
                    continue;
                }

                // Records with no type are skipped as well.
                if (string.IsNullOrEmpty(fc))
                {
                    continue;
                }

                // A repeated id reuses its entry, so a later line overwrites the earlier one's
                // fields.
                if (!_portalLis.ContainsKey(id)) _portalLis.Add(id, new LibraryInfo());
                _portalLis[id].LibBase.Id = id;
                _portalLis[id].LibBase.PARTNo = pn;
                _portalLis[id].LibBase.SerialNo = sn;
                _portalLis[id].LibBase.Manufacturer = mf;
                _portalLis[id].LibBase.Description = desc;
                _portalLis[id].LibBase.ETC = p;
                _portalLis[id].LibBase.Type = fc;
                // A value that does not parse leaves its property unchanged: cost "12.5" sets
                // 12.5, while "abc" leaves Cost as it was. The double parse uses the current
                // culture.
                if (int.TryParse(cn, out num)) _portalLis[id].EtcData.CavityNum = num;
                if (double.TryParse(cp, out value)) _portalLis[id].LibBase.Cost = value;
                if (bool.TryParse(obsolete, out res)) _portalLis[id].LibBase.Obsolete = res;
            }
            

            binding.DataSource = BasisData();
            gcbasisData.DataSource = binding;

            // Type is taken out of the LibraryManager's visible-column set before the attributes
            // are applied, so the grid hides that column.
            _app.LibraryManager.Attr.Visible.Remove(CommonCol.Type);

            GridStyleHelper.ColumnAttribute(gcbasisData, gvbasisData, _app.LibraryManager.Attr.Visible, _app.LibraryManager.Attr.Alignment, _app.LibraryManager.Attr.Caption, _app.LibraryManager.Attr.Editable, _app.LibraryManager.Attr.Width);

            // Unsubscribing before subscribing keeps exactly one handler per event, however many
            // searches have run.
            gvbasisData.KeyUp -= gvbasisData_KeyUp;
            gvbasisData.MouseUp -= gvbasisData_MouseUp;
            gvbasisData.CustomColumnDisplayText -= gvbasisData_CustomColumnDisplayText;
            gvbasisData.KeyUp += gvbasisData_KeyUp;
            gvbasisData.MouseUp += gvbasisData_MouseUp;
            gvbasisData.CustomColumnDisplayText += gvbasisData_CustomColumnDisplayText;

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// For a single row the focus is moved to -1 and back, so the focused row really changes
        /// even when that row already had focus.
        /// </summary>
        private void UpdateSelectionWhenSingle(List<int> rows)
        {
            if (rows == null) return;
            if (rows.Count == 0) return;

            if (rows.Count == 1)
            {
                gvbasisData.FocusedRowHandle = -1;
                gvbasisData.FocusedRowHandle = rows.First();
            }
        }
        /// <summary>
        /// Unchecks the Selection cell of each given row, skipping handles the view does not hold.
        /// </summary>
        private void ClearSelection(List<int> indexs)
        {
            foreach (int index in indexs)
            {
                if (!gvbasisData.IsValidRowHandle(index)) continue;

                gvbasisData.SetRowCellValue(index, CommonCol.Selection, false);
            }
        }
        
        #endregion "Search"

        private void cb_Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the type clears any errors and shows a progress form captioned with the
            // type name while the dependent lists reload.
            errorProvider.ClearErrors();

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            string message = "[" + cb_Type.Text + "] " + _loc.GetCaption(LocalizationPackage.MenuStrings.PLS_SELECT_USERS);
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            if (SplashScreenManager.Default != null) SplashScreenManager.Default.SetWaitFormDescription(message);

            InitRelationUI();
            // The filters are reset before the lookup, so the new lists start from a disabled,
            // empty state.
            SetComboboxRelatedParttype();

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();

            // Each combo is enabled only if the lookup gave it at least one item.
            if (cb_Manufacturer.Properties.Items.Count != 0) cb_Manufacturer.Enabled = true;
            if (cb_Subtype.Properties.Items.Count != 0) cb_Subtype.Enabled = true;
        }

        #region "GridView Events"

        private void gvbasisData_KeyUp(object sender, KeyEventArgs e)
        {
            // An arrow key pressed at the first or last row does not move focus, so the image is
            // not reloaded. With 5 rows, Down at row 4 returns here; _prevRowHandle <= 0 also
            // covers the starting value -1.
            if (e.KeyCode == Keys.Up && _prevRowHandle <= 0) return;
            if (e.KeyCode == Keys.Down && _prevRowHandle == gvbasisData.RowCount - 1) return;

            _prevRowHandle = gvbasisData.FocusedRowHandle;
            ImageData(gvbasisData.FocusedRowHandle);
        }

        private void gvbasisData_MouseUp(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gvbasisData.CalcHitInfo(e.X, e.Y);

            // Only clicks on a data cell change the preview; clicks on headers or empty space are
            // ignored.
            if (!info.InRowCell) return;

            ImageData(info.RowHandle);
        }
        private void gvbasisData_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Cost cells are shown through the currency helper with 2 decimal places; null values
            // keep the default text.
            if (e.Column.FieldName == CircuitDesignPackage.Data.CommonCol.Cost)
            {
                if (e.Value == null) return;

                e.DisplayText = CircuitDesignPresentor.Helper.GridStyleHelper.CurrencyFormat(e.Value.ToString(), 2);
            }
        }
        #endregion "GridView Events"

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // This returns early if the sender is already disabled, and the search runs from page
            // 1 with the same re-entry guard as the Return key path.
            if (!(sender as Control).Enabled) return;
            btnSearch.Enabled = false;

            _page = "1";
            te_page.Text = _page;
            Search();

            Application.DoEvents();

            btnSearch.Enabled = true;
        }

        #region "Right-Click Menu"

        private void gvbasisData_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;

            // The menu is cleared on every mouse down, so a strip from an earlier right-click
            // never opens outside a cell.
            view.GridControl.ContextMenuStrip = null;

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(e.Location);
            if (info == null) return;
            if (!info.InRowCell) return;

            if (e.Button == MouseButtons.Right)
            {
                // The clicked cell is selected before the menu opens, so the menu applies to the
                // cell the user pointed at.
                view.SelectCell(info.RowHandle, info.Column);

                ContextMenuStrip strip = new ContextMenuStrip();
                ToolStripMenuItem selectItem = new ToolStripMenuItem();
                ToolStripMenuItem unselectItem = new ToolStripMenuItem();
                ToolStripMenuItem transferItem = new ToolStripMenuItem();

                transferItem.Text = _loc.GetCaption(LocalizationPackage.MenuStrings.LIBRARY_UPDATE); // Library 갱신한다
                transferItem.Click += new EventHandler(transferItem_Click);
                // Index 2 of the image collection is the image added under the "insert_16x16.png"
                // key.
                transferItem.Image = menuImgColl.Images[2];

                strip.Items.AddRange(new ToolStripItem[] { transferItem });
                view.GridControl.ContextMenuStrip = strip;

                System.Drawing.Point origpoint = new System.Drawing.Point(0, 0);
                System.Drawing.Point point = Control.MousePosition;
                // MousePosition is in screen coordinates and is converted to grid-client
                // coordinates for Show.
                origpoint = view.GridControl.PointToClient(point);

                strip.Show(view.GridControl, origpoint);
            }
        }
        private void selectItem_Click(object sender, EventArgs e)
        {
            int[] rows = gvbasisData.GetSelectedRows();

            foreach (int index in rows)
            {
                if (!gvbasisData.IsValidRowHandle(index)) continue;

                // True is written to the column whose field name is the localized SELECT caption,
                // for every selected valid row.
                gvbasisData.SetRowCellValue(index, _loc.GetCaption(LocalizationPackage.MenuStrings.SELECT), true);
            }

            if (rows != null) UpdateSelectionWhenSingle(rows.ToList());
        }
        private void unselectItem_Click(object sender, EventArgs e)
        {
            int[] rows = gvbasisData.GetSelectedRows();
            ClearSelection(rows.ToList());

            if (rows != null) UpdateSelectionWhenSingle(rows.ToList());
        }
        private void transferItem_Click(object sender, EventArgs e)
        {
            // Returns if the grid has no Selection column, as before any search has bound data.
            int index = gvbasisData.Columns.IndexOf(gvbasisData.Columns[CommonCol.Selection]);
            if (index == -1) return;

            List<int> resRows = new List<int>();
            List<string> ids = new List<string>();

            // Collects the handles and Ids of checked rows that have a non-empty Id.
            for (int i = 0; i < gvbasisData.RowCount; i++)
            {
                object obj = gvbasisData.GetRowCellValue(i, CommonCol.Selection);
                if (obj == null) continue;

                if (!Convert.ToBoolean(obj)) continue;

                object id = gvbasisData.GetRowCellValue(i, "Id");
                if (id == null) continue;

                string identity = id.ToString();
                if (string.IsNullOrEmpty(identity)) continue;

                resRows.Add(i);
                ids.Add(identity);
            }

            List<LibraryInfo> refreshedPortal = new List<LibraryInfo>();
            // The stored library records for those Ids are fetched from the DataApp.
            Dictionary<string, LibraryInfo> libInfos = DBCommand.GetLibraryInfosThatWantToBringByIds(ids, Apps.DataApp, true, true, true, true, false);
            
            int currentMaxRev = 0;
            bool same = false;
            foreach (string id in ids)
            {
                if (!_portalLis.ContainsKey(id)) continue; // it means that the item has already been removed for itself.
                

                LibraryInfo portalItem = _portalLis[id];
                if (portalItem == null) continue;

                // SubType is set from the type, "Plug" for Housing and empty otherwise, before the
                // comparison, so the stored and portal records compare with the same SubType rule.
                if (portalItem.LibBase.Type == "Housing") portalItem.LibBase.SubType = "Plug";
                else portalItem.LibBase.SubType = string.Empty;

                if (libInfos.ContainsKey(id))
                {
                    LibraryInfo dataportalItem = libInfos[id];
                    // When the base, physical, electrical and extra data all match the stored
                    // record, nothing is sent for that id; `same` records that at least one such
                    // match occurred.
                    if (dataportalItem.LibBase.Equal(portalItem.LibBase) && dataportalItem.PhysicalData.Equal(portalItem.PhysicalData) && dataportalItem.ElectricalData.Equal(portalItem.ElectricalData) && dataportalItem.EtcData.Equal(portalItem.EtcData))
                    {
                        same = true; // 모든 컬럼이 동일한 경우, Library Sevice 소속 Server DB에 Add하는 처리를 하지않고 Pass한다.                        
                        continue;
                    }

                    string dataportalRev = dataportalItem.LibBase.Rev;
                    // The stored revision plus one becomes the new revision: "4" becomes "5". A
                    // stored revision that is not an integer leaves the portal item's revision
                    // unchanged.
                    bool success = Int32.TryParse(dataportalRev, out currentMaxRev);

                    if (success)
                    {
                        portalItem.LibBase.Rev = (currentMaxRev+1).ToString();
                    }
                }

                // Ids with no stored record are also added, with their revision unchanged.
                refreshedPortal.Add(portalItem);
            }

            if (refreshedPortal == null)
            {
                XtraMessageBox.Show(_loc.GetCaption(LocalizationPackage.MenuStrings.SELECTED_ITEM_NOT_EXISTS));
            }
            else if (refreshedPortal.Count == 0)
            {
                // Nothing changed: if some checked rows matched their stored records, the user is
                // told there is nothing to transfer and the rows are unchecked; otherwise none of
                // the checked items could be used.
                if (same)
                {
                    XtraMessageBox.Show(_loc.GetCaption(LocalizationPackage.MenuStrings.NO_DATA_TRANSFER));
                    ClearSelection(resRows);
                }
                else
                {
                    XtraMessageBox.Show(_loc.GetCaption(LocalizationPackage.MenuStrings.SELECTED_ITEM_NOT_EXISTS));
                }
            }
            else
            {
                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlSaving), true, true);

                // Only the changed items are sent; on success every collected row is unchecked,
                // including any that matched.
                bool success = global::Gui.Library.Event.MainFormEvent.UpdateDatas(refreshedPortal);

                if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();

                if (!success)
                {
                    XtraMessageBox.Show(_app.Localizer.GetCaption(LocalizationPackage.MenuStrings.DB_ERROR));
                }
                else
                {
                    XtraMessageBox.Show(_loc.GetCaption(LocalizationPackage.MenuStrings.WORK_IS_DONE));
                    ClearSelection(resRows);
                }
            }            
        }
        #endregion "Right-Click Menu"

        private void btnNext_Click(object sender, EventArgs e)
        {
            int preNum = 0;
            // A page text that does not parse counts as 0, so the next page becomes 1.
            int.TryParse(_page, out preNum);

            _page = (preNum + 1).ToString();
            te_page.Text = _page;

            btnPrev.Enabled = true;

            // Next turns off on reaching the total page count; Search then sets it again from the
            // fresh total.
            if (_page == totalLabel.Text) btnNext.Enabled = false;
            else btnNext.Enabled = true;

            Search();
        }
        private void btnPrev_Click(object sender, EventArgs e)
        {
            int preNum = 0;
            int.TryParse(_page, out preNum);

            // At page 1 or lower there is nothing earlier: Prev is disabled and no search runs.
            if (preNum <= 1)
            {
                btnPrev.Enabled = false;
                return;
            }

            _page = (preNum - 1).ToString();
            te_page.Text = _page;

            // Going from page "2" to "1" disables Prev.
            if (_page == "1") btnPrev.Enabled = false;
            else btnPrev.Enabled = true;

            Search();
        }

        private void te_page_KeyDown(object sender, KeyEventArgs e)
        {
            // Return is caught by ProcessCmdKey, which restarts at page 1, so Space is the key
            // that jumps to the typed page. The text is used unchanged as _page, and the Prev and
            // Next buttons are not updated here.
            if (e.KeyData == Keys.Space)
            {
                _page = te_page.Text;
                Search();
            }
        }

    }
}

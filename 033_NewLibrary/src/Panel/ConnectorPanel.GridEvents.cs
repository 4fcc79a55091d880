/*
 * Handles the DevExpress grid events of the connector editing panel. That panel has a two-column
 * Property/Value grid for the connector itself, a cavity list, and terminal and seal lists for
 * each cavity. Whenever a rule depends on other rows, the Property/Value table is read back into a
 * dictionary by GetGridViewMap. Examples are locking Gender once Pair has a value, and filtering
 * pair candidates by gender and cavity count. Double-clicking a candidate in the Pair popup writes
 * it back into the grid and fills _pairConnector, and most edits raise _saveChk. Moving focus in
 * the cavity list first stores the terminal and seal ids of the cavity being left into
 * _currentCavity.CavityDetails, then loads the newly focused cavity's documents into fresh lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
// using static NewLibrary.Panel.PanelBase; (no file declares this class; its combo filler is InitComboBox of ConnectorPanel.ComboAndRowTypes.cs)
using System;

using DevExpress.XtraEditors;
using System.Drawing;
// using NetData; (no file declares this namespace)
using NetDataPkg;
using NetDataPkg.NewLibData;
using DevExpress.Utils;
using CircuitDesignPresentor.Helper;
using MongoDB.Driver;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Network;

// using static MongoAccess.MongoDataAccess; (no file declares this class)
using NewLibrary.Panel.SubPanel;
using System.Data;
using DevExpress.XtraEditors.Repository;
using LocalizationPackage;
using ProjectSystem;

namespace NewLibrary.Panel
{
    public partial class ConnectorPanel : UserControl
    {
        #region GridView Event

        /// <summary>
        /// Runs when a candidate in the Pair popup is double-clicked. The pick is written into the
        /// main grid and recorded as a pending pair change in _pairConnector. The row "UnPair" is
        /// treated as a request to clear the pair rather than as a real part.
        /// </summary>
        private void Gv_pair_DoubleClick(object sender, EventArgs e)
        {
            var view = sender as GridView;
            var mauseEventArgs = e as DXMouseEventArgs;
            GridHitInfo info = view.CalcHitInfo(mauseEventArgs.Location);
            // The focused row, not the hit-test result, decides the pick, so a double-click
            // anywhere in the popup grid uses whatever row currently has focus.
            var selectedRow = view.GetFocusedRow() as LibConnPairDataGrid;
            if (selectedRow == null) return;

            var selectedRowView = gv_maininfo.GetFocusedRow() as DataRowView;
            if (selectedRowView == null) return;

            // A real pair forces this connector to the opposite gender. If the candidate is
            // "Male", the Gender cell becomes "Female"; any other candidate gender, including
            // "Female" or empty, makes it "Male".
            if (selectedRow.PartNumber != "UnPair")
            {
                int changingRow = gv_maininfo.LocateByValue("Property", "Gender");
                gv_maininfo.SetRowCellValue(changingRow, "Value", selectedRow.Gender == "Male" ? "Female" : "Male");
            }
            else
            {
                // This clears the PartNumber on the popup's row object itself, so the empty string
                // is what gets written to the cell and to RecConnPartNum below.
                selectedRow.PartNumber = "";
            }
           
            // Writes into the focused main-grid row, which is the Pair row while its popup is
            // open; an empty value leaves the connector unpaired.
            gv_maininfo.SetRowCellValue(gv_maininfo.FocusedRowHandle, "Value", selectedRow.PartNumber);

            // A new PairConnector replaces any earlier one, so only the last pick made before
            // saving is kept. PrevPairConnId keeps the old pair id for the save step.
            _pairConnector = new PairConnector();
            _pairConnector.RecConnPartNum = selectedRow.PartNumber;
            _pairConnector.RecConnId = selectedRow.Id;
            _pairConnector.ReqConnId = _currentConnector.Id;
            _pairConnector.PrevPairConnId = _currentConnector.Pair;
            // When unpairing, the requesting connector id is also cleared, so an empty
            // RecConnPartNum always comes with an empty ReqConnId.
            if (_pairConnector.RecConnPartNum == "") _pairConnector.ReqConnId = "";
            _pairConnector.IsPairChanged = true;

            _saveChk = true;
        }

        /// <summary>
        /// Blocks editing of the rows that must not be changed by hand. Type and NumberOfCavities
        /// are always locked, and Gender is locked whenever Pair holds a value, because the pairing
        /// dictates the gender.
        /// </summary>
        private void Gv_maininfo_ShowingEditor(object sender, CancelEventArgs e)
        {
            string gridView_property = gv_maininfo.GetRowCellValue(gv_maininfo.FocusedRowHandle, "Property").ToString();

            DataTable dataTable = gc_maininfo.DataSource as DataTable;
            Dictionary<string, string> map = GetGridViewMap(dataTable);

            // The indexer expects the table to contain a Pair row; Gv_maininfo_FocusedChanged
            // reads the same value through ContainsKey instead.
            string pairValue = map["Pair"];
            
            if (gridView_property.Equals("Type") ||
                gridView_property.Equals("NumberOfCavities") ||
                (gridView_property.Equals("Gender") && !string.IsNullOrEmpty(pairValue))
                )
            {
                e.Cancel = true;
                return;
            }

        }

        /// <summary>
        /// Makes Enter walk down the property rows instead of leaving the cell. From the last data
        /// row it wraps to the first.
        /// </summary>
        private void Gv_maininfo_KeyDown(object sender, KeyEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.KeyCode == Keys.Return)
            {
                if (view.FocusedRowHandle == view.DataRowCount - 1) view.MoveFirst();
                else view.MoveNext();
                // Marking the key handled stops the grid from also applying its own Enter
                // behaviour after the move.
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {

            }
        }
        /// <summary>
        /// Refreshes the view so that cells depending on the committed value are shown again.
        /// </summary>
        private void Gv_maininfo_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            gv_maininfo.RefreshData();
        }
        /// <summary>
        /// Copies the value into the second column of the focused DataRow while it is still
        /// changing, before the editor commits. This lets GetGridViewMap and the editor rules see
        /// the new value at once, and it marks the panel as needing a save.
        /// </summary>
        private void Gv_maininfo_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            ColumnView currentView = (ColumnView)gc_maininfo.FocusedView;
            DataRowView dataRowView = currentView.GetFocusedRow() as DataRowView;
            if (dataRowView == null) return;
            dataRowView.Row[1] = e.Value;
            _saveChk = true;
        }

        /// <summary>
        /// Tints the focused cell to match the editing rules. A Property-column cell gets a
        /// near-white grey, a locked row (same test as Gv_maininfo_ShowingEditor) gets LightGray,
        /// and anything else returns to the default appearance.
        /// </summary>
        private void Gv_maininfo_FocusedChanged(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null || gc_maininfo.DataSource == null) return;
            
            object value = view.GetRowCellValue(view.FocusedRowHandle, "Property");
            if (value == null) return;

            var test2 = view.FocusedColumn;

            string gridView_property = value?.ToString();
            if (gridView_property == null) return;

            DataTable dataTable = gc_maininfo.DataSource as DataTable;
            Dictionary<string, string> map = GetGridViewMap(dataTable);

            //GridView Data by Type
            string propertypairValue = map.ContainsKey("Pair") ? map["Pair"] : null;

            if (test2?.FieldName == "Property")
            {
                view.Appearance.FocusedCell.BackColor = Color.FromArgb(245, 245, 245);
            }
            else if (gridView_property.Equals("Type") ||
                     gridView_property.Equals("NumberOfCavities") ||
                     (gridView_property.Equals("Gender") && !string.IsNullOrEmpty(propertypairValue)))
            {
                view.Appearance.FocusedCell.BackColor = Color.LightGray;
            }
            else
            {
                // Reset is needed because the appearance object is shared by every focused cell.
                // Without it, the last tint would stay on editable rows.
                view.Appearance.FocusedCell.Reset();
            }
        }

        /// <summary>
        /// The Pair popup and its repository item that are currently registered with gc_maininfo.
        /// They are kept so the live editor can be reused during an edit, and so both can be
        /// disposed before a replacement is built.
        /// </summary>
        private PopupContainerControl _pairPop;
        private RepositoryItemPopupContainerEdit _pairRep;

        /// <summary>
        /// Chooses the editor for each Value cell from the Property name in the row's first column.
        /// Fixed lists are used for Gender, SubType and Status, the sorted manufacturer names for
        /// Manufacturer, and a popup of pair candidates for Pair. Other rows keep the column's
        /// default editor.
        /// </summary>
        private void Gv_maininfo_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e) // 20.02.07 Revise
        {
            if (e.Column.FieldName != "Value") return;
            var rowData = gv_maininfo.GetDataRow(e.RowHandle);
            if (rowData == null) return;
            string property = rowData[0].ToString();

            // A new combo item is created on every call, including for rows that end up with no
            // combo.
            RepositoryItemComboBox cb = new RepositoryItemComboBox();
            if (property == "Gender")
            {
                InitComboBox(cb, new List<string> { "Male", "Female" });
                e.RepositoryItem = cb;
            }
            else if (property == "SubType")
            {
                InitComboBox(cb, new List<string> { "General", "Multi", "Earth"});
                e.RepositoryItem = cb;
            }
            else if (property == "Status")
            {
                InitComboBox(cb, new List<string> { "Live", "Obsolete" });
                e.RepositoryItem = cb;
            }
            else if (property == "Manufacturer")
            {
                // Manufacturer names come from _mfrMap values and are sorted alphabetically, so
                // the list order does not depend on the map's order.
                InitComboBox(cb, _mfrMap.Select(mfr => mfr.Value.Name).OrderBy(name => name).ToList());
                e.RepositoryItem = cb;
            }
            else if (property == "Pair")
            {
                // While the focused Pair cell is being edited, the existing popup is returned
                // unchanged; rebuilding here would dispose the popup that is currently open.
                if (_pairRep != null && gv_maininfo.IsEditing && gv_maininfo.FocusedRowHandle == e.RowHandle)
                {
                    e.RepositoryItem = _pairRep;
                    return;
                }
                DataTable dataTable = gc_maininfo.DataSource as DataTable;
                Dictionary<string, string> map = GetGridViewMap(dataTable);
                string gender = map["Gender"];

                // The cavity count defaults to 0 when NumberOfCavities is missing or not an
                // integer. For example, "12" gives 12, but "abc" gives 0, and then only connectors
                // with 0 cavities qualify.
                int cavityCnt = 0;
                int parsedTempValue;
                if (map.ContainsKey("NumberOfCavities") && int.TryParse(map["NumberOfCavities"], out parsedTempValue))
                {
                    cavityCnt = parsedTempValue;
                }

                // Candidates must have the same cavity count, a different gender, and no pair of
                // their own. A Male 12-cavity connector therefore sees only non-Male 12-cavity
                // connectors that are still unpaired.
                var rateData = _connectorMap.Where(c => 
                                                        c.Value.NumberOfCavities == cavityCnt && 
                                                        c.Value.Gender != gender &&
                                                        string.IsNullOrEmpty(c.Value.Pair))
                                               .ToDictionary(cn => cn.Key, cn => cn.Value);

                // The previous editor is unregistered and disposed together with its popup before
                // a new one is made, so only one Pair popup exists at a time.
                if (_pairRep != null)
                {
                    gc_maininfo.RepositoryItems.Remove(_pairRep);
                    _pairRep.Dispose();
                    _pairPop.Dispose();
                }

                PopupContainerControl pop = new PopupContainerControl();

                // PairPanel receives only the filtered candidates, and its title shows the part
                // number together with the gender and cavity count used for filtering.
                PairPanel ucPair = new PairPanel(_dbName, rateData, _app);
                ucPair.AutoSize = true;
                ucPair.MinimumSize = new Size(1000, 300);
                ucPair.groupControl1.Text = $"{_currentConnector.PartNumber}  [ {gender} / {cavityCnt} ]" ;
                // Double-clicking a row in this panel's grid is how a pair is chosen; see
                // Gv_pair_DoubleClick.
                ucPair.gv_pair.DoubleClick += Gv_pair_DoubleClick;

                pop.Controls.Add(ucPair);
                pop.Size = new Size(1000, 300);

                RepositoryItemPopupContainerEdit rep = new RepositoryItemPopupContainerEdit()
                {
                    PopupControl = pop,
                    PopupFormMinSize = new Size(1000, 300),
                    PopupSizeable = false
                };

                // Conn_Pair_Rep_KeyDown handles keys typed in the Pair cell itself.
                rep.KeyDown += Conn_Pair_Rep_KeyDown;

                // A new popup editor is built and registered each time the Pair cell asks for its
                // editor outside an edit, replacing the previous one.
                gc_maininfo.RepositoryItems.Add(rep);
                _pairPop = pop;
                _pairRep = rep;



                // The Property value is read again through the view before the popup is assigned,
                // so the popup is given only to a row whose Property is Pair.
                var property2 = gv_maininfo.GetRowCellValue(e.RowHandle, "Property")?.ToString();
                if (property2 == "Pair")
                {
                    e.RepositoryItem = rep;
                }
            }
        }
        /// <summary>
        /// Delete or Backspace empties the combo by setting its value to an empty string, instead
        /// of removing characters from the text.
        /// </summary>
        private void Combo_KeyDown(object sender, KeyEventArgs e) //콤보 데이터 삭제
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                ComboBoxEdit cb = sender as ComboBoxEdit;
                cb.EditValue = "";
            }
        }

        /// <summary>
        /// gridView 내용을 dictionary 형태로 변환합니다. property(왼쪽 컬럼) 은 Key, value(오른쪽 컬럼) 는 Value 로 사용.
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetGridViewMap(DataTable dataTable)
        {
            // When two rows share a Property, the later row overwrites the earlier one. A DBNull
            // Value comes back from Field<string> as null, which is why callers test with
            // IsNullOrEmpty.
            var map = new Dictionary<string, string>();

            foreach (DataRow row in dataTable.Rows)
            {
                string key = row.Field<string>("Property");
                string value = row.Field<string>("Value");
                map[key] = value;
            }
                
            return map;
        }

        /// <summary>
        /// Any selection change in a combo counts as an unsaved edit.
        /// </summary>
        private void Combo_SelectedValueChanged(object sender, EventArgs e) //콤보 박스 저장버튼
        {
            _saveChk = true;
        }

        #endregion

        #region Grid Event

        /// <summary>
        /// Runs when a part is double-clicked in the blank list. The focused part becomes the Blank
        /// of the focused cavity: its PartNumber and Id are written to that cavity row.
        /// </summary>
        private void Gv_BlankList_DoubleClick(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            DXMouseEventArgs mauseEventArgs = e as DXMouseEventArgs;
            GridHitInfo info = view.CalcHitInfo(mauseEventArgs.Location);

            EtcDataGrid selectedRow = info.View.GetFocusedRow() as EtcDataGrid;
            if (selectedRow == null) return;

            // The data-source index is used instead of the row handle, so the right CavityDataGrid
            // is changed even when the cavity grid is sorted or filtered.
            int cavityIndex = gv_cavityList.GetFocusedDataSourceRowIndex();
            BindingList<CavityDataGrid> cavityDatas = gc_cavityList.DataSource as BindingList<CavityDataGrid>;
            CavityDataGrid currentCavityData = cavityDatas[cavityIndex];

            // BeginUpdate and EndUpdate wrap the change so the grid repaints once, after both
            // fields are set.
            gc_cavityList.BeginUpdate();

            currentCavityData.Blank = selectedRow.PartNumber;
            currentCavityData.BlankId = selectedRow.Id;
            //mate, cathode, noleakback 생략

            gv_cavityList.RefreshData();
            gc_cavityList.EndUpdate();

            _saveChk = true;

        }

        /// <summary>
        /// The previous handle is passed on so the lists of the cavity being left can be saved
        /// before they are replaced.
        /// </summary>
        private void Gv_cavityList_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SetTerminalSealData(e.PrevFocusedRowHandle);
        }

        /// <summary>
        /// Rebuilds the terminal and seal grids for the focused cavity. First, when focus really
        /// moved, the lists of the previous cavity are stored back into CavityDetails. Then the
        /// focused cavity's ids are looked up in the database and the grids are rebound.
        /// </summary>
        private void SetTerminalSealData(int PrevFocusedRowHandle)
        {
            ColumnView currentView = (ColumnView)gc_cavityList.FocusedView;
            CavityDataGrid cavityData = currentView.GetFocusedRow() as CavityDataGrid;

            if (cavityData == null) return;
            // Equal handles mean the focus did not actually change, so saving is skipped to avoid
            // writing the lists back onto the same cavity.
            if (currentView.FocusedRowHandle != PrevFocusedRowHandle) SaveTerminalSealCache(PrevFocusedRowHandle);

            BindingList<TerminalDataGrid> tempTDG = new BindingList<TerminalDataGrid>();
            BindingList<SealDataGrid> tempSDG = new BindingList<SealDataGrid>();

            int cavityIndex = gv_cavityList.GetFocusedDataSourceRowIndex();
            // The grid's data-source index is used directly as the index into CavityDetails, so
            // the cavity grid's source list and CavityDetails must stay in the same order.
            CavityDetail cavityDetail = _currentCavity.CavityDetails[cavityIndex];

            //Get DB Datas
            var terminalDatas = NetObjGetter.FindDocuments<Terminal>(_dbName, CollectionNames.terminal, cavityDetail.TerminalIds);
            var sealDatas = NetObjGetter.FindDocuments<Seal>(_dbName, CollectionNames.seal, cavityDetail.SealIds);

            // Rows are built in the order of the stored ids, not in the order of the lookup
            // results. Ids with no matching document are skipped.
            foreach (string terminalId in cavityDetail.TerminalIds)
            {
                if (!terminalDatas.ContainsKey(terminalId))
                    continue;
                Terminal terminal = terminalDatas[terminalId];

                TerminalDataGrid terminalGridData = new TerminalDataGrid(terminal.Id, terminal.Manufacturer, terminal.PartNumber, terminal.Series, terminal.PlatingMaterial,
                    terminal.CrossSectionAreaRange.Minimum.ToString(), terminal.CrossSectionAreaRange.Maximum.ToString(), terminal.Strip.ToString());

                tempTDG.Add(terminalGridData);
            }

            foreach (string sealId in cavityDetail.SealIds)
            {
                if (!sealDatas.ContainsKey(sealId))
                    continue;

                // An empty seal id never gets a row.
                if (string.IsNullOrEmpty(sealId))
                {
                    continue;
                }
                Seal seal = sealDatas[sealId];

                SealDataGrid sealGridData = new SealDataGrid(seal.Id, seal.Manufacturer, seal.PartNumber, seal.Description, seal.OutsideDiameterRange.Minimum.ToString(),
                    seal.OutsideDiameterRange.Maximum.ToString());

                tempSDG.Add(sealGridData);
            }

            // The AddingNew handler lets the grid's new-item row create a blank TerminalDataGrid.
            tempTDG.AddingNew += TerminalList_AddingNew;
            // Setting the data source to null first makes the grid rebind and regenerate its
            // columns for the new list.
            gc_terminalList.DataSource = null;
            gc_terminalList.DataSource = tempTDG;

            gv_terminalList.BestFitColumns();
            // Id, Series and Plating stay hidden, and every shown column is read-only, so rows can
            // only be added or removed, not edited.
            gv_terminalList.Columns["Id"].Visible = false;
            gv_terminalList.Columns["Series"].Visible = false;
            gv_terminalList.Columns["Plating"].Visible = false;
            gv_terminalList.Columns["Manufacturer"].OptionsColumn.AllowEdit = false;
            gv_terminalList.Columns["PartNumber"].OptionsColumn.AllowEdit = false;
            gv_terminalList.Columns["Series"].OptionsColumn.AllowEdit = false;
            gv_terminalList.Columns["Plating"].OptionsColumn.AllowEdit = false;
            gv_terminalList.Columns["MinCSA"].OptionsColumn.AllowEdit = false;
            gv_terminalList.Columns["MaxCSA"].OptionsColumn.AllowEdit = false;
            gv_terminalList.Columns["Strip"].OptionsColumn.AllowEdit = false;
            gv_terminalList.Columns["Manufacturer"].Caption = _loc.GetCaption(MenuStrings.Manufacturer);
            gv_terminalList.Columns["PartNumber"].Caption = _loc.GetCaption(MenuStrings.PartNumber);
            gv_terminalList.Columns["MinCSA"].Caption = _loc.GetCaption(MenuStrings.MinCSA);
            gv_terminalList.Columns["MaxCSA"].Caption = _loc.GetCaption(MenuStrings.MaxCSA);
            gv_terminalList.Columns["Strip"].Caption = _loc.GetCaption(MenuStrings.Strip);
            gv_terminalList.OptionsView.ShowIndicator = true;
            gv_terminalList.IndicatorWidth = 50;

            tempSDG.AddingNew += SealList_AddingNew;
            gc_sealList.DataSource = null;
            gc_sealList.DataSource = tempSDG;

            gv_sealList.BestFitColumns();
            gv_sealList.Columns["Id"].Visible = false;
            gv_sealList.Columns["Description"].Visible = false;
            gv_sealList.Columns["Manufacturer"].OptionsColumn.AllowEdit = false;
            gv_sealList.Columns["PartNumber"].OptionsColumn.AllowEdit = false;
            gv_sealList.Columns["Description"].OptionsColumn.AllowEdit = false;
            gv_sealList.Columns["MinODR"].OptionsColumn.AllowEdit = false;
            gv_sealList.Columns["MaxODR"].OptionsColumn.AllowEdit = false;
            gv_sealList.Columns["Manufacturer"].Caption = _loc.GetCaption(MenuStrings.Manufacturer);
            gv_sealList.Columns["PartNumber"].Caption = _loc.GetCaption(MenuStrings.PartNumber);
            gv_sealList.Columns["MinODR"].Caption = _loc.GetCaption(MenuStrings.MinODR);
            gv_sealList.Columns["MaxODR"].Caption = _loc.GetCaption(MenuStrings.MaxODR);
            gv_sealList.OptionsView.ShowIndicator = true;
            gv_sealList.IndicatorWidth = 50;
        }

        /// <summary>
        /// Highlights terminals whose cross-section range overlaps the range of the focused
        /// terminal. Only the MinCSA and MaxCSA cells are styled.
        /// </summary>
        private void Gv_terminalList_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.RowHandle < 0) return;  // this is a group row
            GridView view = sender as GridView;

            int focusedHandle = view.FocusedRowHandle;
            if (focusedHandle < 0) return;

            // A focused row with an empty part number, such as a freshly added blank row, turns
            // the highlighting off.
            if (view.GetRowCellValue(focusedHandle, "PartNumber").ToString() == "" ) return;
            
            //Focused row values
            object connMinCSA = view.GetRowCellValue(focusedHandle, "MinCSA");
            object connMaxCSA = view.GetRowCellValue(focusedHandle, "MaxCSA");

            //Terminal in values
            object termMinCSA = view.GetRowCellValue(e.RowHandle, "MinCSA");
            object termMaxCSA = view.GetRowCellValue(e.RowHandle, "MaxCSA");

            // Any empty bound skips styling, because Convert.ToDecimal cannot parse an empty
            // string.
            if (connMinCSA.ToString() == "" || connMaxCSA.ToString() == "" || termMinCSA.ToString() == "" || termMaxCSA.ToString() == "") return;

            if (e.Column.FieldName == "MinCSA" || e.Column.FieldName == "MaxCSA")
            {
                // The test is the standard overlap of two closed ranges. With a focused range of
                // 0.5–1.0, a row with 0.75–1.5 passes (0.5 ≤ 1.5 and 1.0 ≥ 0.75), but a row with
                // 1.5–2.5 fails (1.0 < 1.5).
                if (Convert.ToDecimal(connMinCSA) <= Convert.ToDecimal(termMaxCSA) && Convert.ToDecimal(connMaxCSA) >= Convert.ToDecimal(termMinCSA))
                {
                    e.Appearance.ForeColor = Color.Blue;
                    e.Appearance.FontStyleDelta = FontStyle.Bold;
                }
                else
                {
                    e.Appearance.BackColor = Color.White;
                    e.Appearance.FontStyleDelta = FontStyle.Regular;
                }
            }
        }

        /// <summary>
        /// Applies the same overlap highlighting as Gv_terminalList_RowCellStyle, using the MinODR
        /// and MaxODR bounds of seal outside diameters.
        /// </summary>
        private void Gv_sealList_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.RowHandle < 0) return;  // this is a group row
            GridView view = sender as GridView;

            int focusedHandle = view.FocusedRowHandle;
            if (focusedHandle < 0) return;

            // Unlike the terminal handler, this one tolerates a null part number through the
            // null-conditional call.
            if (string.IsNullOrEmpty(view.GetRowCellValue(focusedHandle, "PartNumber")?.ToString())) return;

            //Focused row values
            object connMinODR = view.GetRowCellValue(focusedHandle, "MinODR");
            object connMaxODR = view.GetRowCellValue(focusedHandle, "MaxODR");

            //seal in values
            object sealMinODR = view.GetRowCellValue(e.RowHandle, "MinODR");
            object sealMaxODR = view.GetRowCellValue(e.RowHandle, "MaxODR");

            if (connMinODR.ToString() == "" || connMaxODR.ToString() == "" || sealMinODR.ToString() == "" || sealMaxODR.ToString() == "") return;

            if (e.Column.FieldName == "MinODR" || e.Column.FieldName == "MaxODR")
            {
                // The two ranges overlap when each one starts no later than the other ends. The
                // focused row always overlaps itself, so it is drawn blue as well.
                if (Convert.ToDecimal(connMinODR) <= Convert.ToDecimal(sealMaxODR) && Convert.ToDecimal(connMaxODR) >= Convert.ToDecimal(sealMinODR))
                {
                    e.Appearance.ForeColor = Color.Blue;
                    e.Appearance.FontStyleDelta = FontStyle.Bold;
                }
                else
                {
                    e.Appearance.BackColor = Color.White;
                    e.Appearance.FontStyleDelta = FontStyle.Regular;
                }
            }
        }

        /// <summary>
        /// Labels the row indicators. The new-item row, whose handle is int.MinValue, gets the
        /// localized "new row" caption, and data rows get a 1-based number.
        /// </summary>
        private void Gv_terminalsealList_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.RowHandle == int.MinValue)
                e.Info.DisplayText = _loc.GetCaption(MenuStrings.NewRow);

            if (e.Info.IsRowIndicator)
            {
                if (gv_connectorlist.IsValidRowHandle(e.RowHandle))
                {
                    // The indicator image is cleared so the number is not drawn next to the focus
                    // arrow.
                    e.Info.ImageIndex = -1;
                    e.Info.DisplayText = "=  " + (e.RowHandle + 1).ToString();
                }
            }
        }

        /// <summary>
        /// Supplies an all-empty SealDataGrid for the new-item row. Its empty Id is copied into
        /// SealIds as it stands by SaveTerminalSealCache.
        /// </summary>
        private void SealList_AddingNew(object sender, AddingNewEventArgs e)
        {
            e.NewObject = new SealDataGrid(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// Supplies an all-empty TerminalDataGrid for the new-item row.
        /// </summary>
        private void TerminalList_AddingNew(object sender, AddingNewEventArgs e)
        {
            e.NewObject = new TerminalDataGrid(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                string.Empty, string.Empty);
        }

        /// <summary>
        /// Writes the grid contents back into CavityDetails for the cavity that just lost focus,
        /// mapping the row handle to its data source index in CavityDetails. Negative handles (no row,
        /// new-item or group rows) are ignored.
        /// </summary>
        private void SaveTerminalSealCache(int PrevFocusedRowHandle)
        {
            // The cavity index is looked up from the handle before the grids are rebound, because
            // the handle only means something for the cavity list at this moment.
            if (PrevFocusedRowHandle < 0) return;
            int cavityIndex = gv_cavityList.GetDataSourceRowIndex(PrevFocusedRowHandle);

            var terminalCache = gc_terminalList.DataSource as BindingList<TerminalDataGrid>;

            // The id lists are replaced wholesale, in grid order, so removed rows disappear and
            // the row order is kept.
            if (terminalCache != null)
                _currentCavity.CavityDetails[cavityIndex].TerminalIds = terminalCache.Select(t => t.Id).ToList();

            var sealCache = gc_sealList.DataSource as BindingList<SealDataGrid>;

            if (sealCache != null)
                _currentCavity.CavityDetails[cavityIndex].SealIds = sealCache.Select(s => s.Id).ToList();
        }

        /// <summary>
        /// InitTerminalSealPopupList is called on every mouse press in the terminal grid, before
        /// the grid acts on the click.
        /// </summary>
        private void Gv_terminalList_MouseDown(object sender, MouseEventArgs e)
        {
            InitTerminalSealPopupList();
        }

        /// <summary>
        /// The seal grid calls the same InitTerminalSealPopupList routine on every mouse press.
        /// </summary>
        private void Gv_sealList_MouseDown(object sender, MouseEventArgs e)
        {
            InitTerminalSealPopupList();
        }

        #endregion
    }
}

/*
 * Previews edited wire lengths across three grid views and a total label, all taken from
 * MFGGuiHelper once, when the class is first used. Change can drop wire rows that are not in the
 * map and reattaches the three cell-style handlers. ChangeLenValue then writes the new lengths
 * into the bound lists, sums each wire type's length change to rescale the cost grid, copies the
 * lengths to connector rows and recomputes the total. Each changed row is recorded in a shared
 * dictionary as a list index with a grew or shrank flag, which the style handlers read to colour
 * the row. Change needs Start to have set the app first; otherwise it only calls Stop.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// Static helper that previews how new wire lengths change the wire, wire cost and connector
    /// detail grids. It holds one session at a time: Start saves the scroll position, Change
    /// applies lengths and colours, and Stop restores the grids and the total label from the
    /// design and clears all highlighting.
    /// </summary>
    public static class GridUpdateMFG_JointLen
    {
        /// <summary>
        /// Set by Start and cleared by Stop once it has restored the grids; while it is null,
        /// Change reverts instead of previewing.
        /// </summary>
        private static IApp _app;
        /// <summary>
        /// These static initialisers read the MFGGuiHelper controls once, when the class is first
        /// used. The views are the grids' MainView cast to GridView, and they are null if the
        /// MainView is another kind of view.
        /// </summary>
        private static GridControl GC_wire = MFGGuiHelper.Tree_GC_Wire;
        private static GridView GV_wire = GC_wire.MainView as GridView;
        private static GridControl GC_wireCost = MFGGuiHelper.Tree_GC_WireLen;
        private static GridView GV_wireCost = GC_wireCost.MainView as GridView;
        private static GridControl GC_connDetail = MFGGuiHelper.Tree_GC_ConnDetail;
        private static GridView GV_connDetail = GC_connDetail.MainView as GridView;
        private static LabelControl Label_WireCost = MFGGuiHelper.Tree_LC_WireCost;

        public static void Start(IApp app)
        {
            // The app is stored even when there is no active design, but then the scroll position
            // is not saved.
            _app = app;

            if (_app.ActiveDesign == null)
                return;

            // Only the wire grid's position is saved; Stop restores it after rebinding that grid.
            SaveScrollPosition(GC_wire);
        }

        /// <summary>
        /// wire name, lengthInMm
        /// </summary>
        public static void Change(Dictionary<string, string> wireLenMap, bool removeOtherWireGrid = true)
        {
            // With no app or no design, any earlier preview is undone and nothing is applied.
            if (_app == null || _app.ActiveDesign == null)
            {
                Stop();
                return;
            }

            // Filtering works on the bound list itself, so removed rows stay gone until Stop
            // rebuilds the list from the design.
            if (removeOtherWireGrid)
            {
                IList<WireDataGrid> ds = GC_wire.DataSource as IList<WireDataGrid>;

                if (ds != null)
                {
                    // The count before filtering is kept so the grid is rebound only if rows were
                    // actually removed.
                    int sourceCount = ds.Count;

                    for (int i = 0; i < ds.Count; i++)
                    {
                        if (!wireLenMap.ContainsKey(ds[i].Name))
                        {
                            // After removing row i, the next row moves into slot i, so the
                            // highlight keys above i are shifted down and i is stepped back to
                            // check that slot again.
                            ds.Remove(ds[i]);
                            ShiftRowKeys(_rowhandles_wire, i);
                            i--;
                        }
                    }

                    int afterCount = ds.Count;

                    if (sourceCount != afterCount)
                    {
                        // Update wire grid
                        GC_wire.DataSource = null;
                        // Clearing and then reassigning the same list makes the grid reload a list
                        // whose rows were removed in place.
                        GC_wire.RefreshDataSource();
                        GV_wire.RefreshData();

                        GC_wire.DataSource = ds;
                        GC_wire.RefreshDataSource();
                        GV_wire.RefreshData();
                    }
                }
            }

            // 更新前需先移掉event再重新註冊event, 避免event被註冊多次
            GV_wire.RowCellStyle -= GV_wire_RowCellStyle;
            GV_wire.RowCellStyle += GV_wire_RowCellStyle;

            GV_wireCost.RowCellStyle -= GV_wireCost_RowCellStyle;
            GV_wireCost.RowCellStyle += GV_wireCost_RowCellStyle;

            GV_connDetail.RowCellStyle -= GV_connDetail_RowCellStyle;
            GV_connDetail.RowCellStyle += GV_connDetail_RowCellStyle;

            // The handlers are attached before the values change, so the refreshes inside
            // ChangeLenValue already paint with the new highlights.
            ChangeLenValue(_app, wireLenMap);
        }

        public static void Stop()
        {
            // The wire and wire-cost grids are rebuilt from the design because Change may have
            // removed rows or rewritten Len and Cost values in the same lists; the connector rows
            // and the total label take the design's values back too, so the next session adds its
            // changes to those.
            if (_app != null && _app.ActiveDesign != null)
            {
                // reset grid
                IList<WireDataGrid> ds_wire = MFGHelper.LogicReportToWireGrid(_app.ActiveDesign);
                // Building fresh lists throws away the in-place edits and removals made by Change.
                GC_wire.DataSource = ds_wire;
                GC_wireCost.DataSource = MFGHelper.LogicReportToWireLenGrid(_app.ActiveDesign);
                // The connector list is not rebuilt; each row takes its Len back from the rebuilt
                // wire row with the same name, and a row with no match keeps its current value.
                IList<ConnectorDetailGrid> ds_connDetail = GC_connDetail.DataSource as IList<ConnectorDetailGrid>;
                if (ds_connDetail != null)
                {
                    foreach (ConnectorDetailGrid item in ds_connDetail)
                        foreach (WireDataGrid wire in ds_wire)
                            if (wire.Name == item.Wire)
                                item.Len = wire.Len;
                    GC_connDetail.RefreshDataSource();
                }
                MFGHelper.UpdateWireCostLabel();
                // The scroll position is reapplied after rebinding, because assigning a new data
                // source resets the view.
                ApplyScrollPosition(GC_wire);

                // Clearing the app means a later Change without a new Start only reverts.
                _app = null;
            }

            // The highlights are cleared even when there was no app or design, so a stale preview
            // cannot remain coloured.
            _rowhandles_wire.Clear();
            _rowhandles_wireCost.Clear();
            _rowhandles_connDetail.Clear();

            // Refresh grid style
            if (GV_wire != null)
            {
                // With the handler detached, RefreshData repaints the rows without highlight
                // colours.
                GV_wire.RowCellStyle -= GV_wire_RowCellStyle;
                GV_wire.RefreshData();
            }

            if (GV_wireCost != null)
            {
                GV_wireCost.RowCellStyle -= GV_wireCost_RowCellStyle;
                GV_wireCost.RefreshData();
            }

            if (GC_connDetail != null)
            {
                GV_connDetail.RowCellStyle -= GV_connDetail_RowCellStyle;
                GV_connDetail.RefreshData();
            }

            if (Label_WireCost != null)
            {
                // The label goes back to regular black, undoing the bold and colour set in
                // ChangeLenValue.
                Label_WireCost.Font = new Font(Label_WireCost.Font, FontStyle.Regular);
                Label_WireCost.ForeColor = Color.Black;
                Label_WireCost.Refresh();
            }

        }

        private static void ChangeLenValue(IApp app, Dictionary<string, string> wireLenMap)
        {
            // The key is "MAT|SQUA" and the value is the net length change for that wire type; for
            // example, 100→120 and 50→45 on one type sum to +15.
            Dictionary<string, double> changedWireLenMap = new Dictionary<string, double>();

            #region Update wire len

            if (GC_wire != null)
            {
                IList<WireDataGrid> ds_wire = GC_wire.DataSource as IList<WireDataGrid>;

                if (ds_wire != null)
                {
                    for (int i = 0; i < ds_wire.Count; i++)
                    {
                        if (!wireLenMap.ContainsKey(ds_wire[i].Name))
                            continue;

                        double oldLen = MFGHelper.StringToDouble(ds_wire[i].Len);
                        double newLen = MFGHelper.StringToDouble(wireLenMap[ds_wire[i].Name]);

                        // A row whose length is unchanged adds no delta and gets no highlight.
                        if (oldLen != newLen)
                        {
                            // Calculate wire length diff
                            MFGWireData mfgWireData = MFGHelper.GetMfgWireDataByWireName(app.ActiveDesign, ds_wire[i].Name);
                            // Gat changed wire type
                            string type = mfgWireData.MAT + "|" + mfgWireData.SQUA;

                            if (changedWireLenMap.ContainsKey(type))
                                changedWireLenMap[type] = changedWireLenMap[type] + (newLen - oldLen);
                            else
                                changedWireLenMap.Add(type, newLen - oldLen);

                            // The map's string is stored exactly as given, not reformatted from
                            // the parsed number.
                            ds_wire[i].Len = wireLenMap[ds_wire[i].Name];

                            // true means the row got longer and is painted green; false means it
                            // got shorter and is painted red. Keys are list indexes; the style
                            // handler maps each row handle back to its list index.
                            if (oldLen < newLen)
                            {
                                if (_rowhandles_wire.ContainsKey(i))
                                    _rowhandles_wire[i] = true;
                                else
                                    _rowhandles_wire.Add(i, true);
                            }
                            else
                            {
                                if (_rowhandles_wire.ContainsKey(i))
                                    _rowhandles_wire[i] = false;
                                else
                                    _rowhandles_wire.Add(i, false);
                            }
                        }
                    }
                    // The Len column is resized once, after all the wire rows are updated.
                    ChangeColumnWidth(GV_wire, GV_wire.Columns["Len"]);
                    GC_wire.RefreshDataSource();
                }
            }

            #endregion

            #region Update wire len & cost

            if (GC_wireCost != null)
            {
                IList<WireLenDataGrid> ds_wireCost = GC_wireCost.DataSource as IList<WireLenDataGrid>;

                if (ds_wireCost != null)
                {
                    for (int i = 0; i < ds_wireCost.Count; i++)
                    {
                        WireLenDataGrid item = ds_wireCost[i];

                        string type = item.Mat + "|" + item.Sq;

                        // Only the cost rows whose material and cross-section type received a
                        // length change are rescaled.
                        if (!changedWireLenMap.ContainsKey(type))
                            continue;

                        double len = MFGHelper.StringToDouble(item.Len);
                        double cost = MFGHelper.StringToDouble(item.Cost);

                        // The row's current cost per unit of length is kept for the new length.
                        // For example, len 1000 and cost 50 give 0.05; a +200 delta gives newLen
                        // 1200 and newCost 60. A zero cost forces the rate to 0, which avoids 0/0
                        // when the length is also zero.
                        double costPerMm = cost / len;
                        if (cost == 0.0)
                            costPerMm = 0.0;

                        double newLen = len + changedWireLenMap[type];
                        // Math.Round with no mode rounds to whole units and sends midpoints to the
                        // even number.
                        double newCost = Math.Round(newLen * costPerMm);

                        item.Len = MFGHelper.DoubleToString(newLen);
                        item.Cost = MFGHelper.DoubleToString(newCost);

                        // Changes on one type that cancel out, such as +10 and -10, leave len
                        // equal to newLen, so the row is marked false and painted red.
                        if (len < newLen)
                        {
                            if (_rowhandles_wireCost.ContainsKey(i))
                                _rowhandles_wireCost[i] = true;
                            else
                                _rowhandles_wireCost.Add(i, true);
                        }
                        else
                        {
                            if (_rowhandles_wireCost.ContainsKey(i))
                                _rowhandles_wireCost[i] = false;
                            else
                                _rowhandles_wireCost.Add(i, false);
                        }

                    }
                    ChangeColumnWidth(GV_wireCost, GV_wireCost.Columns["Len"]);
                    ChangeColumnWidth(GV_wireCost, GV_wireCost.Columns["Cost"]);
                    GC_wireCost.RefreshDataSource();
                }
            }

            #endregion

            #region Update connDetail len & color diff

            if (GC_connDetail != null)
            {
                IList<ConnectorDetailGrid> ds_connDetail = GC_connDetail.DataSource as IList<ConnectorDetailGrid>;
                if (ds_connDetail != null)
                {
                    for (int i = 0; i < ds_connDetail.Count; i++)
                    {
                        ConnectorDetailGrid item = ds_connDetail[i];

                        // Connector rows are matched by wire name, so one wire can change several
                        // connector rows.
                        if (!wireLenMap.ContainsKey(item.Wire))
                            continue;

                        double oldLen = MFGHelper.StringToDouble(item.Len);
                        double newLen = MFGHelper.StringToDouble(wireLenMap[item.Wire]);

                        if (oldLen != newLen)
                        {
                            // The string from the map is copied directly, the same way as in the
                            // wire grid.
                            item.Len = wireLenMap[item.Wire];

                            if (oldLen < newLen)
                            {
                                if (_rowhandles_connDetail.ContainsKey(i))
                                    _rowhandles_connDetail[i] = true;
                                else
                                    _rowhandles_connDetail.Add(i, true);
                            }
                            else
                            {
                                if (_rowhandles_connDetail.ContainsKey(i))
                                    _rowhandles_connDetail[i] = false;
                                else
                                    _rowhandles_connDetail.Add(i, false);
                            }
                        }
                        // This runs for every connector row, including rows that were skipped and
                        // rows that did not change.
                        ChangeColumnWidth(GV_connDetail, GV_connDetail.Columns["Len"]);
                        GC_connDetail.RefreshDataSource();
                    }
                }
            }

            #endregion

            #region Update Total Cost

            if (Label_WireCost != null)
            {
                // A cost grid that is not bound to a WireLenDataGrid list leaves the label as it is.
                IList<WireLenDataGrid> ds_wireCost = GC_wireCost.DataSource as IList<WireLenDataGrid>;
                if (ds_wireCost == null) return;

                double totalCost = 0.0;
                foreach (var item in ds_wireCost)
                {
                    totalCost += MFGHelper.StringToDouble(item.Cost);
                }

                // The old total is parsed from the label's current text, which may already hold
                // the result of an earlier Change in this session.
                double oriTotalCost = MFGHelper.StringToDouble(Label_WireCost.Text);

                Label_WireCost.Font = new Font(Label_WireCost.Font, FontStyle.Bold);

                // Change color
                if (oriTotalCost < totalCost)
                    Label_WireCost.ForeColor = Color.Green;
                else
                    Label_WireCost.ForeColor = Color.Red;

                // The label shows the sum of the rescaled costs from every cost row, not only the
                // rows that changed.
                Label_WireCost.Text = MFGHelper.DoubleToString(totalCost);
            }

            #endregion
        }

        /// <summary>
        /// The top row and focused row of the view are kept in shared statics until
        /// ApplyScrollPosition reads them back.
        /// </summary>
        private static void SaveScrollPosition(GridControl gc)
        {
            GridView view = gc.MainView as GridView;

            _topRowIndex = view.TopRowIndex;
            _focusedRowHandle = view.FocusedRowHandle;
        }

        private static void ApplyScrollPosition(GridControl gc)
        {
            GridView view = gc.MainView as GridView;

            // Focus is set first because moving focus can scroll the view; setting TopRowIndex
            // afterwards puts the saved scroll position back.
            view.FocusedRowHandle = _focusedRowHandle;
            view.TopRowIndex = _topRowIndex;
        }

        private static void ChangeColumnWidth(GridView view, GridColumn column)
        {
            if (column == null)
                return;

            int oriColumnWidth = column.Width;
            // The target is 1.2 times the best width. A column is widened when it is narrower than
            // the target and shrunk when it is wider than 1.2 times the target. For example, best
            // 100 gives a target of 120: width 110 becomes 120, width 130 stays, and width 150
            // (over 144) becomes 120.
            int fitColumnWidth = Convert.ToInt32((view.CalcColumnBestWidth(column) * 1.2));

            // 數值差異20%就進行重新設置; 感覺上轉換數值與原先寬度差不多就不需要重新設置, 要不然: 畫面上會感覺很難看
            if ((oriColumnWidth < fitColumnWidth) || (oriColumnWidth > fitColumnWidth * 1.2))
            {
                column.Width = fitColumnWidth;
            }
        }		

        /// <summary>
        /// Keeps the highlight keys in step with a list that lost the row at removedIndex. That key
        /// is dropped and higher keys move down by one; for example, {1,2,3} with 2 removed becomes
        /// {1,2}.
        /// </summary>
        private static void ShiftRowKeys(Dictionary<int, bool> map, int removedIndex)
        {
            Dictionary<int, bool> shifted = new Dictionary<int, bool>();
            foreach (var pair in map)
            {
                if (pair.Key < removedIndex)
                    shifted.Add(pair.Key, pair.Value);
                else if (pair.Key > removedIndex)
                    shifted.Add(pair.Key - 1, pair.Value);
            }
            // The same dictionary object is refilled, so the static field that the caller passed
            // in keeps pointing at the updated keys.
            map.Clear();
            foreach (var pair in shifted)
                map.Add(pair.Key, pair.Value);
        }

        #region Change Background Color

        private static int _topRowIndex = 0;
        private static int _focusedRowHandle = 0;

        /// <summary>
        /// Each key is an index into the bound list, and each value is true if the value grew
        /// (green) or false if it shrank (red).
        /// </summary>
        private static Dictionary<int, bool> _rowhandles_wire = new Dictionary<int, bool>();
        private static Dictionary<int, bool> _rowhandles_wireCost = new Dictionary<int, bool>();
        private static Dictionary<int, bool> _rowhandles_connDetail = new Dictionary<int, bool>();

        private static void GV_wire_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Negative handles are group or other special rows, which have no list index to look
            // up.
            if (e.RowHandle < 0)
                return;

            // Turns the visible row handle into a list index, so the highlight stays on the right
            // row after sorting or filtering.
            int dataIndex = GV_wire.GetDataSourceRowIndex(e.RowHandle);

            // Nothing is coloured until the grid control reports that it has loaded.
            if (_rowhandles_wire.ContainsKey(dataIndex) && GV_wire.GridControl.IsLoaded)
            {
                Color itemColor = Color.Red;

                if (_rowhandles_wire[dataIndex])
                    itemColor = Color.Green;

                if (e.Column.FieldName == "Len")
                {
                    e.Appearance.FontStyleDelta = FontStyle.Bold;
                    e.Appearance.ForeColor = itemColor;
                }
                // The whole row gets a translucent tint of the colour (alpha 50), while only the
                // Len cell also gets bold coloured text.
                e.Appearance.BackColor = Color.FromArgb(50, itemColor);
            }
        }

        private static void GV_wireCost_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.RowHandle < 0)
                return;

            if (_rowhandles_wireCost.ContainsKey(e.RowHandle) && GV_wireCost.GridControl.IsLoaded)
            {
                Color itemColor = Color.Red;

                if (_rowhandles_wireCost[e.RowHandle])
                    itemColor = Color.Green;

                // Both the Len and Cost cells are emphasised here, because a length change
                // rescales the cost too.
                if (e.Column.FieldName == "Len" || e.Column.FieldName == "Cost")
                {
                    e.Appearance.FontStyleDelta = FontStyle.Bold;
                    e.Appearance.ForeColor = itemColor;
                }
                e.Appearance.BackColor = Color.FromArgb(50, itemColor);
            }
        }

        private static void GV_connDetail_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.RowHandle < 0)
                return;

            // The dictionary is looked up with the row handle itself, with no conversion to a list
            // index.
            if (_rowhandles_connDetail.ContainsKey(e.RowHandle) && GV_connDetail.GridControl.IsLoaded)
            {
                Color itemColor = Color.Red;

                if (_rowhandles_connDetail[e.RowHandle])
                    itemColor = Color.Green;

                if (e.Column.FieldName == "Len")
                {
                    e.Appearance.FontStyleDelta = FontStyle.Bold;
                    e.Appearance.ForeColor = itemColor;
                }
                e.Appearance.BackColor = Color.FromArgb(50, itemColor);
            }
        }

        #endregion
    }
}

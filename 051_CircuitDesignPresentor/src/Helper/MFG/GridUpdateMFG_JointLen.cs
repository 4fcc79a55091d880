/*
 * Shows how new wire lengths affect three shared grids and a total-cost label, marking changed
 * rows green when a length grew and red when it shrank. Start keeps the app and the wire grid's
 * scroll position. Change drops wire rows whose names are missing from the length map, hooks the
 * style handlers and calls ChangeLenValue. ChangeLenValue writes the new lengths into the wire
 * rows, sums the differences per material and cross-section key, and rescales the matching
 * wire-cost rows. It then copies lengths into the connector rows and recomputes the label. Stop
 * puts back the design's values, clears the marks and unhooks the handlers.
 */
namespace CircuitDesignPresentor.Helper.MFG
{
    using CircuitDesignPackage;
    using CircuitDesignPackage.Document;
    using CircuitDesignPresentor.Sub;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public static class GridUpdateMFG_JointLen
    {
        #region Grid Control
        /// <summary>
        /// These are read once, when the class is first used; each view is the grid's MainView cast
        /// to GridView, so it is null if that view is not a GridView.
        /// </summary>
        private static GridControl GC_wire = MFGGuiHelper.Tree_GC_Wire;
        private static GridView GV_wire = GC_wire.MainView as GridView;
        private static GridControl GC_wireCost = MFGGuiHelper.Tree_GC_WireLen;
        private static GridView GV_wireCost = GC_wireCost.MainView as GridView;
        private static GridControl GC_connDetail = MFGGuiHelper.Tree_GC_ConnDetail;
        private static GridView GV_connDetail = GC_connDetail.MainView as GridView;
        private static LabelControl Label_WireCost = MFGGuiHelper.Tree_LC_WireCost;
        #endregion

        #region Scroll Position Record
        /// <summary>
        /// Only one position is kept, for the wire grid alone, so a second Start before Stop
        /// overwrites the first.
        /// </summary>
        private static int _topRowIndex = 0;
        private static int _focusedRowHandle = 0;
        #endregion

        /// <summary>
        /// Null outside a session; Change treats a null app like a missing design and calls Stop.
        /// </summary>
        private static IApp _app;
        //row handle and row color red-false green-true;
        private static Dictionary<int, bool> _rowhandles_wire = new Dictionary<int, bool>();
        /// <summary>
        /// Keys are list indexes from ChangeLenValue and values are true for longer and false for
        /// shorter; the style handlers read the keys as row handles, so a mark lands on its row
        /// only while the view shows rows in list order.
        /// </summary>
        private static Dictionary<int, bool> _rowhandles_wireCost = new Dictionary<int, bool>();
        private static Dictionary<int, bool> _rowhandles_connDetail = new Dictionary<int, bool>();


        /// <summary>
        /// 建立 Design 時要去記錄 Scroll 的位置
        /// </summary>
        /// <param name="app"></param>
        public static void Start(IApp app)
        {
            // The app is kept even without an active design; the next Change then sees the missing
            // design and calls Stop instead of showing anything.
            _app = app;
            if (_app.ActiveDesign == null) return;
            // Saved before any Change so Stop can return the view to this row after it swaps in a
            // fresh data source.
            SaveScrollPosition(GC_wire);
        }


        

        /// <summary>
        /// wire 的 mat 和 squa 和 len 都是正確的
        /// 此時只做 1. wire 的事情 2. wire cost 相關的事情 3. connector detail 的事情
        /// 因為是多個 Design 使用相同的 grid control
        /// 若沒有 Active 的 Design，則還原 grid 並回傳
        /// </summary>
        /// <param name="wireLenMap"></param>
        public static void Change(Dictionary<string, string> wireLenMap, bool removeOtherWireGrid = true)
        {
            // With no design there is nothing to compare against, so Stop clears the marks and
            // handlers left from a previous session.
            if (_app == null || _app.ActiveDesign == null)
            {
                Stop();
                return;
            }

            //1.檢查 GC_wire DataSource 時是否有數量不一致的問題
            if (removeOtherWireGrid)
            {
                // The bound list is edited in place; i-- keeps the index on the item that moved
                // into the removed slot, e.g. for A,B,C with map {A,C}, removing B at 1 steps back
                // to 0 and the next pass checks C at 1.
                var list = GC_wire.DataSource as IList<WireDataGrid>;
                if (list != null)
                {
                    int oldCount = list.Count;
                    //(1)先檢查數量
                    for (int i = 0; i < list.Count; i++)
                        if (!wireLenMap.ContainsKey(list[i].Name)) { list.Remove(list[i]); i--; }
                    int newCount = list.Count;
                    //(2)若不一致，則刷新
                    if (oldCount != newCount)
                    {
                        // The same list object is detached and reattached so the grid rebuilds its
                        // rows from the shortened list instead of keeping rows for the removed
                        // wires.
                        GC_wire.DataSource = null;
                        GC_wire.RefreshDataSource();
                        GV_wire.RefreshData();
                        GC_wire.DataSource = list;
                        GC_wire.RefreshDataSource();
                        GV_wire.RefreshData();
                    }

                }
            }

            //2.開始顯示變化
            GV_wire.RowCellStyle -= GV_wire_RowCellStyle;
            // Removing before adding leaves exactly one subscription per view however many times
            // Change runs; without the removal each call would add another handler.
            GV_wire.RowCellStyle += GV_wire_RowCellStyle;
            GV_wireCost.RowCellStyle -= GV_wireCost_RowCellStyle;
            GV_wireCost.RowCellStyle += GV_wireCost_RowCellStyle;
            GV_connDetail.RowCellStyle -= GV_connDetail_RowCellStyle;
            GV_connDetail.RowCellStyle += GV_connDetail_RowCellStyle;

            //3.更改預估長度和Cost的顯示
            ChangeLenValue(_app, wireLenMap);
        }

        



        /// <summary>
        /// 離開 Design 的時候時要去記錄 Scroll 的位置
        /// </summary>
        public static void Stop()
        {
            // Without an active design there are no stored values to reload, so only the marks,
            // handlers and label style are reset below.
            if (_app!=null && _app.ActiveDesign != null)
            {
                // The wire and wire-cost grids are rebuilt from the design's logic report, which
                // discards the edited lengths and costs, and the connector rows and the total label
                // take the design's values back, so the next session adds its changes to the stored
                // values; the scroll position saved in Start is then put back because a new data
                // source sends the view to the first row.
                var wireList = MFGHelper.LogicReportToWireGrid(_app.ActiveDesign);
                GC_wire.DataSource = wireList;
                GC_wireCost.DataSource = MFGHelper.LogicReportToWireLenGrid(_app.ActiveDesign);
                var connList = GC_connDetail.DataSource as IList<ConnectorDetailGrid>;
                if (connList != null)
                {
                    // Each connector row takes the length of the wire with the same name; if
                    // several wires share that name the last one in the list wins.
                    foreach (ConnectorDetailGrid item in connList)
                        foreach (WireDataGrid wire in wireList)
                            if (wire.Name == item.Wire) item.Len = wire.Len;
                    GC_connDetail.RefreshDataSource();
                }
                MFGHelper.UpdateWireCostLabel();
                ApplyScrollPosition(GC_wire);
                // Clearing the app makes later Change calls stop at the null check until Start
                // runs again.
                _app = null;
            }

            // Marks build up across Change calls and are cleared only here, so they must go before
            // the next session's rows are coloured.
            _rowhandles_wire.Clear();
            _rowhandles_wireCost.Clear();
            _rowhandles_connDetail.Clear();

            if (GV_wire != null)
            {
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
                // Undoes the bold font and colour that ChangeLenValue puts on the total label.
                Label_WireCost.Font = new Font(Label_WireCost.Font, FontStyle.Regular);
                Label_WireCost.ForeColor = Color.Black;
                Label_WireCost.Refresh();
            }
        }




        #region ChangeLenValue
        /// <summary>
        /// 更改 Grid 中的內容
        /// 更改的原理是 : field.
        /// 將之前的預估長度 save (logic label) 和 現在的預估長度 save (現在的 wire json data)
        /// 利用相同的 matsq 去尋找 mat-squa 的成本變現 Dictionary
        /// 每個 wire 的 field 都有兩兩 mat squa
        /// 利用 wireLenMap 可存取 Name = (mat-squa)
        /// 分別對 field(field : wire, wire) => map(field) => mat-squa=[key] => Dictionary(key).Value 
        /// </summary>
        /// <param name="wireLenMap"></param>
        private static void ChangeLenValue(IApp app, Dictionary<string, string> wireLenMap)
        {
            //1 建立key為matSqu value為mat和squa的差值 為了實現效能 所以移到迴圈的最外面
            Dictionary<string, double> map_matsq = new Dictionary<string, double>();

            #region Wire
            // Pass one: for every wire row whose length changed, store the new text, mark the row,
            // and add the difference to map_matsq under "MAT|SQUA", e.g. two wires of one key
            // going 100→120 and 50→45 leave +15 under that key.
            if (GC_wire != null)
            {
                var wireList = GC_wire.DataSource as IList<WireDataGrid>;
                if (wireList != null)
                {
                    //以wire(jackson)的數量來去逐條改變wire(gui)的預估長度
                    for (int i = 0; i < wireList.Count; i++)
                    {
                        // Rows missing from the map are left with their old value and any mark
                        // from an earlier call.
                        if (!wireLenMap.ContainsKey(wireList[i].Name)) continue;

                        #region 確定預估長度是否有變 若有 則將wire的grid_control做改變
                        // Both lengths go through StringToDouble, so the comparison is numeric.
                        double oldValue = MFGHelper.StringToDouble(wireList[i].Len);
                        double newValue = MFGHelper.StringToDouble(wireLenMap[wireList[i].Name]);
                        if (oldValue != newValue)
                        {
                            //計算(mat-squa)的差值
                            var wireData = SubExClass.MfgWireData(app.ActiveDesign, wireList[i].Name);//getMatSqu
                            // This key has to be built the same way as the one from Mat and Sq in
                            // the wire-cost pass, or no cost row will match.
                            string matsq = wireData.MAT + "|" + wireData.SQUA;
                            //儲存查找的已存在Key 將預估長度的差值存起來
                            if (map_matsq.ContainsKey(matsq)) map_matsq[matsq] = map_matsq[matsq] + (newValue - oldValue);
                            else map_matsq.Add(matsq, newValue - oldValue);


                            #region update GUI value
                            //更改根據cadDoc配置的變數值 和 儲存變更資訊 之後會用到
                            wireList[i].Len = wireLenMap[wireList[i].Name];

                            #region logic test
                            // The values differ inside this block, so false here always means the
                            // wire got shorter.
                            if (oldValue < newValue)
                            {
                                if (_rowhandles_wire.ContainsKey(i)) _rowhandles_wire[i] = true;
                                else _rowhandles_wire.Add(i, true);
                            }
                            else
                            {
                                if (_rowhandles_wire.ContainsKey(i)) _rowhandles_wire[i] = false;
                                else _rowhandles_wire.Add(i, false);
                            }
                            #endregion

                            #endregion
                        }
                        #endregion
                    }

                    // Run once after the loop, since the new length texts can be wider than the
                    // column.
                    ChangeColumnWidth(GV_wire, GV_wire.Columns["Len"]);
                    GC_wire.RefreshDataSource();
                }
            }
            #endregion

            #region WireCost
            // Pass two: each cost row whose key has a summed difference gets a new length and a
            // cost at the old cost per unit length.
            if (GC_wireCost != null)
            {
                var wireLenList_Dev = GC_wireCost.DataSource as IList<WireLenDataGrid>;
                if (wireLenList_Dev != null)
                {
                    //以之前計算的mat-squa的差值之總和來去尋找cost的改變 之後需要在gui更改其cost變現的值和預估長度
                    for (int i = 0; i < wireLenList_Dev.Count; i++)
                    {
                        WireLenDataGrid item_Dev = wireLenList_Dev[i];
                        string matsq = item_Dev.Mat + "|" + item_Dev.Sq;
                        if (!map_matsq.ContainsKey(matsq)) continue;

                        double oldLen = MFGHelper.StringToDouble(item_Dev.Len);
                        double oldCost = MFGHelper.StringToDouble(item_Dev.Cost);
                        // Cost per unit comes from the row's own old values, e.g. length 200 at
                        // cost 500 gives 2.5; a difference of +10 gives length 210 and cost
                        // Math.Round(525) = 525.
                        double lenToCost = oldCost / oldLen;
                        // A zero cost stays zero; this also stops 0/0 from giving NaN when the old
                        // length is zero too.
                        if (oldCost==0d) lenToCost = 0d;
                        double newLen = oldLen + map_matsq[matsq];
                        double newCost = Math.Round(newLen * lenToCost);

                        #region Update GUI value
                        //底下更改不是為了刷新介面，主要是為了存起來
                        item_Dev.Len = MFGHelper.DoubleToString(newLen, false, false);
                        item_Dev.Cost = MFGHelper.DoubleToString(newCost, false, false);

                        #region logic test
                        // A key whose differences cancel to zero still reaches this test with
                        // equal lengths and takes the false mark.
                        if (oldLen < newLen)
                        {
                            if (_rowhandles_wireCost.ContainsKey(i)) _rowhandles_wireCost[i] = true;
                            else _rowhandles_wireCost.Add(i, true);
                        }
                        else
                        {
                            if (_rowhandles_wireCost.ContainsKey(i)) _rowhandles_wireCost[i] = false;
                            else _rowhandles_wireCost.Add(i, false);
                        }
                        #endregion

                        #endregion
                    }
                    ChangeColumnWidth(GV_wireCost, GV_wireCost.Columns["Len"]);
                    ChangeColumnWidth(GV_wireCost, GV_wireCost.Columns["Cost"]);
                    GC_wireCost.RefreshDataSource();
                }
            }
            #endregion

            #region ConnDetail
            if (GC_connDetail != null)
            {
                // Pass three: connector rows are matched by wire name, and several rows can share
                // one wire, so each gets the same length and mark.
                var connList = GC_connDetail.DataSource as IList<ConnectorDetailGrid>;
                if (connList != null)
                {
                    for (int i = 0; i < connList.Count; i++)
                    {
                        ConnectorDetailGrid item = connList[i];
                        if (!wireLenMap.ContainsKey(item.Wire)) continue;

                        #region 確定預估長度是否有變 若有 則將wire的grid_control做改變
                        double oldValue = MFGHelper.StringToDouble(item.Len);
                        double newValue = MFGHelper.StringToDouble(wireLenMap[item.Wire]);
                        if (oldValue != newValue)
                        {
                            #region update GUI value
                            //底下更改不是為了刷新介面，主要是為了存起來
                            item.Len = wireLenMap[item.Wire];

                            #region logic test
                            if (oldValue < newValue)
                            {
                                if (_rowhandles_connDetail.ContainsKey(i)) _rowhandles_connDetail[i] = true;
                                else _rowhandles_connDetail.Add(i, true);
                            }
                            else
                            {
                                if (_rowhandles_connDetail.ContainsKey(i)) _rowhandles_connDetail[i] = false;
                                else _rowhandles_connDetail.Add(i, false);
                            }
                            #endregion

                            #endregion
                        }
                        // This runs for every connector row whose wire is in the map, changed or
                        // not.
                        ChangeColumnWidth(GV_connDetail, GV_connDetail.Columns["Len"]);
                        GC_connDetail.RefreshDataSource();
                        #endregion
                    }
                }
            }
            #endregion

            #region Total Cost
            //WireCost
            if (Label_WireCost != null)
            {
                // The total is summed over all cost rows, changed or not; if the cost grid has no
                // list the method ends here, leaving the label as it is.
                var wireLenList_Dev = GC_wireCost.DataSource as IList<WireLenDataGrid>;
                if (wireLenList_Dev == null) return;
                double tmp = 0;
                foreach (WireLenDataGrid item in wireLenList_Dev)
                {
                    tmp += MFGHelper.StringToDouble(item.Cost);
                }
                // The previous total is parsed from the label's text, so each call compares
                // against the last value shown; an equal total is coloured red like a drop.
                double previous = MFGHelper.StringToDouble(Label_WireCost.Text);
                Label_WireCost.Font = new Font(Label_WireCost.Font, FontStyle.Bold);
                if (previous < tmp) Label_WireCost.ForeColor = Color.Green;
                else Label_WireCost.ForeColor = Color.Red;
                Label_WireCost.Text = MFGHelper.DoubleToString(tmp, false, false);
            }

            #endregion
        }
        #endregion

        #region Animation and Color
        /// <summary>
        /// 重新整理所有資料前要先儲存資料的
        /// 例如GridView被捲動到的位置
        /// 但是因為dataSource改變後 會被歸為第一個位置 這時要用GridControl的方法來還原被捲動到的位置
        /// </summary>
        private static void SaveScrollPosition(GridControl gc)
        {
            var view = gc.MainView as GridView;
            // Stores view positions, not the rows themselves; if rows are added or removed before
            // ApplyScrollPosition, the same handle can point to another row.
            _topRowIndex = view.TopRowIndex;
            _focusedRowHandle = view.FocusedRowHandle;
        }

        /// <summary>
        /// 還原被捲動到的位置
        /// </summary>
        private static void ApplyScrollPosition(GridControl gc)
        {
            var view = gc.MainView as GridView;
            // Puts back both values from SaveScrollPosition on the wire grid's view.
            view.FocusedRowHandle = _focusedRowHandle;
            view.TopRowIndex = _topRowIndex;
        }

        /// <summary>
        /// 調整欄位寬度的方式是依照所顯示的值來去調整
        /// 而原本的設計在於設計者以特徵值為前提來做欄位對大寬度的描述
        /// 解析度或窗口是可以動態調整寬度 但是數值呢? 因此自己才要訂出va
        /// </summary>
        private static void ChangeColumnWidth(GridView view, GridColumn column)
        {
            if (column == null) return;
            try
            {
                var OldColumnWidth = column.Width;
                // The best fit width gets a 20% margin; e.g. a best fit of 100 gives 120, so
                // widths under 120 grow to it, widths up to 144 stay, and wider ones shrink to
                // 120.
                var NewColumnWidth = Convert.ToInt32(view.CalcColumnBestWidth(column) * 1.2);

                if (OldColumnWidth < NewColumnWidth || OldColumnWidth > NewColumnWidth * 1.2)
                    column.Width = NewColumnWidth;
            }
            catch { }
        }

        /// <summary>
        /// 差異列正紅色 變化營綠色 沒有不顯示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void GV_wire_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Negative handles are not data rows, and they can never be keys since the keys are
            // list indexes.
            if (e.RowHandle < 0) return;

            // Without the IsLoaded check, rows could be coloured while the grid is still loading.
            if (_rowhandles_wire.ContainsKey(e.RowHandle)
                && GV_wire.GridControl.IsLoaded)
            {
                Color newColor = Color.Red;
                if (_rowhandles_wire[e.RowHandle]) newColor = Color.Green;
                // The whole row gets a light tint, but only the Len cell gets bold coloured text.
                if (e.Column.FieldName == "Len")
                {
                    e.Appearance.FontStyleDelta = FontStyle.Bold;
                    e.Appearance.ForeColor = newColor;
                }
                // An alpha of 50 keeps the tint faint so the cell text stays readable.
                e.Appearance.BackColor = Color.FromArgb(50, newColor);
            }
        }

        /// <summary>
        /// 差異列正紅色 變化營綠色 沒有不顯示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void GV_wireCost_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Same rules as the wire grid, but the marks come from the wire-cost rows.
            if (e.RowHandle < 0) return;

            if (_rowhandles_wireCost.ContainsKey(e.RowHandle)
                && GV_wireCost.GridControl.IsLoaded)
            {
                Color newColor = Color.Red;
                if (_rowhandles_wireCost[e.RowHandle]) newColor = Color.Green;
                // Both Len and Cost are set off here, since pass two changes both values in each
                // matched row.
                if (e.Column.FieldName == "Len" || e.Column.FieldName == "Cost")
                {
                    e.Appearance.FontStyleDelta = FontStyle.Bold;
                    e.Appearance.ForeColor = newColor;
                }
                e.Appearance.BackColor = Color.FromArgb(50, newColor);
            }
        }

        /// <summary>
        /// 差異列正紅色 變化營綠色 沒有不顯示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void GV_connDetail_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.RowHandle < 0) return;

            // Marks are keyed by connector list index, so rows that share one wire are coloured
            // separately.
            if (_rowhandles_connDetail.ContainsKey(e.RowHandle)
                && GV_connDetail.GridControl.IsLoaded)
            {
                Color newColor = Color.Red;
                if (_rowhandles_connDetail[e.RowHandle]) newColor = Color.Green;
                // Only Len changes in connector rows, so only that column gets bold coloured text.
                if (e.Column.FieldName == "Len")
                {
                    e.Appearance.FontStyleDelta = FontStyle.Bold;
                    e.Appearance.ForeColor = newColor;
                }
                e.Appearance.BackColor = Color.FromArgb(50, newColor);
            }
        }
        #endregion
    }
}

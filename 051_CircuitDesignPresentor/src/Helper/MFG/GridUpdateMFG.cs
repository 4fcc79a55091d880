/*
 * Replaces the data of a grid with a new list and flashes the cells that differ, with one
 * constructor per row type. Each constructor saves the focused row and top row. When the current
 * data source has the same type and length as the new list, it compares them row by row, records
 * the changed row indexes and field names, and passes them to FlashGridCell. Otherwise it rebinds
 * the grid to the new list, and the connector overload also flashes the focused row. On a matching
 * length, the connector overload copies changed values into the existing rows instead of
 * rebinding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using System.Collections;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Drawing;
using WiringSystem.Model;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Helper;
using DevExpress.Utils.Drawing;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Helper.MFG {
    public class GridUpdateMFG {
        /// <summary>
        /// Saved scroll state, written by SaveScrollPosition at the start of every constructor and
        /// read back by ApplyScrollPosition.
        /// </summary>
        private int _topRowIndex;
        private int _focusedRowHandle;
        /// <summary>
        /// Row indexes and field names to flash; they are handed to FlashGridCell, which clears
        /// them when its flash ends.
        /// </summary>
        List<int> _rowhandles = new List<int>();
        List<string> _fieldNames = new List<string>();
        private void SaveScrollPosition(GridControl gc) {
            GridView view = gc.MainView as GridView;
            _topRowIndex = view.TopRowIndex;
            _focusedRowHandle = view.FocusedRowHandle;
        }
        private void ApplyScrollPosition(GridControl gc) {
            GridView view = gc.MainView as GridView;
            // Focus is restored before the top row, so the saved top row is what remains even if
            // focusing scrolls the view.
            view.FocusedRowHandle = _focusedRowHandle;
            view.TopRowIndex = _topRowIndex;
        }
        /// <summary>
        /// Sets the named column to 1.2 times its best width when its current width is below that
        /// or more than 1.2 times above it. For example, a best width of 100 gives a target of 120:
        /// a width of 130 stays, while 150 or 110 becomes 120. Any exception leaves the width as it
        /// was.
        /// </summary>
        private void ChangeColumnWidth(GridControl gc, string fieldName) {
            GridView view = gc.MainView as GridView;
            foreach (GridColumn itemCol in view.Columns) {
                if (itemCol.FieldName != fieldName) continue;
                int alpha = 30;

                try {
                    alpha = itemCol.Width;
                    int xcol = Convert.ToInt32(view.CalcColumnBestWidth(itemCol) * 1.2);
                    if (alpha < xcol || alpha > xcol * 1.2) {
                        itemCol.Width = xcol;
                    }
                }
                catch {
                }
            }
        }
        /// <summary>
        /// intColor passes through to FlashGridCell, where 1 is green, 2 is red and 3 is orange.
        /// </summary>
        public GridUpdateMFG(GridControl gc, IList<ConnectorDataGrid> list, int intColor = 1) {
            SaveScrollPosition(gc);
            var data = gc.DataSource as IList<ConnectorDataGrid>;
            // The in-place path runs only when the current data source is a connector list of the
            // same length. A different type, a null list or a changed count falls through to the
            // rebinding branch.
            if (data != null && list != null && data.Count == list.Count) {
                // Each of the six fields is compared with != and, when it differs, copied into the
                // existing row object, so the grid keeps its data source and scroll position. The
                // index i is used directly as the row handle.
                for (int i = 0; i < list.Count; i++) {
                    if (data[i].LocationName != list[i].LocationName) {
                        data[i].LocationName = list[i].LocationName;
                        if (_fieldNames.Contains("LocationName") == false) _fieldNames.Add("LocationName");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                    if (data[i].PartName != list[i].PartName) {
                        data[i].PartName = list[i].PartName;
                        if (_fieldNames.Contains("PartName") == false) _fieldNames.Add("PartName");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                    if (data[i].Opt != list[i].Opt) {
                        data[i].Opt = list[i].Opt;
                        if (_fieldNames.Contains("Opt") == false) _fieldNames.Add("Opt");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                    if (data[i].Used != list[i].Used) {
                        data[i].Used = list[i].Used;
                        if (_fieldNames.Contains("Used") == false) _fieldNames.Add("Used");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                    if (data[i].Id != list[i].Id) {
                        data[i].Id = list[i].Id;
                        if (_fieldNames.Contains("Id") == false) _fieldNames.Add("Id");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                    if (data[i].HnsCode != list[i].HnsCode) {
                        data[i].HnsCode = list[i].HnsCode;
                        if (_fieldNames.Contains("HnsCode") == false) _fieldNames.Add("HnsCode");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                }
                // These four fields are always added, so on any changed row they flash even when
                // only Id or HnsCode differed. The flash therefore depends only on whether some
                // row changed.
                if (_fieldNames.Contains("LocationName") == false) _fieldNames.Add("LocationName");
                if (_fieldNames.Contains("PartName") == false) _fieldNames.Add("PartName");
                if (_fieldNames.Contains("Opt") == false) _fieldNames.Add("Opt");
                if (_fieldNames.Contains("Used") == false) _fieldNames.Add("Used");
                if (_rowhandles.Count != 0 && _fieldNames.Count != 0)
                    new FlashGridCell(gc.MainView as GridView, _rowhandles, _fieldNames, intColor);
            }
            else {
                if (_fieldNames.Contains("LocationName") == false) _fieldNames.Add("LocationName");
                if (_fieldNames.Contains("PartName") == false) _fieldNames.Add("PartName");
                if (_fieldNames.Contains("Opt") == false) _fieldNames.Add("Opt");
                if (_fieldNames.Contains("Used") == false) _fieldNames.Add("Used");
                GridView view = gc.MainView as GridView;
                // In the rebinding case only the focused row is flashed, for the four fixed
                // fields, before the data source is replaced.
                new FlashGridCell(gc.MainView as GridView, new List<int>() { view.FocusedRowHandle }, _fieldNames, intColor);
                gc.DataSource = list;
                gc.Refresh();
                // The new list is bound and the saved focus and top row are restored.
                ApplyScrollPosition(gc);
               
            }
        }
        /// <summary>
        /// Detail rows are compared on seven fields but not copied; the new list replaces the data
        /// source and the collected cells flash afterwards.
        /// </summary>
        public GridUpdateMFG(GridControl gc, IList<ConnectorDetailGrid> list, int intColor = 1) {
            SaveScrollPosition(gc);
            var data = gc.DataSource as IList<ConnectorDetailGrid>;
            if (data != null && list != null && data.Count == list.Count) {
                for (int i = 0; i < list.Count; i++) {
                    if (data[i].Pin != list[i].Pin) {
                        if (_fieldNames.Contains("Pin") == false) _fieldNames.Add("Pin");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                    if (data[i].Col != list[i].Col) {
                        if (_fieldNames.Contains("Col") == false) _fieldNames.Add("Col");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                    if (data[i].Wire != list[i].Wire) {
                        if (_fieldNames.Contains("Wire") == false) _fieldNames.Add("Wire");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                    if (data[i].Len != list[i].Len) {
                        if (_fieldNames.Contains("Len") == false) _fieldNames.Add("Len");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                    if (data[i].Opt != list[i].Opt) {
                        if (_fieldNames.Contains("Opt") == false) _fieldNames.Add("Opt");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                    if (data[i].Plt != list[i].Plt) {
                        if (_fieldNames.Contains("Plt") == false) _fieldNames.Add("Plt");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                    if (data[i].Sq != list[i].Sq) {
                        if (_fieldNames.Contains("Sq") == false) _fieldNames.Add("Sq");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                   
                }

                // The new list is bound, the scroll position is restored and the Len column is
                // resized before the flash starts.
                gc.DataSource = list;
                ApplyScrollPosition(gc);

                ChangeColumnWidth(gc, "Len");
                gc.Refresh();
                // Nothing flashes when no row differs.
                if (_rowhandles.Count != 0 && _fieldNames.Count != 0)
                    new FlashGridCell(gc.MainView as GridView, _rowhandles, _fieldNames, intColor);
            }
            else {
                // A type or length mismatch rebinds without any flash.
                gc.DataSource = list;
                ApplyScrollPosition(gc);
                gc.Refresh();
            }
        }
        /// <summary>
        /// Wire rows follow the detail pattern: Name, Len, Opt and Used are compared, and the Len
        /// column is resized after rebinding.
        /// </summary>
        public GridUpdateMFG(GridControl gc, IList<WireDataGrid> list, int intColor = 1) {
            SaveScrollPosition(gc);
            var data = gc.DataSource as IList<WireDataGrid>;
            if (data != null && list != null && data.Count == list.Count) {
                for (int i = 0; i < list.Count; i++) {
                    if (data[i].Name != list[i].Name) {
                        if (_fieldNames.Contains("Name") == false) _fieldNames.Add("Name");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                    if (data[i].Len != list[i].Len) {
                        if (_fieldNames.Contains("Len") == false) _fieldNames.Add("Len");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                    if (data[i].Opt != list[i].Opt) {
                        if (_fieldNames.Contains("Opt") == false) _fieldNames.Add("Opt");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                   
                    if (data[i].Used != list[i].Used) {
                        if (_fieldNames.Contains("Used") == false) _fieldNames.Add("Used");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                }
                gc.DataSource = list;
                ApplyScrollPosition(gc);
                ChangeColumnWidth(gc, "Len");
                gc.Refresh();
                if (_rowhandles.Count != 0 && _fieldNames.Count != 0)
                    new FlashGridCell(gc.MainView as GridView, _rowhandles, _fieldNames, intColor);
            }
            else {
                gc.DataSource = list;
                ApplyScrollPosition(gc);
                gc.Refresh();
                GridView view = gc.MainView as GridView;

            }
        }
        /// <summary>
        /// Wire length rows compare Mat, Len, Sq and Cost and leave column widths as they are.
        /// </summary>
        public GridUpdateMFG(GridControl gc, IList<WireLenDataGrid> list, int intColor = 1) {
            SaveScrollPosition(gc);
            var data = gc.DataSource as IList<WireLenDataGrid>;
            if (data != null && list != null && data.Count == list.Count) {
                for (int i = 0; i < list.Count; i++) {

                    if (data[i].Mat != list[i].Mat) {
                        if (_fieldNames.Contains("Mat") == false) _fieldNames.Add("Mat");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                    if (data[i].Len != list[i].Len) {
                        if (_fieldNames.Contains("Len") == false) _fieldNames.Add("Len");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }

                    if (data[i].Sq != list[i].Sq) {
                        if (_fieldNames.Contains("Sq") == false) _fieldNames.Add("Sq");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }
                    if (data[i].Cost != list[i].Cost) {
                        if (_fieldNames.Contains("Cost") == false) _fieldNames.Add("Cost");
                        if (_rowhandles.Contains(i) == false) _rowhandles.Add(i);
                    }

                }
                gc.DataSource = list;
                ApplyScrollPosition(gc);
                gc.Refresh();
                if (_rowhandles.Count != 0 && _fieldNames.Count != 0)
                    new FlashGridCell(gc.MainView as GridView, _rowhandles, _fieldNames, intColor);
            }
            else {
                // Without a comparable old list, the grid is rebound with no flash.
                gc.DataSource = list;
                ApplyScrollPosition(gc);
                gc.Refresh();
            }
        }

    }
}

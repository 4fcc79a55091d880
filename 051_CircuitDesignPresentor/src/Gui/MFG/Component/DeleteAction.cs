/*
 * Clears the editable fields of one wire input row as an undoable action and puts them back on
 * undo. The constructor fixes the target row and takes a snapshot built from it. ExecuteCore
 * blanks the row and UnExecuteCore writes the snapshot back, and both push the new values into the
 * grid through RefreshRowData.
 */
using CircuitDesignPackage.Misc;
using DevExpress.Data.Extensions;
using DevExpress.XtraGrid.Views.Grid;
using GuiLabs.Undo;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    class DeleteAction : AbstractAction
    {
        readonly GridView _gv;
        readonly List<WireInputData> _wis;
        WireInputData _prevWid;
        int _row;
        public DeleteAction(GridView gv, List<WireInputData> wis)
        {
            _gv = gv;
            _wis = wis;
            // The data source index is stored instead of the visible row handle, so execute and
            // undo work on the same list element even after focus moves or the grid is re-sorted.
            _row = gv.GetFocusedDataSourceRowIndex();
            _prevWid = new WireInputData(_wis[_row]);
        }

        protected override void ExecuteCore()
        {
            if (_wis.IsValidIndex(_row))
            {
                WireInputData wid = _wis[_row];
                wid.Name = "";
                wid.Material = "";
                wid.Csa = "";
                wid.Color = "";
                wid.OptionExpression = "";
                wid.AdjLen = 0;

                RefreshRowData(wid);
            }
        }

        protected override void UnExecuteCore()
        {
            if (_wis.IsValidIndex(_row))
            {
                WireInputData wid = _wis[_row];
                wid.Name = _prevWid.Name;
                wid.Material = _prevWid.Material;
                wid.Csa = _prevWid.Csa;
                wid.Color = _prevWid.Color;
                wid.OptionExpression = _prevWid.OptionExpression;
                wid.AdjLen = _prevWid.AdjLen;

                RefreshRowData(wid);
            }
        }

        void RefreshRowData(WireInputData wid)
        {
            _gv.RefreshData();
            // Turns the stored list index back into the current row handle, because
            // SetRowCellValue takes handles. Columns are chosen by their Indices positions, so
            // Name goes to column 2.
            int handle = _gv.GetRowHandle(_row);
            _gv.SetRowCellValue(handle, _gv.Columns[Indices.Name], wid.Name);
            _gv.SetRowCellValue(handle, _gv.Columns[Indices.Mat], wid.Material);
            _gv.SetRowCellValue(handle, _gv.Columns[Indices.CSA], wid.Csa);
            _gv.SetRowCellValue(handle, _gv.Columns[Indices.Col], wid.Color);
            _gv.SetRowCellValue(handle, _gv.Columns[Indices.OptionExp], wid.OptionExpression);
            _gv.SetRowCellValue(handle, _gv.Columns[Indices.AdjLen], wid.AdjLen);
        }
    }
}

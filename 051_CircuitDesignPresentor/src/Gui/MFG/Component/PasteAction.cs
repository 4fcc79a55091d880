/*
 * Copies Material, Csa and Color from a given wire row onto the focused row as an undoable action,
 * leaving the other fields unchanged. The target index and a snapshot of the row are taken at
 * construction. Execute writes the copied values and undo writes the snapshot back, and both
 * update the three grid cells through RefreshRowData.
 */
using CircuitDesignPackage.Misc;
using DevExpress.Data.Extensions;
using DevExpress.XtraGrid.Views.Grid;
using GuiLabs.Undo;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    class PasteAction : AbstractAction
    {
        readonly GridView _gv;
        readonly List<WireInputData> _wis;
        WireInputData _copyWid;
        WireInputData _prevWid;
        int _row;

        public PasteAction(GridView gv, List<WireInputData> wis, WireInputData copyWid)
        {
            _gv = gv;
            _wis = wis;
            // Storing the data source index keeps execute and undo on the same list element while
            // focus moves.
            _row = gv.GetFocusedDataSourceRowIndex();
            _copyWid = copyWid;
            _prevWid = new WireInputData(_wis[_row]);
        }

        protected override void ExecuteCore()
        {
            if (_wis.IsValidIndex(_row))
            {
                WireInputData wid = _wis[_row];
                wid.Material = _copyWid.Material;
                wid.Csa = _copyWid.Csa;
                wid.Color = _copyWid.Color;

                RefreshRowData(wid);
            }
        }

        protected override void UnExecuteCore()
        {
            if (_wis.IsValidIndex(_row))
            {
                WireInputData wid = _wis[_row];
                wid.Material = _prevWid.Material;
                wid.Csa = _prevWid.Csa;
                wid.Color = _prevWid.Color;

                RefreshRowData(wid);
            }
        }

        void RefreshRowData(WireInputData wid)
        {
            _gv.RefreshData();
            // Only the three pasted columns are rewritten, at Indices positions 3, 4 and 5.
            int rowHandle = _gv.GetRowHandle(_row);
            _gv.SetRowCellValue(rowHandle, _gv.Columns[Indices.Mat], wid.Material);
            _gv.SetRowCellValue(rowHandle, _gv.Columns[Indices.CSA], wid.Csa);
            _gv.SetRowCellValue(rowHandle, _gv.Columns[Indices.Col], wid.Color);
        }
    }
}

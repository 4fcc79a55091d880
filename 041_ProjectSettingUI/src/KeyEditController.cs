/*
 * Gives a settings grid keyboard shortcuts: Ctrl+C copies the focused row's values, Ctrl+V pastes
 * them onto the focused row, and Ctrl+Z and Ctrl+Y undo and redo pastes. The clipboard is a
 * private one-row DataTable built by the IDataTableCreator chosen for the panel kind, so it shares
 * the grid table's column layout. Copy fills that row from the grid's DataSource. Paste wraps the
 * old and new values in a PasteTableDataAction recorded with the ActionManager, and undo and redo
 * replay those actions.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using GuiLabs.Undo;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ProjectSettingUI
{
    class KeyEditController
    {
        /// <summary>
        /// Holds at most one row, created on the first copy; it stays null when the panel kind has
        /// no creator.
        /// </summary>
        DataTable _clipboard;
        IDataTableCreator _dtc;
        PanelKeys _pk;

        /// <summary>
        /// One undo history per controller, so each grid keeps its own paste history.
        /// </summary>
        ActionManager _am = new ActionManager();
        GridControl _gc;
        GridView _gv;

        public KeyEditController(PanelKeys pk, GridControl gc, GridView gv)
        {
            _pk = pk;
            _gc = gc;
            _gv = gv;

            InitClipboard(pk);
        }
        public void Do(KeyEventArgs e)
        {
            // Only Ctrl combinations act; other keys pass through untouched.
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.C:
                        Copy();
                        break;
                    case Keys.V:
                        Paste();
                        break;
                    case Keys.Z:
                        Undo();
                        break;
                    case Keys.Y:
                        Redo();
                        break;
                }
            }
        }
        private void InitClipboard(PanelKeys pk)
        {
            if (_clipboard != null) return;
            // Panel kinds not listed leave _dtc and _clipboard null, which turns Copy and Paste
            // into no-ops.
            switch (pk)
            {
                case PanelKeys.Position:
                    _dtc = new PositionSetDataTableCreator();
                    break;
                case PanelKeys.Color:
                    // The color here only sets the placeholder row's initial value.
                    _dtc = new ColorDataTableCreator(System.Drawing.Color.Black);
                    break;
                case PanelKeys.StrokeStyle:
                    _dtc = new StrokeStylesDataTableCreator();
                    break;
                case PanelKeys.TxtSize:
                    _dtc = new TextSizeDataTableCreator();
                    break;
                case PanelKeys.TxtStyle:
                    _dtc = new TextStyleDataTableCreator();
                    break;
            }
            if (_dtc != null) _clipboard = _dtc.Create();
        }
        private void Copy()
        {
            if (_dtc == null) return;

            // The single placeholder row is created lazily and named Clipboard.
            if (_clipboard.Rows.Count == 0) _dtc.AddNewRow(_clipboard, "Clipboard");

            // A negative handle means no data row is focused.
            int row = _gv.FocusedRowHandle;
            if (row < 0) return;

            DataTable dtSrc = _gc.DataSource as DataTable;
            if (dtSrc != null)
            {
                row = dtSrc.Rows.IndexOf(_gv.GetDataRow(row));
                if (row < 0) return;
                int txtNumber = dtSrc.Columns.Count;
                // Starts at column 1, so the name is never overwritten. The focused row handle is
                // mapped to its table row index.
                for (int i = 1; i < txtNumber; i++)
                {
                    _clipboard.Rows[0][i] = dtSrc.Rows[row][i];
                }
            }
        }
        private void Paste()
        {
            if (_clipboard == null || _clipboard.Rows.Count == 0) return;

            int row = _gv.FocusedRowHandle;
            if (row < 0) return;

            DataTable dtSrc = _gc.DataSource as DataTable;
            if (dtSrc == null) return;
            row = dtSrc.Rows.IndexOf(_gv.GetDataRow(row));
            if (row < 0) return;

            List<object> oldValues = new List<object>();
            List<object> newValues = new List<object>();
            // Column 0 is skipped, so pasting never renames the target row; values are paired by
            // column index.
            int txtNumber = _clipboard.Columns.Count;
            for (int i = 1; i < txtNumber; i++)
            {
                oldValues.Add(dtSrc.Rows[row][i]);
                newValues.Add(_clipboard.Rows[0][i]);
            }
            // The values are not written here but applied through the recorded action, so each
            // paste becomes one undo step.
            PasteTableDataAction action = new PasteTableDataAction(oldValues, newValues, dtSrc, row);
            _am.RecordAction(action);
        }

        private void Undo()
        {
            // The guards keep Ctrl+Z and Ctrl+Y harmless when there is nothing left to undo or
            // redo.
            if (_am.CanUndo)
                _am.Undo();
        }
        private void Redo()
        {
            if (_am.CanRedo)
                _am.Redo();
        }
    }
}

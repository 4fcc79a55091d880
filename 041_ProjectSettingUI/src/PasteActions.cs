/*
 * Undoable paste steps for setting tables. Each step keeps the old and new values with the table
 * and row index, and sets them on execute or undo.
 */
using GuiLabs.Undo;
using System.Collections.Generic;
using System.Data;

namespace ProjectSettingUI
{
    internal class PasteColorAction : AbstractAction
    {
        private object _oldColor;
        private object _repColor;
        private DataTable _dt;
        private int _selRow;

        public PasteColorAction(object oldColor, object repColor, System.Data.DataTable dt, int selRow)
        {
            this._oldColor = oldColor;
            this._repColor = repColor;
            this._dt = dt;
            this._selRow = selRow;
        }

        protected override void ExecuteCore()
        {
            // Only column 1 of the row is replaced; the other columns of the row are left as they
            // are.
            this._dt.Rows[this._selRow][1] = this._repColor;
        }

        protected override void UnExecuteCore()
        {
            this._dt.Rows[this._selRow][1] = this._oldColor;
        }
    }

    internal class PasteTableDataAction : AbstractAction
    {
        private List<object> _olds;
        private List<object> _reps;
        private System.Data.DataTable _dt;
        private int _selRow;

        public PasteTableDataAction(List<object> olds, List<object> reps, System.Data.DataTable dt, int selRow)
        {
            this._olds = olds;
            this._reps = reps;
            this._dt = dt;
            this._selRow = selRow;
        }
        /// <summary>
        /// The count comes from _olds, so _reps must have at least as many entries. Value i goes to
        /// column i + 1 and column 0 is never written. For example, three values fill columns 1, 2
        /// and 3.
        /// </summary>
        protected override void ExecuteCore()
        {
            // 화면에 붙으니 1씩 밀려서 넣어줘야 한다.
            int count = this._olds.Count;
            for (int i = 0; i < count; i++)
            {
                int headerOffset = i + 1;
                this._dt.Rows[this._selRow][headerOffset] = this._reps[i];
            }
        }

        /// <summary>
        /// Writes the saved values back to the same columns that ExecuteCore filled.
        /// </summary>
        protected override void UnExecuteCore()
        {
            // 화면에 붙으니 1씩 밀려서 넣어줘야 한다.
            int count = this._olds.Count;
            for (int i = 0; i < count; i++)
            {
                int headerOffset = i + 1;
                this._dt.Rows[this._selRow][headerOffset] = this._olds[i];
            }
        }
    }
}

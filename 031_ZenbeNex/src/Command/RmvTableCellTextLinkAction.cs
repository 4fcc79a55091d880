/*
 * Undoable removal of one entry, keyed by a link text id, from a table figure's CellTextIds map.
 */
using GuiLabs.Undo;
using ZenbeNex.Command;

namespace ZenbeNex.Command
{
    public class RmvTableCellTextLinkAction : AbstractAction
    {
        private readonly TableFigure m_tblF;
        private readonly string m_linkTextId;
        private System.Action m_restore;

        public RmvTableCellTextLinkAction(TableFigure tbl, string linkTxtId)
        {
            m_tblF = tbl;
            m_linkTextId = linkTxtId;
        }

        protected override void ExecuteCore()
        {
            // The value is read and the restore closure built on every execute, so a redo captures
            // the current value. Undo must follow an execute, because m_restore is null until
            // then.
            m_tblF.CellTextIds.TryGetValue(m_linkTextId, out var oldValue);
            m_restore = () => m_tblF.CellTextIds.Add(m_linkTextId, oldValue);
            m_tblF.CellTextIds.Remove(m_linkTextId);
        }

        protected override void UnExecuteCore()
        {
            // Undo puts the id back with the value it had before removal.
            m_restore();
        }
    }
}

/*
 * Undoable action that links a text id to a table figure: execute adds the id to the table's
 * CellTextIds with the value 0, and undo removes that same id key again.
 */
using System.Collections.Generic;

using GuiLabs.Undo;

namespace ZenbeNex.Command
{
    public class AddTableCellTextLinkAction : AbstractAction
    {
        private readonly TableFigure m_tblF;
        private readonly string m_linkTextId;

        public AddTableCellTextLinkAction(TableFigure tbl, string linkTxtId)
        {
            m_tblF = tbl;
            m_linkTextId = linkTxtId;
        }

        protected override void ExecuteCore()
        {
            m_tblF.CellTextIds.Add(m_linkTextId, 0);
        }

        protected override void UnExecuteCore()
        {
            m_tblF.CellTextIds.Remove(m_linkTextId);
        }
    }
}

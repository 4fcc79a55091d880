using GuiLabs.Undo;
// using ZenbeNex.Common; (no file declares this namespace)
using System.Collections.Generic;

namespace ZenbeNex.Command
{
    /// <summary>
    /// Table Figure에서 cell과 텍스트 Figure간 연결 제거
    /// </summary>
    public class RmvTableCellTextLinkAction : AbstractAction
    {
        private readonly TableFigure m_tblF;
        private readonly string m_linkTextId;
        private int m_cellIdx;
        /// <summary>
        /// Removes one text id from the table's cell-to-text map.
        /// </summary>
        public RmvTableCellTextLinkAction(TableFigure tbl, string linkTxtId) 
        {
            m_tblF = tbl;
            m_linkTextId = linkTxtId;
        }
        protected override void ExecuteCore()
        {
            m_tblF.CellTextIds.TryGetValue(m_linkTextId, out m_cellIdx);
            m_tblF.CellTextIds.Remove(m_linkTextId);
        }

        protected override void UnExecuteCore()
        {
            // Undo re-adds the id with the value it had before removal.
            m_tblF.CellTextIds.Add(m_linkTextId, m_cellIdx);
        }
    }
}

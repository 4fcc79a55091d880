/*
 * Adds a linked text id to a table figure's CellTextIds with the value 0 as an undoable step;
 * undoing removes that same id from the collection.
 */
using GuiLabs.Undo;

namespace ZenbeNex.Command
{
	/// <summary>
	/// 表にテキスト貼付けを行ったときの IAction 実装クラス
	/// </summary>
	public class AddTableCellTextLinkAction : AbstractAction
	{
		private readonly TableFigure m_tblF;
		private readonly string m_linkTextId;

		public AddTableCellTextLinkAction( TableFigure tbl, string linkTxtId )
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

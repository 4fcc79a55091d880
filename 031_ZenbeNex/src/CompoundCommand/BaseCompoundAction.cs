/*
 * Base for multi-step commands, holding the view and selection service that subclasses use when
 * building their undoable steps in Actions(); MIN_MULTI_ITEM is 1.
 */
using System.Collections.Generic;

using GuiLabs.Undo;

namespace ZenbeNex.CompoundCommand
{
	public abstract class BaseCompoundAction
	{
		protected readonly Controller.ISelectionService m_selectionService;
		protected readonly View.IView m_cadView;
		protected const int MIN_MULTI_ITEM = 1;

		protected BaseCompoundAction(View.IView cadView, Controller.ISelectionService selSvc)
		{
			m_cadView = cadView;
			m_selectionService = selSvc;
		}
		public abstract List<AbstractAction> Actions();
	}
}

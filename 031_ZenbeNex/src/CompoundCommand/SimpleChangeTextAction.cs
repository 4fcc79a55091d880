/*
 * Replaces a text figure's text by swapping in an edited copy as one undoable transaction.
 * Actions() copies the figure, sets the new text, gives the copy the original's UniqueName, and
 * returns a delete of the original followed by a create of the copy on the selection service's
 * figure container. Run() records those two steps inside a Transaction so they undo together. It
 * then attaches a controller to the copy when m_activateController is set, and redraws the view.
 */
using System.Collections.Generic;

using GuiLabs.Undo;

using ZenbeNex.Kernel;
using ZenbeNex.Command;
using Lemonade.Core;
using Lemonade.Mathmatics;

namespace ZenbeNex.CompoundCommand
{
    public class SimpleChangeTextAction<T> : BaseCompoundAction, IActionRunner
        where T : class, IFigure, IText
    {
        private readonly T m_textFigure;
        /// <summary>
        /// Set by Actions() to the copy it creates; Run() relies on Actions() having run before it
        /// uses this.
        /// </summary>
        private T m_changeTxtFigure;
        private readonly string m_changeText;
		private readonly bool m_activateController;

		public SimpleChangeTextAction(View.IView cadView, Controller.ISelectionService selSvc, T textFigure, string changeText, bool activateController = true)
			: base(cadView, selSvc)
		{
			m_textFigure = textFigure;
			m_changeText = changeText;
			this.ErrorMessage = "";
			m_activateController = activateController;
		}

		#region IActionRunner members
		public bool Run()
		{
            // Only Run() checks for a null figure; Actions() dereferences m_textFigure directly.
            if (m_textFigure == null)
			{
				this.ErrorMessage = "Text figure object is not exist.";
				return false;
			}
            var am = m_selectionService.FigureContainer.ActionManager;
            var acts = Actions();
			using (var tr = Transaction.Create(am))
			{
				foreach (var a in acts)
				{
					am.RecordAction(a);
				}
			}
            if (m_activateController)
            {
                // Targets the copy, not the original, since the original has just been deleted by
                // the recorded steps.
                m_selectionService.AddFigureController(m_changeTxtFigure);
            }
			m_cadView.RenderAll(true);
			return true;
		}
		public override List<AbstractAction> Actions()
		{
			var actions = new List<AbstractAction>();
			// Each call makes a fresh copy, so calling Actions() twice yields two different
			// replacement figures and m_changeTxtFigure keeps only the latest.
			var tfnew = (T)m_textFigure.Copy();
			tfnew.Text = m_changeText;
            tfnew.UniqueName = m_textFigure.UniqueName;
			var fc = m_selectionService.FigureContainer;
            var am = m_selectionService.FigureContainer.ActionManager;
            var childFigureAction = new DeleteFigureAction(m_textFigure, fc, m_selectionService);
			var figureAction = new CreateFigureAction(tfnew, fc, m_selectionService);
			actions.Add(childFigureAction);
			actions.Add(figureAction);
            m_changeTxtFigure = tfnew;
			return actions;
		}

		public string ErrorMessage
		{
			get;
			private set;
		}
		public object ResultObject
		{
			get { return null; }
		}

		#endregion
    }
}

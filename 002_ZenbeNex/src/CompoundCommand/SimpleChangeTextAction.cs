/*
 * Replaces a text figure with a copy that carries new text, as one undoable step. Actions builds a
 * delete of the old figure and a create of the copy. Run records both inside a single transaction,
 * then optionally attaches a controller to the new figure and redraws everything. The copy keeps
 * the old figure's UniqueName. Actions must run before the controller step, because it sets the
 * field that step reads.
 */
using System.Collections.Generic;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Core;
using Lemonade.Mathmatics;
// using Lemonade.Resource; (no file declares this namespace)
using GuiLabs.Undo;

namespace ZenbeNex.CompoundCommand
{
    public class SimpleChangeTextAction<T> : BaseCompoundAction, IActionRunner
        where T : class, IFigure, IText
    {
        readonly T m_textFigure; 
        /// <summary>
        /// Set inside Actions and null until Actions has run.
        /// </summary>
        T m_changeTxtFigure;
        readonly string m_changeText;
        readonly bool m_activateController;

        public SimpleChangeTextAction(IView cadView, ISelectionService selSvc, T textFigure, string changeText, bool activateController = true)
            : base(cadView, selSvc)
        {
            m_textFigure = textFigure;
            m_changeText = changeText;
            ErrorMessage = "";
            m_activateController = activateController;
        }

        public bool Run()
        {
            // A null figure stops the run before any action is recorded, and the message is left
            // for the caller.
            if (m_textFigure == null)
            {
                ErrorMessage = "Text figure object is not exist.";
                return false;
            }

            ActionManager actionMgr = m_selectionService.FigureContainer.ActionManager;
            var actions = Actions();
            // Recording inside one transaction groups the delete and the create, so a single undo
            // reverses both.
            using (Transaction tr = Transaction.Create(actionMgr))
            {
                foreach (AbstractAction action in actions)
                {
                    actionMgr.RecordAction(action);
                }
            }

            if (m_activateController)
            {
                m_selectionService.AddFigureController(m_changeTxtFigure);
            }
            m_cadView.RenderAll(true);
            return true;
        }
        public override List<AbstractAction> Actions()
        {
            var actions = new List<AbstractAction>();
            // The new figure is a copy of the old one, so it keeps its type, position, height, fill
            // colour and font; only the text differs.
            var changeTextFigure = (T) m_textFigure.Copy();
            changeTextFigure.Text = m_changeText;
            // The replacement takes the old figure's id, so it is found under the same UniqueName
            // after the swap.
            changeTextFigure.UniqueName = m_textFigure.UniqueName;
            IFigureContainer ctner = m_selectionService.FigureContainer;

            var actionMgr = m_selectionService.FigureContainer.ActionManager;
            var deleteAction = new DeleteFigureAction(m_textFigure, ctner, m_selectionService);
            var createAction = new CreateFigureAction(changeTextFigure, ctner, m_selectionService);
            // The delete goes into the list first, and Run records the actions in list order.
            actions.Add(deleteAction);
            actions.Add(createAction);
            m_changeTxtFigure = changeTextFigure;

            return actions;
        }

        string nf;
        public string ErrorMessage
        {
            get { return nf; }
            private set { nf = value; }
        }


        public object ResultObject
        {
            // Always throws, since this runner produces no result object.
            get { throw new System.NotSupportedException(); }
        }
    }
}

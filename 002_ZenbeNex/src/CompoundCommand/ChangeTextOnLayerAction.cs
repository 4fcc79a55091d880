/*
 * Changes a text figure's string by replacing it with an edited copy on a layer. Actions makes the
 * copy, resolves the layer and returns a delete action for the old figure followed by a create
 * action for the copy. Run records both actions inside one transaction. It can then attach a
 * selection controller to the copy and re-render the view. When the text figure or the layer is
 * missing, Run returns false with ErrorMessage set and records nothing.
 */
using Lemonade.Core;
using GuiLabs.Undo;
using System.Collections.Generic;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)

using ZenbeNex.View;

namespace ZenbeNex.CompoundCommand
{
    /// <summary>
    /// change text string or text font
    /// </summary>
    public class ChangeTextOnLayerAction<T> : BaseCompoundAction, IActionRunner where T : class, IFigure, IText
    {
        private readonly T m_textFigure;
        /// <summary>
        /// Set on every call to Actions, so Run can attach the controller to the copy that was just
        /// recorded.
        /// </summary>
        private T m_changeTxtFigure;

        private readonly string m_changeText;

        /// <summary>
        /// Used only when no layer object was given; the ILayer constructor leaves it at 0, but the
        /// non-null layer wins.
        /// </summary>
        private readonly int m_textLayerIndex;

        private readonly bool m_activateController;

        private readonly ILayer m_layer;

        public ChangeTextOnLayerAction(IView cadView, Controller.ISelectionService selSvc, T textFigure, string changeText, int textLayerIdx, bool activateController = true)
            : base(cadView, selSvc)
        {
            m_textFigure = textFigure;
            m_changeText = changeText;
            m_textLayerIndex = textLayerIdx;
            m_activateController = activateController;
            ErrorMessage = "";
        }

        public ChangeTextOnLayerAction(IView cadView, Controller.ISelectionService selSvc, T textFigure, string changeText, ILayer layer, bool activateController = true)
            : base(cadView, selSvc)
        {
            m_textFigure = textFigure;
            m_changeText = changeText;
            m_layer = layer;
            m_activateController = activateController;
            ErrorMessage = "";
        }

        #region IActionRunner Members

        public bool Run()
        {
            if (m_textFigure == null)
            {
                ErrorMessage = "Text figure object is not exist.";
                return false;
            }
            var actionManager = m_selectionService.FigureContainer.ActionManager;
            var acts = Actions();

            // An empty list means the layer could not be resolved, either because none was given
            // or because the index was out of range.
            if (acts.Count == 0)
            {
                ErrorMessage = "Text layer not exist!";
                return false;
            }
            // Grouping both actions in one transaction makes the delete and the create a single
            // undo step.
            using (Transaction.Create(actionManager))
            {
                foreach (var action in acts)
                {
                    actionManager.RecordAction(action);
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
            var txt = m_textFigure;
            // The text is replaced by a copy of the old figure, so it keeps its type, position,
            // height, fill, font and unique name.
            var t = (T) txt.Copy();
            t.Text = m_changeText;
            t.UniqueName = m_textFigure.UniqueName;
            // Each call to Actions builds a fresh copy and overwrites this field, so the field
            // matches only the latest list.
            m_changeTxtFigure = t;
            var ctner = m_selectionService.FigureContainer;
            var actionManager = m_selectionService.FigureContainer.ActionManager;

            var layer = m_layer;
            // The index is used only when it lies within range; for example, with 3 layers an
            // index of 3 or -1 leaves the layer null.
            if (layer == null
                &&  m_textLayerIndex >= 0
                && m_textLayerIndex < ctner.Layers.Count)
            {
                layer = ctner.Layers[m_textLayerIndex];
            }
            if (layer == null)
            {
                return new List<AbstractAction>();
            }
            var acts = new List<AbstractAction>();
            // Delete comes before create, so the old figure leaves the layer before the copy with
            // the same unique name is added.
            var dfa = new DeleteFigureOnLayerAction(m_textFigure, layer, m_selectionService);
            var cfa = new CreateFigureOnLayerAction(t, layer, m_selectionService);
            acts.Add(dfa);
            acts.Add(cfa);
            return acts;
        }

        public string ErrorMessage
        {
            get;
            private set;
        }

        public object ResultObject
        {
            // No result object is offered; reading this property always throws
            // NotSupportedException.
            get { throw new System.NotSupportedException(); }
        }

        #endregion
    }
}

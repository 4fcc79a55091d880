/*
 * Holds the view and selection service that subclasses use when they assemble a list of undoable
 * AbstractAction objects in Actions.
 */
using GuiLabs.Undo;
using ZenbeNex.Controller;
using ZenbeNex.View;

namespace ZenbeNex.CompoundCommand
{
    /// <summary>
    /// Represent a base compound action class
    /// </summary>
    public abstract class BaseCompoundAction
    {
        #region Protected Constant Data Members

        protected const int MIN_MULTI_ITEM = 1;

        #endregion

        #region Protected Data Members

        // Selection manage object
        protected readonly ISelectionService m_selectionService;

        protected readonly IView m_cadView;

        #endregion

        #region Constructor Ds And Finalizer

        protected BaseCompoundAction(IView cadView, ISelectionService selSvc)
        {
            m_cadView = cadView;
            m_selectionService = selSvc;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Each subclass decides which actions to return; the base class neither runs nor stores
        /// the list.
        /// </summary>
        public abstract System.Collections.Generic.List<AbstractAction> Actions();

        #endregion
    }
}

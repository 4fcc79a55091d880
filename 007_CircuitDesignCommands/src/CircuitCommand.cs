/*
 * Base for the commands in this program. It holds the design they act on, an error message that
 * starts empty, and a result object that derived commands may set, and it leaves Run to each
 * subclass. It also offers a shared name check that asks the user to confirm a duplicate or
 * rule-breaking entity name before the name is used.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using Lemonade.Core;
using Localization;
using LocalizationPackage;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignCommands
{
    public abstract class CircuitCommand : IActionRunner
    {
        #region Member Variables
        protected ICircuitDesign _design;
        protected string _errorMessage;
        private object resultObject;
        #endregion End Of Member Variables

        #region Constructor
        protected CircuitCommand(ICircuitDesign design)
        {
            _design = design;
            _errorMessage = string.Empty;
        }
        #endregion End Of Constructor

        #region Method
        /// <summary>
        /// Returns false for a null entity or when the user answers No to a warning; otherwise it
        /// returns true. A duplicate selector id or name, or a name that fails the rule check, only
        /// raises a Yes/No prompt, so the user can still accept it.
        /// </summary>
        protected bool IsAllowName(EntityPack entity)
        {
            if (entity == null) return false;

            MenuLocalizer mlc = _design.App.Localizer;

            var et = EntityPack.GetRealType(entity);
            var exist = BoolQueries.ExistSameName(_design, entity.Id, et, entity.Name);

            if (exist == DupType.None)
            {
                // The rule check runs only when no duplicate was found. A true result from it is
                // mapped to NotAllowCharacter, which leads to the second prompt.
                if (BoolQueries.AllowNameRules(_design, et, entity.Name))
                    exist = DupType.NotAllowCharacter;
            }

            // exist 검사
            if (exist == DupType.SelectorId || exist == DupType.Name)
            {
                if (XtraMessageBox.Show(mlc.GetCaption(MenuStrings.AlreadyNameExist),
                                        mlc.GetCaption(MenuStrings.WarningMsg),
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return false;
            }

            if (exist == DupType.NotAllowCharacter)
            {
                if (XtraMessageBox.Show(mlc.GetCaption(MenuStrings.NotAllowNameRules),
                                        mlc.GetCaption(MenuStrings.WarningMsg),
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return false;
            }

            return true;
        }
        #endregion End Of Method

        #region IActionRunner Members
        public abstract bool Run();

        public string ErrorMessage
        {
            get 
            {
                return this._errorMessage;
            }
        }

        public object ResultObject
        {
            get { return resultObject; }
            // Only derived commands can set the result; it stays null unless they do.
            protected set { resultObject = value; }
        }
        #endregion
    }
}

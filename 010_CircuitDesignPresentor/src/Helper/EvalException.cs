/*
 * Holds an evaluation outcome as a validity flag, a column and a raw message, which is read back
 * through a localized format string.
 */
using LocalizationPackage;

namespace CircuitDesignPresentor.Helper
{
    public class EvalException
    {
        private string _erroMsg;
        public string ErroMsg
        {
            get
            {
                var msgFormat = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.SetOptionError);
                // The format receives the raw message and a one-based column: a Column of 4 is
                // shown as 5, and the default of -1 as 0.
                return string.Format(msgFormat, _erroMsg, Column + 1);
            }
            set
            {
                _erroMsg = value;
            }
        }

        private int _column;

        public int Column
        {
            get { return _column; }
            set { _column = value; }
        }

        private bool _isValid;

        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        public EvalException()
        {
            // New instances start valid, with Column at -1.
            Column = -1;
            IsValid = true;
        }
    }

}

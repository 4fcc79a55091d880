/*
 * Holds the error state and event argument types used by the evaluation checkers. EvalException is
 * a plain carrier, not a thrown exception, and starts out valid with column -1. ErroMsg stores a
 * message but returns it wrapped in the localized ErrOptionalCode template together with the
 * 1-based column, so Column 4 is shown as 5.
 */
using System;
using LocalizationPackage;
using Localization;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Helper
{
    public class EvalException
    {
        string nm;
        int column;
        bool valid;

        public int Column
        {
            get { return column; }
            set { column = value; }
        }

        public bool IsValid
        {
            get { return valid; }
            set { valid = value; }
        }

        public EvalException()
        {
            column = -1; valid = true;
        }

        public string ErroMsg
        {
            get
            {
                string err = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ErrOptionalCode);
                return string.Format(err, nm, Column + 1);
            }
            set { nm = value; }
        }
    }

    public class OptionEventArgs : EventArgs
    {
        public string Name { get; set; }
        public int Pos { get; set; }
        public OptionStatus Status { get; set; }
    }

    public class HarnesscodeEventArgs : EventArgs
    {
        public string Name { get; set; }
        public int Pos { get; set; }
        public HarnesscodeStatus Status { get; set; }
    }
}

using System.Windows.Forms;
// using CircuitDesignPackage.Config; (no file declares this namespace)
using CircuitDesignPackage.Document;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Custom;
using DevExpress.XtraEditors;

namespace ProjectSystem
{
    public partial class PnlNewSymbol : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Signature for a command callback that takes no arguments and reports through its return
        /// value whether the command ran.
        /// </summary>
        public delegate bool ExcuteCommand();
    }
}

// using CircuitDesignPresentor.source; (no file declares this namespace)
// using CircuitDesignPresentor.source.Aspect; (no file declares this namespace)
// using CircuitDesignPresentor.source.Datas; (no file declares this namespace)
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;

namespace CircuitDesignPresentor.Gui.Compare
{
    /// <summary>
    /// Holds no state or members; constructing it has no effect.
    /// </summary>
    public class ErrorHelper
    {

        public ErrorHelper()
        {

        }
    }
}

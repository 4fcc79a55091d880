using CircuitDesignPresentor.source;
using CircuitDesignPresentor.source.Aspect;
using CircuitDesignPresentor.source.Datas;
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

using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Utils;
using System.Windows.Forms;
using WiringSystem.Presentor.Data;
// using WiringSystem.Presentor.Data.BomCompare; (no file declares this namespace)
// using WiringSystem.Presentor.Data.OptionBomCheck; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Report;
using WiringSystem.Presentor.Util.Option;
// using WiringSystem.Representor; (no file declares this namespace)
// using WiringSystem.Representor.PartList; (no file declares this namespace)
using Worksheet = DevExpress.Spreadsheet.Worksheet;

namespace WiringSystem.Presentor.Tool
{
    /// <summary>
    /// NONE = 0 is the default for an unset field. The other members follow as 1 through 4 in
    /// declaration order.
    /// </summary>
    public enum DIVISION { NONE = 0, YURACAD, fenviVo, fenviVoLinq, fenviVoFor}
}

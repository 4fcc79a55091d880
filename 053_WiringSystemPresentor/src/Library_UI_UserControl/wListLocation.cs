using WiringSystem.Model;
using System.Windows.Forms;
using WiringSystem.Presentor.Helper;
using DevExpress.XtraGrid.Columns;
// using WiringSystem.Presentor.Command; (no file declares this namespace)
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
// using Lemonade.CadSytemInterface.Command; (no file declares this namespace)
using DevExpress.XtraGrid;

namespace WiringSystem.Presentor.Library_UI_UserControl
{
    /// <summary>
    /// Row type with a single location column, for the wire list location grid.
    /// </summary>
    public class wListLocation
    {
        public string Location { get; set; }
        public wListLocation(string mLocation)
        {
            Location = mLocation;
        }
    }
}

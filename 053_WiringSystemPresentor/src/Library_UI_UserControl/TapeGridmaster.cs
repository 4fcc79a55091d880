// using Lemonade.CadSytemInterface.Command; (no file declares this namespace)
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MongoRepository;
using WiringSystem.Model;
using WiringSystem.Presentor.Helper;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
// using WiringSystem.Presentor.Command; (no file declares this namespace)
using System.Runtime.CompilerServices;


namespace WiringSystem.Presentor.Library_UI_UserControl
{
    /// <summary>
    /// Grid row for a tape part with identifying strings, a unit string, and a numeric width and
    /// length.
    /// </summary>
    public class TapeGridmaster
    {
        public string ID { get; set; }
        public string InternalNumber { get; set; }
        public string ManufacturerNumber { get; set; }
        public string MaterialCode { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Width and Length are doubles, while Unit is a separate string; nothing here ties the two
        /// numbers to that unit or converts them.
        /// </summary>
        public double Width { get; set; }
        public double Length { get; set; }
        /// <summary>
        /// The sWidth and sLength parameters are doubles despite the s prefix. Arguments are stored
        /// positionally and unchecked, so zero or negative sizes pass through.
        /// </summary>
        public TapeGridmaster(string sID,
                            string sInternalNumber,
                            string sManufacturerNumber,
                            string sMaterialCode,
                            string sUnit,
                            double sWidth,
                            double sLength)
        {
            ID = sID;
            InternalNumber = sInternalNumber;
            ManufacturerNumber = sManufacturerNumber;
            MaterialCode = sMaterialCode;
            Unit = sUnit;
            Width = sWidth;
            Length = sLength;
        }
    }
}

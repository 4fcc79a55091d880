// using Lemonade.Relation.Relations; (no file declares this namespace)
// using Lemonade.Utility.Extensions; (no file declares this namespace)
// using Lemonade.Utility.Interfaces; (no file declares this namespace)
using System.Windows.Forms;
using WiringSystem.Model;
using WiringSystem.Presentor.Management;
// using WiringSystem.Presentor.Prop; (no file declares this namespace)
// using WiringSystem.Presentor.Wclips; (no file declares this namespace)
// using WiringSystem.Presentor.Wclips.WClineView; (no file declares this namespace)
// using WiringSystem.Presentor.Wcps; (no file declares this namespace)
// using WiringSystem.Presentor.Wcps.WcpView; (no file declares this namespace)
// using WiringSystem.Presentor.Wirings; (no file declares this namespace)
// using WiringSystem.Presentor.Wirings.WiringView; (no file declares this namespace)
// using WiringSystem.Presentor.WW; (no file declares this namespace)
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
// using WiringSystem.Model.M_Transition; (no file declares this namespace)
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
// using WiringSystem.Model.DataBase; (no file declares this namespace)
// using WiringSystem.Model.WiringObjects; (no file declares this namespace)
// using WiringSystem.Presentor.SAP; (no file declares this namespace)


namespace WiringSystem.Presentor
{
    /// <summary>
    /// Holds the connector fields as strings. All of them start as empty strings instead of null,
    /// so grid and export code can read them without null checks.
    /// </summary>
    public class ConnGrid
    {
        public ConnGrid()
        {
            this.PartId = "";
            this.Location = "";
            this.InternalNumber = "";
            this.ManufacturerNumber = "";
            this.Description = "";
            this.Series = "";
        }


        public string PartId { get; set;}
        public string Location { get; set;}
        public string InternalNumber { get; set;}
        public string ManufacturerNumber { get; set;}
        public string Description { get; set;}
        public string Series { get; set; }

    }
}

// using Lemonade.Relation.Relations; (no file declares this namespace)
// using Lemonade.Utility.Extensions; (no file declares this namespace)
// using Lemonade.Utility.Interfaces; (no file declares this namespace)
using System.Windows.Forms;
using WiringSystem.Model;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Prop;
using WiringSystem.Presentor.Wclips;
using WiringSystem.Presentor.Wclips.WClineView;
using WiringSystem.Presentor.Wcps;
using WiringSystem.Presentor.Wcps.WcpView;
using WiringSystem.Presentor.Wirings;
using WiringSystem.Presentor.Wirings.WiringView;
using WiringSystem.Presentor.WW;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using WiringSystem.Model.M_Transition;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using WiringSystem.Model.DataBase;
using WiringSystem.Model.WiringObjects;
using WiringSystem.Presentor.SAP;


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

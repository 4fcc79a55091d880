// Written from its caller (033 FrmLibrary "Dashboard" tile) because no file of the tree holds it:
// how many parts of each kind the domain's library holds.
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MongoDB.Driver.Builders;
using NetDataPkg;
using NetDataPkg.NewLibData;

namespace NewLibrary.Panel
{
    /// <summary>
    /// Shows, in a read-only grid, how many documents each part collection of the domain's library
    /// database holds. The counts are read once, in the constructor. The database name is derived
    /// from the domain and the Library app, and each of the seven collections is fetched with only
    /// its _id field and then counted. The bound table has two columns, Part and Count, with one
    /// row per kind in a fixed order from Wire to Device. The panel has no refresh, so later
    /// changes to the library appear only in a newly created panel.
    /// </summary>
    public class DashboardPanel : XtraUserControl
    {
        private GridControl gcCounts;
        private GridView gvCounts;

        public DashboardPanel()
        {
            InitializeComponent();
            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Library.ToString());
            var table = new DataTable();
            table.Columns.Add("Part", typeof(string));
            table.Columns.Add("Count", typeof(int));
            // Only the ids are read.
            var ids = Fields.Include("_id");
            // Only the Count of each fetched result is kept; the documents themselves are dropped
            // at once.
            table.Rows.Add("Wire", NetObjGetter.FindDocuments<Wire>(dbName, CollectionNames.Wire, ids).Count);
            table.Rows.Add("Cable", NetObjGetter.FindDocuments<Cable>(dbName, CollectionNames.Cable, ids).Count);
            table.Rows.Add("Connector", NetObjGetter.FindDocuments<Connector>(dbName, CollectionNames.Connector, ids).Count);
            table.Rows.Add("Terminal", NetObjGetter.FindDocuments<Terminal>(dbName, CollectionNames.Terminal, ids).Count);
            table.Rows.Add("Seal", NetObjGetter.FindDocuments<Seal>(dbName, CollectionNames.Seal, ids).Count);
            table.Rows.Add("ETC", NetObjGetter.FindDocuments<ETC>(dbName, CollectionNames.ETC, ids).Count);
            table.Rows.Add("Device", NetObjGetter.FindDocuments<Device>(dbName, CollectionNames.Device, ids).Count);
            // Binding happens after all seven rows exist, so the grid builds its Part and Count
            // columns from the complete table.
            gcCounts.DataSource = table;
        }

        private void InitializeComponent()
        {
            this.gcCounts = new GridControl();
            this.gvCounts = new GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gcCounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCounts)).BeginInit();
            this.SuspendLayout();
            this.gcCounts.Dock = DockStyle.Fill;
            this.gcCounts.MainView = this.gvCounts;
            this.gcCounts.Name = "gcCounts";
            this.gcCounts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvCounts });
            this.gvCounts.GridControl = this.gcCounts;
            this.gvCounts.Name = "gvCounts";
            this.gvCounts.OptionsBehavior.Editable = false;
            this.gvCounts.OptionsView.ShowGroupPanel = false;
            this.Controls.Add(this.gcCounts);
            this.Name = "DashboardPanel";
            this.Size = new Size(400, 300);
            ((System.ComponentModel.ISupportInitialize)(this.gcCounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCounts)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

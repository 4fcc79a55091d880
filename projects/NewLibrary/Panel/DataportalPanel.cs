// Written from its caller (033 FrmLibrary "DataPortal" tile) because no file of the tree holds it:
// the data-portal parts of the library (the j* collections of the domain's library
// database), read through NewLibraryHelper's data-portal readers, one grid per part kind.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AccessConfigService;
using CADVizorLibrary.Helper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using NetDataPkg;

namespace NewLibrary.Panel
{
    /// <summary>
    /// Shows the library's data-portal parts, with one read-only grid tab each for connectors,
    /// terminals, seals and ETC items. The constructor takes the database server's IP and port from
    /// the access configuration, falling back to an empty address and port 0 when none is
    /// configured. It passes them, with the domain, to NewLibraryHelper's readers, and the values
    /// of each returned dictionary become one grid's rows. AddPage builds a new grid, view and tab
    /// page on each call, so the tabs appear in call order.
    /// </summary>
    public class DataportalPanel : XtraUserControl
    {
        private XtraTabControl tabParts;

        public DataportalPanel()
        {
            InitializeComponent();
            AccessInfo db = AccessConfiguration.GetAccessInfo(ServerDefines.Database);
            string ip = db == null ? string.Empty : db.IP;
            int port = db == null ? 0 : db.Port;
            string domain = AccessConfiguration.Domain;
            AddPage("Connector", NewLibraryHelper.ReadJconnectorServerdbTEST(ip, port, domain).Values.ToList<object>());
            AddPage("Terminal", NewLibraryHelper.ReadJterminalServerdbTEST(ip, port, domain).Values.ToList<object>());
            AddPage("Seal", NewLibraryHelper.ReadJsealServerdbTEST(ip, port, domain).Values.ToList<object>());
            AddPage("ETC", NewLibraryHelper.ReadJetcServerdbTEST(ip, port, domain).Values.ToList<object>());
        }

        /// <summary>
        /// Control names derive from the caption; for example "Seal" gives gcSeal, gvSeal and
        /// tpSeal. The list is bound as it is, so the grid's columns come from the properties of
        /// the listed objects.
        /// </summary>
        private void AddPage(string caption, List<object> parts)
        {
            var grid = new GridControl { Dock = DockStyle.Fill, Name = "gc" + caption };
            var view = new GridView(grid) { Name = "gv" + caption };
            view.OptionsBehavior.Editable = false;
            view.OptionsView.ShowGroupPanel = false;
            grid.MainView = view;
            grid.DataSource = parts;
            var page = new XtraTabPage { Name = "tp" + caption, Text = caption };
            page.Controls.Add(grid);
            tabParts.TabPages.Add(page);
        }

        private void InitializeComponent()
        {
            this.tabParts = new XtraTabControl();
            this.SuspendLayout();
            this.tabParts.Dock = DockStyle.Fill;
            this.tabParts.Name = "tabParts";
            this.Controls.Add(this.tabParts);
            this.Name = "DataportalPanel";
            this.Size = new Size(800, 600);
            this.ResumeLayout(false);
        }
    }
}

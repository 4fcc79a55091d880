// Written from its callers because no file of the tree holds it: the library tool's
// connector tab. CADVizorLibraryApp's favourites jump to a connector by filtering this panel's
// ConnectorMainGridView; LibraryApp opens it (ExecuteConnector) and reloads it (ExecuteRefresh). It
// lists the connectors (DConnector) of the domain's library-tool database in the ConnectorGridControl
// of 003 and puts the favourite ones in the favourites list, as Wire_detail does for wires.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AccessConfigService;
using CADVizorLibrary.Manager;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraGrid.Views.Grid;
using NetDataPkg;

namespace CADVizorLibrary.Gui.Panel
{
    /// <summary>
    /// Read-only connector tab whose loading also feeds favourite connectors into the favourites
    /// list shared through the LibraryApp.
    /// </summary>
    public class Connector_detail : UserControl
    {
        private readonly LibraryApp _app;
        private ConnectorGridControl ConnectorMainGridControl;
        public GridView ConnectorMainGridView;

        public Connector_detail(LibraryApp app)
        {
            // Set before ConnectorMainDataSetting runs, because that step reads the favourites
            // list through _app.Guis.
            _app = app;
            // Creates the grid control and view that ConnectorMainDataSetting fills, so it must
            // come first.
            InitializeComponent();
            ConnectorMainDataSetting();
        }

        /// <summary>Reads the connectors again.</summary>
        public void ConnectorMainGridRefresh()
        {
            // Unbinding and dropping the old columns lets the view build its columns again from
            // the reloaded rows.
            ConnectorMainGridControl.DataSource = null;
            ConnectorMainGridView.Columns.Clear();
            ConnectorMainDataSetting();
        }

        private void ConnectorMainDataSetting()
        {
            // The database name comes from the configured domain plus the LibraryTool app name.
            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.LibraryTool.ToString());
            var connectors = new List<DConnector>(NetObjGetter.FindDocuments<DConnector>(dbName, CollectionNames.DConnector).Values);
            var favorites = _app.Guis.FavoriteGridControl.DataSource as BindingList<LibFavoriteGrid>;
            foreach (DConnector c in connectors)
            {
                // Skips connectors not marked favourite, and all of them when the favourites grid
                // is not bound to a BindingList<LibFavoriteGrid>.
                if (!c.Favorite || favorites == null) continue;
                // Matching on Id keeps a refresh from listing a connector twice. A favourite whose
                // Id is already listed is skipped, and unmarked connectors are never removed here.
                bool listed = false;
                foreach (LibFavoriteGrid f in favorites)
                    if (f.Id == c.Id) { listed = true; break; }
                if (!listed) favorites.Add(new LibFavoriteGrid(c.Id, "Connector", c.Material));
            }
            ConnectorMainGridControl.DataSource = new BindingList<DConnector>(connectors);
            // Hidden only when binding produced an Id column, since indexing a missing column
            // returns null.
            if (ConnectorMainGridView.Columns["Id"] != null) ConnectorMainGridView.Columns["Id"].Visible = false;
            ConnectorMainGridView.BestFitColumns();
        }

        private void InitializeComponent()
        {
            this.ConnectorMainGridControl = new ConnectorGridControl();
            this.ConnectorMainGridView = new GridView();
            ((ISupportInitialize)(this.ConnectorMainGridControl)).BeginInit();
            ((ISupportInitialize)(this.ConnectorMainGridView)).BeginInit();
            this.SuspendLayout();
            this.ConnectorMainGridControl.Dock = DockStyle.Fill;
            this.ConnectorMainGridControl.GV = this.ConnectorMainGridView;
            this.ConnectorMainGridControl.MainView = this.ConnectorMainGridView;
            this.ConnectorMainGridControl.Name = "ConnectorMainGridControl";
            this.ConnectorMainGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.ConnectorMainGridView });
            this.ConnectorMainGridView.GridControl = this.ConnectorMainGridControl;
            this.ConnectorMainGridView.Name = "ConnectorMainGridView";
            this.ConnectorMainGridView.OptionsBehavior.Editable = false;
            this.ConnectorMainGridView.OptionsView.ShowGroupPanel = false;
            this.Controls.Add(this.ConnectorMainGridControl);
            this.Name = "Connector_detail";
            this.Size = new Size(800, 500);
            ((ISupportInitialize)(this.ConnectorMainGridControl)).EndInit();
            ((ISupportInitialize)(this.ConnectorMainGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

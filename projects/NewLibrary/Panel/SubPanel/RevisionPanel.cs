// Written from its caller (033 FrmLibrary.Common_btn_revision_Click) because no file of the tree
// holds it: the revision history of the part shown in the active tab, put in the
// library window's revision flyout. The part (type and id as the caller names them) is read from the
// domain's library database, and its revision record (Part.RevisionId, written by
// RevisionManager.TotalRevisionSave) lists each change: date, author, action and the changed values.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NetDataPkg;
using NetDataPkg.NewLibData;
using Revision = NetDataPkg.NewLibData.Revision;

namespace NewLibrary.Panel.SubPanel
{
    /// <summary>
    /// Shows a part's revision history as a read-only grid, one row per changed value. The
    /// constructor builds the grid and then binds it to the table that History returns. History
    /// finds the database from the domain and the Library application. FindPart then picks the
    /// part's collection from the type string, and the part's RevisionId leads to its Revision
    /// document. History flattens each recorded change into rows. Whenever the part, its revision
    /// id or the revision document is missing, History returns the table with its six columns and
    /// no rows, so the grid opens empty instead of failing.
    /// </summary>
    public class RevisionPanel : XtraUserControl
    {
        private GridControl gcRevision;
        private GridView gvRevision;

        /// <param name="partType">Cable, Wire, Connector, Terminal, Seal, ETC or Device.</param>
        public RevisionPanel(string partType, string partId)
        {
            // Must run before the binding below, because gcRevision is only created here.
            InitializeComponent();
            gcRevision.DataSource = History(partType, partId);
        }

        private static DataTable History(string partType, string partId)
        {
            var table = new DataTable();
            table.Columns.Add("Date", typeof(DateTime));
            table.Columns.Add("Author", typeof(string));
            table.Columns.Add("Action", typeof(string));
            table.Columns.Add("Item", typeof(string));
            table.Columns.Add("Before", typeof(string));
            table.Columns.Add("After", typeof(string));

            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Library.ToString());
            Part part = FindPart(dbName, partType, partId);
            // A part that has never been revised has no RevisionId, so there is nothing further to
            // read.
            if (part == null || string.IsNullOrEmpty(part.RevisionId)) return table;
            Revision revision = NetObjGetter.FindDocument<Revision>(dbName, CollectionNames.Revision, part.RevisionId);
            if (revision == null) return table;

            foreach (LibraryRevision change in revision.totalRevision)
            {
                // A change with no detail list still gets one row: its own date, author and
                // action, with Item, Before and After left empty.
                if (change.DetailInfos == null || change.DetailInfos.Count == 0)
                {
                    table.Rows.Add(change.Date, change.Author, change.Action, string.Empty, string.Empty, string.Empty);
                    continue;
                }
                // Each detail becomes its own row with the change's date and author but the
                // detail's own action, so a change with three details gives three rows that share
                // one date.
                foreach (DetailInfo detail in change.DetailInfos)
                    table.Rows.Add(change.Date, change.Author, detail.Action, detail.Type, detail.BeforeData, detail.AfterData);
            }
            return table;
        }

        private static Part FindPart(string dbName, string partType, string partId)
        {
            // A missing id returns null before any database read, which History treats like an
            // unknown part.
            if (string.IsNullOrEmpty(partId)) return null;
            // The match is exact and case-sensitive, so "cable" or "Cables" fall through to the
            // null below.
            switch (partType)
            {
                case "Cable": return NetObjGetter.FindDocument<Cable>(dbName, CollectionNames.Cable, partId);
                case "Wire": return NetObjGetter.FindDocument<Wire>(dbName, CollectionNames.Wire, partId);
                case "Connector": return NetObjGetter.FindDocument<Connector>(dbName, CollectionNames.Connector, partId);
                case "Terminal": return NetObjGetter.FindDocument<Terminal>(dbName, CollectionNames.Terminal, partId);
                case "Seal": return NetObjGetter.FindDocument<Seal>(dbName, CollectionNames.Seal, partId);
                case "ETC": return NetObjGetter.FindDocument<ETC>(dbName, CollectionNames.ETC, partId);
                case "Device": return NetObjGetter.FindDocument<Device>(dbName, CollectionNames.Device, partId);
            }
            return null;
        }

        private void InitializeComponent()
        {
            this.gcRevision = new GridControl();
            this.gvRevision = new GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gcRevision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRevision)).BeginInit();
            this.SuspendLayout();
            this.gcRevision.Dock = DockStyle.Fill;
            this.gcRevision.MainView = this.gvRevision;
            this.gcRevision.Name = "gcRevision";
            this.gcRevision.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvRevision });
            this.gvRevision.GridControl = this.gcRevision;
            this.gvRevision.Name = "gvRevision";
            this.gvRevision.OptionsBehavior.Editable = false;
            this.gvRevision.OptionsView.ShowGroupPanel = false;
            this.Controls.Add(this.gcRevision);
            this.Dock = DockStyle.Fill;
            this.Name = "RevisionPanel";
            this.Size = new Size(600, 240);
            ((System.ComponentModel.ISupportInitialize)(this.gcRevision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRevision)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

// Written from their caller because no file of the tree holds them: the small
// forms of the library editor's revision tab (008 ucRevision). Only what ucRevision touches; layout
// in code, captions plain English.
//  - ui_searchCondition: the strip ucRevision docks into its search-condition panel. The tab reads
//    its search from its own part-type box, so the strip carries no condition the tab reads.
//  - FrmSimpleLibrary: the dialog that shows a part's linked parts; ucRevision puts a
//    PnlSimpleLibrary into DataPanel.
//  - ui_moredetailedCavityInfo: the revision history of a part's cavities: one row per history entry
//    of each cavity revision, with the cavity snapshot that entry stored (its BackupId) and the
//    editing user's name.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NetDataAccess;
using NetDataPkg;
using NetDataPkg.LibBaseData;

namespace CircuitDesignMain.Gui.Editor.Library.UI.RevisionUI
{
    public class ui_searchCondition : XtraUserControl
    {
        public ui_searchCondition()
        {
            Name = "ui_searchCondition";
        }
    }

    public class FrmSimpleLibrary : XtraForm
    {
        public PanelControl DataPanel { get; private set; }

        public FrmSimpleLibrary()
        {
            DataPanel = new PanelControl { Dock = DockStyle.Fill, Name = "DataPanel" };
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Name = "btnOk" };
            Controls.Add(DataPanel);
            Controls.Add(ok);
            AcceptButton = ok;
            Name = "FrmSimpleLibrary";
            Text = "Linked parts";
            ClientSize = new Size(400, 600);
            StartPosition = FormStartPosition.CenterParent;
        }
    }

    public class ui_moredetailedCavityInfo : XtraForm
    {
        public LabelControl label;

        public ui_moredetailedCavityInfo(Dictionary<string, Revision> cavityRevs, Dictionary<string, CavityData> cavities, Dictionary<string, SzUser> users)
        {
            label = new LabelControl { Dock = DockStyle.Top, Name = "label" };
            var view = new GridView();
            var grid = new GridControl { Dock = DockStyle.Fill, MainView = view, Name = "gcCavityHistory" };
            grid.ViewCollection.Add(view);
            view.GridControl = grid;
            view.OptionsBehavior.Editable = false;
            view.OptionsView.ShowGroupPanel = false;

            var table = new DataTable();
            table.Columns.Add("Cavity", typeof(string));
            table.Columns.Add("Revision", typeof(int));
            table.Columns.Add("CavityNo", typeof(int));
            table.Columns.Add("SealType", typeof(string));
            table.Columns.Add("User", typeof(string));
            table.Columns.Add("Time", typeof(string));
            foreach (var pair in cavityRevs)
            {
                if (pair.Value == null || pair.Value.Histories == null) continue;
                foreach (var history in pair.Value.Histories)
                {
                    CavityData cavity;
                    cavities.TryGetValue(history.BackupId ?? string.Empty, out cavity);
                    SzUser user;
                    string userName = users != null && history.User != null && users.TryGetValue(history.User, out user) ? user.Name : history.User;
                    table.Rows.Add(pair.Key, history.RevisionNumber, cavity == null ? 0 : cavity.CavityNo,
                        cavity == null ? string.Empty : cavity.SealType, userName, history.Time);
                }
            }
            grid.DataSource = table;

            Controls.Add(grid);
            Controls.Add(label);
            Name = "ui_moredetailedCavityInfo";
            ClientSize = new Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}

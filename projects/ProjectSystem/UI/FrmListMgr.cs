// Written from its caller because no file of the tree held it: EditCmdMgr.ExecuteListManager opens
// it (modeless) on the active design's project with the main window's connector list and wire list
// panels (AppGuis.ConnectorDataPanel, WireDataPanel). It shows the same two lists, each in a panel
// of its own kind on a tab, filled from the app the main window's panels serve, and refills those
// panels when it closes, so edits made here show there too. Layout in code, captions plain English.
// Its Upload and Save header buttons act on the selected list as FrmListTable's do (the newer list
// form): the panel raises its event, and the 073 report controllers (ConnectorListController,
// WireListController) bound to these panels read the Excel sheet into the grid or store the grid.
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;
using PanelUI.ProjectMgr;

namespace ProjectSystem
{
    public class FrmListMgr : XtraForm
    {
        private readonly PnlConnectorData _mainConnPanel;
        private readonly PnlWireData _mainWirePanel;

        public FrmListMgr(string projectId, PnlConnectorData connPanel, PnlWireData wirePanel)
        {
            _mainConnPanel = connPanel;
            _mainWirePanel = wirePanel;
            IApp app = connPanel != null && connPanel._app != null ? connPanel._app : (wirePanel != null ? wirePanel.App : null);

            var tabs = new DevExpress.XtraTab.XtraTabControl { Dock = DockStyle.Fill };
            var connPage = new DevExpress.XtraTab.XtraTabPage { Text = "Connector List" };
            var wirePage = new DevExpress.XtraTab.XtraTabPage { Text = "Wire List" };
            var conn = new PnlConnectorData { Dock = DockStyle.Fill, _projectId = projectId };
            var wire = new PnlWireData { Dock = DockStyle.Fill, _projectId = projectId };
            connPage.Controls.Add(conn);
            wirePage.Controls.Add(wire);
            tabs.TabPages.Add(connPage);
            tabs.TabPages.Add(wirePage);
            Controls.Add(tabs);
            foreach (string cmd in new[] { "Upload", "Save" })
                tabs.CustomHeaderButtons.Add(new DevExpress.XtraTab.Buttons.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph) { Caption = cmd, Tag = cmd });
            tabs.CustomHeaderButtonClick += (s, e) =>
            {
                string cmd = e.Button.Tag as string;
                bool connTab = tabs.SelectedTabPage == connPage;
                if (cmd == "Upload") { if (connTab) conn.UploadConnectorList(); else wire.UploadWireList(); }
                if (cmd == "Save") { if (connTab) conn.SaveConnectorList(); else wire.SaveWireList(); }
            };
            ClientSize = new System.Drawing.Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
            Text = "List Manager";

            if (app != null && app.ActiveDesign != null)
            {
                conn._app = app;
                wire.Localize(app);
                conn.SetGridData(app);
                wire.SetGridData(app);
            }
            new Controller.Report.ConnectorListController(app, conn);
            new Controller.Report.WireListController(app, wire);
            FormClosed += (s, e) => RefreshMainPanels(app);
        }

        private void RefreshMainPanels(IApp app)
        {
            if (app == null || app.ActiveDesign == null) return;
            if (_mainConnPanel != null) _mainConnPanel.SetGridData(app);
            if (_mainWirePanel != null) _mainWirePanel.SetGridData(app);
        }
    }
}

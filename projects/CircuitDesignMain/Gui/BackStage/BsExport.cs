// Written from its caller because no file of the tree held it: the backstage's Export tab.
// BackStageMain docks it there and calls BsRefresh each time the tab is shown. It offers the
// export commands of the application core for the project selected in the project tree: the
// project file (binary or JSON) and PDF (black and white or colour).
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Gui.Editor;

namespace CircuitDesignMain.Gui.BackStage
{
    public class BsExport : BsPanel
    {
        private readonly List<SimpleButton> _buttons = new List<SimpleButton>();

        public BsExport(PackageEditor pa) : base(pa, "Export")
        {
            Name = "BsExport";
            _buttons.Add(AddCommand("Export project", "Write the selected project to a project file.", () => Export(id => App.ExportProject(id, false))));
            _buttons.Add(AddCommand("Export project as JSON", "Write the selected project to a JSON file.", () => Export(id => App.ExportProject(id, true))));
            _buttons.Add(AddCommand("Export PDF", "Write the drawings of the selected project to a PDF file.", () => Export(id => App.ExportPdfProject(id, false))));
            _buttons.Add(AddCommand("Export colour PDF", "Write the drawings of the selected project to a PDF file in colour.", () => Export(id => App.ExportPdfProject(id, true))));
        }

        /// <summary>Enables the exports while a project is selected.</summary>
        public void BsRefresh()
        {
            bool any = !string.IsNullOrEmpty(SelectedProjectId);
            foreach (var button in _buttons) button.Enabled = any;
        }

        private void Export(System.Func<string, bool> export)
        {
            string projectId = SelectedProjectId;
            if (string.IsNullOrEmpty(projectId)) return;
            App.HideBackStage();
            export(projectId);
        }
    }
}

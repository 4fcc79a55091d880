// Written from its caller because no file of the tree held it: the backstage's Import tab.
// BackStageMain docks it there and calls BsRefresh each time the tab is shown. It offers the import
// commands of the application core: a project file, and a drawing into the project selected in
// the project tree (only while one is selected).
using DevExpress.XtraEditors;
using Gui.Editor;

namespace CircuitDesignMain.Gui.BackStage
{
    public class BsImport : BsPanel
    {
        private readonly SimpleButton _btnDrawing;

        public BsImport(PackageEditor pa) : base(pa, "Import")
        {
            Name = "BsImport";
            AddCommand("Import project", "Read a project file into the active module.", ImportProject);
            _btnDrawing = AddCommand("Import drawing", "Read a drawing file into the selected project.", ImportDrawing);
        }

        /// <summary>Enables the drawing import while a project is selected.</summary>
        public void BsRefresh()
        {
            _btnDrawing.Enabled = !string.IsNullOrEmpty(SelectedProjectId);
        }

        private void ImportProject()
        {
            App.HideBackStage();
            App.ImportProject();
        }

        private void ImportDrawing()
        {
            string projectId = SelectedProjectId;
            if (string.IsNullOrEmpty(projectId)) return;
            string parentId = App.ProjectTree.SelectedId;
            App.HideBackStage();
            App.ImportDrawing(projectId, string.IsNullOrEmpty(parentId) ? projectId : parentId);
        }
    }
}

// Written from its caller because no file of the tree held it: the backstage's first tab
// (OpenApp). BackStageMain docks it there; it offers the project commands the application core
// already has: a new project (behind the edit-project right, as the NewProject tab) and opening a
// project.
using CircuitDesignPresentor.Util;
using Gui.Editor;

namespace CircuitDesignMain.Gui.BackStage
{
    public class BsNew : BsPanel
    {
        public BsNew(PackageEditor pa) : base(pa, "Start")
        {
            Name = "BsNew";
            AddCommand("New project", "Create a project of the active module.", NewProject);
            AddCommand("Open project", "Open a stored project of the active module.", OpenProject);
            AddBottomText("Module: " + AccessConfigService.AccessConfiguration.ActiveModule);
        }

        private void NewProject()
        {
            App.HideBackStage();
            string module = AccessConfigService.AccessConfiguration.ActiveModule;
            if (App.EnabledByAuth(AuthUtil.GetEditProjectAuth(module), true))
                App.CreateProject();
        }

        private void OpenProject()
        {
            App.HideBackStage();
            App.OpenProject();
        }
    }
}

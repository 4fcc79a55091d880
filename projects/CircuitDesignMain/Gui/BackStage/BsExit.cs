// Written from its caller because no file of the tree held it: the backstage's Exit tab.
// BackStageMain docks it there and calls BsRefresh each time the tab is shown. It closes the main
// window, which asks about unsaved drawings as it always does, or first saves every open drawing
// (SaveAllDiagrams with exit set).
using System.Windows.Forms;
using Gui.Editor;

namespace CircuitDesignMain.Gui.BackStage
{
    public class BsExit : BsPanel
    {
        private readonly Label _openProjects;

        public BsExit(PackageEditor pa) : base(pa, "Exit")
        {
            Name = "BsExit";
            AddCommand("Save all and exit", "Save every open drawing, then close the program.", SaveAllAndExit);
            AddCommand("Exit", "Close the program.", Exit);
            _openProjects = AddBottomText(string.Empty);
        }

        /// <summary>Shows how many projects are open.</summary>
        public void BsRefresh()
        {
            var open = App?.ProjectTree?.OpenProjects();
            _openProjects.Text = "Open projects: " + (open == null ? 0 : open.Count);
        }

        private void SaveAllAndExit()
        {
            App.HideBackStage();
            if (App.SaveAllDiagrams(true)) Exit();
        }

        private void Exit()
        {
            App.HideBackStage();
            _pa.FindForm()?.Close();
        }
    }
}

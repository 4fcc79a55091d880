// Written from its callers because no file of the tree held it: the wait form that
// SplashScreenManager.ShowForm(typeof(FrmProgressPnlRepairing)) shows while AboveApp.RepairProject
// checks and fixes a project, as FrmProgressPnlSaving does while documents are saved.
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace CircuitDesignPresentor.Gui
{
    public partial class FrmProgressPnlRepairing : WaitForm
    {
        private readonly ProgressPanel progressPanel;

        public FrmProgressPnlRepairing()
        {
            progressPanel = new ProgressPanel { Dock = DockStyle.Fill };
            Controls.Add(progressPanel);
            SetCaption("Please Wait");
            SetDescription("Repairing ...");
        }
    }
}

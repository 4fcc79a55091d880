// Written from its callers because no file of the tree held it: the wait form that
// SplashScreenManager.ShowForm(typeof(FrmProgressPnlUpdating)) shows while specs, libraries and projects
// are updated; callers then change its text through SplashScreenManager.Default.SetWaitFormDescription.
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace CircuitDesignPresentor.Gui
{
    public partial class FrmProgressPnlUpdating : WaitForm
    {
        private readonly ProgressPanel progressPanel;

        public FrmProgressPnlUpdating()
        {
            progressPanel = new ProgressPanel { Dock = DockStyle.Fill };
            Controls.Add(progressPanel);
            SetCaption("Please Wait");
            SetDescription("Updating ...");
        }
    }
}

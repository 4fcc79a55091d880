// Written from its callers because no file of the tree held it: the wait form that
// SplashScreenManager.ShowForm(typeof(FrmProgressPnlSaving)) shows while documents and reports are
// saved; callers then change its text through SplashScreenManager.Default.SetWaitFormDescription.
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace CircuitDesignPresentor.Gui
{
    public partial class FrmProgressPnlSaving : WaitForm
    {
        private readonly ProgressPanel progressPanel;

        public FrmProgressPnlSaving()
        {
            progressPanel = new ProgressPanel { Dock = DockStyle.Fill };
            Controls.Add(progressPanel);
            SetCaption("Please Wait");
            SetDescription("Saving ...");
        }
    }
}

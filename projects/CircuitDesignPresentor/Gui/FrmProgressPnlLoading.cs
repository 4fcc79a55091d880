// Written from its callers because no file of the tree held it: the wait form that
// SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), ...) shows while designs, libraries
// and reports load; callers then change its text through
// SplashScreenManager.Default.SetWaitFormCaption / SetWaitFormDescription.
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace CircuitDesignPresentor.Gui
{
    public partial class FrmProgressPnlLoading : WaitForm
    {
        private readonly ProgressPanel progressPanel;

        public FrmProgressPnlLoading()
        {
            progressPanel = new ProgressPanel { Dock = DockStyle.Fill };
            Controls.Add(progressPanel);
            SetCaption("Please Wait");
            SetDescription("Loading ...");
        }
    }
}

// Written from its callers because no file of the tree held it: the wait form that
// SplashScreenManager.ShowForm(typeof(FrmProgressPnlConnecting)) shows while PersistentNetwork
// waits for a server to answer and while AboveApp reconnects after a login.
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace CircuitDesignPresentor.Gui
{
    public partial class FrmProgressPnlConnecting : WaitForm
    {
        private readonly ProgressPanel progressPanel;

        public FrmProgressPnlConnecting()
        {
            progressPanel = new ProgressPanel { Dock = DockStyle.Fill };
            Controls.Add(progressPanel);
            SetCaption("Please Wait");
            SetDescription("Connecting ...");
        }
    }
}

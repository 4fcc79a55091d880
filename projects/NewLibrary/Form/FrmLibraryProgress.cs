// Written from its caller (033 FrmLibrary, SplashScreenManager.ShowForm(typeof(Form.FrmLibraryProgress)))
// because no file of the tree holds it: the wait form shown while the data portal loads.
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace NewLibrary.Form
{
    public class FrmLibraryProgress : WaitForm
    {
        private readonly ProgressPanel progressPanel;

        public FrmLibraryProgress()
        {
            progressPanel = new ProgressPanel { Dock = DockStyle.Fill };
            Controls.Add(progressPanel);
            SetCaption("Please Wait");
            SetDescription("Loading the data portal ...");
        }
    }
}

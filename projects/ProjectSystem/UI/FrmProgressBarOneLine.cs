// Written from its caller because no file of the tree held it: the request panel's design rule
// check (073 RequestPanelController) runs its DrcRequestExecutor here as a modal dialog with one
// progress bar, the way FrmProjectIO runs an export: the job's Work on a background worker, its
// AfterCompleteWork when it ended without error, else the error in a message box, then the dialog
// closes. Layout in code.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using DevExpress.XtraEditors;

namespace ProjectSystem
{
    public class FrmProgressBarOneLine : XtraForm
    {
        private readonly IApp _app;
        private readonly IDataIO _io;
        private readonly string _ioCatg;
        private readonly BackgroundWorker _bw;
        private Label lblStatus;
        private ProgressBarControl progressBar;

        public FrmProgressBarOneLine(IApp app, IDataIO io, string ioCatg)
        {
            InitializeComponent();
            _app = app;
            _io = io;
            _ioCatg = ioCatg;
            lblStatus.Text = ioCatg;

            _bw = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            _bw.DoWork += _io.Work;
            _bw.ProgressChanged += (s, e) =>
            {
                progressBar.EditValue = e.ProgressPercentage;
                lblStatus.Text = _ioCatg + " " + _io.WorkingNumber + " / " + _io.Totals;
            };
            _bw.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error == null) _io.AfterCompleteWork();
                else MessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            };
            Load += (s, e) => _bw.RunWorkerAsync();
        }

        private void InitializeComponent()
        {
            lblStatus = new Label();
            progressBar = new ProgressBarControl();
            SuspendLayout();

            lblStatus.Location = new Point(12, 12);
            lblStatus.Size = new Size(360, 20);

            progressBar.Location = new Point(12, 38);
            progressBar.Size = new Size(360, 20);

            ClientSize = new Size(384, 72);
            Controls.Add(lblStatus);
            Controls.Add(progressBar);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}

/*
 * Runs an IDataIO job on a BackgroundWorker inside a small topmost dialog and shows its progress.
 * The constructor hooks the worker's DoWork to the job's Work method, Load starts the job by
 * simulating a click on btnExport, and progress reports update the bar and a status line built
 * from the job's Status, WorkingNumber and Totals. When the worker finishes, the form calls
 * AfterCompleteWork on success or shows the error with an Abort result, then closes in both cases.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ProjectSystem.IO;
using LocalizationPackage;

namespace ProjectSystem.UI
{
    public partial class FrmProjectIO : DevExpress.XtraEditors.XtraForm
    {
        // ReSharper disable once InconsistentNaming
        private const int CP_NOCLOSE_BUTTON = 0x200;
        private readonly AboveApp _app;
        private readonly IDataIO _di;
        private BackgroundWorker _bw;
        private IOMessage _ioMsg;
        /// <summary>
        /// Compared with the literal "Importer" on load; any other value leaves btnExport enabled,
        /// so it can act as a stop button.
        /// </summary>
        private string _ioCatg;

        public FrmProjectIO(AboveApp app, IDataIO di, string ioCatg)
        {
            Localization.MenuLocalizer localizer;
            string strTitle;

            InitializeComponent();

            this._app = app;
            this._ioMsg = new IOMessage(app.Localizer);

            localizer = app.Localizer;
            strTitle = localizer.GetCaption(MenuStrings.Progress_Title);
            this.lblStatus.Text = strTitle;

            this._di = di;
            this._ioCatg = ioCatg;

            this._bw = new BackgroundWorker();
            this._bw.WorkerReportsProgress = true;
            this._bw.WorkerSupportsCancellation = true;
            this._bw.ProgressChanged += _bw_ProgressChanged;
            this._bw.RunWorkerCompleted += _bw_RunWorkerCompleted;
            // DoWork runs on a worker thread, while ProgressChanged and RunWorkerCompleted are
            // raised back on the UI thread that started the worker, which is why only those
            // handlers touch the controls.
            this._bw.DoWork += this._di.Work;

            this.Load += FrmProjectIO_Load;
        }

        private void FrmProjectIO_Load(object sender, System.EventArgs e)
        {
            // PerformClick starts the worker right away; for the Importer category the button is
            // disabled afterwards, so an import cannot be stopped from this form.
            this.btnExport.PerformClick();
            if (this._ioCatg.Equals("Importer"))
                this.btnExport.Enabled = false;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var param = base.CreateParams;
                // 0x200 is the Win32 CS_NOCLOSE class style, which disables the title-bar close
                // button so the dialog only closes through the completion handler.
                param.ClassStyle = param.ClassStyle | CP_NOCLOSE_BUTTON;
                return param;
            }
        }

        void _bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On failure the Abort DialogResult lets the code that opened the dialog tell a failed
            // run from a finished one.
            if(e.Error == null)
            {
                this._di.AfterCompleteWork();
            }
            else
            {
                MessageBox.Show(this, e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Abort;
            }
            this.Close();
        }

        void _bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBar.EditValue = e.ProgressPercentage;
            // The status text is rebuilt on each report from the job's current counters, not from
            // the event arguments.
            this.ChangeStatus();
        }

        private void ChangeStatus()
        {
            string strVal = this._ioMsg.Get(this._di.Status, 
                                            this._di.WorkingNumber, 
                                            this._di.Totals);
            this.lblStatus.Text = strVal;
        }

        private void btnExport_Click(object sender, System.EventArgs e)
        {
            Localization.MenuLocalizer localizer = this._app.Localizer;
            string strSave = localizer.GetCaption(MenuStrings.HOME_SAVE);
            if (this.btnExport.Text.Equals(strSave)) return;
            
            string strStop = ""; 
            // The button toggles: the first click relabels it with the stop caption and starts the
            // worker, and a click while busy disables it, shows the stop caption in the status
            // line and requests cancellation, which takes effect only if Work checks
            // CancellationPending.
            if (this._bw.IsBusy)
            {
                strStop = localizer.GetCaption(MenuStrings.Cable_Stop);
                this.btnExport.Enabled = false;
                this.lblStatus.Text = strStop;
                this._bw.CancelAsync();
            }
            else
            {
                strStop = localizer.GetCaption(MenuStrings.Cable_Stop);
                this.btnExport.Text = strStop;
                this._bw.RunWorkerAsync();
            }
        }
    }
}

// Written from its callers (ProjectSystem's CircuitUtilCmdMgr, the batch jobs over several part
// numbers) because no file of the tree held it: the progress window with two bars, the whole job
// (progressBarControl1, labelControl1 and labelControl2 for what and "n / total") and the step of
// the current item (progressBarControl2, labelControl3 to labelControl5 for the step, its
// "n / total" and the elapsed time). The callers set the texts and step the bars. Layout in code.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class FrmMFGProgressDual : XtraForm
    {
        public LabelControl labelControl1;
        public LabelControl labelControl2;
        public LabelControl labelControl3;
        public LabelControl labelControl4;
        public LabelControl labelControl5;
        public ProgressBarControl progressBarControl1;
        public ProgressBarControl progressBarControl2;

        public FrmMFGProgressDual()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            labelControl1 = new LabelControl();
            labelControl2 = new LabelControl();
            labelControl3 = new LabelControl();
            labelControl4 = new LabelControl();
            labelControl5 = new LabelControl();
            progressBarControl1 = new ProgressBarControl();
            progressBarControl2 = new ProgressBarControl();
            SuspendLayout();

            labelControl1.Location = new Point(12, 12);
            labelControl1.Size = new Size(260, 14);
            labelControl1.Text = "Working...";
            labelControl2.Location = new Point(280, 12);
            labelControl2.Size = new Size(92, 14);
            labelControl2.Text = "0 / 0";
            progressBarControl1.Location = new Point(12, 32);
            progressBarControl1.Size = new Size(360, 18);
            progressBarControl1.Properties.Step = 1;

            labelControl3.Location = new Point(12, 62);
            labelControl3.Size = new Size(260, 14);
            labelControl4.Location = new Point(280, 62);
            labelControl4.Size = new Size(92, 14);
            labelControl4.Text = "0 / 0";
            progressBarControl2.Location = new Point(12, 82);
            progressBarControl2.Size = new Size(360, 18);
            progressBarControl2.Properties.Step = 1;
            labelControl5.Location = new Point(12, 108);
            labelControl5.Size = new Size(360, 14);
            labelControl5.Text = "00:00:00.00";

            ClientSize = new Size(384, 132);
            Controls.Add(labelControl1);
            Controls.Add(labelControl2);
            Controls.Add(progressBarControl1);
            Controls.Add(labelControl3);
            Controls.Add(labelControl4);
            Controls.Add(progressBarControl2);
            Controls.Add(labelControl5);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Progress";
            ResumeLayout(false);
        }
    }
}

// Written from its callers (051 TopologyHelper.BestPathReport, Sub/CreateSubDrawing,
// Sub/CreateSubCheckData and ProjectSystem's DrawingCmdMgr) because no file of the tree held it:
// the progress window of the long MFG jobs. The callers set the three labels (what is being done,
// "n / total", the elapsed time) and step the bar themselves; with a cancel button (true) they hook
// sb_Cancel.Click to stop their work. Layout in code.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class FrmMFGProgress : XtraForm
    {
        public LabelControl labelControl1;
        public LabelControl labelControl2;
        public LabelControl labelControl3;
        public ProgressBarControl progressBarControl1;
        public SimpleButton sb_Cancel;

        public FrmMFGProgress() : this(false)
        {
        }

        public FrmMFGProgress(bool cancelable)
        {
            InitializeComponent();
            sb_Cancel.Visible = cancelable;
        }

        private void InitializeComponent()
        {
            labelControl1 = new LabelControl();
            labelControl2 = new LabelControl();
            labelControl3 = new LabelControl();
            progressBarControl1 = new ProgressBarControl();
            sb_Cancel = new SimpleButton();
            SuspendLayout();

            labelControl1.Location = new Point(12, 12);
            labelControl1.Size = new Size(360, 14);
            labelControl1.Text = "Working...";

            progressBarControl1.Location = new Point(12, 34);
            progressBarControl1.Size = new Size(360, 18);
            progressBarControl1.Properties.Step = 1;
            progressBarControl1.Properties.Minimum = 0;

            labelControl2.Location = new Point(12, 60);
            labelControl2.Size = new Size(170, 14);
            labelControl2.Text = "0 / 0";

            labelControl3.Location = new Point(200, 60);
            labelControl3.Size = new Size(172, 14);
            labelControl3.Text = "00:00:00.00";

            sb_Cancel.Location = new Point(297, 84);
            sb_Cancel.Size = new Size(75, 23);
            sb_Cancel.Text = "Cancel";

            ClientSize = new Size(384, 116);
            Controls.Add(labelControl1);
            Controls.Add(progressBarControl1);
            Controls.Add(labelControl2);
            Controls.Add(labelControl3);
            Controls.Add(sb_Cancel);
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

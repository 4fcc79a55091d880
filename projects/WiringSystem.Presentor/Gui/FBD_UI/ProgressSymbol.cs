// Written from its callers because no file of the tree held it: the small progress window the
// formboard jobs show while they work (material change, tape figure change, connector convert,
// specification save: MaterialChangeCreation, MaterialChangeToATapeFigureCreation,
// ConnectorConvertForm, SpecificationManagementForm). They Show it, set the bar's range and step
// (pbc), write the current step into lblStatus and "done/total" into lblProgress, call Update after
// each item and Close it at the end. Layout in code; captions plain English.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor.Gui.FBD_UI
{
    public class ProgressSymbol : XtraForm
    {
        public ProgressBarControl pbc;
        public LabelControl lblStatus;
        public LabelControl lblProgress;

        public ProgressSymbol()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            pbc = new ProgressBarControl { Dock = DockStyle.Top, Height = 22 };
            pbc.Properties.ShowTitle = true;
            lblStatus = new LabelControl { Dock = DockStyle.Top, Height = 20, Text = "Working..." };
            lblProgress = new LabelControl { Dock = DockStyle.Top, Height = 20, Text = "0/0" };
            Controls.Add(lblProgress);
            Controls.Add(pbc);
            Controls.Add(lblStatus);
            Padding = new Padding(10);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 90);
            Text = "Progress";
        }
    }
}

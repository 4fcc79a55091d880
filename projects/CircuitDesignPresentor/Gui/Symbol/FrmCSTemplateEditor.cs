// Written from its callers because no file of the tree held it: the symbol editor's template
// command (037 PnlNewSymbol, the DrawingCmdMgr copies) asks here whether the connector-symbol
// template sizes itself; when it does not, it reads the minimum width and height. The fields start
// from CSTemplateOptions' own defaults (auto size, SymbolDrawingSize.MinWidth/MinHeight). Layout
// in code.
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Report;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.Symbol
{
    /// <summary>
    /// A small modal dialog that asks whether the connector-symbol template sizes itself and, if it
    /// does not, what its minimum width and height are. The spin boxes start at
    /// SymbolDrawingSize.MinWidth and MinHeight and are enabled only while Auto size is unchecked.
    /// The caller reads IsAutoSize, TemplateWidth and TemplateHeight after the dialog closes, and
    /// the spin values are converted from decimal to double on each read.
    /// </summary>
    public class FrmCSTemplateEditor : XtraForm
    {
        private CheckEdit chkAutoSize;
        private SpinEdit seWidth;
        private SpinEdit seHeight;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public FrmCSTemplateEditor()
        {
            InitializeComponent();
        }

        public bool IsAutoSize { get { return chkAutoSize.Checked; } }

        public double TemplateWidth { get { return (double)seWidth.Value; } }

        public double TemplateHeight { get { return (double)seHeight.Value; } }

        private void InitializeComponent()
        {
            chkAutoSize = new CheckEdit();
            seWidth = new SpinEdit();
            seHeight = new SpinEdit();
            btnOk = new SimpleButton();
            btnCancel = new SimpleButton();
            var lblWidth = new Label { Text = "Width", Location = new Point(12, 45), AutoSize = true };
            var lblHeight = new Label { Text = "Height", Location = new Point(12, 75), AutoSize = true };
            SuspendLayout();

            chkAutoSize.Location = new Point(12, 12);
            chkAutoSize.Size = new Size(200, 20);
            chkAutoSize.Text = "Auto size";
            chkAutoSize.Checked = true;
            chkAutoSize.CheckedChanged += (s, e) => { seWidth.Enabled = seHeight.Enabled = !chkAutoSize.Checked; };

            seWidth.Location = new Point(80, 42);
            seWidth.Size = new Size(120, 20);
            seWidth.Value = (decimal)SymbolDrawingSize.MinWidth;
            seWidth.Enabled = false;

            seHeight.Location = new Point(80, 72);
            seHeight.Size = new Size(120, 20);
            seHeight.Value = (decimal)SymbolDrawingSize.MinHeight;
            seHeight.Enabled = false;

            btnOk.Location = new Point(44, 110);
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;

            btnCancel.Location = new Point(125, 110);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;

            ClientSize = new Size(214, 145);
            Controls.Add(chkAutoSize);
            Controls.Add(lblWidth);
            Controls.Add(seWidth);
            Controls.Add(lblHeight);
            Controls.Add(seHeight);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Symbol Template";
            ResumeLayout(false);
        }
    }
}

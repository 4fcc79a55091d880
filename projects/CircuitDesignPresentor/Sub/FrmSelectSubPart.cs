// Written from their callers (051 Sub/CreateSubCheckData and Sub/CreateSubDrawing) because no file
// of the tree held them: the part-number choice of the sub-assembly (work drawing) group check and
// of the work drawing export. Both list "ALL" and the part numbers of the design
// (SubExClass.PartnumberList, as FrmSelectSubPart_View does); _selectParts holds the ticked ones.
// The export form also asks for the folder (_savePath) and what to write. Layout in code.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Sub
{
    /// <summary>Choice of the part numbers a group DRC runs for.</summary>
    public class FrmSelectSubPart_Drc : XtraForm
    {
        protected readonly ICircuitDesign _design;
        protected CheckedListBoxControl clbParts;
        protected SimpleButton btnOk;
        protected SimpleButton btnCancel;

        /// <summary>The ticked part numbers ("ALL" for every part), set on OK.</summary>
        public List<string> _selectParts = new List<string>();

        public FrmSelectSubPart_Drc(ICircuitDesign design)
        {
            _design = design;
            InitializeComponent();
            clbParts.Items.Add("ALL");
            foreach (var pn in SubExClass.PartnumberList(design).Select(x => x.PartNumber).Distinct())
                clbParts.Items.Add(pn);
            Text = "Select Part Numbers";
        }

        protected virtual bool Accept()
        {
            _selectParts = new List<string>();
            for (int i = 0; i < clbParts.ItemCount; i++)
                if (clbParts.GetItemChecked(i)) _selectParts.Add(clbParts.GetItemText(i));
            if (_selectParts.Count > 0) return true;
            XtraMessageBox.Show("Please select partnumber.");
            return false;
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Without a choice the dialog stays open.
            if (!Accept()) DialogResult = DialogResult.None;
        }

        private void InitializeComponent()
        {
            clbParts = new CheckedListBoxControl();
            btnOk = new SimpleButton();
            btnCancel = new SimpleButton();
            SuspendLayout();

            clbParts.Location = new Point(12, 12);
            clbParts.Size = new Size(260, 300);
            clbParts.CheckOnClick = true;
            clbParts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            btnOk.Location = new Point(116, 322);
            btnOk.Size = new Size(75, 23);
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Click += btnOk_Click;

            btnCancel.Location = new Point(197, 322);
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            ClientSize = new Size(284, 357);
            Controls.Add(clbParts);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }

    /// <summary>Choice of the part numbers, the folder and the outputs of the work drawing export.</summary>
    public class FrmSelectSubPart_Save : FrmSelectSubPart_Drc
    {
        private TextEdit teSavePath;
        private SimpleButton btnBrowse;
        public CheckEdit ce_layoutDrawing;
        public CheckEdit ce_subDrawing_dwg;
        public CheckEdit ce_subDrawing_pdf;
        public CheckEdit ce_subMaterials;
        public CheckEdit ce_subWirelist;

        /// <summary>The folder the drawings are written to, set on OK.</summary>
        public string _savePath;

        public FrmSelectSubPart_Save(ICircuitDesign design) : base(design)
        {
            AddOutputControls();
            Text = "Save Work Drawings";
        }

        protected override bool Accept()
        {
            _savePath = teSavePath.Text;
            if (string.IsNullOrEmpty(_savePath) || !System.IO.Directory.Exists(_savePath))
            {
                XtraMessageBox.Show("Please select a folder.");
                return false;
            }
            return base.Accept();
        }

        private void AddOutputControls()
        {
            teSavePath = new TextEdit();
            btnBrowse = new SimpleButton();
            ce_layoutDrawing = new CheckEdit();
            ce_subDrawing_dwg = new CheckEdit();
            ce_subDrawing_pdf = new CheckEdit();
            ce_subMaterials = new CheckEdit();
            ce_subWirelist = new CheckEdit();

            // The part list keeps the left column; the folder and the outputs go to its right.
            ClientSize = new Size(564, 357);
            teSavePath.Location = new Point(290, 12);
            teSavePath.Size = new Size(190, 20);
            btnBrowse.Location = new Point(486, 10);
            btnBrowse.Size = new Size(66, 23);
            btnBrowse.Text = "Folder...";
            btnBrowse.Click += (s, e) =>
            {
                using (var dlg = new FolderBrowserDialog())
                    if (dlg.ShowDialog(this) == DialogResult.OK) teSavePath.Text = dlg.SelectedPath;
            };

            int y = 44;
            foreach (var pair in new[] {
                new { Ce = ce_layoutDrawing, Caption = "Layout drawing" },
                new { Ce = ce_subDrawing_dwg, Caption = "Work drawing (DWG)" },
                new { Ce = ce_subDrawing_pdf, Caption = "Work drawing (PDF)" },
                new { Ce = ce_subMaterials, Caption = "Sub materials" },
                new { Ce = ce_subWirelist, Caption = "Wire list" } })
            {
                pair.Ce.Location = new Point(290, y);
                pair.Ce.Size = new Size(262, 20);
                pair.Ce.Properties.Caption = pair.Caption;
                Controls.Add(pair.Ce);
                y += 26;
            }
            ce_subDrawing_pdf.Checked = true;
            Controls.Add(teSavePath);
            Controls.Add(btnBrowse);
        }
    }
}

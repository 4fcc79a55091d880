// Written from its caller because no file of the tree held it: CircuitUtilCmdMgr.MFGPartNumberReport
// shows it on the active MFG design and, on OK, writes for every part number in _partMap (part
// number -> its data, the ones ticked here) the outputs ticked here (part drawing as DWG and PDF,
// material BOM, wire BOM, sub list) into the folder _savePath, then opens that folder. The part
// numbers offered are the design's (SubExClass.PartnumberList). Layout in code, captions plain
// English.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Sub;
using DevExpress.XtraEditors;

namespace ProjectSystem
{
    public class FrmPartNumberReport : XtraForm
    {
        /// <summary>
        /// Part numbers of the design, keyed by PartNumber. When the design lists a number twice,
        /// the first entry is kept, so each key appears only once in the list box.
        /// </summary>
        private readonly Dictionary<string, MFGPartNumberData> _parts = new Dictionary<string, MFGPartNumberData>();
        /// <summary>
        /// Set only by the OK handler, to the ticked part numbers mapped to their data. It stays
        /// null when the dialog is cancelled.
        /// </summary>
        public Dictionary<string, MFGPartNumberData> _partMap;
        /// <summary>
        /// Copied from be_path on OK, but only after the folder was found to exist.
        /// </summary>
        public string _savePath;
        public CheckEdit ce_partdrawing_dwg;
        public CheckEdit ce_partdrawing_pdf;
        public CheckEdit ce_matbom;
        public CheckEdit ce_wirebom;
        public CheckEdit ce_sublist;
        private CheckedListBoxControl clb_parts;
        private ButtonEdit be_path;

        public FrmPartNumberReport(ICircuitDesign design)
        {
            InitializeComponent();
            // A null design leaves the list empty. OK then yields an empty _partMap.
            if (design != null)
                foreach (MFGPartNumberData pn in SubExClass.PartnumberList(design))
                    if (!_parts.ContainsKey(pn.PartNumber)) _parts.Add(pn.PartNumber, pn);
            // Every part number starts ticked.
            foreach (string pn in _parts.Keys)
                clb_parts.Items.Add(pn, true);
        }

        private void be_path_ButtonClick(object sender, EventArgs e)
        {
            using (var dlg = new FolderBrowserDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK) be_path.Text = dlg.SelectedPath;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The OK button carries DialogResult.OK, so setting DialogResult to None here cancels
            // that close. The dialog stays open until an existing folder is entered.
            if (string.IsNullOrEmpty(be_path.Text) || !System.IO.Directory.Exists(be_path.Text))
            {
                XtraMessageBox.Show("Please select the folder to save in.");
                DialogResult = DialogResult.None;
                return;
            }
            _savePath = be_path.Text;
            // CheckedItems holds the strings added in the constructor. The ContainsKey filter
            // keeps the _parts lookup from throwing on any other item. With nothing ticked, the
            // map comes out empty.
            _partMap = clb_parts.CheckedItems.Cast<object>().Select(i => i.ToString())
                .Where(_parts.ContainsKey).ToDictionary(pn => pn, pn => _parts[pn]);
        }

        /// <summary>
        /// WinForms docks the last-added control first. clb_parts is docked Fill and added before
        /// the Top and Bottom controls, so it takes only the space they leave.
        /// </summary>
        private void InitializeComponent()
        {
            clb_parts = new CheckedListBoxControl { Dock = DockStyle.Fill };
            be_path = new ButtonEdit { Dock = DockStyle.Top };
            be_path.ButtonClick += (s, e) => be_path_ButtonClick(s, e);
            ce_partdrawing_dwg = new CheckEdit { Text = "Part drawing (DWG)", Checked = true, Width = 150 };
            ce_partdrawing_pdf = new CheckEdit { Text = "Part drawing (PDF)", Checked = true, Width = 150 };
            ce_matbom = new CheckEdit { Text = "Material BOM", Checked = true, Width = 120 };
            ce_wirebom = new CheckEdit { Text = "Wire BOM", Checked = true, Width = 100 };
            ce_sublist = new CheckEdit { Text = "Sub list", Checked = true, Width = 100 };
            var outputs = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 56 };
            outputs.Controls.AddRange(new Control[] { ce_partdrawing_dwg, ce_partdrawing_pdf, ce_matbom, ce_wirebom, ce_sublist });
            var btnOk = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Width = 80 };
            var btnCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 80 };
            btnOk.Click += btnOk_Click;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            Controls.Add(clb_parts);
            Controls.Add(be_path);
            Controls.Add(outputs);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(520, 420);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Part Number Report";
        }
    }
}

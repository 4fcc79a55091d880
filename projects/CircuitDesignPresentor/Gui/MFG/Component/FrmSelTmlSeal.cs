// Written from its caller because no file of the tree held it: ProjectSystem's
// EditCmdMgr.ExecuteSelectTerminal shows it on the selected MFG connector (its schematic and its
// Whpa) and, on OK, writes TerminalMap and SealMap (cavity number -> TmlSeal) into the connector's
// "TERMINAL/<cavity>" and "WIRESEAL/<cavity>" attributes, the user selection that the MFG BOM
// (070 BomTable) takes in place of matching by cross-section. The cavities are the connector's child
// schematics, numbered by their text on the MFG text layer as the BOM reads them; each row starts
// from the connector's stored selection. A cavity left empty is not written. Layout in code,
// captions plain English.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Helper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ZenbeNex;
using ZenbeNex.Kernel;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class FrmSelTmlSeal : XtraForm
    {
        private readonly Whpa _whpa;
        private readonly DataTable _table = new DataTable();
        private GridControl gc_cavity;
        private GridView gv_cavity;

        public Dictionary<string, TmlSeal> TerminalMap { get; private set; }
        public Dictionary<string, TmlSeal> SealMap { get; private set; }

        public FrmSelTmlSeal(ICircuitDesign design, SchmConn connector, Whpa whpa)
        {
            _whpa = whpa;
            TerminalMap = new Dictionary<string, TmlSeal>();
            SealMap = new Dictionary<string, TmlSeal>();
            InitializeComponent();
            _table.Columns.Add("Cavity", typeof(string));
            _table.Columns.Add("Terminal", typeof(string));
            _table.Columns.Add("Seal", typeof(string));
            if (design != null && connector != null && connector.ChildIds != null)
            {
                foreach (string chdId in connector.ChildIds.Keys)
                {
                    SchmConn chdSchm = FindQueries.Schm(design, chdId);
                    if (chdSchm == null) continue;
                    IText text = CircuitFindHelper.FindFigure(design, chdSchm.Id, MfgLayerCategory.Text_Layer) as IText;
                    if (text == null || string.IsNullOrEmpty(text.Text)) continue;
                    _table.Rows.Add(text.Text, Stored("TERMINAL/" + text.Text), Stored("WIRESEAL/" + text.Text));
                }
            }
            gc_cavity.DataSource = _table;
            gv_cavity.Columns[0].OptionsColumn.AllowEdit = false;
        }

        private string Stored(string key)
        {
            AttributeEntity attr;
            if (_whpa == null || _whpa.Attributes == null || !_whpa.Attributes.TryGetValue(key, out attr) || attr == null)
                return string.Empty;
            return attr.Value;
        }

        private TmlSeal Selection(string key, string value)
        {
            AttributeEntity attr;
            bool same = _whpa != null && _whpa.Attributes != null && _whpa.Attributes.TryGetValue(key, out attr) && attr != null && attr.Value == value;
            return new TmlSeal { Id = same ? _whpa.Attributes[key].Id : string.Empty, Value = value };
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            gv_cavity.CloseEditor();
            gv_cavity.UpdateCurrentRow();
            foreach (DataRow row in _table.Rows)
            {
                string cav = (string)row[0];
                string tml = row[1] as string;
                string seal = row[2] as string;
                if (!string.IsNullOrEmpty(tml) && !TerminalMap.ContainsKey(cav)) TerminalMap.Add(cav, Selection("TERMINAL/" + cav, tml));
                if (!string.IsNullOrEmpty(seal) && !SealMap.ContainsKey(cav)) SealMap.Add(cav, Selection("WIRESEAL/" + cav, seal));
            }
        }

        private void InitializeComponent()
        {
            gc_cavity = new GridControl { Dock = DockStyle.Fill };
            gv_cavity = new GridView();
            gc_cavity.MainView = gv_cavity;
            gv_cavity.GridControl = gc_cavity;
            gv_cavity.OptionsView.ShowGroupPanel = false;
            var btnOk = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Width = 80 };
            var btnCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 80 };
            btnOk.Click += btnOk_Click;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            Controls.Add(gc_cavity);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(420, 400);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Terminal and Seal";
        }
    }
}

/*
 * A modal dialog that edits one circuit's insertion data. The caller sets the public m_ properties
 * before showing it, Insert_Circuit_Load copies them into the controls, and OK_Click copies the
 * edited values back and sets DialogResult.OK only when every length is at most 99999. The circuit
 * type string given to the constructor decides which panels are shown and whether the terminal and
 * material search grids are filled, both from the same part map. Materials and terminals live in
 * m_MaterialList and m_TerminalList: each add or remove changes the list first and then rebuilds
 * its list box from it. Plain key presses in the option field open FrmOptionEditor, which works on
 * the part list of the design's parent revision.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MongoRepository;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Library_UI_UserControl;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Gui
{
    public partial class Insert_Circuit : XtraForm
    {
        /// <summary>
        /// Its ParentRevisionId selects the revision that the constructor loads.
        /// </summary>
        private readonly IHarnessDesign _mDesign;
        

        /// <summary>
        /// Load shows m_Connector, m_CavityNumber and m_groupNo in labels and fills the editors
        /// from the name, option and length values. OK_Click writes the name, the option and the
        /// three lengths back, storing an empty length as "0".
        /// </summary>
        public string m_Connector { get; set; }
        public string m_ConnectorOption { get; set; }
        public string m_CavityNumber { get; set; }
        public string m_CircuitName { get; set; }
        public string m_CircuitOption { get; set; }
        public string m_adjustmentLength { get; set; }
        public string m_shieldStripLength { get; set; }
        public string m_stripLength { get; set; }
        public string m_groupNo { get; set; }

        /// <summary>
        /// These hand the form's own editors to the caller; the constructor assigns them.
        /// </summary>
        public TextEdit m_CircuitNameTextEdit { get; set; }
        public TextEdit m_CircuitOptionTextEdit { get; set; }
        public ComboBoxEdit m_PlateMaterial { get; set; }
        /// <summary>
        /// text_Option_KeyDown sets this on every key: false when exactly Control is held, true
        /// otherwise. text_Option_KeyPress reads it to decide whether the key opens the option
        /// editor.
        /// </summary>
        bool TF_Key = false;
        public bool isJointCircuit { get; set; }
        /// <summary>
        /// Load shows the non-empty entries, the add and remove buttons edit these lists, and
        /// OK_Click rebuilds both lists from the list boxes.
        /// </summary>
        public List<string> m_MaterialList = new List<string>();
        public List<string> m_TerminalList = new List<string>();
        /// <summary>
        /// This is the parent revision's part list, passed to FrmOptionEditor.
        /// </summary>
        readonly IList<PartList> openPartnumberlist;

        /// <summary>
        /// Both popup grids are built from the values of this map.
        /// </summary>
        private Dictionary<string, EtcPart> _etcMap;

        public Insert_Circuit(IHarnessDesign design, string CirType, Dictionary<string, EtcPart> etcMap)
        {
            InitializeComponent();
            _mDesign = design;
            // Option_KeyDown is attached here in addition to text_Option_KeyDown, which
            // InitializeComponent already wires to the same editor.
            text_Option.KeyDown += Option_KeyDown;
            _etcMap = etcMap;
            CircuitName.Select();
            m_CircuitNameTextEdit = CircuitName;
            m_CircuitOptionTextEdit = text_Option;
            // The option field starts read-only; only the "Conn_General" layout makes it editable.
            m_CircuitOptionTextEdit.Properties.ReadOnly = true;
            m_PlateMaterial = comboPlt;
            // The empty first item lets the user pick no plating. DisableTextEditor limits the
            // choice to these five items.
            comboPlt.Properties.Items.Add("");
            comboPlt.Properties.Items.Add("T");
            comboPlt.Properties.Items.Add("G");
            comboPlt.Properties.Items.Add("V");
            comboPlt.Properties.Items.Add("B");
            comboPlt.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // This runs after _etcMap is assigned because the popup setup for some types reads the
            // map.
            InitFormSet(CirType);
            
            // Loads the parent revision from the project repository; only its PartList is kept.
            var repository = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);
            Revision revision = repository.GetById(_mDesign.ParentRevisionId);

            openPartnumberlist = revision.PartList;
        }

        /// <summary>
        /// Hides the controls a circuit type does not use, then moves or resizes the panels and the
        /// form to close the gaps. An unmatched type leaves the full designer layout and leaves
        /// both grids empty. Example: "Joint_General" hides the terminal and material panels and
        /// both strip rows, puts the Length group at y=124 with height 54, and sets the form height
        /// to 288.
        /// </summary>
        private void InitFormSet(string type)
        {
            switch (type)
            {
                // The terminal panel shrinks from 98 to 32 pixels. comboPlt and labelPlt are
                // anchored Bottom|Left, so they move up by 66 (comboPlt from y=73 to y=7) and stay
                // visible while the terminal rows are hidden.
                case "Conn_General":
                    text_Option.Enabled = true;
                    m_CircuitOptionTextEdit.Properties.ReadOnly = false;
                    labelTerminal.Visible = false;
                    src_TmlPartNumber.Visible = false;
                    terminalListBox.Visible = false;
                    tml_AddRow.Visible = false;
                    tml_RemoveRow.Visible = false;
                    panelTerminal.Height = 32;
                    labelStrip.Visible = false;
                    StripLength.Visible = false;
                    labelRemainsSld.Visible = false;
                    ShieldStripLength.Visible = false;
                    panelMaterials.Location = new Point(12, 162);
                    groupBoxLength.Height = 54;
                    groupBoxLength.Location = new Point(12, 239);
                    Height = 395;
                    InitTmlPopup();
                    InitEtcPopup();
                    break;
                case "Joint_General":
                    panelTerminal.Visible = false;
                    panelMaterials.Visible = false;
                    labelStrip.Visible = false;
                    StripLength.Visible = false;
                    labelRemainsSld.Visible = false;
                    ShieldStripLength.Visible = false;
                    groupBoxLength.Height = 54;
                    groupBoxLength.Location = new Point(12, 124);
                    Height = 288;
                    break;
                // Hybrid types keep the Strip row, so the Length group is 78 high instead of 54.
                case "Joint_Hybrid":
                case "Conn_Hybrid":
                    panelTerminal.Visible = false;
                    panelMaterials.Visible = false;
                    labelRemainsSld.Visible = false;
                    ShieldStripLength.Visible = false;
                    groupBoxLength.Height = 78;
                    groupBoxLength.Location = new Point(12, 124);
                    Height = 310;
                    break;
                // These types hide the plate row. A 72-pixel panel still shows the terminal list
                // box, which ends at 27+40=67, and the Length group keeps all three rows.
                case "Joint_Shield":
                case "Conn_Shield":
                case "Joint_Sheath":
                case "Conn_Sheath":
                    labelPlt.Visible = false;
                    comboPlt.Visible = false;
                    panelTerminal.Height = 72;
                    panelMaterials.Location = new Point(12, 202);
                    groupBoxLength.Location = new Point(12, 279);
                    Height = 490;
                    InitTmlPopup();
                    InitEtcPopup();
                    break;
            }
        }

        /// <summary>
        /// Wraps each part in an ETCGridMaster and binds the list. The grid builds its columns from
        /// that class's properties, so the names used below must match them; "Type" is the column
        /// that receives TypeIdentity.
        /// </summary>
        void InitEtcPopup()
        {
            var list = new ArrayList();

            foreach (EtcPart part in _etcMap.Values)
            {
                list.Add(new ETCGridMaster(part.Id, part.InternalNumber, part.ManufacturerNumber, part.OEMNumber, part.TypeIdentity, part.Description, part.MaterialType, part.Unit));
            }

            gridEtcControl.DataSource = list;
            gridEtcView.Columns["Id"].Visible = false;
            gridEtcView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            gridEtcView.Columns["ManufacturerNumber"].OptionsColumn.ReadOnly = true;
            gridEtcView.Columns["OEMNumber"].Visible = false;
            gridEtcView.Columns["Type"].OptionsColumn.ReadOnly = true;
            gridEtcView.Columns["Description"].OptionsColumn.ReadOnly = true;
            gridEtcView.Columns["MaterialType"].Visible = false;
            gridEtcView.Columns["Unit"].Visible = false;

            // Clearing the find text makes the grid start with every part listed.
            gridEtcView.FindFilterText = "";
        }

        /// <summary>
        /// This is the same setup as InitEtcPopup for the terminal grid, so both grids list the
        /// same parts.
        /// </summary>
        void InitTmlPopup()
        {
            var list = new ArrayList();

            foreach (EtcPart part in _etcMap.Values)
            {
                list.Add(new ETCGridMaster(part.Id, part.InternalNumber, part.ManufacturerNumber, part.OEMNumber, part.TypeIdentity, part.Description, part.MaterialType, part.Unit));
            }

            gridTmlControl.DataSource = list;
            gridTmlView.Columns["Id"].Visible = false;
            gridTmlView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            gridTmlView.Columns["ManufacturerNumber"].OptionsColumn.ReadOnly = true;
            gridTmlView.Columns["OEMNumber"].Visible = false;
            gridTmlView.Columns["Type"].OptionsColumn.ReadOnly = true;
            gridTmlView.Columns["Description"].OptionsColumn.ReadOnly = true;
            gridTmlView.Columns["MaterialType"].Visible = false;
            gridTmlView.Columns["Unit"].Visible = false;

            gridTmlView.FindFilterText = "";
        }

        /// <summary>
        /// Return triggers OK only when a circuit name is present, and PerformClick sends it
        /// through OK_Click's validation.
        /// </summary>
        private void Option_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (CircuitName.Text != "")
                {
                    simpleButton1.PerformClick();
                }
            }
        }

        /// <summary>
        /// Attached to the form and most editors. Return with a non-empty name goes through
        /// OK_Click, and Escape disposes the form without OK_Click running.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && CircuitName.Text != "")
            {
                simpleButton1.PerformClick();
            }
            if (e.KeyCode == Keys.Escape)
            {
                Dispose();
            }
        }

        /// <summary>
        /// Copies the edits into the public properties first, so they hold the new values even when
        /// validation fails. Empty lengths become "0". The checks run in the order adjustment,
        /// strip, remains shield; only the first length over 99999 is reported and focused, and the
        /// dialog stays open. Example: "100000" fails, while "" becomes "0" and passes.
        /// </summary>
        void OK_Click(object sender, EventArgs e)
        {
            m_CircuitName = CircuitName.Text;
            m_CircuitOption = text_Option.Text;
            m_adjustmentLength = string.IsNullOrEmpty(AdjustmentLength.Text) ? "0" : AdjustmentLength.Text;
            m_stripLength = string.IsNullOrEmpty(StripLength.Text) ? "0" : StripLength.Text;
            m_shieldStripLength = string.IsNullOrEmpty(ShieldStripLength.Text) ? "0" : ShieldStripLength.Text;

            m_MaterialList = new List<string>();
            foreach (String material in materialListBox.Items)
            {
                m_MaterialList.Add(material);
            }

            m_TerminalList = new List<string>();
            foreach (String terminal in terminalListBox.Items)
            {
                m_TerminalList.Add(terminal);
            }
            if (Convert.ToInt32(m_adjustmentLength) > 99999)
            {
                XtraMessageBox.Show("Adjustment 길이가 기준값을 초과했습니다.");
                AdjustmentLength.Focus();
            }
            else if (Convert.ToInt32(m_stripLength) > 99999)
            {
                XtraMessageBox.Show("Strip 길이가 기준값을 초과했습니다.");
                StripLength.Focus();
            }
            else if (Convert.ToInt32(m_shieldStripLength) > 99999)
            {
                XtraMessageBox.Show("Remains Shield 길이가 기준값을 초과했습니다.");
                ShieldStripLength.Focus();
            }
            else DialogResult = DialogResult.OK;
        }

        private void Insert_Circuit_Load(object sender, EventArgs e)
        {
            Connector.Text = m_Connector;
            Cavity.Text = m_CavityNumber;
            CircuitName.Text = m_CircuitName;
            text_Option.Text = m_CircuitOption;
            AdjustmentLength.Text = m_adjustmentLength;
            StripLength.Text = m_stripLength;
            ShieldStripLength.Text = m_shieldStripLength;
            // Empty entries are kept out of the list box but remain in m_MaterialList, so they
            // appear once EtcRefreshRow rebuilds the box.
            foreach (var material in m_MaterialList.Where(material => !string.IsNullOrEmpty(material)))
            {
                materialListBox.Items.Add(material);
            }
            foreach (var terminal in m_TerminalList.Where(terminal => !string.IsNullOrEmpty(terminal)))
            {
                terminalListBox.Items.Add(terminal);
            }
            GroupNo.Text = m_groupNo;
        }

        /// <summary>
        /// Empty search text is ignored. Duplicates are not checked, so the same part number can be
        /// added twice.
        /// </summary>
        private void etc_AddRow_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(src_EtcPartNumber.Text)) return;
            EtcAddRow();
            EtcRefreshRow();
        }

        private void etc_RemoveRow_Click(object sender, EventArgs e)
        {
            EtcDeleteRow();
            EtcRefreshRow();
        }

        private void EtcAddRow()
        {
            // The search box is cleared and refocused so the next part number can be typed at
            // once.
            m_MaterialList.Add(src_EtcPartNumber.Text);
            src_EtcPartNumber.Text = "";
            src_EtcPartNumber.Focus();
        }

        /// <summary>
        /// The list box is always rebuilt from m_MaterialList, which stays the source of the items.
        /// </summary>
        private void EtcRefreshRow()
        {
            materialListBox.Items.Clear();
            foreach (String material in m_MaterialList)
            {
                materialListBox.Items.Add(material);
            }
        }

        /// <summary>
        /// Removes only the first entry equal to the selected text; with duplicates, one copy
        /// remains. Nothing happens when no item is selected.
        /// </summary>
        private void EtcDeleteRow()
        {
            if (materialListBox.SelectedItem == null) return;
            var material = materialListBox.SelectedItem as string;

            for (int i = 0; i < m_MaterialList.Count; i++)
            {
                string item = m_MaterialList[i];
                if (material != item) continue;
                m_MaterialList.Remove(item);
                return;
            }
        }

        /// <summary>
        /// This mirrors etc_AddRow_Click for terminals.
        /// </summary>
        private void tml_AddRow_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(src_TmlPartNumber.Text)) return;
            TmlAddRow();
            TmlRefreshRow();
        }

        private void tml_RemoveRow_Click(object sender, EventArgs e)
        {
            TmlDeleteRow();
            TmlRefreshRow();
        }

        /// <summary>
        /// This mirrors EtcAddRow, writing to m_TerminalList.
        /// </summary>
        private void TmlAddRow()
        {
            m_TerminalList.Add(src_TmlPartNumber.Text);
            src_TmlPartNumber.Text = "";
            src_TmlPartNumber.Focus();
        }

        private void TmlRefreshRow()
        {
            terminalListBox.Items.Clear();
            foreach (String terminal in m_TerminalList)
            {
                terminalListBox.Items.Add(terminal);
            }
        }

        /// <summary>
        /// Like EtcDeleteRow, this removes the first matching terminal and does nothing without a
        /// selection.
        /// </summary>
        private void TmlDeleteRow()
        {
            if (terminalListBox.SelectedItem == null) return;
            var terminal = terminalListBox.SelectedItem as string;

            for (int i = 0; i < m_TerminalList.Count; i++)
            {
                string item = m_TerminalList[i];
                if (terminal != item) continue;
                m_TerminalList.Remove(item);
                return;
            }
        }
        
        /// <summary>
        /// Swallows every character that is not a digit or Backspace. Only this length field adds
        /// this filter on top of its numeric mask.
        /// </summary>
        private void ShieldStripLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsDigit(e.KeyChar)) && !(e.KeyChar == ((char)Keys.Back)))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// SuppressKeyPress stops the Return key from reaching text_Option_KeyPress, so it cannot
        /// also open the option editor.
        /// </summary>
        private void text_Option_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && CircuitName.Text != "")
            {
                simpleButton1.PerformClick();
                e.SuppressKeyPress = true;
            }
            // Only a bare Control modifier lets keys through to the field, for example Ctrl+V.
            // Ctrl+Shift counts as not Control and sets the flag to true.
            if (ModifierKeys == Keys.Control)
                TF_Key = false;
            else
                TF_Key = true;
        }

        /// <summary>
        /// When TF_Key is set, the typed character is discarded and FrmOptionEditor opens at
        /// text_Option's bottom-right corner, converted with the form's PointToScreen, starting
        /// from the current text. On OK the field takes _ValidOption and the caret moves to its
        /// end.
        /// </summary>
        private void text_Option_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (TF_Key)
            {
                e.Handled = true;
                var btnPoint = new Point(text_Option.Right, text_Option.Bottom);
                var point = this.PointToScreen(btnPoint);
                var optionEditor = new FrmOptionEditor(openPartnumberlist, text_Option.Text, point);
                optionEditor.ShowDialog();

                if (optionEditor.DialogResult == DialogResult.OK)
                {
                    text_Option.Text = optionEditor._ValidOption;
                    text_Option.SelectionStart = text_Option.Text.Length;
                }
            }
            else e.Handled = false;
        }

        /// <summary>
        /// The typed text becomes the grid's find filter, which the designer limits to the
        /// InternalNumber column.
        /// </summary>
        private void src_EtcPartNumber_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string pNo = src_EtcPartNumber.Text;
            gridEtcView.FindFilterText = pNo;
        }

        private void src_TmlPartNumber_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string pNo = src_TmlPartNumber.Text;
            gridTmlView.FindFilterText = pNo;
        }

        /// <summary>
        /// Enter copies the focused part's InternalNumber into the search box and closes the popup.
        /// The part is only added to the list after the "+" button is pressed.
        /// </summary>
        private void gridEtcView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var view = (ColumnView)gridEtcControl.FocusedView;
                var master = view.GetFocusedRow() as ETCGridMaster;
                if (master == null) return;

                src_EtcPartNumber.Text = master.InternalNumber;
                src_EtcPartNumber.ClosePopup();
            }
        }

        /// <summary>
        /// Clicks outside a data row, such as on the header or the find panel, are ignored by the
        /// hit test.
        /// </summary>
        private void gridEtcView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo info = gridEtcView.CalcHitInfo(e.X, e.Y);
            if (!info.InRow) return;
            var master = gridEtcView.GetRow(info.RowHandle) as ETCGridMaster;
            if (master == null) return;

            src_EtcPartNumber.Text = master.InternalNumber;
            src_EtcPartNumber.ClosePopup();
        }

        /// <summary>
        /// This mirrors gridEtcView_KeyDown for the terminal search box.
        /// </summary>
        private void gridTmlView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var view = (ColumnView)gridTmlControl.FocusedView;
                var master = view.GetFocusedRow() as ETCGridMaster;
                if (master == null) return;

                src_TmlPartNumber.Text = master.InternalNumber;
                src_TmlPartNumber.ClosePopup();
            }
        }

        /// <summary>
        /// This mirrors gridEtcView_MouseDown for the terminal grid.
        /// </summary>
        private void gridTmlView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo info = gridTmlView.CalcHitInfo(e.X, e.Y);
            if (!info.InRow) return;
            var master = gridTmlView.GetRow(info.RowHandle) as ETCGridMaster;
            if (master == null) return;

            src_TmlPartNumber.Text = master.InternalNumber;
            src_TmlPartNumber.ClosePopup();
        }
    }
}

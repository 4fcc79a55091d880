/*
 * Runs a modal dialog that collects the inputs for inserting a joint: one main circuit, up to 28
 * branch wire names, a joint name and option, a shrink-tube code, an ultrasonic-melting flag and a
 * list of extra material part numbers. The constructor loads the design's circuit references, its
 * wire list and the parent revision's part list, and binds the extra-material search grid; the
 * Load handler then fills the combo boxes from that data. Choosing a main circuit prefills the
 * branch boxes with wires on matching connectors. OK gathers the branch names, validates them with
 * CanCreateJoint and either closes with OK or shows an error looked up by code. Callers read the
 * public fields and controls after the dialog returns.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Management;
using WiringSystem.Model;
using Lemonade;
// using Lemonade.CadSystemInterface; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Utility.Forms; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Library_UI_UserControl;
// using WiringSystem.Presentor.Management.Cable; (no file declares this namespace)

namespace WiringSystem.Presentor.Gui
{
    public partial class Insert_GeneralJoint_CircuitName : XtraForm
    {
        /// <summary>
        /// Filled from the tube combo box when OK is clicked, even if validation then fails.
        /// </summary>
        public string m_tubeCode { get; set; }
        /// <summary>
        /// Only ever assigned the empty string in this class, on OK.
        /// </summary>
        public string m_tubeColor { get; set; }
        /// <summary>
        /// Part numbers added with the + button, in the order added. AddRow does not check for
        /// repeats, so the same number can appear more than once.
        /// </summary>
        public List<string> m_MaterialList = new List<string>();
        private IHarnessDesign m_design = null;
        /// <summary>
        /// Circuit references from the design document; these supply the main-circuit choices.
        /// </summary>
        public IList<CircuitReference> m_designCircuitList = null;
        /// <summary>
        /// Wire rows for the design. They supply the branch choices, the existence check in
        /// CanCreateJoint and the prefill in comboBoxMainCir_TextChanged.
        /// </summary>
        public IList<WireList> m_circuitTable = null;

        /// <summary>
        /// Part list of the parent revision, handed to FrmOptionEditor when the option box is
        /// edited.
        /// </summary>
        private readonly IList<PartList> openPartnumberlist;

        /// <summary>
        /// Only the values are used, to build the rows of the extra-material grid.
        /// </summary>
        private Dictionary<string, EtcPart> _etcMap;
        /// <summary>
        /// Set in text_Option_KeyDown and read in the KeyPress that follows it. It is true when
        /// Control is not held.
        /// </summary>
        private bool TF_Key = false;

        public Insert_GeneralJoint_CircuitName(IHarnessDesign design, Dictionary<string, EtcPart> etcMap)
        {
            // The controls must exist before InitPopup binds the grid and before ActiveControl is
            // set further down.
            InitializeComponent();
            m_design = design;
            // m_design is assigned first because both queries below read it.
            m_designCircuitList = m_design.Document.Connectivities.GetItems<CircuitReference>();
            m_circuitTable = FindHelper.GetDbWireListByIHarnessDesign(m_design, null);

            // Must be set before InitPopup, which enumerates it.
            _etcMap = etcMap;

            InitPopup();

            ActiveControl = comboBoxMainCir;

            // Loads the parent revision by ParentRevisionId from the project store and keeps only
            // its part list.
            openPartnumberlist = new MongoRepository.MongoRepository<Management.Revision>(HarnessAppSettings.ProjectAddress)
                   .GetById(m_design.ParentRevisionId).PartList;
        }

        /// <summary>
        /// Binds one ETCGridMaster row per material entry. The columns are addressed by name after
        /// binding, so these names must match ETCGridMaster's properties. Id, OEMNumber,
        /// MaterialType and Unit are hidden; the four visible columns are read-only, so the grid is
        /// only for picking a row.
        /// </summary>
        private void InitPopup()
        {
            var items = new ArrayList();
            foreach (var etc in _etcMap.Values)
            {
                items.Add(new ETCGridMaster(etc.Id, etc.InternalNumber, etc.ManufacturerNumber, etc.OEMNumber,
                    etc.TypeIdentity, etc.Description, etc.MaterialType, etc.Unit));
            }
            gridEtcControl.DataSource = items;

            gridEtcView.Columns["Id"].Visible = false;
            gridEtcView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            gridEtcView.Columns["ManufacturerNumber"].OptionsColumn.ReadOnly = true;
            gridEtcView.Columns["OEMNumber"].Visible = false;
            gridEtcView.Columns["Type"].OptionsColumn.ReadOnly = true;
            gridEtcView.Columns["Description"].OptionsColumn.ReadOnly = true;
            gridEtcView.Columns["MaterialType"].Visible = false;
            gridEtcView.Columns["Unit"].Visible = false;
        }

        /// <summary>
        /// Fills the combo boxes once, when the form loads. Auto Zoom starts checked and ultrasonic
        /// melting unchecked.
        /// </summary>
        private void Insert_GeneralJoint_MainCircuit_Load(object sender, EventArgs e)
        {
            checkEditUSM.Checked = false;
            checkEditZoom.Checked = true;

            List<string> mainCirList = new List<string>();

            //전체선 출력
            foreach (var circuit in m_designCircuitList.Where(circuit => !mainCirList.Contains(circuit.CircuitName)))
            {
                mainCirList.Add(circuit.CircuitName);
            }
            mainCirList.Sort((p1, p2) => p1.CompareTo(p2));
            comboBoxMainCir.Properties.Items.AddRange(mainCirList);

            //배선선 출력
            List<string> branchCirList = new List<string>();
            // The same lazy de-duplication as above, this time applied to wire names.
            foreach (var cir in from cir in m_circuitTable where !branchCirList.Contains(cir.WireName) select cir)
            {
                branchCirList.Add(cir.WireName);
            }
            branchCirList.Sort((p1, p2) => p1.CompareTo(p2));
            // Every branch box gets the same sorted list, so each box can pick any wire.
            comboBoxBranchCir1.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir2.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir3.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir4.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir5.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir6.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir7.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir8.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir9.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir10.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir11.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir12.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir13.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir14.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir15.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir16.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir17.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir18.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir19.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir20.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir21.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir22.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir23.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir24.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir25.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir26.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir27.Properties.Items.AddRange(branchCirList);
            comboBoxBranchCir28.Properties.Items.AddRange(branchCirList);

            #region 튜브 정보 받아오기 (조각)

            IList<ShrinkTube> dataList = HarnessAppSettings.PartDB.Parts<ShrinkTube>();
            // Keeps the codes of tubes with subtype JOINT or SHIELD and skips codes already
            // listed. This is the same filter checkUSM_CheckStateChanged uses when USM is
            // unchecked.
            foreach (ShrinkTube tubeInfo in dataList.Where(tubeinfo => tubeinfo.SubType.Equals("JOINT") || tubeinfo.SubType.Equals("SHIELD"))
                .Where(tubeInfo => !comboBoxTube.Properties.Items.Contains(tubeInfo.Code)))
            {
                comboBoxTube.Properties.Items.Add(tubeInfo.Code);
            }

            // Replaces the designer's initial "NONE" with "SHMT", whether or not that code is in
            // the loaded list.
            comboBoxTube.Text = "SHMT";
            #endregion
        }

        /// <summary>
        /// The OK handler. The tube code is saved before validation, so it is stored even when the
        /// dialog stays open.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            m_tubeCode = comboBoxTube.Text;
            m_tubeColor = "";

            List<string> branchList = BranchCircuits();
            // FirstItem says whether the joint may be created; SecondItem is the error code, which
            // is 0 on success.
            Pair<bool, int> condition = CanCreateJoint(comboBoxMainCir.Text, branchList, checkEditUSM.Checked);

            if (condition.FirstItem)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // Resetting DialogResult to None keeps the modal form open after the OK button's
                // own OK result.
                this.DialogResult = DialogResult.None;
                // The code selects a message from the MFG error library, and the title shows the
                // code.
                ErrorMessage.Message message = HarnessAppSettings.ErrorMessageLib.MFG.Message(condition.SecondItem);
                XtraMessageBox.Show(message.Content, message.Section + "[ErrCode : " + (condition.SecondItem) + "]", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shared by the form and most editors. Return goes through the same path as clicking OK;
        /// Escape disposes the form, which ends the dialog.
        /// </summary>
        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                OKButton.PerformClick();
            if (e.KeyCode == Keys.Escape)
                Dispose();
        }

        #region ETC Material
        private void tx_AddRow_MouseClick(object sender, MouseEventArgs e)
        {
            // An empty search box adds nothing.
            if (string.IsNullOrEmpty(tx_PartNumber.Text))
                return;

            AddRow();
            RefreshRow();
        }

        private void tx_RemoveRow_MouseClick(object sender, MouseEventArgs e)
        {
            DeleteRow();
            RefreshRow();
        }

        /// <summary>
        /// The text is cleared and focus returned so the next part number can be typed at once.
        /// </summary>
        private void AddRow()
        {
            m_MaterialList.Add(tx_PartNumber.Text);
            tx_PartNumber.Text = "";
            tx_PartNumber.Focus();
        }

        /// <summary>
        /// Rebuilds the list box from m_MaterialList, so the box always mirrors that list and its
        /// order.
        /// </summary>
        private void RefreshRow()
        {
            materialListBox.Items.Clear();
            foreach (string _material in m_MaterialList)
            {
                materialListBox.Items.Add(_material);
            }
        }

        /// <summary>
        /// Removes the first entry equal to the selected text. With [A, B, A], picking either A
        /// removes index 0 and leaves [B, A]. If nothing is selected, nothing changes.
        /// </summary>
        private void DeleteRow()
        {
            if (materialListBox.SelectedItem == null) return;
            string _material = materialListBox.SelectedItem as string;

            for (int i = 0; i < m_MaterialList.Count; i++)
            {
                string _item = m_MaterialList[i];
                if (_material != _item) continue;
                m_MaterialList.Remove(_item);
                break;
            }
        }
        #endregion

        /// <summary>
        /// Reloads the tube choices from the part database. Unchecked gives JOINT and SHIELD codes,
        /// Checked gives ULTRA codes, and any other state leaves the list empty. The box's current
        /// text is not changed, so a code picked earlier can stay shown after the list switches.
        /// </summary>
        private void checkUSM_CheckStateChanged(object sender, EventArgs e)
        {
            //checkboxUSM 이 체크될때 comboboxviewtube 의 목록
            comboBoxTube.Properties.Items.Clear();
            if (checkEditUSM.CheckState == CheckState.Unchecked)
            {
                IList<ShrinkTube> jointDataList = HarnessAppSettings.PartDB.Parts<ShrinkTube>();

                foreach (ShrinkTube tubeInfo in jointDataList.Where(tubeinfo => tubeinfo.SubType.Equals("JOINT") || tubeinfo.SubType.Equals("SHIELD"))
                    .Where(tubeInfo => !comboBoxTube.Properties.Items.Contains(tubeInfo.Code)))
                {
                    comboBoxTube.Properties.Items.Add(tubeInfo.Code);
                }
            }
            else if (checkEditUSM.CheckState == CheckState.Checked)
            {
                IList<ShrinkTube> dataList = HarnessAppSettings.PartDB.Parts<ShrinkTube>();

                foreach (ShrinkTube tubeInfo in dataList.Where(tubeinfo => tubeinfo.SubType.Equals("ULTRA"))
                    .Where(tubeInfo => !comboBoxTube.Properties.Items.Contains(tubeInfo.Code)))
                {
                    comboBoxTube.Properties.Items.Add(tubeInfo.Code);
                }
            }
        }

        private void text_Option_KeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress stops the Return key from reaching text_Option_KeyPress, which
            // would otherwise open the option editor as well.
            if (e.KeyCode == Keys.Return)
            {
                OKButton.PerformClick();
                e.SuppressKeyPress = true;
            }
            if (e.KeyCode == Keys.Escape)
                Dispose();

            // Keys typed while Control is held reach the text box normally; all other keys open
            // the option editor.
            TF_Key = Control.ModifierKeys != Keys.Control;
        }

        /// <summary>
        /// When TF_Key is set, the typed character is swallowed. FrmOptionEditor then opens, given
        /// the current option text and the revision part list.
        /// </summary>
        private void text_Option_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (TF_Key)
            {
                e.Handled = true;
                // The box's Right and Bottom are converted with the form's PointToScreen to place
                // the editor.
                Point _point = new Point(textEditJointOption.Right, textEditJointOption.Bottom);
                Point currentPoint = PointToScreen(_point);

                FrmOptionEditor FOE = new FrmOptionEditor(openPartnumberlist, textEditJointOption.Text, currentPoint);
                FOE.ShowDialog();
                if (FOE.DialogResult == DialogResult.OK)
                {
                    // Only an OK result replaces the text, and the caret moves to the end. A
                    // cancelled editor leaves the text as it was.
                    textEditJointOption.Text = FOE._ValidOption; // 옵션선택시 반영
                    textEditJointOption.SelectionStart = textEditJointOption.Text.Length;
                }
            }
            else e.Handled = false;
        }

        /// <summary>
        /// Collects the non-empty texts of boxes 1 to 28 in box order. Empty boxes are skipped, so
        /// if only boxes 1 and 3 are filled the list has two entries. Repeats and unknown names are
        /// kept here and rejected by CanCreateJoint.
        /// </summary>
        public List<string> BranchCircuits()
        {
            List<string> branchCircuitList = new List<string>();
            //각 branchCircuit을 구함
            if (!string.IsNullOrEmpty(comboBoxBranchCir1.Text)) branchCircuitList.Add(comboBoxBranchCir1.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir2.Text)) branchCircuitList.Add(comboBoxBranchCir2.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir3.Text)) branchCircuitList.Add(comboBoxBranchCir3.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir4.Text)) branchCircuitList.Add(comboBoxBranchCir4.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir5.Text)) branchCircuitList.Add(comboBoxBranchCir5.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir6.Text)) branchCircuitList.Add(comboBoxBranchCir6.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir7.Text)) branchCircuitList.Add(comboBoxBranchCir7.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir8.Text)) branchCircuitList.Add(comboBoxBranchCir8.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir9.Text)) branchCircuitList.Add(comboBoxBranchCir9.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir10.Text)) branchCircuitList.Add(comboBoxBranchCir10.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir11.Text)) branchCircuitList.Add(comboBoxBranchCir11.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir12.Text)) branchCircuitList.Add(comboBoxBranchCir12.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir13.Text)) branchCircuitList.Add(comboBoxBranchCir13.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir14.Text)) branchCircuitList.Add(comboBoxBranchCir14.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir15.Text)) branchCircuitList.Add(comboBoxBranchCir15.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir16.Text)) branchCircuitList.Add(comboBoxBranchCir16.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir17.Text)) branchCircuitList.Add(comboBoxBranchCir17.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir18.Text)) branchCircuitList.Add(comboBoxBranchCir18.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir19.Text)) branchCircuitList.Add(comboBoxBranchCir19.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir20.Text)) branchCircuitList.Add(comboBoxBranchCir20.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir21.Text)) branchCircuitList.Add(comboBoxBranchCir21.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir22.Text)) branchCircuitList.Add(comboBoxBranchCir22.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir23.Text)) branchCircuitList.Add(comboBoxBranchCir23.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir24.Text)) branchCircuitList.Add(comboBoxBranchCir24.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir25.Text)) branchCircuitList.Add(comboBoxBranchCir25.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir26.Text)) branchCircuitList.Add(comboBoxBranchCir26.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir27.Text)) branchCircuitList.Add(comboBoxBranchCir27.Text);
            if (!string.IsNullOrEmpty(comboBoxBranchCir28.Text)) branchCircuitList.Add(comboBoxBranchCir28.Text);

            return branchCircuitList;
        }

        /// <summary>
        /// Runs its checks in a fixed order, and the first one that fails returns its code. The
        /// Sld, Sth and Hv marker strings from the app settings flag a wire by being contained in
        /// its name.
        /// </summary>
        private Pair<bool, int> CanCreateJoint(string mainCircuit, List<string> branchCircuitList, bool usm)
        {
            // The null check comes first so the checks after it can safely enumerate the list.
            if (branchCircuitList == null) return new Pair<bool, int>(false, 101);

            // Repeated branch names fail before any marker or wire-list checks are made.
            if (HasSameCircuitRef(branchCircuitList))
                return new Pair<bool, int>(false, 108);

            string generalShieldChar = HarnessAppSettings.SldChar;
            string highVoltShieldChar = HarnessAppSettings.SthChar;
            string hybridCableChar = HarnessAppSettings.HvChar;

            var wLists = m_circuitTable.OfType<WireList>().ToList();
            // Counts branch names that contain any of the three markers; cntHighGenWire2 counts
            // only those containing the Hv marker.
            int cntHighGenWire = branchCircuitList.Count(b => (b.Contains(generalShieldChar) || b.Contains(highVoltShieldChar) || b.Contains(hybridCableChar)));
            int cntHighGenWire2 = branchCircuitList.Count(b => (b.Contains(hybridCableChar)));
            bool hasHightVolGenWire = cntHighGenWire > 0;


            // With no main circuit, one or no plain branch fails. For example, main "" with
            // branches ["W1"] and no markers returns 101.
            if (string.IsNullOrEmpty(mainCircuit) && branchCircuitList.Count <= 1 && !hasHightVolGenWire) return new Pair<bool, int>(false, 101);

            // A main circuit alone, with no branches, also fails with 101.
            if (branchCircuitList.Count == 0) return new Pair<bool, int>(false, 101);

            // The main circuit's name must not contain any of the three markers.
            if ((mainCircuit.Contains(generalShieldChar) || mainCircuit.Contains(highVoltShieldChar) || mainCircuit.Contains(hybridCableChar))) return new Pair<bool, int>(false, 104);  //main circuit에 고압또는 차폐 선이 포함되여 있으면 안된다.

            // A branch carrying the Hv marker must be the only branch; two branches where one
            // carries it give 109.
            if (cntHighGenWire2 >= 1 && branchCircuitList.Count > 1) return new Pair<bool, int>(false, 109);

            // Without USM, a main circuit cannot be joined to any marked branch (106). With USM
            // checked this combination is allowed.
            if (!usm)
            {
                if (!string.IsNullOrEmpty(mainCircuit) & hasHightVolGenWire) return new Pair<bool, int>(false, 106);
            }

            //현재 와이어리스트에 branch wire이 존재하는지
            if (branchCircuitList.Select(branchName => wLists.Any(t => t.WireName == branchName)).Any(isContainsBranch => !isContainsBranch))
                return new Pair<bool, int>(false, 107);

            return new Pair<bool, int>(true, 0);
        }

        //circuitchain 에서 동일한 circuit이 있음
        private bool HasSameCircuitRef(IEnumerable<string> branchCircuits)
        {
            // The dictionary is used as a set with the default ordinal comparer, so "W1" and "w1"
            // count as different names. The method returns true at the first repeat.
            Dictionary<string, string> refChecker = new Dictionary<string, string>();
            foreach (var connName in branchCircuits)
            {
                if (refChecker.ContainsKey(connName)) return true;

                refChecker.Add(connName, connName);
            }
            return false;
        }

        /// <summary>
        /// The search button filters the grid to rows matching the typed text, using the grid's
        /// find panel.
        /// </summary>
        private void tx_PartNumber_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string text = tx_PartNumber.Text;
            gridEtcView.FindFilterText = text;
        }

        /// <summary>
        /// Enter copies the focused row's InternalNumber into the part-number box and closes the
        /// popup; the + button then adds that number to the list.
        /// </summary>
        private void gridEtcView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ColumnView view = (ColumnView)gridEtcControl.FocusedView;
                ETCGridMaster row = view.GetFocusedRow() as ETCGridMaster;
                if (row == null)
                    return;

                tx_PartNumber.Text = row.InternalNumber;
                tx_PartNumber.ClosePopup();
            }
        }

        /// <summary>
        /// Only presses that land on a data row pick that row. Presses on headers or the find panel
        /// are ignored.
        /// </summary>
        private void gridEtcView_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gridEtcView.CalcHitInfo(e.X, e.Y);

            if (!info.InRow)
                return;

            ETCGridMaster row = gridEtcView.GetRow(info.RowHandle) as ETCGridMaster;
            if (row == null)
                return;

            tx_PartNumber.Text = row.InternalNumber;
            tx_PartNumber.ClosePopup();
        }

        /// <summary>
        /// Prefills the branch boxes whenever the main-circuit text changes. An empty text returns
        /// early and leaves the boxes as they were.
        /// </summary>
        private void comboBoxMainCir_TextChanged(object sender, EventArgs e)
        {
            string comboMainCir = comboBoxMainCir.Text;

            if (string.IsNullOrEmpty(comboMainCir)) return;

            // Holds up to 99 matches in wire-table order, and the 99 is the limit on how many are
            // kept. Only the first 28 reach the boxes.
            string[] comBoBranch = new string[99];
            int count = 0;

            foreach (WireList wl in m_circuitTable)
            {
                bool boo = false;
                // A wire matches if either connector id equals the main name or contains the name
                // followed by "_". For main "C1", "C1" and "C1_2" match, and so does "XC1_2", but
                // "C10" does not.
                if (wl.FromConnectorId.Equals(comboMainCir)) boo = true;
                if (wl.FromConnectorId.Contains(comboMainCir + "_")) boo = true;
                if (wl.ToConnectorId.Equals(comboMainCir)) boo = true;
                if (wl.ToConnectorId.Contains(comboMainCir + "_")) boo = true;

                if (boo && comBoBranch.Count() > count)
                {
                    comBoBranch[count] = wl.WireName;
                    count++;
                }
            }

            // Slots past the match count are null and are assigned too, so every box is
            // overwritten, including entries typed before the main circuit changed.
            comboBoxBranchCir1.Text = comBoBranch[0];
            comboBoxBranchCir2.Text = comBoBranch[1];
            comboBoxBranchCir3.Text = comBoBranch[2];
            comboBoxBranchCir4.Text = comBoBranch[3];
            comboBoxBranchCir5.Text = comBoBranch[4];
            comboBoxBranchCir6.Text = comBoBranch[5];
            comboBoxBranchCir7.Text = comBoBranch[6];
            comboBoxBranchCir8.Text = comBoBranch[7];
            comboBoxBranchCir9.Text = comBoBranch[8];
            comboBoxBranchCir10.Text = comBoBranch[9];
            comboBoxBranchCir11.Text = comBoBranch[10];
            comboBoxBranchCir12.Text = comBoBranch[11];
            comboBoxBranchCir13.Text = comBoBranch[12];
            comboBoxBranchCir14.Text = comBoBranch[13];
            comboBoxBranchCir15.Text = comBoBranch[14];
            comboBoxBranchCir16.Text = comBoBranch[15];
            comboBoxBranchCir17.Text = comBoBranch[16];
            comboBoxBranchCir18.Text = comBoBranch[17];
            comboBoxBranchCir19.Text = comBoBranch[18];
            comboBoxBranchCir20.Text = comBoBranch[19];
            comboBoxBranchCir21.Text = comBoBranch[20];
            comboBoxBranchCir22.Text = comBoBranch[21];
            comboBoxBranchCir23.Text = comBoBranch[22];
            comboBoxBranchCir24.Text = comBoBranch[23];
            comboBoxBranchCir25.Text = comBoBranch[24];
            comboBoxBranchCir26.Text = comBoBranch[25];
            comboBoxBranchCir27.Text = comBoBranch[26];
            comboBoxBranchCir28.Text = comBoBranch[27];
        }
    }
}

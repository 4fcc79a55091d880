/*
 * Runs the joint editor dialog, where the user picks a shrink tube (filtered by the ultrasonic
 * melting flag), edits a crimp material list chosen from a popup part grid, sets a joint option,
 * and splits the segment length between a left and a right part. The constructor fills the tube
 * list, the material list and the popup grid, and loads the parent revision's part lists for the
 * option editor. Load then sets the track bar range and attaches the change handlers, so setting
 * up controls does not fire them. The track bar and the two length boxes keep left + right equal
 * to SegLength. OK sets DialogResult.OK only when that sum matches; results stay in the public
 * controls and m_MaterialList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace WiringSystem.Presentor.Gui
{
    public partial class Edit_GeneralJointForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set on every KeyDown in the joint option box: false only when Control is the sole
        /// modifier. The KeyPress that follows then either opens the option editor (true) or lets
        /// the key through (false), so Ctrl shortcuts still work.
        /// </summary>
        bool TF_Key = false;

        /// <summary>
        /// Working copy of the material codes; materialListBox is always redrawn from this list,
        /// never the reverse.
        /// </summary>
        public List<string> m_MaterialList = new List<string>();
        /// <summary>
        /// Part lists of the parent revision, handed to the option editor as its choices.
        /// </summary>
        readonly IList<WiringSystem.Presentor.Management.PartList> openPartnumberlist;

        IHarnessDesign m_design;
        Model.PartAssignments.StripSplitJointAssignment m_jointModel;
        Dictionary<string, Model.Parts.EtcPart> _etcMap;
        
        /// <summary>
        /// InitializeComponent must run first because every later step fills controls it creates.
        /// </summary>
        public Edit_GeneralJointForm(IHarnessDesign design, Model.PartAssignments.StripSplitJointAssignment jointAssignment, double segLength, Dictionary<string, Model.Parts.EtcPart>  etcMap)
        {
            InitializeComponent();

            m_design = design;
            m_jointModel = jointAssignment;
            _etcMap = etcMap;

            SegLength = segLength;
            

            comboTubeLoad();
            InitPopup();

            var revision = new MongoRepository.MongoRepository<WiringSystem.Presentor.Management.Revision>(HarnessAppSettings.ProjectAddress)
                .GetById(m_design.ParentRevisionId);

            openPartnumberlist = revision.PartList;
        }

        /// <summary>
        /// Ultrasonic joints offer only "ULTRA" tubes; others offer "JOINT" and "SHIELD" tubes.
        /// Because Where is evaluated lazily while the loop adds items, the Contains test skips
        /// later tubes with a code already added, so two tubes coded X yield one entry.
        /// </summary>
        private void comboTubeLoad()
        {
            this.comboBoxTube.Properties.Items.Clear();

            if (m_jointModel.IsUltraSonicMelting)
            {
                var tubes = HarnessAppSettings.PartDB.Parts<Model.Parts.ShrinkTube>();
                var selectedTubes = tubes.Where(tubeinfo => tubeinfo.SubType.Equals("ULTRA")).Where(tubeinfo => !comboBoxTube.Properties.Items.Contains(tubeinfo.Code));

                foreach (var tube in selectedTubes)
                {
                    comboBoxTube.Properties.Items.Add(tube.Code);
                }
                
            }
            else
            {
                var tubes = HarnessAppSettings.PartDB.Parts<Model.Parts.ShrinkTube>();
                var selectedTubes = tubes.Where(tubeinfo => tubeinfo.SubType.Equals("JOINT") || tubeinfo.SubType.Equals("SHIELD")).Where(tubeinfo => !comboBoxTube.Properties.Items.Contains(tubeinfo.Code));

                foreach (var tube in selectedTubes)
                {
                    comboBoxTube.Properties.Items.Add(tube.Code);
                }
            }
            // Set after the list is filled, showing the model's current tube code.
            comboBoxTube.Text = m_jointModel.ShrinkTubeCode;

            materialListBox.Items.Clear();

            // A new list, so edits here do not change the model's MaterialList.
            m_MaterialList = new List<string>();

            foreach (var material in m_jointModel.MaterialList)
            {
                materialListBox.Items.Add(material);
                m_MaterialList.Add(material);
            }
        }

        private void InitPopup()
        {
            // Shown in the find box while the grid is filled, then cleared at the end.
            gridEtcView.FindFilterText = "Library Loading...";

            var etcs = new ArrayList();
            foreach (var etc in _etcMap.Values)
            {
                etcs.Add(new WiringSystem.Presentor.Library_UI_UserControl.ETCGridMaster(etc.Id, etc.InternalNumber, etc.ManufacturerNumber, etc.OEMNumber, etc.TypeIdentity, etc.Description, etc.MaterialType, etc.Unit));
            }
            this.gridEtcControl.DataSource = etcs;

            // Columns are found by the grid row's property names. Id, OEMNumber, MaterialType and
            // Unit are hidden, and the rest are read-only, so the grid only serves for picking a
            // row.
            this.gridEtcView.Columns["Id"].Visible = false;
            this.gridEtcView.Columns["InternalNumber"].OptionsColumn.ReadOnly = true;
            this.gridEtcView.Columns["ManufacturerNumber"].OptionsColumn.ReadOnly = true;
            this.gridEtcView.Columns["OEMNumber"].Visible = false;
            this.gridEtcView.Columns["Type"].OptionsColumn.ReadOnly = true;
            this.gridEtcView.Columns["Description"].OptionsColumn.ReadOnly = true;
            this.gridEtcView.Columns["MaterialType"].Visible = false;
            this.gridEtcView.Columns["Unit"].Visible = false;

            this.gridEtcView.BestFitColumns();

            this.gridEtcView.FindFilterText = "";
        }

        private void Edit_GeneralJointForm_Load(object sender, EventArgs e)
        {
            this.trackBar1.Minimum = 0;
            // labelTotalLength must hold integer text here, since Convert.ToInt32 does not accept
            // "12.5" or empty text.
            this.trackBar1.Maximum = Convert.ToInt32(labelTotalLength.Text);
            this.trackBar1.TickFrequency = 1;

            // Clamps the left length to the total, e.g. left 120 with total 100 gives 100.
            int lengthvalue = Convert.ToInt32(textEditLeftLength.Text) > Convert.ToInt32(labelTotalLength.Text) ? Convert.ToInt32(labelTotalLength.Text) : Convert.ToInt32(textEditLeftLength.Text);

            this.trackBar1.Value = lengthvalue;

            // Attached only after the track bar value is set, so that first assignment does not
            // rewrite the length boxes.
            this.textEditRightLength.EditValueChanged += new System.EventHandler(this.textEditRightLength_EditValueChanged);
            this.textEditLeftLength.EditValueChanged += new System.EventHandler(this.textEditLeftLength_EditValueChanged);
            this.textEditJointOption.EditValueChanged += new System.EventHandler(this.textEditJointOption_EditValueChanged);
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
        }

        /// <summary>
        /// With total 100 and value 30, left becomes "30" and right "70". These Text assignments
        /// also raise the boxes' EditValueChanged handlers, which recompute the other side from
        /// SegLength; the values agree when SegLength equals the label's total.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            textEditLeftLength.Text = trackBar1.Value.ToString();
            double aa = Convert.ToDouble(labelTotalLength.Text) - trackBar1.Value;
            textEditRightLength.Text = aa.ToString();
        }

        /// <summary>
        /// Typed input is limited to digits and backspace, so the user enters whole non-negative
        /// numbers; code can still put decimals here.
        /// </summary>
        private void textEditLeftLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            //숫자와 백스페이스를 제외한 나머지를 바로 처리
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(Keys.Back))
            {
                e.Handled = true;
            }
        }

        private void textEditRightLength_KeyPress(object sender, KeyPressEventArgs e)
        {
            //숫자와 백스페이스를 제외한 나머지를 바로 처리
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(Keys.Back))
            {
                e.Handled = true;
            }
        }

        private void simpleButtonLeftToRight_Click(object sender, EventArgs e)
        {
            if (listBoxControlLeft.SelectedItem == null) return;
            // Added before removal so SelectedItem still refers to the moved item on the next
            // line.
            this.listBoxControlRight.Items.Add(listBoxControlLeft.SelectedItem);
            this.listBoxControlLeft.Items.Remove(listBoxControlLeft.SelectedItem);
        }
        

        private void simpleButtonRightToLeft_Click(object sender, EventArgs e)
        {
            if (listBoxControlRight.SelectedItem == null) return;
            this.listBoxControlLeft.Items.Add(listBoxControlRight.SelectedItem);
            this.listBoxControlRight.Items.Remove(listBoxControlRight.SelectedItem);
        }

        /// <summary>
        /// Rebuilds the tube list with the same filters as comboTubeLoad. The combo text is left
        /// unchanged, and the indeterminate state leaves the list empty.
        /// </summary>
        private void checkUSM_CheckStateChanged(object sender, EventArgs e)
        {
            this.comboBoxTube.Properties.Items.Clear();
            if (checkUSM.CheckState == CheckState.Unchecked)
            {
                var tubes = HarnessAppSettings.PartDB.Parts<Model.Parts.ShrinkTube>();
                var selectedTubes = tubes.Where(tubeinfo => tubeinfo.SubType.Equals("JOINT") || tubeinfo.SubType.Equals("SHIELD")).Where(tubeinfo => !comboBoxTube.Properties.Items.Contains(tubeinfo.Code));

                foreach (var tube in selectedTubes)
                {
                    comboBoxTube.Properties.Items.Add(tube.Code);
                }
            }
            else if (checkUSM.CheckState == CheckState.Checked)
            {
                var tubes = HarnessAppSettings.PartDB.Parts<Model.Parts.ShrinkTube>();
                var selectedTubes = tubes.Where(tubeinfo => tubeinfo.SubType.Equals("ULTRA")).Where(tubeinfo => !comboBoxTube.Properties.Items.Contains(tubeinfo.Code));

                foreach (var tube in selectedTubes)
                {
                    comboBoxTube.Properties.Items.Add(tube.Code);
                }
            }
        }

        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) OKButton.PerformClick();
            // Escape disposes the form outright instead of setting a DialogResult.
            if (e.KeyCode == Keys.Escape) this.Dispose();
        }

        private void textEditLeftLength_EditValueChanged(object sender, EventArgs e)
        {
            // Empty text is skipped, so clearing the box does not throw; otherwise right =
            // SegLength − left, e.g. 100 − 40 = 60.
            if (!string.IsNullOrEmpty(textEditLeftLength.Text))
            {
                textEditRightLength.Text = (SegLength - Convert.ToDouble(textEditLeftLength.Text)).ToString();
            }
        }

        private void textEditRightLength_EditValueChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textEditRightLength.Text))
            {
                textEditLeftLength.Text = (SegLength - Convert.ToDouble(textEditRightLength.Text)).ToString();
            }
        }

        /// <summary>
        /// The length boxes are not recomputed here, so after an option change OK refuses until the
        /// user adjusts them to the new SegLength.
        /// </summary>
        private void textEditJointOption_EditValueChanged(object sender, EventArgs e)
        {
             SegLength = GetOptSegLength();
             labelTotalLength.Text = SegLength.ToString();
             // The cast truncates, e.g. 99.7 gives a maximum of 99.
             this.trackBar1.Maximum = (int)SegLength;
            
        }

        private void text_Option_KeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress keeps Enter from reaching KeyPress, so it triggers OK without also
            // opening the option editor.
            if (e.KeyCode == Keys.Return) { OKButton.PerformClick(); e.SuppressKeyPress = true; }
            if (e.KeyCode == Keys.Escape) this.Dispose();

            TF_Key = (ModifierKeys == Keys.Control) ? false : true;
        }

        private void text_Option_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (TF_Key == true)
            {
                // The typed character is dropped; every other key opens the editor instead of
                // editing the text.
                e.Handled = true;

                // The box sits directly on the form, so its Right and Bottom are form client
                // coordinates, and the editor opens at the box's lower-right corner on screen.
                System.Drawing.Point pt = new System.Drawing.Point(textEditJointOption.Right, textEditJointOption.Bottom);
                System.Drawing.Point ptScreen = this.PointToScreen(pt);

                Gui.FrmOptionEditor editor = new Gui.FrmOptionEditor(openPartnumberlist, textEditJointOption.Text, ptScreen);
                editor.ShowDialog();

                if (editor.DialogResult == DialogResult.OK)
                {
                    textEditJointOption.Text = editor._ValidOption;
                    // Moves the caret to the end of the accepted option.
                    textEditJointOption.SelectionStart = textEditJointOption.Text.Length;
                }
            }
            else e.Handled = false;
        }

        /// <summary>
        /// Finds the segment whose end nodes are the left and right head nodes, in either
        /// direction, then takes the virtual length of the last property whose option expression
        /// matches the option text. It expects such a segment to exist.
        /// </summary>
        private double GetOptSegLength()
        {
            double result = 0;
            
            WiringSystem.Model.Topology.Segment segment = null;

            var segments = m_design.Document.Topologies.GetItems<Model.Topology.Segment>();
            foreach (var seg in segments)
            {
                if (m_jointModel.LeftJointInfo.HeadNodeId == seg.StartNodeId && m_jointModel.RightJointInfo.HeadNodeId == seg.EndNodeId)
                {
                    segment = seg;
                    break;
                }
                else if (m_jointModel.LeftJointInfo.HeadNodeId == seg.EndNodeId && m_jointModel.RightJointInfo.HeadNodeId == seg.StartNodeId)
                {
                    segment = seg;
                    break;
                }
            }

            foreach (var prop in segment.Properties.Where(propertie => propertie.OptionExpression.Content.Equals(textEditJointOption.Text)))
            {
                result = prop.VirtualLength.Value.Component;
            }

            // No match, or a matching length of 0, keeps the current SegLength.
            if (result == 0)
                result = this.SegLength;

            return result;
        }

        /// <summary>
        /// Starts as the constructor's segment length, is replaced by the option's length, and is
        /// the target OK checks against.
        /// </summary>
        public double SegLength;
        
        private void tx_RemoveRow_Click(object sender, EventArgs e)
        {
            this.DeleteRow();
            this.RefreshRow();
        }

        private void tx_AddRow_Click(object sender, EventArgs e)
        {
            // Empty part numbers are ignored; the same code may be added more than once.
            if (string.IsNullOrEmpty(this.tx_PartNumber.Text)) return;
            
            this.AddRow();
            this.RefreshRow();
        }

        // MATERIAL LIST
        private void AddRow()
        {
            this.m_MaterialList.Add(this.tx_PartNumber.Text);

            this.tx_PartNumber.Text = "";
            this.tx_PartNumber.Focus();
        }

        private void RefreshRow()
        {
            materialListBox.Items.Clear();

            foreach (var material in this.m_MaterialList)
            {
                materialListBox.Items.Add(material);
            }
        }

        /// <summary>
        /// Removes only the first entry equal to the selected text, so with duplicates each click
        /// removes one.
        /// </summary>
        private void DeleteRow()
        {
            if (this.materialListBox.SelectedItem == null) return;

            var listMaterial = this.materialListBox.SelectedItem as string;

            for (int i = 0; i < this.m_MaterialList.Count; i++)
            {
                var material = this.m_MaterialList[i];

                if (listMaterial != @material)
                    continue;

                this.m_MaterialList.Remove(@material);
                
                return;
            }
        }

        private void tx_PartNumber_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var c = tx_PartNumber.Text;

            // Puts the typed text into the grid's find box, so the popup opens filtered.
            this.gridEtcView.FindFilterText = c;
        }

        private void gridEtcView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter takes the focused row's InternalNumber as the part number and closes the
                // popup.
                var gridView = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gridEtcControl.FocusedView;
                var ge = gridView.GetFocusedRow() as WiringSystem.Presentor.Library_UI_UserControl.ETCGridMaster;

                if (ge == null) return;

                this.tx_PartNumber.Text = ge.InternalNumber;
                
                this.tx_PartNumber.ClosePopup();
            }
        }

        private void gridEtcView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hitInfo = gridEtcView.CalcHitInfo(e.X, e.Y);

            // Clicks on headers or the find panel are not in a row and are ignored.
            if (!hitInfo.InRow) return;

            var ge = gridEtcView.GetRow(hitInfo.RowHandle) as WiringSystem.Presentor.Library_UI_UserControl.ETCGridMaster;

            if (ge == null) return;

            this.tx_PartNumber.Text = ge.InternalNumber;

            this.tx_PartNumber.ClosePopup();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Exact double comparison: SegLength 100 with left 40 and right 60 passes, and any
            // other sum shows a message that the joint's left/right lengths differ from the
            // segment length.
            if (!this.SegLength.Equals(Convert.ToDouble(textEditLeftLength.Text) + Convert.ToDouble(textEditRightLength.Text)))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Joint 좌/우 길이가 Segment 길이와 다릅니다.");
            }
            else
                this.DialogResult = DialogResult.OK;
        }
    }
}

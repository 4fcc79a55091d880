/*
 * A dialog for editing a copy of a tube assignment. The constructor copies each field of a source
 * TubeAssignment into the editors, loads size choices and tape material codes from the part
 * database, and reads the parent revision's part list. OK, or Return in any editor, runs
 * TubeDataSetting. It builds a new assignment in Ta and a six-item display list in TextList; if a
 * number fails to parse, it shows a message and keeps the dialog open. Typing in the Option box
 * opens FrmOptionEditor unless Ctrl is held. Escape disposes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Presentor.Management;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Parts;
// using Lemonade.Utilities.Hcn; (no file declares this namespace)

namespace WiringSystem.Presentor.Gui
{
    public class Insert_CopyTube : DevExpress.XtraEditors.XtraForm
    {
        private readonly IHarnessDesign _mDesign;
        /// <summary>
        /// Source tube; its Alias, PartId and Description pass unchanged into the result.
        /// </summary>
        private readonly TubeAssignment m_CopyTubeModel;
        public bool isEnterKeyDown;
        /// <summary>
        /// Part list of the design's parent revision, handed to FrmOptionEditor.
        /// </summary>
        private readonly IList<PartList> openPartnumberlist;
        /// <summary>
        /// Recomputed on each KeyDown in the Option box. It is true when Ctrl is not held, and then
        /// the following KeyPress opens the option editor.
        /// </summary>
        private bool TF_Key = false;

        private GroupControl groupControl1;
        private ComboBoxEdit tb_Size;
        private ComboBoxEdit tp_Material;
        private ComboBoxEdit tp_Method;
        private LabelControl labelControl2;
        private TextEdit text_Option;
        private CheckEdit tb_nonCombine;
        private CheckEdit tb_Crimping;
        private LabelControl labelControl4;
        private LabelControl labelControl3;
        private LabelControl labelControl1;
        private TextEdit tb_Length;
        private SimpleButton OKButton;
        private CheckEdit tb_sameLength;
        private IContainer components = null;

        #region Properties
        /// <summary>
        /// Written only by TubeDataSetting. It is null until OK succeeds and is set back to null
        /// when a size or length fails to parse.
        /// </summary>
        public TubeAssignment Ta { get; set; }
        public List<string> TextList { get; set; }
        private readonly List<string> m_Tapetypelist = new List<string>();
        #endregion

        #region Contructor
        /// <summary>
        /// The size and material lists are filled before the source values are copied in. The part
        /// list is read from the MongoDB repository at HarnessAppSettings.ProjectAddress by the
        /// design's ParentRevisionId.
        /// </summary>
        public Insert_CopyTube(TubeAssignment CopyTubeModel, IHarnessDesign design, string Tubealias)
        {
            InitializeComponent();
            _mDesign = design;
            this.m_CopyTubeModel = CopyTubeModel;

            LoadTubeWidthData(Tubealias);
            LoadTapeType();

            tp_Material.Text = m_CopyTubeModel.TappingTypeCode;
            tp_Method.Text = m_CopyTubeModel.TappingMethodCode;

            tb_nonCombine.EditValue = m_CopyTubeModel.NotCombine;
            tb_Crimping.EditValue = m_CopyTubeModel.IsBeforeClampping;
            tb_Size.Text = Convert.ToString(m_CopyTubeModel.Width);
            tb_Length.Text = Convert.ToString(m_CopyTubeModel.Length);
            text_Option.Text = m_CopyTubeModel.OptionExpression.Content;
            // Checking this raises tb_sameLength_CheckedChanged, which replaces the length set
            // above with "0" and disables the box.
            this.tb_sameLength.Checked = m_CopyTubeModel.notRoundDown;
            this.isEnterKeyDown = false;
            // Lets form_KeyDown see Return and Escape before the focused editor handles them.
            this.KeyPreview = true;

            openPartnumberlist = new MongoRepository.MongoRepository<Revision>(HarnessAppSettings.ProjectAddress).GetById(_mDesign.ParentRevisionId).PartList;
        }

        /// <summary>
        /// Only the first tube whose Alias matches supplies sizes, because of the break. With no
        /// match, the size list stays empty.
        /// </summary>
        private void LoadTubeWidthData(string aliasCode)
        {
            tb_Size.Properties.Items.Clear();

            var tubeQuery = HarnessAppSettings.PartDB.Parts<Tube>();
            foreach (Tube tube in tubeQuery.Where(tube => tube.Alias == aliasCode))
            {
                foreach (TubeSpec tubespec in tube.Specifications)
                {
                    tb_Size.Properties.Items.Add(tubespec.Size);                     
                }
                break;
            }
        }

        /// <summary>
        /// Takes the material code of every tape and sorts them; duplicate codes are kept.
        /// </summary>
        private void LoadTapeType()
        {
            var tapeQuery = HarnessAppSettings.PartDB.Parts<Tape>();
            foreach (Tape itape in tapeQuery)
            {
                m_Tapetypelist.Add(itape.MaterialCode);
            }
            m_Tapetypelist.Sort();
            tp_Material.Properties.Items.AddRange(m_Tapetypelist);
        }
        #endregion

        #region Event
        /// <summary>
        /// OKButton's DialogResult is OK, so the form closes with OK unless TubeDataSetting sets
        /// DialogResult to None.
        /// </summary>
        private void btn_ok_Click(object sender, EventArgs e)
        {
            TubeDataSetting();
        }

        #endregion
        #region Method
        private void TubeDataSetting()
        {
            // The nested initializer sets Content on the OptionExpression the new assignment
            // already holds rather than creating a new one.
            var tubeData = new TubeAssignment
            {
                Alias = m_CopyTubeModel.Alias,
                PartId = m_CopyTubeModel.PartId,
                Description = m_CopyTubeModel.Description,
                OptionExpression = { Content = text_Option.Text},
                TappingTypeCode = tp_Material.Text,
                TappingMethodCode = tp_Method.Text,
                IsBeforeClampping = tb_Crimping.Checked,
                NotCombine = tb_nonCombine.Checked,
                notRoundDown = tb_sameLength.Checked
            };
            Ta = tubeData;

            // A value containing "~" is read as a range "min~max" and fills WidthRange only; Width
            // keeps its default. For "10~15", Minimum is 10 and Maximum is 15. Text after a second
            // "~" is ignored, and a size or length that does not parse as a number is refused with
            // a message, leaving the dialog open.
            try
            {
                if (tb_Size.Text.Contains("~"))
                {
                    Ta.WidthRange.Minimum = Convert.ToDouble(tb_Size.Text.Split('~')[0]);
                    Ta.WidthRange.Maximum = Convert.ToDouble(tb_Size.Text.Split('~')[1]);
                }
                else
                {
                    // An empty size is stored as width 0.
                    Ta.Width = string.IsNullOrEmpty(tb_Size.Text) ? 0 : Convert.ToDouble(tb_Size.Text);
                }
                if (!String.IsNullOrEmpty(tb_Length.Text))
                    Ta.Length = Convert.ToDouble(tb_Length.Text);
            }
            catch (FormatException)
            {
                XtraMessageBox.Show("Length or Size is not a valid number");
                // Clears Ta so no half-filled assignment is left behind.
                Ta = null;
                DialogResult = DialogResult.None;
                return;
            }

            // Items are, in order: size, "%" if before crimping else "x", length, option, "-" plus
            // material and method (or empty when material is empty), and "★" when non-combine. For
            // size "10", crimping checked, length "200", no option, material empty and non-combine
            // unchecked, the list is "10", "%", "200", "", "", "".
            TextList = new List<string>()
            {
                tb_Size.Text == "" ? "" : tb_Size.Text,
                tb_Crimping.Checked == true ? "%" : "x",
                tb_Length.Text == "" ? "" : tb_Length.Text,
                text_Option.Text == "" ? "" : text_Option.Text,
                tp_Material.Text == "" ?"" : "-"+tp_Material.Text+tp_Method.Text,
                tb_nonCombine.Checked == true ? "★" : ""
            };

            Close();
        }
        #endregion

        #region text textEdit box Key down
        /// <summary>
        /// SuppressKeyPress stops Return from reaching text_Option_KeyPress, so pressing Enter does
        /// not also open the option editor.
        /// </summary>
        private void text_Option_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OKButton.PerformClick();
                e.SuppressKeyPress = true;
            }
            if (e.KeyCode == Keys.Escape)
                Dispose();
                     
            TF_Key = Control.ModifierKeys != Keys.Control;                                      
        }

        /// <summary>
        /// When TF_Key is set, the typed character is dropped and FrmOptionEditor opens modally at
        /// a screen point built from text_Option's Right and Bottom. If the editor returns OK, its
        /// _ValidOption replaces the text and the caret moves to the end.
        /// </summary>
        private void text_Option_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (TF_Key)
            {
                var form_right_bottom_point = new Point(text_Option.Right, text_Option.Bottom);
                var form_right_bottom_point_screen = PointToScreen(form_right_bottom_point);
                var m_Editor = new FrmOptionEditor(openPartnumberlist, text_Option.Text, form_right_bottom_point_screen);
                e.Handled = true;
                m_Editor.ShowDialog();


                if (m_Editor.DialogResult == DialogResult.OK)
                {
                    text_Option.Text = m_Editor._ValidOption;
                    text_Option.SelectionStart = text_Option.Text.Length;
                }
            }
            else
            {
                e.Handled = false;
            }
        }
        #endregion

        /// <summary>
        /// Checked forces the length to "0" and locks the box. Unchecking unlocks it and keeps the
        /// value.
        /// </summary>
        private void tb_sameLength_CheckedChanged(object sender, EventArgs e)
        {
            if (tb_sameLength.Checked == true)
            {
                tb_Length.Text = "0";
                tb_Length.Enabled = false;
            }
            else
            {
                tb_Length.Enabled = true;
            }
        }

        /// <summary>
        /// Shared KeyDown handler for the form and most editors: Return clicks OK and Escape
        /// disposes the form.
        /// </summary>
        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                OKButton.PerformClick();
            if (e.KeyCode == Keys.Escape)
                Dispose();            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. tp_Method offers the fixed codes B, A, C and M, tb_Length accepts at
        /// most 4 characters, and OKButton carries DialogResult OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.tb_sameLength = new DevExpress.XtraEditors.CheckEdit();
            this.tb_Size = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tp_Material = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tp_Method = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.text_Option = new DevExpress.XtraEditors.TextEdit();
            this.tb_nonCombine = new DevExpress.XtraEditors.CheckEdit();
            this.tb_Crimping = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tb_Length = new DevExpress.XtraEditors.TextEdit();
            this.OKButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_sameLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Size.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tp_Material.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tp_Method.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_Option.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_nonCombine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Crimping.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Length.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.tb_sameLength);
            this.groupControl1.Controls.Add(this.tb_Size);
            this.groupControl1.Controls.Add(this.tp_Material);
            this.groupControl1.Controls.Add(this.tp_Method);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.text_Option);
            this.groupControl1.Controls.Add(this.tb_nonCombine);
            this.groupControl1.Controls.Add(this.tb_Crimping);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.tb_Length);
            this.groupControl1.Location = new System.Drawing.Point(9, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(316, 108);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "Tube Spec";
            // 
            // tb_sameLength
            // 
            this.tb_sameLength.Location = new System.Drawing.Point(54, 53);
            this.tb_sameLength.Name = "tb_sameLength";
            this.tb_sameLength.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_sameLength.Properties.Appearance.Options.UseFont = true;
            this.tb_sameLength.Properties.Caption = "";
            this.tb_sameLength.Size = new System.Drawing.Size(17, 19);
            this.tb_sameLength.TabIndex = 9;
            this.tb_sameLength.TabStop = false;
            this.tb_sameLength.ToolTip = "same length as the segment";
            this.tb_sameLength.CheckedChanged += new System.EventHandler(this.tb_sameLength_CheckedChanged);
            this.tb_sameLength.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // tb_Size
            // 
            this.tb_Size.EditValue = "0";
            this.tb_Size.Location = new System.Drawing.Point(54, 25);
            this.tb_Size.Name = "tb_Size";
            this.tb_Size.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tb_Size.Size = new System.Drawing.Size(114, 20);
            this.tb_Size.TabIndex = 2;
            this.tb_Size.Tag = "";
            this.tb_Size.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // tp_Material
            // 
            this.tp_Material.EditValue = "";
            this.tp_Material.Location = new System.Drawing.Point(54, 77);
            this.tp_Material.Name = "tp_Material";
            this.tp_Material.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tp_Material.Size = new System.Drawing.Size(53, 20);
            this.tp_Material.TabIndex = 4;
            this.tp_Material.Tag = "";
            this.tp_Material.ToolTip = "Select Material code";
            this.tp_Material.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // tp_Method
            // 
            this.tp_Method.EditValue = "";
            this.tp_Method.Location = new System.Drawing.Point(115, 77);
            this.tp_Method.Name = "tp_Method";
            this.tp_Method.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tp_Method.Properties.Items.AddRange(new object[] {
            "B",
            "A",
            "C",
            "M"});
            this.tp_Method.Size = new System.Drawing.Size(53, 20);
            this.tp_Method.TabIndex = 5;
            this.tp_Method.Tag = "";
            this.tp_Method.ToolTip = "Select Methord code";
            this.tp_Method.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(174, 28);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(37, 15);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "Option";
            // 
            // text_Option
            // 
            this.text_Option.EditValue = "";
            this.text_Option.Location = new System.Drawing.Point(217, 25);
            this.text_Option.Name = "text_Option";
            this.text_Option.Size = new System.Drawing.Size(94, 20);
            this.text_Option.TabIndex = 6;
            this.text_Option.TabStop = false;
            this.text_Option.KeyDown += new System.Windows.Forms.KeyEventHandler(this.text_Option_KeyDown);
            this.text_Option.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_Option_KeyPress);
            // 
            // tb_nonCombine
            // 
            this.tb_nonCombine.Location = new System.Drawing.Point(196, 78);
            this.tb_nonCombine.Name = "tb_nonCombine";
            this.tb_nonCombine.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_nonCombine.Properties.Appearance.Options.UseFont = true;
            this.tb_nonCombine.Properties.Caption = "Non-Combine";
            this.tb_nonCombine.Size = new System.Drawing.Size(115, 19);
            this.tb_nonCombine.TabIndex = 8;
            this.tb_nonCombine.TabStop = false;
            this.tb_nonCombine.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // tb_Crimping
            // 
            this.tb_Crimping.Location = new System.Drawing.Point(196, 52);
            this.tb_Crimping.Name = "tb_Crimping";
            this.tb_Crimping.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_Crimping.Properties.Appearance.Options.UseFont = true;
            this.tb_Crimping.Properties.Caption = "Before Crimping";
            this.tb_Crimping.Size = new System.Drawing.Size(115, 19);
            this.tb_Crimping.TabIndex = 7;
            this.tb_Crimping.TabStop = false;
            this.tb_Crimping.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Location = new System.Drawing.Point(9, 80);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(37, 15);
            this.labelControl4.TabIndex = 1;
            this.labelControl4.Text = "Taping";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Location = new System.Drawing.Point(9, 54);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(37, 15);
            this.labelControl3.TabIndex = 1;
            this.labelControl3.Text = "Length";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(9, 28);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(20, 15);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Size";
            // 
            // tb_Length
            // 
            this.tb_Length.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tb_Length.Location = new System.Drawing.Point(77, 51);
            this.tb_Length.Name = "tb_Length";
            this.tb_Length.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tb_Length.Properties.MaxLength = 4;
            this.tb_Length.Size = new System.Drawing.Size(91, 20);
            this.tb_Length.TabIndex = 3;
            this.tb_Length.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OKButton.Appearance.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OKButton.Appearance.Options.UseFont = true;
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(250, 126);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 9;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // Insert_CopyTube
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 154);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.groupControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Insert_CopyTube";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "  CopyTube";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.form_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_sameLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Size.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tp_Material.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tp_Method.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_Option.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_nonCombine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Crimping.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_Length.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

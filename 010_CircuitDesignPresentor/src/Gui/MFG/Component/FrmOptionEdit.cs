/*
 * A small fixed-size dialog that edits an in-memory list of option strings held in the public
 * _optonList. A caller can fill that list before showing the dialog and read it back after OK
 * closes it. The list box is rebuilt from the list on Load and after every Add or Del click, so
 * the list, not the box, holds the real state.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public class FrmOptionEdit : XtraForm
    {

        /// <summary>
        /// Only AddOption adds values, and it rejects repeats, so a value appears at most once
        /// unless the caller supplies repeats.
        /// </summary>
        public List<string> _optonList = new List<string>();

        public FrmOptionEdit()
        {
            InitializeComponent();
            // Filling the box on Load, not in the constructor, shows values a caller assigns after
            // construction.
            this.Load += (s, e) => SetOptionList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private IContainer components = null;
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.OptionlistBox = new DevExpress.XtraEditors.ListBoxControl();
            this.sb_delete = new DevExpress.XtraEditors.SimpleButton();
            this.sb_add = new DevExpress.XtraEditors.SimpleButton();
            this.sb_ok = new DevExpress.XtraEditors.SimpleButton();
            this.te_optionName = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OptionlistBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_optionName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.OptionlistBox);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(9, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(119, 251);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Option List";
            // 
            // OptionlistBox
            // 
            this.OptionlistBox.Location = new System.Drawing.Point(6, 16);
            this.OptionlistBox.Name = "OptionlistBox";
            this.OptionlistBox.Size = new System.Drawing.Size(107, 228);
            this.OptionlistBox.TabIndex = 6;
            // 
            // sb_delete
            // 
            this.sb_delete.Location = new System.Drawing.Point(184, 57);
            this.sb_delete.Name = "sb_delete";
            this.sb_delete.Size = new System.Drawing.Size(42, 25);
            this.sb_delete.TabIndex = 13;
            this.sb_delete.Text = "Del";
            this.sb_delete.Click += new System.EventHandler(this.sb_delete_Click);
            // 
            // sb_add
            // 
            this.sb_add.Location = new System.Drawing.Point(137, 57);
            this.sb_add.Name = "sb_add";
            this.sb_add.Size = new System.Drawing.Size(42, 25);
            this.sb_add.TabIndex = 12;
            this.sb_add.Text = "Add";
            this.sb_add.Click += new System.EventHandler(this.sb_add_Click);
            // 
            // sb_ok
            // 
            this.sb_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sb_ok.Location = new System.Drawing.Point(137, 238);
            this.sb_ok.Name = "sb_ok";
            this.sb_ok.Size = new System.Drawing.Size(89, 25);
            this.sb_ok.TabIndex = 11;
            this.sb_ok.Text = "OK";
            // 
            // te_optionName
            // 
            this.te_optionName.Location = new System.Drawing.Point(137, 32);
            this.te_optionName.Name = "te_optionName";
            this.te_optionName.Size = new System.Drawing.Size(89, 20);
            this.te_optionName.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Cursor = System.Windows.Forms.Cursors.Default;
            this.label4.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(134, 13);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label4.Size = new System.Drawing.Size(79, 15);
            this.label4.TabIndex = 89;
            this.label4.Text = "Option Name";
            // 
            // FrmOptionEdit
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(236, 276);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.sb_delete);
            this.Controls.Add(this.sb_add);
            this.Controls.Add(this.sb_ok);
            this.Controls.Add(this.te_optionName);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmOptionEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "  Option Edit";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OptionlistBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_optionName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GroupBox groupBox1;
        public ListBoxControl OptionlistBox;
        private SimpleButton sb_delete;
        private SimpleButton sb_add;
        private SimpleButton sb_ok;
        private TextEdit te_optionName;
        private System.Windows.Forms.Label label4;

        private void sb_add_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.te_optionName.Text)) return;
            AddOption();
            SetOptionList();
        }

        private void sb_delete_Click(object sender, EventArgs e)
        {
            DeleteOption();
            SetOptionList();
        }

        private void AddOption()
        {
            // The match is exact and case-sensitive, so "A" and "a" can both be added; the text
            // box is cleared either way.
            if (_optonList.Contains(this.te_optionName.Text))
                XtraMessageBox.Show("중복 옵션이 존재합니다.");
            else
                _optonList.Add(this.te_optionName.Text);

            this.te_optionName.Text = "";
            this.te_optionName.Focus();
        }

        private void DeleteOption()
        {
            if (this.OptionlistBox.SelectedItem == null) return;

            // A non-string item gives null, which matches nothing, so nothing is removed.
            string str = this.OptionlistBox.SelectedItem as string;

            for (int i = 0; i < _optonList.Count; i++)
            {
                string value = _optonList[i];
                if (str != value)
                {
                    continue;
                }

                // Remove drops the first equal element, which is the one at index i; break ends
                // after one removal.
                _optonList.Remove(value);
                break;

            }
        }

        private void SetOptionList()
        {
            this.OptionlistBox.Items.Clear();
            foreach (string value in _optonList)
            {
                OptionlistBox.Items.Add(value);
            }
        }

    }
}

/*
 * A modal dialog for editing a list of option-name strings. On load, the public list is shown in
 * the list box. The Add and Delete buttons change that list and then rebuild the list box from it.
 * The OK button closes the dialog with DialogResult.OK. The list is the source of truth, and the
 * list box is never edited directly.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    /// <summary>
    /// Tag : Drawing - Table - BOM - Variation - Form
    /// </summary>
    public  class FrmOptionEdit : XtraForm
    {
        private System.Windows.Forms.GroupBox groupBox1;
        public DevExpress.XtraEditors.ListBoxControl OptionlistBox;
        private SimpleButton sb_delete;
        private SimpleButton sb_add;
        private SimpleButton sb_ok;
        private TextEdit te_optionName;
        private Label label4;       
        /// <summary>
        /// Callers read this after the dialog returns; it may also be filled beforehand, and the
        /// list box shows it when the dialog loads.
        /// </summary>
        public List<string> _optonList = new List<string>();
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private IContainer components = null;
        public FrmOptionEdit()
        {
            InitializeComponent();
            // Filling the list box on Load, not in the constructor, lets a caller set _optonList
            // after construction and still see it.
            this.Load += (s, e) => SetOptionList();
        }    

        private void sb_add_Click(object sender, EventArgs e)
        {
            // Only empty text is ignored; whitespace-only text passes and is added as an option.
            if (string.IsNullOrEmpty(te_optionName.Text)) return;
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
            // The duplicate check is exact and case-sensitive, so "A" and "a" are both kept. The
            // text box is cleared and refocused whether or not the add succeeds.
            if (_optonList.Contains(te_optionName.Text))
                XtraMessageBox.Show("중복 옵션이 존재합니다.");
            else
                _optonList.Add(te_optionName.Text);
            
            te_optionName.Text = "";
            te_optionName.Focus();
        }

        private void DeleteOption()
        {
            if (OptionlistBox.SelectedItem == null) return;

            string text = OptionlistBox.SelectedItem as string;
            for (int i = 0; i < _optonList.Count; i++)
            {
                string option = _optonList[i];
                // Only the first matching entry is removed. The return right after Remove stops
                // the loop from running over a list it has just changed.
                if (text == option) 
                {                    
                    _optonList.Remove(option);
                    return;
                }
            }
        }

        private void SetOptionList() 
        {
            // Clearing first makes the box mirror the list exactly instead of piling up repeated
            // items.
            OptionlistBox.Items.Clear();
            foreach (string option in _optonList)
            {
                OptionlistBox.Items.Add(option);
            }
        }
        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 내부 생성 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 코드 편집기를 사용하여 이 메서드의 내용을 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOptionEdit));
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
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.OptionlistBox);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // OptionlistBox
            // 
            resources.ApplyResources(this.OptionlistBox, "OptionlistBox");
            this.OptionlistBox.Name = "OptionlistBox";
            // 
            // sb_delete
            // 
            resources.ApplyResources(this.sb_delete, "sb_delete");
            this.sb_delete.Name = "sb_delete";
            this.sb_delete.Click += new System.EventHandler(this.sb_delete_Click);
            // 
            // sb_add
            // 
            resources.ApplyResources(this.sb_add, "sb_add");
            this.sb_add.Name = "sb_add";
            this.sb_add.Click += new System.EventHandler(this.sb_add_Click);
            // 
            // sb_ok
            // 
            resources.ApplyResources(this.sb_ok, "sb_ok");
            this.sb_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sb_ok.Name = "sb_ok";
            // 
            // te_optionName
            // 
            resources.ApplyResources(this.te_optionName, "te_optionName");
            this.te_optionName.Name = "te_optionName";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Cursor = System.Windows.Forms.Cursors.Default;
            this.label4.Name = "label4";
            // 
            // FrmOptionEdit
            // 
            resources.ApplyResources(this, "$this");
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.sb_delete);
            this.Controls.Add(this.sb_add);
            this.Controls.Add(this.sb_ok);
            this.Controls.Add(this.te_optionName);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmOptionEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OptionlistBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.te_optionName.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}

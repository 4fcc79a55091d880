/*
 * Extension panel for a file save dialog, holding two radio buttons that choose between saving a
 * template and saving the whole document. The buttons are public fields, and the template option
 * starts checked.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CircuitDesignPackage.IO;

using CommPackage;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;

using DevExpress.XtraBars;
using FileDialogExtenders;

namespace ProjectSystem.UI
{
    [Localizable(true)]
    public class SaveDialogWithChkboxControl : FileDialogExtenders.FileDialogControlBase
    {
        private GroupBox groupBox1;
        private System.ComponentModel.IContainer components = null;
        public RadioButton rbTemplate;
        public RadioButton rbDocumentAll;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Captions and layout come from the class resources through ApplyResources. The dialog is
        /// set up as a Save dialog with the file-exists check off, so a name that does not exist
        /// yet is accepted.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveDialogWithChkboxControl));
            this.rbTemplate = new System.Windows.Forms.RadioButton();
            this.rbDocumentAll = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbTemplate
            // 
            resources.ApplyResources(this.rbTemplate, "rbTemplate");
            this.rbTemplate.Checked = true;
            this.rbTemplate.Name = "rbTemplate";
            this.rbTemplate.TabStop = true;
            this.rbTemplate.UseVisualStyleBackColor = true;
            // 
            // rbDocumentAll
            // 
            resources.ApplyResources(this.rbDocumentAll, "rbDocumentAll");
            this.rbDocumentAll.Name = "rbDocumentAll";
            this.rbDocumentAll.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.rbDocumentAll);
            this.groupBox1.Controls.Add(this.rbTemplate);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // SaveDialogWithChkboxControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.FileDlgCheckFileExists = false;
            this.FileDlgOkCaption = "&Save";
            this.FileDlgType = Win32Types.FileDialogType.SaveFileDialog;
            this.Name = "SaveDialogWithChkboxControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        public SaveDialogWithChkboxControl()
        {
            InitializeComponent();
        }
    }
}

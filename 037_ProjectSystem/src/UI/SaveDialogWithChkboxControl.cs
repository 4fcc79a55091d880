/*
 * Extends the standard save-file dialog with two groups of radio buttons and proposes a file name
 * built from the project name, the design name when a design is given, and today's date. The
 * constructor selects the diagram button when a design is passed and the project button otherwise.
 * Both of these buttons have AutoCheck off, so only code changes them. The radio buttons and the
 * project and design fields are public so callers can read the choices after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Unit; (no file declares this namespace)
using FileDialogExtenders;


namespace ProjectSystem.UI
{
    /// <summary>
    /// Control that extends the standard SaveFileDialog with title and 
    /// additional content.
    /// </summary>
    [Localizable(true)]
    public class SaveDialogWithChkboxControl : FileDialogControlBase
    {
        public ProjectDB _project;
        public DesignDB _design;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.RadioButton rbTemplate;
        public System.Windows.Forms.RadioButton rbDocumentAll;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.RadioButton rbActiveProject;
        public System.Windows.Forms.RadioButton rbActiveDiagram;
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Constructor: initializes the control with default values
        /// </summary>
        public SaveDialogWithChkboxControl(ProjectDB project, DesignDB design)
        {
            InitializeComponent();

            this._project = project;
            this._design = design;

            if (this._design != null)
            {
                rbActiveProject.Checked = false;
                rbActiveDiagram.Checked = true;
                // _project is dereferenced in both branches, so a non-null project is required;
                // this branch gives "<project>_<design>_<date>".
                this.FileDlgFileName = _project.Name + "_" + _design.Name + "_" + GetDateString();
            }
            else
            {
                rbActiveProject.Checked = true;
                rbActiveDiagram.Checked = false;
                this.FileDlgFileName = _project.Name + "_" + GetDateString();
            }
        }

        /// <summary>
        /// Returns the year followed by a two-digit month and a two-digit day; for example, month 3
        /// and day 7 produce "03" and "07", so "0307" follows the year.
        /// </summary>
        private string GetDateString()
        {
            DateTime now = DateTime.Now;
            int year = now.Year;
            int month = now.Month;
            int day = now.Day;

            string tempMonth = (month < 10 ? "0" + month.ToString() : month.ToString());
            string tempDay = (day < 10 ? "0" + day.ToString() : day.ToString());

            return year.ToString() + tempMonth + tempDay;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveDialogWithChkboxControl));
            this.rbTemplate = new System.Windows.Forms.RadioButton();
            this.rbDocumentAll = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbActiveDiagram = new System.Windows.Forms.RadioButton();
            this.rbActiveProject = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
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
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.rbActiveDiagram);
            this.groupBox2.Controls.Add(this.rbActiveProject);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // rbActiveDiagram
            // 
            resources.ApplyResources(this.rbActiveDiagram, "rbActiveDiagram");
            this.rbActiveDiagram.AutoCheck = false;
            this.rbActiveDiagram.Name = "rbActiveDiagram";
            this.rbActiveDiagram.UseVisualStyleBackColor = true;
            // 
            // rbActiveProject
            // 
            resources.ApplyResources(this.rbActiveProject, "rbActiveProject");
            this.rbActiveProject.AutoCheck = false;
            this.rbActiveProject.Checked = true;
            this.rbActiveProject.Name = "rbActiveProject";
            this.rbActiveProject.TabStop = true;
            this.rbActiveProject.UseVisualStyleBackColor = true;
            // 
            // SaveDialogWithChkboxControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FileDlgCheckFileExists = false;
            this.FileDlgOkCaption = "&Save";
            this.FileDlgType = Win32Types.FileDialogType.SaveFileDialog;
            this.Name = "SaveDialogWithChkboxControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

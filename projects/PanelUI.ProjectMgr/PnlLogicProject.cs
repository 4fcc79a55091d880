// Written from its caller (073 ProjectSystem FrmProject) because no file of the tree held it: the
// fields of the project dialog. The dialog gives it the names of the stored projects
// (SetProjectNames), reads and sets the name, revision and description boxes, and checks the name
// box for a taken or empty name on OK. Layout in code, captions plain English.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PanelUI.ProjectMgr
{
    public class PnlLogicProject : XtraUserControl
    {
        public DetectSameTextBox TxtProjectName;
        public DetectSameTextBox TxtRevision;
        public MemoEdit TxtDescription;
        private LabelControl lblProjectName;
        private LabelControl lblRevision;
        private LabelControl lblDescription;

        public PnlLogicProject()
        {
            InitializeComponent();
        }

        /// <summary>The names of the stored projects, which a new project may not take.</summary>
        public void SetProjectNames(IEnumerable<string> names)
        {
            TxtProjectName.AddNames(names);
        }

        public void SetFocusProjectName()
        {
            TxtProjectName.Focus();
            TxtProjectName.SelectionStart = TxtProjectName.Text.Length;
        }

        private void InitializeComponent()
        {
            this.lblProjectName = new LabelControl();
            this.lblRevision = new LabelControl();
            this.lblDescription = new LabelControl();
            this.TxtProjectName = new DetectSameTextBox();
            this.TxtRevision = new DetectSameTextBox();
            this.TxtDescription = new MemoEdit();
            this.SuspendLayout();
            this.lblProjectName.Location = new Point(8, 11);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Text = "Project name";
            this.TxtProjectName.Location = new Point(100, 8);
            this.TxtProjectName.Name = "TxtProjectName";
            this.TxtProjectName.Size = new Size(260, 20);
            this.TxtProjectName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblRevision.Location = new Point(8, 37);
            this.lblRevision.Name = "lblRevision";
            this.lblRevision.Text = "Revision";
            this.TxtRevision.Location = new Point(100, 34);
            this.TxtRevision.Name = "TxtRevision";
            this.TxtRevision.Size = new Size(80, 20);
            this.lblDescription.Location = new Point(8, 63);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Description";
            this.TxtDescription.Location = new Point(100, 60);
            this.TxtDescription.Name = "TxtDescription";
            this.TxtDescription.Size = new Size(260, 80);
            this.TxtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(this.lblProjectName);
            this.Controls.Add(this.TxtProjectName);
            this.Controls.Add(this.lblRevision);
            this.Controls.Add(this.TxtRevision);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.TxtDescription);
            this.Name = "PnlLogicProject";
            this.Size = new Size(370, 150);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

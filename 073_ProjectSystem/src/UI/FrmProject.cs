/*
 * Dialog for entering a project's name, revision and description, either for a new project or for
 * an existing ProjectDB. On construction it loads every ProjectDB from the active module's
 * database so the name box gets the existing names, and in revision mode it also gives the parent
 * project's revisions to the revision box. OK is refused while the name box reports a duplicate or
 * invalid name. GetProject copies the three text fields into the project the caller reads back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using LocalizationPackage;
using Localization;
using DevExpress.XtraEditors;
using AccessConfigService;
using NetDataPkg;

namespace ProjectSystem.UI
{
    public class FrmProject : DevExpress.XtraEditors.XtraForm
    {
        #region > Dispose < 's Member

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.SimpleButton BtnOK;
        private DevExpress.XtraEditors.SimpleButton BtnCancel;
        private PanelUI.ProjectMgr.PnlLogicProject PnlProject;

        #region > Windows Form Designer generated code <

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProject));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.BtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.BtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.PnlProject = new PanelUI.ProjectMgr.PnlLogicProject();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.PnlProject, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.BtnCancel, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.BtnOK, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Name = "BtnCancel";
            // 
            // BtnOK
            // 
            resources.ApplyResources(this.BtnOK, "BtnOK");
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // PnlProject
            // 
            resources.ApplyResources(this.PnlProject, "PnlProject");
            this.PnlProject.Name = "PnlProject";
            // 
            // FrmProject
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmProject";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region > member <

        /// <summary>
        /// Id of the parent project; SetRevisionUi collects the revisions of loaded projects with
        /// this Id.
        /// </summary>
        private string _parentProjectId = "";
        private bool _revision = false;
        #endregion

        #region > Construct - Destruct <

        /// <summary>
        /// Constructor for a new project; Init also presets the revision to "A". Return in the name
        /// box clicks OK, and the form's KeyDown cancels on Escape.
        /// </summary>
        public FrmProject()
        {
            InitializeComponent();
            Init();
            PnlProject.SetFocusProjectName();

            PnlProject.TxtProjectName.KeyDown += TxtProjectName_KeyDown;
            this.KeyDown += FrmProject_KeyDown;
        }

        /// <summary>
        /// Prefills the name; unlike the default constructor it attaches no Escape handler.
        /// SetRevisionUi returns at once here because no parent id is set.
        /// </summary>
        public FrmProject(string projectName)
        {
            InitializeComponent();
            Init();
            PnlProject.TxtProjectName.Text = projectName;
            PnlProject.TxtProjectName.UpdateTxtForeColor();
            PnlProject.SetFocusProjectName();

            SetRevisionUi();

            PnlProject.TxtProjectName.KeyDown += TxtProjectName_KeyDown;

        }

        /// <summary>
        /// Chains to the default constructor, so projects are loaded and key handlers attached
        /// before the fields are filled from pdb. In revision mode the name is locked, leaving
        /// revision and description editable.
        /// </summary>
        public FrmProject(ProjectDB pdb, bool revision, string parentId = "") : this()
        {
            _revision = revision;
            _parentProjectId = parentId;

            m_pdb = pdb;

            PnlProject.TxtProjectName.RemoveDetectName(((CircuitDocument)pdb).Name);

            PnlProject.TxtProjectName.Text = ((CircuitDocument)m_pdb).Name;
            PnlProject.TxtRevision.Text = ((CircuitDocument)m_pdb).Revision;
            PnlProject.TxtDescription.Text = ((CircuitDocument)m_pdb).Description;

            if (revision)
            {
                PnlProject.TxtProjectName.Enabled = false;
            }

            SetRevisionUi();
            PnlProject.SetFocusProjectName();
            
        }

        private void FrmProject_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) this.DialogResult = DialogResult.Cancel;
        }

        private bool Init()
        {
            // Fetches all ProjectDB documents from the Project collection of the database named
            // for the current domain and active module. On null, _prjs stays null and neither the
            // names nor the default revision are set.
            Dictionary<string, ProjectDB> prjs = NetObjGetter.FindDocuments<ProjectDB>(DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule), CollectionNames.Project, string.Empty, "ProjectDB");

            if (prjs == null) return false;
            _prjs = prjs;

            List<string> names = new List<string>();
            foreach (var prj in prjs.Values)
            {
                names.Add(prj.Name);
            }

            PnlProject.SetProjectNames(names);
            PnlProject.TxtRevision.Text = "A";
            return true;
        }

        private void SetRevisionUi()
        {
            // Needs a parent id, revision mode and loaded projects; otherwise the revision box is
            // left as it is.
            if (string.IsNullOrEmpty(_parentProjectId) || !_revision || _prjs == null) return;

            var _prjsList = new List<ProjectDB>(_prjs.Values);

            List<string> projectNames = new List<string>();

            // Collects the revision of every loaded project whose Id matches the parent, e.g. two
            // matches with revisions A and B give [A, B].
            foreach (var prj in _prjsList)
            {
                if (prj.Id.Equals(_parentProjectId))
                    projectNames.Add(prj.Revision);
            }

            PnlProject.TxtRevision.RemoveDetectName(((CircuitDocument)m_pdb).Revision);
            PnlProject.TxtRevision.AddNames(projectNames);
            

        }

        private void TxtProjectName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) BtnOK.PerformClick();
        }

        #endregion

        #region > Properties <

        public ProjectDB GetProject()
        {
            // Editing an existing project writes the text fields into that same m_pdb object;
            // otherwise a fresh ProjectDB is filled.
            ProjectDB pdb = new ProjectDB();
            if (m_pdb != null) pdb = m_pdb;

            SetProject(pdb);

            return pdb;
        }

        void SetProject(ProjectDB pdb)
        {
            ((CircuitDocument)pdb).Name = PnlProject.TxtProjectName.Text;
            ((CircuitDocument)pdb).Revision = PnlProject.TxtRevision.Text;
            ((CircuitDocument)pdb).Description = PnlProject.TxtDescription.Text;
        }
        #endregion

        #region > member <

        private ProjectDB m_pdb = null;
        private Dictionary<string, ProjectDB> _prjs = null;

        #endregion

        #region > Event <

        /// <summary>
        /// BtnOK already carries DialogResult.OK, so the dialog would close. Resetting DialogResult
        /// to None on a duplicate or invalid name keeps it open after the error box. The duplicate
        /// check runs first.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            var menuLocalizer = LocalizerUtil.GetMenuLocalizer();

            string msg = menuLocalizer.GetCaption(MenuStrings.SameNameDetection);
            string comment = menuLocalizer.GetCaption(MenuStrings.INPUT_NEW_NAME);

            if (PnlProject.TxtProjectName.DuplicateInputName)
            {
                XtraMessageBox.Show(msg, comment, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            else if (PnlProject.TxtProjectName.InvalidInputName)
            {
                msg = menuLocalizer.GetCaption(MenuStrings.InvalidMsg);
                XtraMessageBox.Show(msg, comment, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
        }
        #endregion
    }
}

// Written from its callers because no file of the tree held it: the diagram copy dialog. DiagramCopier
// (037 and 073) creates it with the application and the id of the diagram to copy and, after OK,
// hands its fields to NMCDiagramCopy: the source diagram record (_designDB), the project the copy
// goes into (_projectId, one of the projects open in the project tree), the source id (_designId) and
// the copy's name, revision and description; the copier then adds _designDB to that project's node.
// The source record is read from the active module's database, collection Project, where the
// project requests store the diagram records (NMCProjectCopy).
// Layout in code, captions plain English.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using Localization;
using LocalizationPackage;
using NetDataPkg;

namespace ProjectSystem.UI
{
    /// <summary>
    /// Collects the target project and the new name, revision and description for copying one
    /// diagram. The constructor loads the source diagram record by id before building the controls.
    /// FillValues then lists the application's open projects, preselects the source's own project
    /// and copies in the source's name, revision and description. On OK, BtnOk_Click checks the
    /// input and fills the public fields that the caller reads. Those fields other than _designDB
    /// and _designId hold values only after a successful OK.
    /// </summary>
    public class FrmMfgDesignCopy : XtraForm
    {
        /// <summary>
        /// Used only to list the open projects; when it or its project tree is null, the list is
        /// empty.
        /// </summary>
        private readonly IApp _app;

        /// <summary>
        /// Null when no record has the given id, and then OK always refuses.
        /// </summary>
        public DesignDB _designDB;
        public string _projectId;
        public string _designId;
        public string _designName;
        public string _revsion;
        public string _description;

        private ComboBox _cmbProject;
        private TextBox _txtName;
        private TextBox _txtRevision;
        private TextBox _txtDescription;
        private SimpleButton _btnOk;
        private SimpleButton _btnCancel;

        public FrmMfgDesignCopy(IApp app, string designId)
        {
            _app = app;
            _designId = designId;
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            _designDB = NetObjGetter.FindDocument<DesignDB>(dbName, CollectionNames.Project, designId);
            // The controls must exist before FillValues writes into them.
            InitializeComponent();
            FillValues();
        }

        private void FillValues()
        {
            Dictionary<string, string> projects = _app != null && _app.ProjectTree != null ? _app.ProjectTree.OpenProjects() : new Dictionary<string, string>();
            foreach (var kv in projects)
            {
                int idx = _cmbProject.Items.Add(new ProjectItem(kv.Key, kv.Value));
                // With three open projects where the second has the source's ProjectId, index 1
                // ends up selected; a later match would replace an earlier one.
                if (_designDB != null && kv.Key == _designDB.ProjectId) _cmbProject.SelectedIndex = idx;
            }
            // With no match the first project is chosen; with no open projects nothing is
            // selected, and OK will refuse.
            if (_cmbProject.SelectedIndex < 0 && _cmbProject.Items.Count > 0) _cmbProject.SelectedIndex = 0;
            // Without a source record the text boxes stay empty.
            if (_designDB == null) return;
            _txtName.Text = _designDB.Name;
            _txtRevision.Text = _designDB.Revision;
            _txtDescription.Text = _designDB.Description;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
            var project = _cmbProject.SelectedItem as ProjectItem;
            // Without the source record or a target project there is nothing to copy.
            if (_designDB == null || project == null || string.IsNullOrWhiteSpace(_txtName.Text))
            {
                XtraMessageBox.Show(localizer.GetCaption(MenuStrings.NameNullInfo), localizer.GetCaption(MenuStrings.NullInfo), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // OK has no DialogResult of its own, and setting None here keeps the dialog open
                // so the user can correct the input.
                DialogResult = DialogResult.None;
                return;
            }
            // The project's id is stored, not its displayed name.
            _projectId = project.Id;
            // The name is taken as typed; the blank check above only rejects names that are empty
            // or all whitespace.
            _designName = _txtName.Text;
            _revsion = _txtRevision.Text;
            _description = _txtDescription.Text;
            // Setting DialogResult on a modal form closes it, returning OK to the caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Cancel closes through its DialogResult alone, while OK closes only through BtnOk_Click;
        /// the description row takes the leftover height.
        /// </summary>
        private void InitializeComponent()
        {
            var layout = new TableLayoutPanel();
            var lblProject = new Label();
            var lblName = new Label();
            var lblRevision = new Label();
            var lblDescription = new Label();
            var buttons = new FlowLayoutPanel();
            _cmbProject = new ComboBox();
            _txtName = new TextBox();
            _txtRevision = new TextBox();
            _txtDescription = new TextBox();
            _btnOk = new SimpleButton();
            _btnCancel = new SimpleButton();
            layout.SuspendLayout();
            buttons.SuspendLayout();
            SuspendLayout();
            //
            // layout
            //
            layout.ColumnCount = 2;
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layout.RowCount = 5;
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            layout.Dock = DockStyle.Fill;
            layout.Padding = new Padding(8);
            layout.Controls.Add(lblProject, 0, 0);
            layout.Controls.Add(_cmbProject, 1, 0);
            layout.Controls.Add(lblName, 0, 1);
            layout.Controls.Add(_txtName, 1, 1);
            layout.Controls.Add(lblRevision, 0, 2);
            layout.Controls.Add(_txtRevision, 1, 2);
            layout.Controls.Add(lblDescription, 0, 3);
            layout.Controls.Add(_txtDescription, 1, 3);
            layout.Controls.Add(buttons, 1, 4);
            //
            // labels
            //
            lblProject.Text = "Copy into";
            lblName.Text = "Name";
            lblRevision.Text = "Revision";
            lblDescription.Text = "Description";
            foreach (Label l in new[] { lblProject, lblName, lblRevision, lblDescription })
            {
                l.Dock = DockStyle.Fill;
                l.TextAlign = ContentAlignment.MiddleLeft;
            }
            //
            // editors
            //
            _cmbProject.Name = "CmbProject";
            _cmbProject.Dock = DockStyle.Fill;
            _cmbProject.DropDownStyle = ComboBoxStyle.DropDownList;
            _txtName.Name = "TxtDiagramName";
            _txtName.Dock = DockStyle.Fill;
            _txtRevision.Name = "TxtRevision";
            _txtRevision.Dock = DockStyle.Fill;
            _txtDescription.Name = "TxtDescription";
            _txtDescription.Dock = DockStyle.Fill;
            _txtDescription.Multiline = true;
            //
            // buttons
            //
            buttons.Dock = DockStyle.Fill;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Controls.Add(_btnCancel);
            buttons.Controls.Add(_btnOk);
            _btnOk.Name = "BtnOK";
            _btnOk.Text = "OK";
            _btnOk.Click += BtnOk_Click;
            _btnCancel.Name = "BtnCancel";
            _btnCancel.Text = "Cancel";
            _btnCancel.DialogResult = DialogResult.Cancel;
            //
            // FrmMfgDesignCopy
            //
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
            ClientSize = new Size(420, 240);
            Controls.Add(layout);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = GetType().Name;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Copy diagram";
            buttons.ResumeLayout(false);
            layout.ResumeLayout(false);
            layout.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>A project in the target list, shown by name.</summary>
        private sealed class ProjectItem
        {
            public ProjectItem(string id, string name) { Id = id; Name = name; }
            public string Id { get; }
            public string Name { get; }
            /// <summary>
            /// The combo box displays ToString, so a project with an empty name is shown by its id.
            /// </summary>
            public override string ToString() { return string.IsNullOrEmpty(Name) ? Id : Name; }
        }
    }
}

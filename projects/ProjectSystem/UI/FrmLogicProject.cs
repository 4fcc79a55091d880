// Written from its callers because no file of the tree held it: the project dialog of the logic
// module. The 037 ProjectCreator, ProjectEditorLogic and ProjectCopier create it with the projects
// already stored (their names may not be reused), the project to edit or copy (null for a new one),
// the project's setting, the users of the domain, the user constraint (null when a plain copy has
// none), whether a revision is being made, whether settings may be edited, and the mode (1 new,
// 2 copy, 3 edit, 4 the source of a copy); after OK they read GetProject, GetProjectSetting and
// GetUserConstraint. Name, revision and description are checked as the older FrmProject checks
// them: a name that another stored project has, or an empty one, keeps the dialog open.
// Layout in code, captions plain English.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using DevExpress.XtraEditors;
using Localization;
using LocalizationPackage;
using NetDataAccess;

namespace ProjectSystem.UI
{
    public class FrmLogicProject : XtraForm
    {
        public const int ModeNew = 1;
        public const int ModeCopy = 2;
        public const int ModeEdit = 3;
        public const int ModeCopySource = 4;

        private readonly Dictionary<string, ProjectDB> _projects;
        private readonly ProjectDB _project;
        private readonly ProjectSetting _setting;
        private readonly UserConstraint _constraint;
        private readonly List<SzUser> _users;
        private readonly bool _applyRevision;
        private readonly bool _canEditSettings;
        private readonly int _mode;

        private TextBox _txtName;
        private TextBox _txtRevision;
        private TextBox _txtDescription;
        private CheckBox _chkNoLimit;
        private CheckedListBox _lstUsers;
        private SimpleButton _btnOk;
        private SimpleButton _btnCancel;

        public FrmLogicProject(Dictionary<string, ProjectDB> projects, ProjectDB project, ProjectSetting setting,
            List<SzUser> users, UserConstraint constraint, bool applyRevision, bool canEditSettings, int mode)
        {
            _projects = projects ?? new Dictionary<string, ProjectDB>();
            _project = project;
            _setting = setting;
            _users = users ?? new List<SzUser>();
            _constraint = constraint ?? new UserConstraint();
            _applyRevision = applyRevision;
            _canEditSettings = canEditSettings;
            _mode = mode;

            InitializeComponent();
            FillValues();
        }

        /// <summary>The project with the dialog's name, revision and description: the given project changed in place, or a new one.</summary>
        public ProjectDB GetProject()
        {
            ProjectDB pdb = _project ?? new ProjectDB();
            if (_project == null)
            {
                pdb.CreationUserId = AccessConfigService.AccessConfiguration.User;
                pdb.CreationDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            pdb.Name = _txtName.Text;
            pdb.Revision = _txtRevision.Text;
            pdb.Description = _txtDescription.Text;
            return pdb;
        }

        public ProjectSetting GetProjectSetting()
        {
            return _setting;
        }

        /// <summary>The user constraint with the dialog's access choice: no limit, or the checked users as participants.</summary>
        public UserConstraint GetUserConstraint()
        {
            if (!_canEditSettings) return _constraint;
            _constraint.NoLimitUserAccess = _chkNoLimit.Checked;
            var participants = new Dictionary<string, int>();
            for (int i = 0; i < _lstUsers.Items.Count; i++)
            {
                if (!_lstUsers.GetItemChecked(i)) continue;
                string id = ((UserItem)_lstUsers.Items[i]).User.Id;
                int value;
                participants[id] = _constraint.ParticipantUsers.TryGetValue(id, out value) ? value : 0;
            }
            _constraint.ParticipantUsers = participants;
            return _constraint;
        }

        private void FillValues()
        {
            if (_project != null)
            {
                _txtName.Text = _project.Name;
                _txtRevision.Text = _project.Revision;
                _txtDescription.Text = _project.Description;
            }
            else
            {
                _txtRevision.Text = "A";
            }
            // A revision keeps the name; only its revision letter is new.
            _txtName.Enabled = !_applyRevision;
            _txtRevision.Enabled = _mode == ModeNew || _applyRevision;

            string currentUser = AccessConfigService.AccessConfiguration.User;
            _chkNoLimit.Checked = _constraint.NoLimitUserAccess;
            foreach (SzUser user in _users.Where(u => u != null && !string.IsNullOrEmpty(u.Id)))
            {
                // A new project has its creator among the participants, so the creator can open it.
                bool check = _constraint.ParticipantUsers.ContainsKey(user.Id) || (_mode == ModeNew && user.Id == currentUser);
                _lstUsers.Items.Add(new UserItem(user), check);
            }
            _chkNoLimit.Enabled = _canEditSettings;
            _lstUsers.Enabled = _canEditSettings && !_chkNoLimit.Checked;
        }

        /// <summary>A name is taken when another stored project (another id) has it; a revision of the same project may share it.</summary>
        private bool IsDuplicateName(string name)
        {
            string ownId = _mode == ModeCopy && !_applyRevision ? null : _project?.Id;
            foreach (ProjectDB p in _projects.Values)
            {
                if (p == null || p.Id == ownId) continue;
                if (_applyRevision && _project != null && p.Name == _project.Name) continue;
                if (string.Equals(p.Name, name, StringComparison.Ordinal)) return true;
            }
            return false;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            MenuLocalizer localizer = LocalizerUtil.GetMenuLocalizer();
            string comment = localizer.GetCaption(MenuStrings.INPUT_NEW_NAME);
            string name = _txtName.Text;
            if (string.IsNullOrWhiteSpace(name))
            {
                XtraMessageBox.Show(localizer.GetCaption(MenuStrings.NameNullInfo), localizer.GetCaption(MenuStrings.NullInfo), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.None;
                return;
            }
            if (IsDuplicateName(name))
            {
                XtraMessageBox.Show(localizer.GetCaption(MenuStrings.SameNameDetection), comment, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            var layout = new TableLayoutPanel();
            var lblName = new Label();
            var lblRevision = new Label();
            var lblDescription = new Label();
            var lblUsers = new Label();
            var buttons = new FlowLayoutPanel();
            _txtName = new TextBox();
            _txtRevision = new TextBox();
            _txtDescription = new TextBox();
            _chkNoLimit = new CheckBox();
            _lstUsers = new CheckedListBox();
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
            layout.RowCount = 6;
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            layout.Dock = DockStyle.Fill;
            layout.Padding = new Padding(8);
            layout.Controls.Add(lblName, 0, 0);
            layout.Controls.Add(_txtName, 1, 0);
            layout.Controls.Add(lblRevision, 0, 1);
            layout.Controls.Add(_txtRevision, 1, 1);
            layout.Controls.Add(lblDescription, 0, 2);
            layout.Controls.Add(_txtDescription, 1, 2);
            layout.Controls.Add(_chkNoLimit, 1, 3);
            layout.Controls.Add(lblUsers, 0, 4);
            layout.Controls.Add(_lstUsers, 1, 4);
            layout.Controls.Add(buttons, 1, 5);
            //
            // labels
            //
            lblName.Text = "Name";
            lblName.Dock = DockStyle.Fill;
            lblName.TextAlign = ContentAlignment.MiddleLeft;
            lblRevision.Text = "Revision";
            lblRevision.Dock = DockStyle.Fill;
            lblRevision.TextAlign = ContentAlignment.MiddleLeft;
            lblDescription.Text = "Description";
            lblDescription.Dock = DockStyle.Fill;
            lblUsers.Text = "Participants";
            lblUsers.Dock = DockStyle.Fill;
            //
            // editors
            //
            _txtName.Name = "TxtProjectName";
            _txtName.Dock = DockStyle.Fill;
            _txtName.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) _btnOk.PerformClick(); };
            _txtRevision.Name = "TxtRevision";
            _txtRevision.Dock = DockStyle.Fill;
            _txtDescription.Name = "TxtDescription";
            _txtDescription.Dock = DockStyle.Fill;
            _txtDescription.Multiline = true;
            _chkNoLimit.Name = "ChkNoLimitUserAccess";
            _chkNoLimit.Text = "Every user may open the project";
            _chkNoLimit.Dock = DockStyle.Fill;
            _chkNoLimit.CheckedChanged += (s, e) => _lstUsers.Enabled = _canEditSettings && !_chkNoLimit.Checked;
            _lstUsers.Name = "LstParticipants";
            _lstUsers.Dock = DockStyle.Fill;
            _lstUsers.CheckOnClick = true;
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
            // FrmLogicProject
            //
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
            ClientSize = new Size(460, 420);
            Controls.Add(layout);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = GetType().Name;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Project";
            buttons.ResumeLayout(false);
            layout.ResumeLayout(false);
            layout.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>A user in the participant list, shown by name and id.</summary>
        private sealed class UserItem
        {
            public UserItem(SzUser user) { User = user; }
            public SzUser User { get; }
            public override string ToString()
            {
                return string.IsNullOrEmpty(User.Name) || User.Name == User.Id ? User.Id : User.Name + " (" + User.Id + ")";
            }
        }
    }
}

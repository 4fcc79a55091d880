// Written from its callers (028 and 006 Module/PnlUserMgr.cs) because no file of the tree holds it:
// the user-group editor of the user settings, beside PnlPermission (the role editor) and PnlUser:
// the group's code, name and description, and the users whose UserGroupCd is the group's code.
// Enter raises the save event and Escape the escape event, as in the other user panels.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NetDataAccess;
using NetDataPkg;

namespace CADVizorSetting.Module.Sub.User
{
    public class PnlUserGroup : XtraUserControl
    {
        public delegate void SaveEvt(object sender, EventArgs e);
        public delegate void EscapeEvt(object sender, EventArgs e);

        private SaveEvt _saveEvent;
        private EscapeEvt _escapeEvent;
        private SzUserGroup _userGroup;
        private List<SzUserGroup> _userGroups;

        private PanelControl pnlGroup;
        private LabelControl lblCode;
        private TextEdit teCode;
        private LabelControl lblValue;
        private TextEdit teValue;
        private LabelControl lblDescription;
        private TextEdit teDescription;
        private LabelControl lblUsers;
        private ListBoxControl lbUsers;

        public PnlUserGroup(SaveEvt se, EscapeEvt ee)
        {
            InitializeComponent();
            _saveEvent = se;
            _escapeEvent = ee;
        }

        public bool New { get; set; }

        public SzUserGroup UserGroup { get { return _userGroup; } }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return && _saveEvent != null)
                _saveEvent(null, null);
            else if (keyData == Keys.Escape && _escapeEvent != null)
                _escapeEvent(null, null);
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>Shows a group and its users for editing, or a new group when ug is null.</summary>
        public void Set(List<SzUserGroup> ugs, SzUserGroup ug, List<SzUser> us)
        {
            _userGroups = ugs;
            New = ug == null;
            _userGroup = ug ?? new SzUserGroup();
            teCode.Text = _userGroup.Code;
            teValue.Text = _userGroup.Value;
            teDescription.Text = _userGroup.Description;
            // A stored group's code is what its users refer to, so only a new group's code is edited.
            teCode.Enabled = New;

            lbUsers.Items.Clear();
            if (us != null)
                foreach (SzUser u in us)
                    lbUsers.Items.Add(string.IsNullOrEmpty(u.Name) ? u.Id : u.Id + " (" + u.Name + ")");
        }

        /// <summary>Copies the fields into UserGroup; false when the code is empty or another group
        /// has it.</summary>
        public bool SetObjBeforeSave()
        {
            string code = teCode.Text.Trim();
            if (code.Length == 0 || (_userGroups != null && _userGroups.Any(g => g.Id != _userGroup.Id && g.Code == code)))
            {
                XtraMessageBox.Show("The user group needs a code that no other group has.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            _userGroup.Code = code;
            _userGroup.Value = teValue.Text.Trim();
            _userGroup.Description = teDescription.Text;
            return true;
        }

        private void InitializeComponent()
        {
            this.pnlGroup = new PanelControl();
            this.lblCode = new LabelControl();
            this.teCode = new TextEdit();
            this.lblValue = new LabelControl();
            this.teValue = new TextEdit();
            this.lblDescription = new LabelControl();
            this.teDescription = new TextEdit();
            this.lblUsers = new LabelControl();
            this.lbUsers = new ListBoxControl();
            this.SuspendLayout();
            // 
            // pnlGroup
            // 
            this.pnlGroup.Controls.Add(this.lblCode);
            this.pnlGroup.Controls.Add(this.teCode);
            this.pnlGroup.Controls.Add(this.lblValue);
            this.pnlGroup.Controls.Add(this.teValue);
            this.pnlGroup.Controls.Add(this.lblDescription);
            this.pnlGroup.Controls.Add(this.teDescription);
            this.pnlGroup.Controls.Add(this.lblUsers);
            this.pnlGroup.Dock = DockStyle.Top;
            this.pnlGroup.Name = "pnlGroup";
            this.pnlGroup.Size = new Size(400, 118);
            this.lblCode.Location = new Point(8, 11);
            this.lblCode.Name = "lblCode";
            this.lblCode.Text = "Code";
            this.teCode.Location = new Point(100, 8);
            this.teCode.Name = "teCode";
            this.teCode.Size = new Size(240, 20);
            this.lblValue.Location = new Point(8, 37);
            this.lblValue.Name = "lblValue";
            this.lblValue.Text = "Name";
            this.teValue.Location = new Point(100, 34);
            this.teValue.Name = "teValue";
            this.teValue.Size = new Size(240, 20);
            this.lblDescription.Location = new Point(8, 63);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Description";
            this.teDescription.Location = new Point(100, 60);
            this.teDescription.Name = "teDescription";
            this.teDescription.Size = new Size(240, 20);
            this.lblUsers.Location = new Point(8, 96);
            this.lblUsers.Name = "lblUsers";
            this.lblUsers.Text = "Users of the group";
            // 
            // lbUsers
            // 
            this.lbUsers.Dock = DockStyle.Fill;
            this.lbUsers.Name = "lbUsers";
            // 
            // PnlUserGroup
            // 
            this.Controls.Add(this.lbUsers);
            this.Controls.Add(this.pnlGroup);
            this.Name = "PnlUserGroup";
            this.Size = new Size(400, 400);
            this.ResumeLayout(false);
        }
    }
}

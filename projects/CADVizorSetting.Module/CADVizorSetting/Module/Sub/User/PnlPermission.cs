// Written from its callers (028 Controller/UI/PermissionController.Designer.cs, Sub/User/PnlAuth.cs,
// Module/PnlUserMgr.cs) because no file of the tree held it. The permission tree of the user
// settings: a check tree loaded by PermissionController from BasePermissions.xml beside the exe
// (top nodes are the applications, their child nodes the permission names, the cell value is in
// the "Permission" column) and, as the role editor of PnlUserMgr, the role name above it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CADVizorSetting.Controller.UI;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using NetDataPkg;

namespace CADVizorSetting.Module.Sub.User
{
    public class PnlPermission : XtraUserControl
    {
        public delegate void SaveEvt(object sender, EventArgs e);
        public delegate void InitUIEvt(TreeList tree);

        /// <summary>Raised once the tree exists; PermissionController fills it and wires its events.</summary>
        public event InitUIEvt InitUI;

        private const string PermissionField = "Permission";

        private TreeList tlPermission;
        private LabelControl lblRole;
        private TextEdit teRole;
        private PanelControl pnlRole;
        private ToolTipController ttc;
        private PermissionController _controller;
        private SaveEvt _saveEvent;
        private string _appId;
        private SzRole _role;
        private List<SzRole> _roles;

        /// <param name="se">Raised by Enter, as in the other user panels.</param>
        /// <param name="editsRole">true in the role editor (shows the role name), false where only
        /// the tree is shown (PnlAuth).</param>
        public PnlPermission(SaveEvt se, bool editsRole)
        {
            InitializeComponent();
            _saveEvent = se;
            pnlRole.Visible = editsRole;
            _controller = new PermissionController(this, ttc);
            if (InitUI != null) InitUI(tlPermission);
        }

        public bool New { get; set; }

        public SzRole Role { get { return _role; } }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return && _saveEvent != null)
                _saveEvent(null, null);
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>Shows a role for editing, or a new one when r is null.</summary>
        public void Set(List<SzRole> rs, SzRole r)
        {
            _roles = rs;
            New = r == null;
            _role = r ?? new SzRole();
            _appId = null;
            teRole.Text = _role.Value;
            SetTreeByPermission(_role.PermissionMap);
        }

        /// <summary>Copies the name and the ticked permissions into Role; false when the name is
        /// empty or another role has it.</summary>
        public bool SetObjBeforeSave()
        {
            string name = teRole.Text.Trim();
            if (name.Length == 0 || (_roles != null && _roles.Any(r => r.Id != _role.Id && r.Value == name)))
            {
                XtraMessageBox.Show("The role needs a name that no other role has.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            _role.Value = name;
            _role.PermissionMap = GetPermissions();
            return true;
        }

        public void SetEnabled(bool enabled)
        {
            tlPermission.OptionsBehavior.Editable = enabled;
            teRole.Enabled = enabled;
        }

        /// <summary>Ticks the user's permissions of the application appId; SetTreeByPermission then
        /// works on that application's nodes only.</summary>
        public void SetTree(string appId, List<Permission> pms)
        {
            _appId = appId;
            var names = new Dictionary<string, string>();
            if (pms != null)
            {
                foreach (Permission pm in pms.Where(p => p != null && p.AppId == appId && p.Value != null))
                    foreach (string key in pm.Value.Keys)
                        if (!names.ContainsKey(key)) names.Add(key, string.Empty);
            }
            SetTreeByPermission(names);
        }

        /// <summary>Ticks the permission nodes whose name is a key of pm and clears the others
        /// (all of them when pm is null).</summary>
        public void SetTreeByPermission(Dictionary<string, string> pm)
        {
            foreach (TreeListNode app in tlPermission.Nodes)
            {
                if (_appId != null && NodeName(app) != _appId) continue;
                foreach (TreeListNode node in app.Nodes)
                    SetChecked(node, pm);
                UpdateParent(app);
            }
        }

        /// <summary>The ticked permission names of the whole tree.</summary>
        public Dictionary<string, string> GetPermissions()
        {
            var map = new Dictionary<string, string>();
            foreach (TreeListNode app in tlPermission.Nodes)
                foreach (TreeListNode node in app.Nodes)
                    CollectChecked(node, map);
            return map;
        }

        /// <summary>The ticked permissions per application, leaving out the applications in
        /// withoutAppIds.</summary>
        public List<Permission> GetPermissions(List<string> withoutAppIds)
        {
            var pms = new List<Permission>();
            foreach (TreeListNode app in tlPermission.Nodes)
            {
                string appId = NodeName(app);
                if (withoutAppIds != null && withoutAppIds.Contains(appId)) continue;
                var pm = new Permission { AppId = appId };
                foreach (TreeListNode node in app.Nodes)
                    CollectChecked(node, pm.Value);
                pms.Add(pm);
            }
            return pms;
        }

        private static string NodeName(TreeListNode node)
        {
            object v = node.GetValue(PermissionField);
            return v == null ? string.Empty : v.ToString();
        }

        private static void SetChecked(TreeListNode node, Dictionary<string, string> pm)
        {
            if (node.Nodes.Count == 0)
            {
                node.CheckState = pm != null && pm.ContainsKey(NodeName(node)) ? CheckState.Checked : CheckState.Unchecked;
                return;
            }
            foreach (TreeListNode child in node.Nodes)
                SetChecked(child, pm);
            UpdateParent(node);
        }

        /// <summary>A parent is ticked when all its children are, cleared when none is, and
        /// indeterminate otherwise.</summary>
        private static void UpdateParent(TreeListNode node)
        {
            if (node.Nodes.Count == 0) return;
            bool all = node.Nodes.Cast<TreeListNode>().All(n => n.CheckState == CheckState.Checked);
            bool none = node.Nodes.Cast<TreeListNode>().All(n => n.CheckState == CheckState.Unchecked);
            node.CheckState = all ? CheckState.Checked : none ? CheckState.Unchecked : CheckState.Indeterminate;
        }

        private static void CollectChecked(TreeListNode node, Dictionary<string, string> map)
        {
            if (node.Nodes.Count == 0)
            {
                string name = NodeName(node);
                if (node.CheckState == CheckState.Checked && name.Length > 0 && !map.ContainsKey(name))
                    map.Add(name, string.Empty);
                return;
            }
            foreach (TreeListNode child in node.Nodes)
                CollectChecked(child, map);
        }

        private void InitializeComponent()
        {
            this.ttc = new ToolTipController();
            this.pnlRole = new PanelControl();
            this.lblRole = new LabelControl();
            this.teRole = new TextEdit();
            this.tlPermission = new TreeList();
            this.SuspendLayout();
            // 
            // pnlRole
            // 
            this.pnlRole.Controls.Add(this.lblRole);
            this.pnlRole.Controls.Add(this.teRole);
            this.pnlRole.Dock = DockStyle.Top;
            this.pnlRole.Name = "pnlRole";
            this.pnlRole.Size = new Size(400, 36);
            this.lblRole.Location = new Point(8, 11);
            this.lblRole.Name = "lblRole";
            this.lblRole.Text = "Role";
            this.teRole.Location = new Point(80, 8);
            this.teRole.Name = "teRole";
            this.teRole.Size = new Size(240, 20);
            // 
            // tlPermission
            // 
            this.tlPermission.Dock = DockStyle.Fill;
            this.tlPermission.Name = "tlPermission";
            this.tlPermission.OptionsView.ShowCheckBoxes = true;
            this.tlPermission.OptionsView.ShowColumns = false;
            // 
            // PnlPermission
            // 
            this.Controls.Add(this.tlPermission);
            this.Controls.Add(this.pnlRole);
            this.Name = "PnlPermission";
            this.Size = new Size(400, 400);
            this.ResumeLayout(false);
        }
    }
}

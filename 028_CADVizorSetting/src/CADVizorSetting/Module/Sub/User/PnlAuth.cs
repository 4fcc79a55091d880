/*
 * Edits one user's role assignments and permissions in two tabs: a role tab with two list boxes
 * and move buttons, and a permission tab that hosts a PnlPermission tree. Set loads every role
 * from the CADvizor database and splits it between the available and selected lists by the user's
 * Roles keys. Each move copies DataTable rows between the lists and then rebuilds the permission
 * tree from the user's direct permissions and the currently selected roles. SetObjBeforeSave
 * writes both back into the SzUserDtl held in _ud. Set must be called before any move, because the
 * permission rebuild reads _ud.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

using System.Windows.Forms;
using CircuitDesignPackage.Document;
using DevExpress.XtraEditors;

using NetDataPkg;
using CircuitDesignPresentor.Network;
using MongoDB.Driver;
using CircuitDesignPackage.Data;
// using CircuitDesignPackage.Project; (no file declares this namespace)
using System.Reflection;

using Localization;
using LocalizationPackage;
using CommPackage;
using DevExpress.XtraTreeList.Nodes;


namespace CADVizorSetting.Module.Sub.User
{
    [Localizable(true)]
    public partial class PnlAuth : DevExpress.XtraEditors.XtraUserControl
    {
        #region Member
        /// <summary>
        /// Optional host application. EditUserDtl uses it only to refresh AuthMgr when the edited
        /// user is the logged-in user; when it is null that refresh is skipped.
        /// </summary>
        public IApp App { get; set; }

        #region Member
        /// <summary>
        /// SimpleButton에 설정된 이벤트 리스트를 가진다.
        /// </summary>
        private Dictionary<string, Func> _btnCmds;

        /// <summary>
        /// Every role document read by the last SetRoles call, in the order FindDocuments returned
        /// them.
        /// </summary>
        private List<SzRole> _roles;

        /// <summary>
        /// UI 설정 시 사용
        /// </summary>
        private List<SimpleButton> _btns;

        /// <summary>
        /// The two role list boxes, kept so one loop can attach the selection handler that
        /// refreshes the move buttons.
        /// </summary>
        private List<ListBoxControl> _lbcs;

        /// <summary>
        /// The user being edited. It is null until Set runs, and Set never leaves it null.
        /// </summary>
        private SzUserDtl _ud;

        /// <summary>
        /// Permission tree hosted in PermissionPanel. It is created by Init and also feeds
        /// EditUserDtl.
        /// </summary>
        private PnlPermission _ppm;
        #endregion

        #region Method
        #region Comparing
        /// <summary>
        /// Button command signature: the clicked button's Name and its Tag text ("All" or empty).
        /// </summary>
        delegate void Func(String name, string tag);
        #endregion

        #region Localizer
        private MenuLocalizer _loc;
        #endregion
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// IsAdmin decides whether the role move buttons are shown and whether the permission tree
        /// can be edited.
        /// </summary>
        public PnlAuth(bool IsAdmin)
        {
            InitializeComponent();

            // Init must run before EnabledUI, because EnabledUI calls into the _ppm that Init
            // creates.
            Init();

            _loc = LocalizerUtil.GetMenuLocalizer();

            // The three collections must exist before InitBtnCmds, which fills them and would
            // otherwise throw.
            _btns = new List<SimpleButton>();
            _btnCmds = new Dictionary<string, Func>();
            _lbcs = new List<ListBoxControl>();

            InitBtnCmds();

            EnabledUI(IsAdmin);
        }
        #endregion



        #region Properties
        public SzUserDtl UserDtl { get { return _ud; } }
        #endregion

        #region Function
        /// <summary>
        /// Passing null starts from a blank SzUserDtl, so afterwards _ud is set and SetRoles can
        /// split roles by _ud.Roles.
        /// </summary>
        public void Set(SzUserDtl ud = null)
        {
            if (ud != null)
                _ud = ud;
            else
                _ud = new SzUserDtl();

            SetRoles();
        }

        /// <summary>
        /// A non-admin can still see the lists and the tree, but cannot move roles or change
        /// permissions.
        /// </summary>
        private void EnabledUI(bool IsAdmin)
        {
            _ppm.SetEnabled(IsAdmin);
            RoleCenterPanel.Visible = IsAdmin;
        }

        /// <summary>
        /// Returns false without saving when EditUserDtl fails or throws. A thrown message is shown
        /// in an error box under the localized Warning caption.
        /// </summary>
        public bool SetObjBeforeSave()
        {
            try
            {
                if (!EditUserDtl())
                    return false;
            }
            catch (Exception e)
            {
                string caption = _loc.GetCaption(MenuStrings.Warning);
                XtraMessageBox.Show(e.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        #endregion

        #region Initialize
        void Init()
        {
            // The tree starts empty. SetRoles fills it later through SetTree once a user is known.
            _ppm = new PnlPermission(null, false);
            _ppm.Dock = DockStyle.Fill;
            PermissionPanel.Controls.Add(_ppm);
        }

        /// <summary>
        /// 유저 화면에 표현될 SimpleButton을 초기화하고, 이벤트와 매핑한다.
        /// </summary>
        private void InitBtnCmds()
        {
            _btns.Add(btnSelectedItemsRight);
            _btns.Add(btnMoveAllItemsToRight);
            _btns.Add(btnSelectedItemsLeft);
            _btns.Add(btnMoveAllItemsToLeft);

            // All four buttons map to the same Function. The dictionary still acts as the
            // whitelist btn_Click checks before dispatching.
            _btnCmds.Add(btnSelectedItemsRight.Name, Function);
            _btnCmds.Add(btnMoveAllItemsToRight.Name, Function);
            _btnCmds.Add(btnSelectedItemsLeft.Name, Function);
            _btnCmds.Add(btnMoveAllItemsToLeft.Name, Function);

            foreach (SimpleButton sb in _btns)
                sb.Click += btn_Click;

            _lbcs.Add(SelectedRoles);
            _lbcs.Add(AvailableRoles);

            foreach (ListBoxControl lbc in _lbcs)
                lbc.SelectedIndexChanged += lbc_SelectedIndexChanged;
        }

        private void Function(string name, string tag)
        {
            ListBoxControl src = null;
            ListBoxControl dst = null;
            // Only Role is ever chosen here. If the name matched neither pair, src and dst would
            // stay null.
            TabCol col = TabCol.None;

            // The buttons are told apart by their names (btn_Click passes btn.Name): the "...Left"
            // buttons move roles out of the selected list, the "...Right" ones into it.
            if (name == btnSelectedItemsLeft.Name || name == btnMoveAllItemsToLeft.Name)
            {
                src = SelectedRoles;
                dst = AvailableRoles;
                col = TabCol.Role;
            }
            if (name == btnSelectedItemsRight.Name || name == btnMoveAllItemsToRight.Name)
            {
                src = AvailableRoles;
                dst = SelectedRoles;
                col = TabCol.Role;
            }

            // The designer gives the move-all buttons the Tag "All" and the single-move buttons an
            // empty Tag.
            if (tag == "All")
                MoveAllItems(src, dst);
            else
                MoveSelectedItems(src, dst);

            // Buttons are re-enabled from the new item and selection counts. For example, after
            // moving every item right, both right-hand buttons are disabled.
            UpdateButtonState(col);
        }

        /// <summary>
        /// Orders two ProjectDB objects by Name using string CompareTo, so it fits a Comparison for
        /// List.Sort.
        /// </summary>
        private int SortProject(ProjectDB p1, ProjectDB p2)
        {
            return p1.Name.CompareTo(p2.Name);
        }
        #endregion

        #region SetTree
        private void SetRoles()
        {
            // Roles always come from the CADvizor database of the configured domain, whatever app
            // the permissions belong to.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.CADvizor.ToString());
            var roles = NetObjGetter.FindDocuments<SzRole>(dbName, CollectionNames.Role);
            _roles = new List<SzRole>(roles.Values);

            DataTable dsAvailable = new DataTable();
            dsAvailable.Columns.Add("Id", typeof(string));
            dsAvailable.Columns.Add("Value", typeof(string));

            DataTable dsSelected = new DataTable();
            dsSelected.Columns.Add("Id", typeof(string));
            dsSelected.Columns.Add("Value", typeof(string));

            // A role goes to exactly one of the two tables: selected if its Id is a key of
            // _ud.Roles, otherwise available.
            foreach (var role in _roles)
            {
                if (_ud != null)
                {
                    if (_ud.Roles.ContainsKey(role.Id))
                        dsSelected.Rows.Add(role.Id, role.Value);
                    else
                        dsAvailable.Rows.Add(role.Id, role.Value);
                }
                else
                {
                    dsAvailable.Rows.Add(role.Id, role.Value);
                }
            }

            AvailableRoles.DataSource = dsAvailable;
            AvailableRoles.ValueMember = "Id";
            AvailableRoles.DisplayMember = "Value";

            SelectedRoles.DataSource = dsSelected;
            SelectedRoles.ValueMember = "Id";
            SelectedRoles.DisplayMember = "Value";

            // The permission tree is scoped to CADvizorSetting and starts from the user's saved
            // permissions.
            _ppm.SetTree(Apps.CADvizorSetting.ToString(), _ud != null ? _ud.Permissions : null);
        }

        private bool EditUserDtl()
        {
            // Permissions of these two apps are left out of what is saved to the user and of
            // AuthMgr.Permissions.
            List<string> withoutAppIds = new List<string>();
            withoutAppIds.Add(Apps.CADvizorSetting.ToString());
            withoutAppIds.Add(Apps.CADworksPluginModule.ToString());


            if (_ud == null)
                return false;
            // Roles are saved as Id-to-Id pairs built from the selected list's rows.
            _ud.Roles = GetDataMap(this.SelectedRoles);
            _ud.Permissions = _ppm.GetPermissions(withoutAppIds);

            if (App != null)
            {
                // When the user edits their own account, the running session's permissions change
                // at once. AuthPermissions receives the unfiltered set.
                if (_ud.Id == AccessConfigService.AccessConfiguration.User)
                {
                    App.AuthMgr.Permissions = _ppm.GetPermissions(withoutAppIds);
                    App.AuthMgr.AuthPermissions = _ppm.GetPermissions();
                }
            }
            return true;
        }

        /// <summary>
        /// Builds an Id-to-Id map from the list's DataTable. Empty or null Ids are skipped, and a
        /// repeated Id is kept once.
        /// </summary>
        Dictionary<string, string> GetDataMap(ListBoxControl lbc)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            DataTable dt = lbc.DataSource as DataTable;

            if (dt == null)
                return map;

            if (dt.Rows.Count == 0)
                return map;


            foreach (DataRow dr in dt.AsEnumerable())
            {
                string key = dr.Field<string>("Id");
                if (String.IsNullOrEmpty(key))
                    continue;

                if (!map.ContainsKey(key))
                    map.Add(key, key);
            }

            return map;
        }
        #endregion

        #region
        private void MoveSelectedItems(ListBoxControl src, ListBoxControl dst)
        {
            src.BeginUpdate();
            dst.BeginUpdate();

            // SelectedItems holds DataRowView entries from the bound DataTable, which
            // EditListBoxControl relies on.
            DevExpress.XtraEditors.BaseListBoxControl.SelectedItemCollection items = src.SelectedItems;

            EditListBoxControl(dst, src, items);

            SetPermissionTree();

            src.EndUpdate();
            dst.EndUpdate();
        }

        private void MoveAllItems(ListBoxControl src, ListBoxControl dst)
        {
            src.BeginUpdate();
            dst.BeginUpdate();

            // Selecting every row lets the move-all path reuse the same selected-items transfer.
            src.SelectAll();
            DevExpress.XtraEditors.BaseListBoxControl.SelectedItemCollection items = src.SelectedItems;

            EditListBoxControl(dst, src, items);

            SetPermissionTree();

            src.EndUpdate();
            dst.EndUpdate();
        }

        private void EditListBoxControl(ListBoxControl addlist, ListBoxControl dellist, System.Collections.IEnumerable items)
        {
            // ToArray takes a snapshot of the selection first, so the loop below is not
            // enumerating selected rows while it removes them from their table.
            var aa = from r in items.OfType<DataRowView>()
                     select new
                     {
                         // Both lists use the same Id/Value columns, so reading through
                         // AvailableRoles' member names works for either source list.
                         ValueMember = r[AvailableRoles.ValueMember],
                         DisplayMember = r[AvailableRoles.DisplayMember],
                         Row = r.Row
                     };

            var sources = aa.ToArray();

            DataTable dst = addlist.DataSource as DataTable;
            DataTable src = dellist.DataSource as DataTable;

            foreach (var source in sources)
            {
                DataRow r = dst.NewRow();

                r[SelectedRoles.ValueMember] = source.ValueMember;
                r[SelectedRoles.DisplayMember] = source.DisplayMember;

                dst.Rows.Add(r);
                // Each row is added to the target table as a new row and then removed from the
                // source table, so a role sits in only one list.
                src.Rows.Remove(source.Row);
            }
        }

        /// <summary>
        /// Rebuilds the tree after a move. Example: saved role A grants p1 and p2, and the user's
        /// own permissions are p1 and p3. Then pmRecord is {p1,p2} and pmDiff is {p3}. If roles A
        /// and B (granting p4) are now selected, the tree gets p3, p1, p2 and p4. If A is removed,
        /// only p3 and p4 remain.
        /// </summary>
        private void SetPermissionTree()
        {
            List<string> roleIds = new List<string>();
            DataTable dt = SelectedRoles.DataSource as DataTable;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var value = dt.Rows[i][SelectedRoles.ValueMember];
                if (value == null)
                    continue;

                roleIds.Add(value.ToString());
            }

            //사용자별 가지고 있는 Role의 Permission
            var pmRecord = GetRolePermissionByUser();
            //기존에 가지고 있던 Permission들 중 RoleRecord에 없는 Permission
            var pmDiff = GetPermissionExceptRolePermission(pmRecord);


            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.CADvizor.ToString());
            // Only roles that are in the selected list right now add their permission keys. The
            // values are left empty because the tree uses only the keys.
            var roles = NetObjGetter.FindDocuments<SzRole>(dbName, CollectionNames.Role, roleIds);

            foreach (var role in roles)
            {
                var keys = role.Value.PermissionMap.Keys;
                foreach (var key in keys)
                {
                    if (pmDiff.ContainsKey(key))
                        continue;

                    pmDiff.Add(key, string.Empty);
                }
            }

            _ppm.SetTreeByPermission(pmDiff);
        }

        private void PermissionTree()
        {
            List<string> roleIds = new List<string>();
            DataTable dt = SelectedRoles.DataSource as DataTable;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var value = dt.Rows[i][SelectedRoles.ValueMember];
                if (value == null)
                    continue;

                roleIds.Add(value.ToString());
            }


        }

        /// <summary>
        /// CRUD가 Indeterminate인 상태를 만들기 위해서 사용하는 함수
        /// CRUD에서 Indeterminate는 체크풀린 상태로 유저가 권한을 못바꾸게 해준다.
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetRolePermissionByUser()
        {
            // These are the roles from the saved _ud.Roles, not the roles in the list right now.
            // When a key appears in more than one role, the first role's value is kept.
            Dictionary<string, string> pmRecord = new Dictionary<string, string>();
            if (_ud.Roles.Count == 0)
                return pmRecord;

            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.CADvizor.ToString());
            var roles = NetObjGetter.FindDocuments<SzRole>(dbName, CollectionNames.Role, _ud.Roles.Keys);
            foreach (var role in roles)
            {
                SzRole r = role.Value;
                foreach (var item in r.PermissionMap)
                {
                    if (pmRecord.ContainsKey(item.Key))
                        continue;

                    pmRecord.Add(item.Key, item.Value);
                }
            }

            return pmRecord;
        }

        /// <summary>
        /// 기존에 가지고 있었더 Permission들을 Role을 통한 Permission에서 제거하여 반환
        /// </summary>
        /// <param name="pms"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetPermissionExceptRolePermission(Dictionary<string, string> pms)
        {
            Dictionary<string, string> pmDiff = new Dictionary<string, string>();
            // Only CADvizorSetting permissions are considered. The result keeps only the keys the
            // user holds directly, beyond those their saved roles grant.
            foreach (Permission pm in _ud.Permissions)
            {
                if (pm.AppId == Apps.CADvizorSetting.ToString())
                {
                    foreach (string key in pm.Value.Keys)
                    {
                        if (pms.ContainsKey(key))
                            continue;

                        pmDiff.Add(key, string.Empty);
                    }
                }
            }

            return pmDiff;
        }

        private void UpdateButtonState(TabCol col)
        {
            // Checked and Password are mapped by GetTabCol but change nothing here.
            if (col == TabCol.Role)
            {
                ButtonState(btnSelectedItemsRight, AvailableRoles.SelectedItems.Count);
                ButtonState(btnMoveAllItemsToRight, AvailableRoles.ItemCount);

                ButtonState(btnSelectedItemsLeft, SelectedRoles.SelectedItems.Count);
                ButtonState(btnMoveAllItemsToLeft, SelectedRoles.ItemCount);
            }
        }

        private void ButtonState(SimpleButton btn, int count)
        {
            btn.Enabled = count > 0 ? true : false;
        }

        /// <summary>
        /// Turns a list box Tag into a TabCol. Unknown text gives None, which makes
        /// UpdateButtonState do nothing.
        /// </summary>
        private TabCol GetTabCol(string tag)
        {
            TabCol col = TabCol.None;
            if (tag == TabCol.Role.ToString())
                col = TabCol.Role;
            else if (tag == TabCol.Checked.ToString())
                col = TabCol.Checked;
            else if (tag == TabCol.Password.ToString())
                col = TabCol.Password;

            return col;
        }
        #endregion

        #region Event Callback
        private void btn_Click(object sender, EventArgs e)
        {
            SimpleButton btn = sender as SimpleButton;
            // A clicked button that is not registered, or has no Tag, is ignored. An empty Tag
            // still passes and leads to a single move.
            if (!_btnCmds.ContainsKey(btn.Name))
                return;

            if (btn.Tag == null)
                return;

            Func func = _btnCmds[btn.Name];
            string tag = btn.Tag.ToString();
            func(btn.Name, tag);
        }

        private void lbc_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBoxControl lbc = sender as ListBoxControl;
            if (lbc == null)
                return;

            if (lbc.Tag == null)
                return;

            string tag = lbc.Tag.ToString();

            // Both role lists carry the Tag "Role" from the designer, so any selection change
            // refreshes all four move buttons.
            TabCol col = GetTabCol(tag);
            UpdateButtonState(col);
        }
        #endregion
    }
}

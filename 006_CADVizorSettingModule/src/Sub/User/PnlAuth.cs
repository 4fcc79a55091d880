/*
 * Lets an administrator edit one user's roles and permissions through two list boxes and a
 * permission tree. Set loads the user detail, fills the available and selected role tables and
 * builds the tree from the user's own permissions. The move buttons shift rows between the two
 * bound tables, then rebuild the tree from the user's direct permissions plus those of the roles
 * now selected. SetObjBeforeSave writes the selected role ids and the tree's permissions back into
 * the user detail and, for the logged-in user, into the app's auth manager.
 */
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Network;
using CommPackage;
using LocalizationPackage;
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Localization;
using AccessConfigService;
using DevExpress.XtraEditors;

namespace CADVizorSetting.Module.Sub.User
{
    [Localizable(true)]
    public partial class PnlAuth : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Maps each move button's Name to its handler; btn_Click dispatches through it, and all
        /// four buttons share Function.
        /// </summary>
        Dictionary<string, Func> _btnCmds;
        List<SzRole> _roles;
        List<SimpleButton> _btns;
        List<ListBoxControl> _lbcs;
        /// <summary>
        /// User detail under edit; Set guarantees it is non-null afterwards.
        /// </summary>
        SzUserDtl _ud;
        PnlPermission _ppm;
        delegate void Func(string name, string tag);
        private MenuLocalizer _loc;
        CircuitDesignPackage.Document.IApp au;
        public CircuitDesignPackage.Document.IApp App
        {
            get { return au; }
            set { au = value; }
        }


        /// <summary>
        /// The order matters: Init creates _ppm, which EnabledUI needs, and the three collections
        /// must exist before InitBtnCmds fills them.
        /// </summary>
        public PnlAuth(bool IsAdmin)
        {
            InitializeComponent();
            Init();
            _loc = LocalizerUtil.GetMenuLocalizer();
            _btns = new List<SimpleButton>();
            _btnCmds = new Dictionary<string, Func>();
            _lbcs = new List<ListBoxControl>();
            InitBtnCmds();
            EnabledUI(IsAdmin);
        }


        public SzUserDtl UserDtl { get { return _ud; } }


        /// <summary>
        /// A null argument gives a fresh empty user, so the later reads of _ud.Roles and
        /// _ud.Permissions have an object to work on; the role lists are then rebuilt from the
        /// server.
        /// </summary>
        public void Set(SzUserDtl ud = null)
        {
            if (ud != null) _ud = ud;
            else _ud = new SzUserDtl();
            SetRoles();
        }
        /// <summary>
        /// Non-admins get no move buttons and a permission panel set with the same flag, so they
        /// can view but not reassign roles.
        /// </summary>
        void EnabledUI(bool IsAdmin)
        {
            _ppm.SetEnabled(IsAdmin);
            RoleCenterPanel.Visible = IsAdmin;
        }

        /// <summary>
        /// Returns false when EditUserDtl reports no user or throws; an exception is shown to the
        /// user in an error box with a localized title rather than passed up.
        /// </summary>
        public bool SetObjBeforeSave()
        {
            try
            {
                if (!EditUserDtl()) { return false; }
            }
            catch (Exception e)
            {
                string title = _loc.GetCaption(MenuStrings.명령오류);
                XtraMessageBox.Show(e.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }
        /// <summary>
        /// The permission panel is created in code and docked to fill its host panel from the
        /// designer.
        /// </summary>
        void Init()
        {
            _ppm = new PnlPermission(null, false);
            _ppm.Dock = DockStyle.Fill;
            this.PermissionPanel.Controls.Add(_ppm);
        }

        void InitBtnCmds()
        {
            _btns.Add(btnSelectedItemsRight);
            _btns.Add(btnMoveAllItemsToRight);
            _btns.Add(btnSelectedItemsLeft);
            _btns.Add(btnMoveAllItemsToLeft);

            _btnCmds.Add(btnSelectedItemsRight.Name, Function);
            _btnCmds.Add(btnMoveAllItemsToRight.Name, Function);
            _btnCmds.Add(btnSelectedItemsLeft.Name, Function);
            _btnCmds.Add(btnMoveAllItemsToLeft.Name, Function);

            foreach (SimpleButton btn in _btns)
                btn.Click += new EventHandler(btn_Click);

            _lbcs.Add(SelectedRoles);
            _lbcs.Add(AvailableRoles);

            foreach (ListBoxControl lbc in _lbcs)
                lbc.SelectedIndexChanged += new EventHandler(lbc_SelectedIndexChanged);
        }

        /// <summary>
        /// Picks the direction from the button name: "Right" and "leftlist" move from SelectedRoles
        /// to AvailableRoles, "Left" and "rightlist" move the other way. A tag of "All" moves every
        /// row, and any other tag moves only the highlighted ones.
        /// </summary>
        void Function(string name, string tag)
        {
            ListBoxControl src = null;
            ListBoxControl dst = null;
            TabCol col = TabCol.NONE;

            if (name == Buttons.Right.ToString() || name == Buttons.leftlist.ToString())
            {
                src = SelectedRoles;
                dst = AvailableRoles;
                col = TabCol.TABLE;
            }

            if (name == Buttons.Left.ToString() || name == Buttons.rightlist.ToString())
            {
                src = AvailableRoles;
                dst = SelectedRoles;
                col = TabCol.TABLE;
            }

            if (tag == "All")
                MoveAllItems(src, dst);
            else
                MoveSelectedItems(src, dst);

            UpdateButtonState(col);
        }

        /// <summary>
        /// If the role query returns null, both lists keep their previous data sources and the tree
        /// is not rebuilt.
        /// </summary>
        void SetRoles()
        {
            _roles = NetObjGetter.GetSzInfosAsUserAuth<SzRole>(Tables.Role);
            if (_roles == null)
                return;

            DataTable dtavail = new DataTable();
            dtavail.Columns.Add("Id", typeof(string));
            dtavail.Columns.Add("Value", typeof(string));
            DataTable dtsel = new DataTable();
            dtsel.Columns.Add("Id", typeof(string));
            dtsel.Columns.Add("Value", typeof(string));

            // Each role goes to exactly one table: selected when the user's Roles map has its Id
            // as a key, available otherwise.
            foreach (SzRole role in _roles)
            {
                if (_ud != null)
                {
                    if (_ud.Roles.ContainsKey(role.Id))
                    {
                        dtsel.Rows.Add(role.Id, role.Value);
                    }
                    else
                    {
                        dtavail.Rows.Add(role.Id, role.Value);
                    }
                }else
                {
                    dtavail.Rows.Add(role.Id, role.Value);
                }
            }

            AvailableRoles.DataSource = dtavail;
            AvailableRoles.ValueMember = "Id";
            AvailableRoles.DisplayMember = "Value";

            SelectedRoles.DataSource = dtsel;
            SelectedRoles.ValueMember = "Id";
            SelectedRoles.DisplayMember = "Value";

            // The tree shows only the NDP_Designer app, seeded with the user's stored permissions.
            _ppm.SetTree(Apps.NDP_Designer.ToString(), _ud != null ? _ud.Permissions : null);
        }

        /// <summary>
        /// Permissions are gathered for both NDP_Designer and NDP_Setting, even though the tree is
        /// seeded only with NDP_Designer.
        /// </summary>
        bool EditUserDtl()
        {
            List<string> appid = new List<string>();
            appid.Add(Apps.NDP_Designer.ToString());
            appid.Add(Apps.NDP_Setting.ToString());
            

            if (_ud == null)
                return false;

            // Roles come from what is left in the SelectedRoles table, so moves made in the lists
            // take effect here.
            _ud.Roles = GetDataMap(SelectedRoles);
            _ud.Permissions = _ppm.GetPermissions(appid);

            if (App != null)
            {
                if (_ud.Id == AccessConfiguration.User)
                {
                    /* Setting은 제한되고 로그인을 하지 않았기 때문에 다시 초기화 해줘야 함 */
                    App.AuthMgr.Permissions = _ppm.GetPermissions(appid);
                    App.AuthMgr.AuthPermissions = _ppm.GetPermissions();
                }
            }

            return true;
        }

        /// <summary>
        /// Builds an id-to-id map from the list's Id column, skipping empty ids and repeats; rows
        /// "A", "", "A", "B" give {A:A, B:B}. A data source that is not a DataTable, or an empty
        /// table, gives an empty map.
        /// </summary>
        Dictionary<string, string> GetDataMap(ListBoxControl lbc)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            DataTable tempdt = lbc.DataSource as DataTable;
            if (tempdt == null)
                return map;

            if (tempdt.Rows.Count != 0)
            {
                var items = from u in tempdt.AsEnumerable()
                            select u.Field<string>("Id");

                foreach (var item in items)
                {
                    if (string.IsNullOrEmpty(item))
                        continue;

                    if (!map.ContainsKey(item))
                        map.Add(item, item);
                }
            }

            return map;
        }

        void MoveSelectedItems(ListBoxControl src, ListBoxControl dst)
        {
            // BeginUpdate and EndUpdate wrap the move so each list redraws once, not once per row.
            src.BeginUpdate();
            dst.BeginUpdate();

            var items = src.SelectedItems;
            EditListBoxControl(dst, src, items);
            SetPermissionTree();

            src.EndUpdate();
            dst.EndUpdate();
        }

        void MoveAllItems(ListBoxControl src, ListBoxControl dst)
        {
            src.BeginUpdate();
            dst.BeginUpdate();

            // Selecting all first lets the move reuse the selected-items path.
            src.SelectAll();
            var items = src.SelectedItems;
            EditListBoxControl(dst, src, items);
            SetPermissionTree();

            src.EndUpdate();
            dst.EndUpdate();
        }

        void EditListBoxControl(ListBoxControl addlist, ListBoxControl dellist, System.Collections.IEnumerable items)
        {
            // ToArray takes a snapshot of the selection, because removing rows below changes the
            // bound table that SelectedItems reads from. Both tables use the "Id" and "Value"
            // columns set in SetRoles, so either list's member names work.
            var rows = items
                .OfType<DataRowView>()
                .Select(r => new {
                    ValueMember = r[AvailableRoles.ValueMember],
                    DisplayMember = r[AvailableRoles.DisplayMember],
                    Row = r.Row,
                }).ToArray();

            DataTable addt = addlist.DataSource as DataTable;
            DataTable delt = dellist.DataSource as DataTable;
            foreach (var row in rows)
            {
                var ddd = addt.NewRow();
                ddd[SelectedRoles.ValueMember] = row.ValueMember;
                ddd[SelectedRoles.DisplayMember] = row.DisplayMember;
                addt.Rows.Add(ddd);
                delt.Rows.Remove(row.Row);
            }
        }

        /// <summary>
        /// Rebuilds the tree from the user's direct permissions plus those of the roles now
        /// selected. Example: the stored role R1 grants P1, the user holds P1 and P2, and R2
        /// (granting P3) is now selected. The role-granted set is {P1}, the direct set is {P2}, and
        /// P3 is added, so the tree receives {P2, P3}.
        /// </summary>
        void SetPermissionTree()
        {
            List<string> roleids = new List<string>();
            DataTable tempdt = SelectedRoles.DataSource as DataTable;
            for (int i = 0; i < tempdt.Rows.Count; i++)
            {
                object o = tempdt.Rows[i][SelectedRoles.ValueMember] as object;
                if (o == null)
                    continue;

                roleids.Add(o.ToString());
            }

            var permaps = GetRolePermissionByUser();
            var permap = GetPermissionExceptRolePermission(permaps);
            if (roleids.Count != 0)
            {
                List<SzRole> roles = NetObjGetter.GetSzRoles(roleids);
                foreach (SzRole role in roles)
                {
                    foreach (string key in role.PermissionMap.Keys)
                    {
                        if (permap.ContainsKey(key))
                            continue;

                        permap.Add(key, string.Empty);
                    }
                }
            }

            _ppm.SetTreeByPermission(permap);
        }

        /// <summary>
        /// Uses the roles saved in _ud, not the current list contents, so grants from the saved
        /// roles can be told apart from direct ones. When two roles grant the same key, the first
        /// role's value is kept.
        /// </summary>
        Dictionary<string, string> GetRolePermissionByUser()
        {
            Dictionary<string, string> permap = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> kvp in _ud.Roles)
            {
                if (string.IsNullOrEmpty(kvp.Key))
                    continue;

                SzRole role = NetObjGetter.GetSzInfoAsUserAuth<SzRole>(Tables.Role, kvp.Key);
                foreach (KeyValuePair<string, string> keypair in role.PermissionMap)
                {
                    if (permap.ContainsKey(keypair.Key))
                        continue;

                    permap.Add(keypair.Key, keypair.Value);
                }
            }

            return permap;
        }

        /// <summary>
        /// Only NDP_Designer entries are considered, and every key kept gets an empty value.
        /// </summary>
        Dictionary<string, string> GetPermissionExceptRolePermission(Dictionary<string, string> pms)
        {
            Dictionary<string, string> permap = new Dictionary<string, string>();

            foreach (Permission pm in _ud.Permissions)
            {
                if (pm.AppId == Apps.NDP_Designer.ToString())
                {
                    foreach (string key in pm.Value.Keys)
                    {
                        if (pms.ContainsKey(key))
                            continue;

                        permap.Add(key, string.Empty);
                    }
                }
            }

            return permap;
        }

        /// <summary>
        /// Tags other than TABLE leave the buttons unchanged. Each button is enabled only when its
        /// source count is above zero, for example the move-selected-right button when
        /// AvailableRoles has a highlighted row.
        /// </summary>
        void UpdateButtonState(TabCol col)
        {
            if (col == TabCol.TABLE)
            {
                ButtonState(btnSelectedItemsRight, AvailableRoles.SelectedItems.Count);
                ButtonState(btnMoveAllItemsToRight, AvailableRoles.ItemCount);
                ButtonState(btnSelectedItemsLeft, SelectedRoles.SelectedItems.Count);
                ButtonState(btnMoveAllItemsToLeft, SelectedRoles.ItemCount);
            }
        }

        void ButtonState(SimpleButton btn, int count)
        {
            btn.Enabled = count > 0 ? true : false;
        }

        /// <summary>
        /// Any tag not matching GROUP, ORG or TABLE gives NONE.
        /// </summary>
        TabCol GetTabCol(string tag)
        {
            TabCol col = TabCol.NONE;
            if (tag == TabCol.GROUP.ToString())
                col = TabCol.GROUP;
            else if (tag == TabCol.ORG.ToString())
                col = TabCol.ORG;
            else if (tag == TabCol.TABLE.ToString())
                col = TabCol.TABLE;

            return col;
        }

        #region Click Event
        /// <summary>
        /// Clicks from buttons not in _btnCmds, or with a null Tag, are ignored; the designer's
        /// empty Tag still counts and means a move of the highlighted rows only.
        /// </summary>
        void btn_Click(object sender, EventArgs e)
        {
            SimpleButton btn = sender as SimpleButton;
            if (!_btnCmds.ContainsKey(btn.Name))
                return;

            if (btn.Tag == null)
                return;

            Func func = _btnCmds[btn.Name];
            string tag = btn.Tag.ToString();
            func(btn.Name, tag);
        }

        /// <summary>
        /// Refreshes the button states when a list's highlight changes, going by the list's Tag.
        /// </summary>
        private void lbc_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBoxControl lbc = sender as ListBoxControl;
            if (lbc == null)
                return;

            if (lbc.Tag == null)
                return;

            string tag = lbc.Tag.ToString();
            TabCol col = GetTabCol(tag);
            UpdateButtonState(col);
        }
        #endregion
    }
}

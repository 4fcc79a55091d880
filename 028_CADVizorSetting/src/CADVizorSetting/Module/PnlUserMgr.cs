/*
 * Manages accounts, user groups and roles on a four-page tab control: page 0 holds roles, page 1
 * user groups, page 2 the user list and page 3 the form that edits one account. The constructor
 * loads the signed-in user, then the users of that user's domain with their detail records from
 * the auth database, and all groups and roles from the settings database, into lists bound to the
 * grids. Clicks and focus changes in a grid load the chosen record into the sub-panel beside it.
 * _ft, set on each page change, decides which collection Save and Del act on. Each save or delete
 * is one NetMessage, and the local lists and grids change only after the send reports success.
 */
#region using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using MongoDB.Driver;
using MongoDB.Driver.Builders;

using LocalizationPackage;

using Localization;

using CommPackage;

using CADvizorSettingTest.Properties;

using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;

using NetDataPkg;
using NetDataAccess;

using AccessConfigService;

using CircuitDesignPresentor.Mvc;
using CircuitDesignPresentor.Mvc.Helper;
using CircuitDesignPresentor.Network;

using CADVizorSetting.Module.Sub.User;

#endregion

namespace CADVizorSetting.Module
{
    [Localizable(true)]
    public partial class PnlUserMgr : BaseControl
    {
        /// <summary>
        /// Holds account documents (User and UserDtl collections); roles and groups live in the
        /// settings database below.
        /// </summary>
        string _authDbName;
        string _settingDbName;

        /// <summary>
        /// The signed-in account; it sets the admin flag and the domain whose users are listed.
        /// </summary>
        SzUser _u;

        /// <summary>
        /// These four sub-panels are created in InitUI, after the current account is found, and are
        /// then docked into the tab pages.
        /// </summary>
        PnlUser _pu;
        PnlAuth _pa;
        PnlUserGroup _pug;
        PnlPermission _ppm;

        /// <summary>
        /// Cached copies of the loaded documents. Save and Del edit these lists in place instead of
        /// reloading, so grids bound to them show changes after a refresh.
        /// </summary>
        List<SzUser> _us;
        List<SzUserDtl> _uds;
        List<SzUserGroup> _ugs;
        List<SzRole> _rs;

        /// <summary>
        /// Set by a double-click in the user grid, read and cleared by Tab_SelectedPageChanged so
        /// the edit form opens the clicked user rather than a blank one.
        /// </summary>
        bool _dblClk;
        bool _isAdmin;        
       
        /// <summary>
        /// Which collection Save and Del target; follows the selected page, with pages 2 and 3 both
        /// mapping to Filters.User.
        /// </summary>
        string _ft;
        /// <summary>
        /// Row handle of the last clicked or focused row. Escape reloads this row, and the
        /// page-change handler reads it for a double-clicked user.
        /// </summary>
        int _rowIdx;

        ButtonInfo _searchBi;
        ButtonInfo _newBi;
        ButtonInfo _saveBi;
        ButtonInfo _delBi;

        MenuLocalizer _loc;

        /// <summary>
        /// Used with Control.Invoke from ProcessCmdKey to run the Delete and Escape handlers with a
        /// null sender and null arguments.
        /// </summary>
        delegate void DelEvt(object sender, EventArgs e);
        delegate void EscapeEvt(object sender, EventArgs e);
        
        public PnlUserMgr()
        {
            // The designer controls must exist before InitUI adds sub-panels into them and binds
            // the grids.
            InitializeComponent();

            _authDbName = "auth";
            // Roles and user groups go where the user panel (PnlAuth) reads the roles to assign.
            _settingDbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.CADvizor.ToString());

            // SetAttr comes after InitUI because the grid columns it hides and renames only exist
            // once InitUI has bound the lists.
            InitUI();
            InitEvent();
            SetAttr();
        }

        #region override

        /// <summary>
        /// Runs once the panel is shown. Buttons are built only when the panel has a parent, and
        /// pages 0 and 1 are hidden for non-admin users.
        /// </summary>
        public override void OnTransitionCompleted()
        {
            base.OnTransitionCompleted();
            ButtonPanel();
            ReadOnlyUI();

            // _pa is null when InitUI returned early because the signed-in account was not found.
            if (_pa == null) return;
           
            _pa.App = Data as IApp;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Delete)
            {
                // Page 3 is excluded because it edits a single account, so Delete is ignored
                // there; pages 0 to 2 act on the focused row and the filter in _ft, and only when a
                // grid has focus, so a Delete pressed while editing a field does not remove a row.
                if (Tab.SelectedTabPageIndex != 3 && (gridRole.ContainsFocus || gridUserGroup.ContainsFocus || gridUser.ContainsFocus))
                    this.Invoke(new DelEvt(DelMouseClick), new object[2]);
            }
            else if (keyData == Keys.Escape)
            {
                // Escape on the role or group page throws away unsaved edits by reloading the
                // stored record for _rowIdx; the two array slots become the null sender and event
                // arguments.
                if (Tab.SelectedTabPageIndex == 0 || Tab.SelectedTabPageIndex == 1)
                    this.Invoke(new EscapeEvt(EscapeClick), new object[2]);
            }

            // The key is always passed on, so base handling still runs after Delete or Escape.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region UI
        
        /// <summary>
        /// Stops before creating buttons and panels if the signed-in account is missing; every
        /// later step here depends on _u.
        /// </summary>
        void InitUI()
        {
            _u = NetObjGetter.FindDocument<SzUser>(_authDbName, CollectionNames.User, AccessConfiguration.User);
            if (_u == null) return;

            _loc = LocalizerUtil.GetMenuLocalizer();

            _dblClk = false;
            // Any Role value containing "Admin" turns on admin mode: role and group pages, New and
            // Delete buttons, and saving other users' accounts.
            _isAdmin = _u.Role.Contains("Admin") ? true : false;
            // Page 0 is selected first, so the filter starts on roles to match it.
            _ft = Filters.Role;

            var rm = Resources.ResourceManager;

            _searchBi = new ButtonInfo() { Type = typeof(SimpleButton), Text = _loc.GetCaption(MenuStrings.Search), Name = "Search", Image = (Bitmap)rm.GetObject("Note"), mouseEventHandler = SearchMouseClick };
            _newBi = new ButtonInfo() { Type = typeof(SimpleButton), Text = _loc.GetCaption(MenuStrings.New), Name = "New", Image = (Bitmap)rm.GetObject("New"), mouseEventHandler = NewMouseClick };
            _saveBi = new ButtonInfo() { Type = typeof(SimpleButton), Text = _loc.GetCaption(MenuStrings.Save), Name = "Save", Image = (Bitmap)rm.GetObject("Save"), mouseEventHandler = SaveMouseClick };
            _delBi = new ButtonInfo() { Type = typeof(SimpleButton), Text = _loc.GetCaption(MenuStrings.Delete), Name = "Del", Image = (Bitmap)rm.GetObject("Delete"), mouseEventHandler = DelMouseClick };

            // The sub-panels receive SaveMouseClick (and the group panel EscapeClick) so their own
            // controls can trigger saving and reverting.
            _pu = new PnlUser(SaveMouseClick, _isAdmin);
            _pa = new PnlAuth(_isAdmin);
            _pug = new PnlUserGroup(SaveMouseClick, EscapeClick);
            _ppm = new PnlPermission(SaveMouseClick, true);

            RoleRightPanel.Controls.Add(_ppm);
            UserGroupRightPanel.Controls.Add(_pug);
            UserRegLeftPanel.Controls.Add(_pu);
            UserRegRightPanel.Controls.Add(_pa);

            _pu.Dock = DockStyle.Fill;
            _pa.Dock = DockStyle.Fill;
            _pug.Dock = DockStyle.Fill;
            _ppm.Dock = DockStyle.Fill;

            // Loads the lists before SetRole(0) and SetUserGroup(0), which read row 0 of the
            // freshly bound grids to fill the right-hand editors.
            SetUserAuthData();
            SetRole(0);
            SetUserGroup(0);

            Tab.SelectedTabPageIndex = 0;
            _rowIdx = 0;
        }

        /// <summary>
        /// Also serves as the Search button, reloading every list and rebinding all three grids.
        /// </summary>
        void SetUserAuthData()
        {
            if (_u == null) return;

            // Only users in the signed-in user's domain are listed.
            var q = Query.EQ("Domain", _u.Domain);

            var fus = NetObjGetter.FindDocuments<SzUser>(_authDbName, CollectionNames.User, q);
            _us = new List<SzUser>(fus.Values);

            // Details are fetched by the same ids as the users; this relies on a UserDtl document
            // sharing its user's Id, which SaveMouseClick enforces for new users.
            var sub_ids = new List<string>();
            foreach (var u in _us)
            {
                sub_ids.Add(u.Id);
            }

            var fuds = NetObjGetter.FindDocuments<SzUserDtl>(_authDbName, CollectionNames.UserDtl, sub_ids);
            _uds = new List<SzUserDtl>(fuds.Values);

            // Sorting happens after binding would be too late for the first display, so it runs
            // before the grids get their DataSource; the order is by Name, case and culture as
            // string.CompareTo defines.
            _us.Sort((X, Y) => X.Name.CompareTo(Y.Name));
            // The first custom header button on the tab control is kept hidden and disabled.
            Tab.CustomHeaderButtons[0].Enabled = false;
            Tab.CustomHeaderButtons[0].Visible = false;


            var fugs = NetObjGetter.FindDocuments<SzUserGroup>(_settingDbName, CollectionNames.UserGroup);
            _ugs = new List<SzUserGroup>(fugs.Values);

            var frs = NetObjGetter.FindDocuments<SzRole>(_settingDbName, CollectionNames.Role);
            _rs = new List<SzRole>(frs.Values);

            if (_rs == null) return;

            gridRole.DataSource = _rs;
            gridUserGroup.DataSource = _ugs;
            gridUser.DataSource = _us;

            // A fresh font is assigned to header and cells of every column in each grid after
            // binding, since the columns are created by the binding.
            foreach (GridColumn column in gvRole.Columns)
            {
                column.AppearanceHeader.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, 129);
                column.AppearanceCell.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, 129);
            }

            foreach (GridColumn column in gvUserGroup.Columns)
            {
                column.AppearanceHeader.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, 129);
                column.AppearanceCell.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, 129);
            }

            foreach (GridColumn column in gvUser.Columns)
            {
                column.AppearanceHeader.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, 129);
                column.AppearanceCell.Font = new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point, 129);
            }
        }

        void InitEvent()
        {
            gvRole.FocusedRowChanged += gvRole_FocusedRowChanged;
            gvRole.MouseDown += gvRole_MouseDown;

            gvUser.FocusedRowChanged += gvUser_FocusedRowChanged;
            gvUser.MouseDown += gvUser_MouseDown;
            gvUser.RowCellStyle += gvUser_RowCellStyle;

            gvUserGroup.FocusedRowChanged += gvUserGroup_FocusedRowChanged;
            gvUserGroup.MouseDown += gvUserGroup_MouseDown;
        }

        /// <summary>
        /// Hides internal fields, sets localized captions on user columns and makes every column
        /// read-only; editing happens only in the side panels.
        /// </summary>
        void SetAttr()
        {
            foreach (GridColumn c in ((ColumnView)gridRole.Views[0]).Columns)
            {
                if (c.FieldName == "Id" ||
                    c.FieldName == "PermissionMap")
                    c.Visible = false;

                c.OptionsColumn.AllowEdit = false;
                c.OptionsColumn.ReadOnly = true;
            }

            foreach (GridColumn c in ((ColumnView)gridUserGroup.Views[0]).Columns)
            {
                if (c.FieldName == "Id" ||
                    c.FieldName == "Value" ||
                    c.FieldName == "Description")
                    c.Visible = false;

                c.OptionsColumn.AllowEdit = false;
                c.OptionsColumn.ReadOnly = true;
            }

            foreach (GridColumn c in ((ColumnView)gridUser.Views[0]).Columns)
            {
                if (c.FieldName == "Password" ||
                    c.FieldName == "Role" ||
                    c.FieldName == "CreationTime")
                    c.Visible = false;

                if (c.FieldName == "Id") c.Caption = CommonCol.Id;
                if (c.FieldName == "Name") c.Caption = UserCol.Name;
                if (c.FieldName == "Phone") c.Caption = UserCol.Phone;
                if (c.FieldName == "Email") c.Caption = UserCol.Email;
                if (c.FieldName == "RegisteredDate") c.Caption = UserCol.RegisteredDate;
                if (c.FieldName == "Domain") c.Caption = UserCol.Domain;
                if (c.FieldName == "Role") c.Caption = UserCol.Role;
                if (c.FieldName == "UserGroupCd") c.Caption = UserCol.UserGroup;

                c.OptionsColumn.AllowEdit = false;
                c.OptionsColumn.ReadOnly = true;
            }

            // Role and group grids show one visible column with no header row.
            gvRole.OptionsView.ShowColumnHeaders = false;
            gvUserGroup.OptionsView.ShowColumnHeaders = false;
        }
        
        /// <summary>
        /// BottomPanel belongs to the parent host, so buttons cannot be built while the panel is
        /// unparented.
        /// </summary>
        void ButtonPanel()
        {
            if (Parent != null)
                SetButton();
        }
        
        /// <summary>
        /// Non-admin users lose the role and group pages; only the user list and their own edit
        /// form remain.
        /// </summary>
        void ReadOnlyUI()
        {            
            if (_isAdmin) return;

            Tab.TabPages[0].PageEnabled = false;
            Tab.TabPages[0].PageVisible = false;
            Tab.TabPages[1].PageEnabled = false;
            Tab.TabPages[1].PageVisible = false;
        }        
        
        /// <summary>
        /// Button sets per page: for admins, pages 0 and 1 get New, Save and Delete, page 2 gets
        /// Search, New and Delete; page 3 gets Save for everyone; a non-admin on page 2 gets an
        /// empty set.
        /// </summary>
        void SetButton()
        {            
            var pis = new List<ButtonInfo>();

            if (_isAdmin)
            {
                if (Tab.SelectedTabPageIndex == 0 || Tab.SelectedTabPageIndex == 1)
                {
                    pis.Add(_newBi);
                    pis.Add(_saveBi);
                    pis.Add(_delBi);
                }
                else if (Tab.SelectedTabPageIndex == 2)
                {
                    pis.Add(_searchBi);
                    pis.Add(_newBi);
                    pis.Add(_delBi);
                }
            }

            if (Tab.SelectedTabPageIndex == 3)
                pis.Add(_saveBi);

            if (BottomPanel == null) return;
            BottomPanel.InitializeButtons(pis);
        }
        
        /// <summary>
        /// Reads the role fresh from the database by the row's Id instead of using the cached _rs
        /// entry. An invalid handle yields a null Id, so _ppm gets a null role, the same state New
        /// uses.
        /// </summary>
        void SetRole(int i)
        {
            SzRole r = null;

            var id = gvRole.GetRowCellValue(i, "Id");
            if (id != null)
                r = NetObjGetter.FindDocument<SzRole>(_settingDbName, CollectionNames.Role, id.ToString());

            _ppm.Set(_rs, r);
        }
            
        /// <summary>
        /// Members are the cached users whose UserGroupCd equals the group's Code; with no valid
        /// row both group and member list stay null.
        /// </summary>
        void SetUserGroup(int i)
        {
            SzUserGroup ug = null;
            List<SzUser> us = null;
            var id = gvUserGroup.GetRowCellValue(i, "Id");
            if (id != null)
            {
                ug = NetObjGetter.FindDocument<SzUserGroup>(_settingDbName, CollectionNames.UserGroup, id.ToString());
                if (ug != null)
                    us = _us.FindAll(u => u.UserGroupCd == ug.Code);
            }

            _pug.Set(_ugs, ug, us);
        }

        /// <summary>
        /// Non-admin users may save only their own account: if the form's Id differs from the
        /// signed-in Id, a warning is shown and nothing is sent.
        /// </summary>
        bool Save()
        {
            if (!_isAdmin)
            {
                if (_pu.User.Id != AccessConfiguration.User)
                {
                    string msg = _loc.GetCaption(MenuStrings.MsgAuthFail);
                    string cap = _loc.GetCaption(MenuStrings.User);

                    XtraMessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return false;
                }
            }

            // Grid to refresh at the end, chosen by the current filter.
            GridControl gc = null;
            if (_ft == Filters.User) gc = gridUser;
            else if (_ft == Filters.UserGroup) gc = gridUserGroup;
            else if (_ft == Filters.Role) gc = gridRole;

            var b = false; var i = -1;

            if (_ft == Filters.User)
            {
                // User and detail are saved together in one message, so both go out in a single
                // send.
                var nm = new NetMessage(AccessConfiguration.User);

                NetObjAdder.AddSaveDoc(nm, _authDbName, CollectionNames.User, _pu.User);
                NetObjAdder.AddSaveDoc(nm, _authDbName, CollectionNames.UserDtl, _pa.UserDtl);

                NetObjUtil.Send(nm, false, out b);

                if (!b)
                {
                    var msg = _loc.GetCaption(MenuStrings.MsgFailedProcessingRequest);
                    XtraMessageBox.Show(msg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // For an existing user, the cached entries with matching Id are replaced; e.g.
                // editing the user at _us index 4 puts the saved object at _us[4]. Then the view
                // goes back to the list page.
                var eve = _pu.New ? Execution.New : Execution.Save;
                if (eve == Execution.Save)
                {
                    i = _us.FindIndex(u => u.Id == _pu.User.Id);
                    if (i != -1) _us[i] = _pu.User;

                    i = _uds.FindIndex(ud => ud.Id == _pa.UserDtl.Id);
                    if (i != -1) _uds[i] = _pa.UserDtl;

                    Tab.SelectedTabPageIndex = 2;
                }
                else
                {
                    // A new user is appended and the form is cleared so another account can be
                    // entered right away.
                    _us.Add(_pu.User);
                    _uds.Add(_pa.UserDtl);

                    _pu.Set(_us, _ugs, null);
                    _pa.Set(null);
                }
            }
            
            if (_ft == Filters.UserGroup)
            {
                var nm = new NetMessage(AccessConfiguration.User);

                NetObjAdder.AddSaveDoc(nm, _settingDbName, CollectionNames.UserGroup, _pug.UserGroup);

                NetObjUtil.Send(nm, false, out b);

                if (!b)
                {
                    var msg = _loc.GetCaption(MenuStrings.MsgFailedProcessingRequest);
                    XtraMessageBox.Show(msg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Same replace-or-append rule for groups; after adding, the editor is reset to an
                // empty group.
                var eve = _pug.New ? Execution.New : Execution.Save;
                if (eve == Execution.Save)
                {
                    i = _ugs.FindIndex(ug => ug.Id == _pug.UserGroup.Id);
                    if (i != -1) _ugs[i] = _pug.UserGroup;
                }
                else
                {
                    _ugs.Add(_pug.UserGroup);
                    _pug.Set(_ugs, null, null);
                }
            }
            
            if (_ft == Filters.Role)
            {
                var nm = new NetMessage(AccessConfiguration.User);

                NetObjAdder.AddSaveDoc(nm, _settingDbName, CollectionNames.Role, _ppm.Role);

                NetObjUtil.Send(nm, false, out b);

                if (!b)
                {
                    var msg = _loc.GetCaption(MenuStrings.MsgFailedProcessingRequest);
                    XtraMessageBox.Show(msg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Same rule for roles: replace by matching Id, or append and reset the editor.
                var eve = _ppm.New ? Execution.New : Execution.Save;
                if (eve == Execution.Save)
                {
                    i = _rs.FindIndex(r => r.Id == _ppm.Role.Id);
                    if (i != -1) _rs[i] = _ppm.Role;
                }
                else
                {
                    _rs.Add(_ppm.Role);                   
                    _ppm.Set(_rs, null);
                }
            }

            // An empty BeginUpdate/EndUpdate pair makes the grid redraw from the edited list.
            gc.BeginUpdate();
            gc.EndUpdate();

            var msgg = _loc.GetCaption(MenuStrings.MsgSaveOk);
            XtraMessageBox.Show(msgg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);

            return true;
        }

        /// <summary>
        /// Only admins delete. The focused row supplies the Id check for every page; for users the
        /// whole multi-selection is deleted, while roles and groups, whose grids have no
        /// multi-select, delete the one focused record.
        /// </summary>
        bool Del()
        {
            if (!_isAdmin) return false;

            GridView gv = null;
            if (_ft == Filters.User) gv = gvUser;
            else if (_ft == Filters.UserGroup) gv = gvUserGroup;
            else if (_ft == Filters.Role) gv = gvRole;

            if (gv == null) return false;

            // The focused row decides whether there is a current row and protects the signed-in
            // account; users are deleted by the multi-selection, roles and groups by this single
            // Id.
            var id = gv.GetRowCellValue(gv.FocusedRowHandle, "Id");
            if (id == null) return false;
            else if (id.ToString() == AccessConfiguration.User)
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.MsgCurrentUser));
                return false;
            }

            string h = _loc.GetCaption(MenuStrings.Deletion);
            string t = _loc.GetCaption(MenuStrings.Delete);
            string q = _loc.GetCaption(MenuStrings.MsgAskContinue);
            string s = _loc.GetCaption(MenuStrings.Success);
            string c = _loc.GetCaption(MenuStrings.MsgFailed);
            string u = _loc.GetCaption(MenuStrings.User);
            string o = _loc.GetCaption(MenuStrings.UserGroup);
            string r = _loc.GetCaption(MenuStrings.Role);

            // Selected row handles; only gvUser allows several, so on the other pages this is the
            // focused row.
            int[] iarr = gv.GetSelectedRows();

            List<String> ids = new List<string>();
            foreach (var n in iarr)
            {
                var rid = gv.GetRowCellValue(n, "Id");
                if (rid == null) continue;

                // The signed-in account is left out of a multi-selection and unselected, so
                // deleting yourself is never sent and the grid keeps its row.
                if (rid.ToString() == AccessConfiguration.User)
                {
                    gv.UnselectRow(n);
                    continue;
                }

                ids.Add(rid.ToString());
            }

            bool b = false;

            if (_ft == Filters.User)
            {
                var nm = new NetMessage(AccessConfiguration.User);

                // User and detail documents are deleted with the same id list, since the two share
                // Ids.
                NetObjAdder.AddDeleteDoc(nm, _authDbName, CollectionNames.User, ids);
                NetObjAdder.AddDeleteDoc(nm, _authDbName, CollectionNames.UserDtl, ids);

                // The message is built before asking, but nothing is sent unless the user confirms
                // with OK.
                var dr = XtraMessageBox.Show(_loc.GetCaption(MenuStrings.User) + " " + q, t, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr != DialogResult.OK) return false;

                NetObjUtil.Send(nm, false, out b);
            }
            if (_ft == Filters.UserGroup)
            {
                var nm = new NetMessage(AccessConfiguration.User);

                NetObjAdder.AddDeleteDoc(nm, _settingDbName, CollectionNames.UserGroup, id.ToString());
                var dr = XtraMessageBox.Show(_loc.GetCaption(MenuStrings.UserGroup) + " " + q, t, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr != DialogResult.OK) return false;

                NetObjUtil.Send(nm, false, out b);
            }
            if (_ft == Filters.Role)
            {
                var nm = new NetMessage(AccessConfiguration.User);

                NetObjAdder.AddDeleteDoc(nm, _settingDbName, CollectionNames.Role, id.ToString());
                var dr = XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Role) + " " + q, t, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr != DialogResult.OK) return false;

                NetObjUtil.Send(nm, false, out b);
            }

            // b stays false when a send fails.
            if (!b)
            {
                XtraMessageBox.Show(c, h, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // Grid rows are removed only after the server confirms, and only the rows still
            // selected, so the signed-in row unselected above stays.
            XtraMessageBox.Show(s, h, MessageBoxButtons.OK, MessageBoxIcon.Information);
            gv.DeleteSelectedRows();
            return true;
        }

        #endregion

        #region event

        /// <summary>
        /// Keeps _ft in step with the page. Entering page 2 or 3 also refills the account form:
        /// with a pending double-click it loads that user, otherwise an admin gets an empty form
        /// and a non-admin gets SetMySelf with the signed-in Id.
        /// </summary>
        void Tab_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (Tab.SelectedTabPageIndex == 0)
            {
                _ft = Filters.Role;
            }
            else if (Tab.SelectedTabPageIndex == 1)
            {
                _ft = Filters.UserGroup;
            }
            else if (Tab.SelectedTabPageIndex == 2 || Tab.SelectedTabPageIndex == 3)
            {
                // The sub-panels may not exist when the page changes during designer setup or when
                // InitUI returned early.
                if (_pu == null) return;
                if (_pa == null) return;

                _ft = Filters.User;

                SzUser fu = null;
                SzUserDtl fud = null;

                if (_dblClk)
                {                  
                    var id = gvUser.GetRowCellValue(_rowIdx, "Id");
                    if (id != null)
                    {
                        fu = _us.Find(x => x.Id == id.ToString());
                        fud = _uds.Find(x => x.Id == id.ToString());
                    }

                    _dblClk = false;
                }

                if (_isAdmin)
                    _pu.Set(_us, _ugs, fu);
                else _pu.SetMySelf(fu, AccessConfiguration.User);

                _pa.Set(fud);
            }

            // Changing pages resets the row index to 0, so Escape right after a switch acts on
            // the first row until another row is focused.
            _rowIdx = 0;
            // The button set depends on the new page index.
            SetButton();
        }
       
        /// <summary>
        /// MouseDown reloads even when the clicked row already has focus, which FocusedRowChanged
        /// would not report; hits outside rows are ignored.
        /// </summary>
        void gvRole_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = gvRole.CalcHitInfo(new Point(e.X, e.Y));
            if (!hi.InRow) return;

            SetRole(hi.RowHandle);
            _rowIdx = hi.RowHandle;
        }
        
        void gvRole_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SetRole(e.FocusedRowHandle);
            _rowIdx = e.FocusedRowHandle;
        }

        void gvUserGroup_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hi = gvUserGroup.CalcHitInfo(new Point(e.X, e.Y));
            if (!hi.InRow) return;

            SetUserGroup(hi.RowHandle);
            _rowIdx = hi.RowHandle;
        }

        void gvUserGroup_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SetUserGroup(e.FocusedRowHandle);
            _rowIdx = e.FocusedRowHandle;
        }

        void gvUser_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            _rowIdx = e.FocusedRowHandle;
        }
        
        /// <summary>
        /// On a double-click over a row with an Id, the flag and row are stored before the page
        /// switch, because the switch raises Tab_SelectedPageChanged at once, and that handler
        /// reads them and then resets _rowIdx to 0.
        /// </summary>
        void gvUser_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks > 1)
            {
                GridHitInfo hi = gvUser.CalcHitInfo(new Point(e.X, e.Y));
                if (!hi.InRow) return;

                var id = gvUser.GetRowCellValue(hi.RowHandle, "Id");
                if (id == null) return;

                _dblClk = true;
                _rowIdx = hi.RowHandle;
                Tab.SelectedTabPage = UserRegTabpage;
            }
        }
        
        /// <summary>
        /// Only the Id cell of admin accounts is styled, so admins stand out in the list without
        /// recoloring whole rows.
        /// </summary>
        void gvUser_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName != "Id") return;

            var id = gvUser.GetRowCellValue(e.RowHandle, "Id");
            if (id == null) return;

            var stu = _us.Find(fu => fu.Id == id.ToString());
            if (stu.Role.Contains("Admin"))
            {
                e.Appearance.ForeColor = Color.Black;
                e.Appearance.BackColor = Color.Beige;
                e.Appearance.BackColor2 = Color.Beige;
            }
        }

        void EscapeClick(object sender, EventArgs e)
        {
            if (Tab.SelectedTabPageIndex == 0) SetRole(_rowIdx);
            else if (Tab.SelectedTabPageIndex == 1) SetUserGroup(_rowIdx);
        }

        /// <summary>
        /// Reloads all lists from the databases, discarding cached edits that were not sent.
        /// </summary>
        void SearchMouseClick(object sender, EventArgs e)
        {
            SetUserAuthData();
        }
        
        /// <summary>
        /// On page 2, switching to page 3 first raises the page-change handler, which fills the
        /// form; the two Set calls after it then make sure both panels start empty for a new
        /// account.
        /// </summary>
        void NewMouseClick(object sender, EventArgs e)
        {          
            if (Tab.SelectedTabPageIndex == 0)
            {
                if (_ppm == null) return;
                _ppm.Set(_rs, null);
            }
            else if (Tab.SelectedTabPageIndex == 1)
            {
                if (_pug == null) return;
                _pug.Set(_ugs, null, null);
            }
            else if (Tab.SelectedTabPageIndex == 2)
            {
                if (_pu == null || _pa == null) return;

                Tab.SelectedTabPage = UserRegTabpage;
                _pu.Set(_us, _ugs, null);
                _pa.Set(null);
            }
        }

        /// <summary>
        /// Each editor copies its fields into its document and may refuse; Save runs only if all
        /// checks on the page pass.
        /// </summary>
        void SaveMouseClick(object sender, EventArgs e)
        {
            if (Tab.SelectedTabPageIndex == 0)
            {
                if (!_ppm.SetObjBeforeSave()) return;
            }
            else if (Tab.SelectedTabPageIndex == 1)
            {
                if (!_pug.SetObjBeforeSave()) return;
            }
            else if (Tab.SelectedTabPageIndex == 3)
            {
                if (!_pu.SetObjBeforeSave()) return;
                if (!_pa.SetObjBeforeSave()) return;

                if (!CanChangeUserInfo(_pu.User.Id)) return;

                // Links the detail record to the user by giving it the user's Id, which Del and
                // SetUserAuthData depend on.
                _pa.UserDtl.Id = _pu.User.Id;
            }

            if (!Save())
            {
                return;
            }
        }
        
        /// <summary>
        /// Returns true for every id, so this check lets every save through.
        /// </summary>
        bool CanChangeUserInfo(string userId)
        {
            return true;
        }

        void DelMouseClick(object sender, EventArgs e)
        {
            if (!Del())
            {
                return;
            }
        }
        
        /// <summary>
        /// Shows an open-file dialog limited to Excel files and returns the chosen path, or an
        /// empty string when the dialog is closed without a choice.
        /// </summary>
        String GetExcelPath()
        {
            var path = string.Empty;

            var ofd =
               new OpenFileDialog()
               {
                   Filter = "Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx",
                   Title = "ExcelTable Import"
               };
            ofd.ShowDialog();

            path = ofd.FileName;

            return path;
        }

        void Tab_CustomHeaderButtonClick(object sender, CustomHeaderButtonEventArgs e)
        {

        }

        #endregion
    }
}

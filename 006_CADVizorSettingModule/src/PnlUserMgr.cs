/*
 * Runs the account administration screen, with four tabs for roles, user groups, user search and
 * user registration. At construction it loads the logged-in user's record, builds the bottom-panel
 * button descriptors, places the permission, group, user and auth sub-panels into the designer
 * panels, and binds the fetched role, group and user lists to the three grids. Switching tabs sets
 * _ft, and Save and Del use _ft to choose which list, grid and server call to work on. A
 * double-click in the user grid sets _dblClk and _rowIdx, and the tab change that follows reads
 * them to load that user into the registration editors. After a successful server call, the
 * in-memory lists are patched and the grid is refreshed.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NetDataPkg;

using LocalizationPackage;
using Localization;

using CircuitDesignPresentor.Mvc.Helper;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Mvc.Access;
using CircuitDesignPresentor.Security;
using CircuitDesignPresentor.Mvc.Project;
using CircuitDesignPresentor.Mvc.Message;

using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Logging;

using CADVizorSetting.Module.Sub.User;
using Comm.UIC;
using DevExpress.Data;
using DevExpress.XtraEditors;

namespace CADVizorSetting.Module
{
    [Localizable(true)]
    public partial class PnlUserMgr : BaseControl
    {
        /// <summary>
        /// Record of the logged-in user, fetched in InitUI by the configured login Id. Its Role
        /// sets _isAdmin and its Domain limits which users are listed.
        /// </summary>
        private SzUser _u = null;
        /// <summary>
        /// Editor sub-panels built in InitUI. _pu and _pa fill the registration tab's left and
        /// right panels, _pug fills the group tab and _ppm fills the role tab. All four stay null
        /// if the logged-in user's record cannot be fetched.
        /// </summary>
        private PnlUser _pu = null;
        private PnlAuth _pa = null;
        private PnlUserGroup _pug = null;
        private PnlPermission _ppm = null;
        /// <summary>
        /// User and user-detail lists for _domain. _us is also gridUser's data source, so Save and
        /// Del change the grid by editing this list. Save pairs entries in the two lists by
        /// matching Id.
        /// </summary>
        private List<SzUser> _us = null;
        private List<SzUserDtl> _uds = null;
        /// <summary>
        /// Group and role lists, bound to gridUserGroup and gridRole. They are fetched without a
        /// domain argument, unlike the user lists.
        /// </summary>
        private List<SzUserGroup> _ugs = null;
        private List<SzRole> _rs = null;

        /// <summary>
        /// Set by a double-click on a user row. Tab_SelectedPageChanged reads it once to load that
        /// row into the registration editors, then clears it.
        /// </summary>
        private bool _dblClk = false;
        /// <summary>
        /// True only when the fetched role string equals "Admin" exactly; C# string equality is
        /// ordinal and case-sensitive. It decides the buttons, the visible tabs and whether Del and
        /// Save may touch other users.
        /// </summary>
        private bool _isAdmin = false;

        private string _domain = string.Empty;
        /// <summary>
        /// Entity that Save and Del act on. Tab_SelectedPageChanged sets it: tab 0 gives Role, tab
        /// 1 gives UserGroup, and tabs 2 and 3 give User. It starts as Role to match the first tab
        /// selected in InitUI.
        /// </summary>
        private string _ft = Filters.Role;
        /// <summary>
        /// Row handle of the row last clicked or focused in the active grid. It is reset to 0 on
        /// every tab change, so Escape then targets the first row until another row is
        /// picked.
        /// </summary>
        private int _rowIdx;

        // button info 추가
        private ButtonInfo _searchBi = null;
        /// <summary>
        /// Built once in InitUI. SetButton hands a different subset of these to the bottom panel
        /// for each tab and admin state.
        /// </summary>
        private ButtonInfo _newBi = null;
        private ButtonInfo _saveBi = null;
        private ButtonInfo _delBi = null;

        /// <summary>
        /// Supplies the localized captions for the buttons and every message box in this panel.
        /// </summary>
        private MenuLocalizer _loc = null;

        /// <summary>
        /// Delegate types that let ProcessCmdKey call DelMouseClick and EscapeClick through
        /// Control.Invoke. On the UI thread, Invoke runs the call synchronously before the key is
        /// passed on.
        /// </summary>
        private delegate void DelEvt(object sender, EventArgs e);
        private delegate void EscapeEvt(object sender, EventArgs e);

        /// <summary>
        /// InitializeComponent must run first, because InitUI adds sub-panels to designer panels
        /// and binds designer grids. SetAttr runs last, because it walks the columns the grid views
        /// hold once the lists are bound.
        /// </summary>
        public PnlUserMgr()
        {
            InitializeComponent();

            InitUI();
            InitEvent();
            SetAttr();
        }

        /// <summary>
        /// Runs when the panel is shown. The bottom buttons can only be built once the panel has a
        /// parent, so they are built here rather than in the constructor.
        /// </summary>
        public override void OnTransitionCompleted()
        {
            base.OnTransitionCompleted();

            ButtonPanel();

            ReadOnlyUI();

            if (_pa == null)
                return;

            // An `as` cast, so Data that is not an IApp leaves _pa.App null.
            _pa.App = Data as IApp;
        }

        /// <summary>
        /// Keyboard shortcuts for the grids. Tab index 3 is the registration tab, which has no
        /// grid.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Delete)
            {
                // Delete acts only when a grid has focus, so that a Delete key pressed while
                // editing fields does not remove a row.
                if (Tab.SelectedTabPageIndex != 3 && (gridRole.ContainsFocus || gridUserGroup.ContainsFocus || gridUser.ContainsFocus))
                {
                    DelEvt delEvt = DelMouseClick;
                    Invoke(delEvt, new object[] { null, null });
                }
            }
            else if (keyData == Keys.Escape)
            {
                // On the role and group tabs, Escape reloads the remembered row from the server
                // into the editor, which drops any unsaved edits.
                if (Tab.SelectedTabPageIndex == 0 || Tab.SelectedTabPageIndex == 1)
                {
                    EscapeEvt escapeEvt = EscapeClick;
                    Invoke(escapeEvt, new object[] { null, null });
                }
            }
        
            // The base call is always made, so the key still reaches the focused control after the
            // handlers above have run.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Builds everything that depends on the logged-in user. If that record is not found, it
        /// returns before the localizer, buttons and sub-panels exist, leaving the grids unbound.
        /// </summary>
        private void InitUI()
        {
            _u = NetObjGetter.GetSzInfoAsUserAuth<SzUser>(Tables.User, AccessConfigService.AccessConfiguration.User, "");

            if (_u == null)
                return;

            _loc = LocalizerUtil.GetMenuLocalizer();

            _dblClk = false;
            _isAdmin = _u.Role == "Admin";
            _domain = string.Empty;
            _ft = Filters.Role;

            // Button images come from the resource manager of a separate properties assembly,
            // looked up by name. A missing name yields a null image.
            var rm = CADvizorSettingTest.Properties.Resources.ResourceManager;

            _searchBi = new ButtonInfo
            {
                Type = typeof(SimpleButton),
                Text = _loc.GetCaption(MenuStrings.IdSearch),
                Name = "Search",
                Image = (Image)rm.GetObject("Note"),
                mouseEventHandler = SearchMouseClick
            };

            _newBi = new ButtonInfo
            {
                Type = typeof(SimpleButton),
                Text = _loc.GetCaption(MenuStrings.New),
                Name = "New",
                Image = (Image)rm.GetObject("New"),
                mouseEventHandler = NewMouseClick
            };


            _saveBi = new ButtonInfo
            {
                Type = typeof(SimpleButton),
                Text = _loc.GetCaption(MenuStrings.Save),
                Name = "Save",
                Image = (Image)rm.GetObject("Save"),
                mouseEventHandler = SaveMouseClick
            };

            _delBi = new ButtonInfo
            {
                Type = typeof(SimpleButton),
                Text = _loc.GetCaption(MenuStrings.Delete),
                Name = "Del",
                Image = (Image)rm.GetObject("Delete"),
                mouseEventHandler = DelMouseClick
            };

            // The sub-panels receive SaveMouseClick as a callback, so a save started inside an
            // editor takes the same path as the bottom Save button. _pug also gets EscapeClick so
            // it can trigger a reload of the remembered row.
            _pu = new PnlUser(new PnlUser.SaveEvt(SaveMouseClick), _isAdmin);
            _pa = new PnlAuth(_isAdmin);
            _pug = new PnlUserGroup(new PnlUserGroup.SaveEvt(SaveMouseClick), new PnlUserGroup.EscapeEvt(EscapeClick));
            _ppm = new PnlPermission(new PnlPermission.SaveEvt(SaveMouseClick), true);

            RoleRightPanel.Controls.Add(_ppm);
            UserGroupRightPanel.Controls.Add(_pug);
            UserRegLeftPanel.Controls.Add(_pu);
            UserRegRightPanel.Controls.Add(_pa);

            _pu.Dock = DockStyle.Fill;
            _pa.Dock = DockStyle.Fill;
            _pug.Dock = DockStyle.Fill;
            _ppm.Dock = DockStyle.Fill;

            // The lists must be bound before SetRole(0) and SetUserGroup(0) read row handle 0, the
            // first data row, to fill the role and group editors.
            SetUserAuthData();

            SetRole(0);
            SetUserGroup(0);

            Tab.SelectedTabPageIndex = 0;
            _rowIdx = 0;
        }

        /// <summary>
        /// Loads the users of the logged-in user's domain, then their details, then all groups and
        /// roles, and binds all three grids. Each fetch that returns null stops the chain, so later
        /// lists keep their old values and the grids are not rebound. The Search button calls this
        /// to reload from the server.
        /// </summary>
        private void SetUserAuthData()
        {
            if (_u == null)
                return;

            if (_u != null)
                _domain = _u.Domain;
            else
                _domain = "default";

            // The else branch cannot be reached here, because _u was checked for null just above,
            // so _domain is always _u.Domain.
            _us = NetObjGetter.GetSzInfosAsUserAuth<SzUser>(Tables.User, _domain, null);

            if (_us == null)
                return;

            // The detail fetch is given the user list itself, so details are requested only for
            // the users just loaded.
            _uds = NetObjGetter.GetSzInfosAsUserAuth<SzUserDtl>(Tables.UserDetail, _domain, _us);

            if (_uds == null)
                return;

            // Sorts in place by Name with culture-aware CompareTo before binding, so gridUser
            // lists users alphabetically.
            _us.Sort((SzUser X, SzUser Y) => X.Name.CompareTo(Y.Name));

            // The first custom header button is disabled and hidden on every successful user load,
            // including reloads from Search.
            Tab.CustomHeaderButtons[0].Enabled = false;
            Tab.CustomHeaderButtons[0].Visible = false;

            _ugs = NetObjGetter.GetSzInfosAsUserAuth<SzUserGroup>(Tables.UserGroup, "", null);

            if (_ugs == null)
                return;

            _rs = NetObjGetter.GetSzInfosAsUserAuth<SzRole>(Tables.Role, "", null);

            if (_rs == null)
                return;

            // The same List instances are bound, not copies, so Save's in-place replacements
            // appear once the grid is refreshed.
            gridRole.DataSource = _rs;
            gridUserGroup.DataSource = _ugs;
            gridUser.DataSource = _us;

            // New Font objects are assigned to the header and cells of every column after binding.
            // The same settings are repeated for the group and user grids below.
            foreach (var col in gvRole.Columns)
            {
                GridColumn c = (GridColumn)col;

                c.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                c.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }


            foreach (var col in gvUserGroup.Columns)
            {
                GridColumn c = (GridColumn)col;
                c.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                c.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }


            foreach (var col in gvUser.Columns)
            {
                GridColumn c = (GridColumn)col;
                c.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                c.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            }
        }

        /// <summary>
        /// In the role and group grids, both the click and the focus change load the row into the
        /// editor, so mouse and keyboard selection behave alike. The user grid only tracks the row
        /// until a double-click.
        /// </summary>
        private void InitEvent()
        {
            gvRole.FocusedRowChanged += new FocusedRowChangedEventHandler(gvRole_FocusedRowChanged);
            gvRole.MouseDown += new MouseEventHandler(gvRole_MouseDown);

            gvUser.FocusedRowChanged += new FocusedRowChangedEventHandler(gvUser_FocusedRowChanged);
            gvUser.MouseDown += new MouseEventHandler(gvUser_MouseDown);
            gvUser.RowCellStyle += new RowCellStyleEventHandler(gvUser_RowCellStyle);

            gvUserGroup.FocusedRowChanged += new FocusedRowChangedEventHandler(gvUserGroup_FocusedRowChanged);
            gvUserGroup.MouseDown += new MouseEventHandler(gvUserGroup_MouseDown);
        }

        /// <summary>
        /// Every column is made read-only, so edits happen only in the sub-panels. Columns are
        /// hidden by field name. Field names that do not exist in a grid simply never match.
        /// </summary>
        private void SetAttr()
        {
            foreach (var col in gridRole.Views[0].Columns)
            {
                GridColumn c = (GridColumn)col;

                // Id stays a hidden column, but SetRole and Del still read it through
                // GetRowCellValue.
                if (c.FieldName == "Id" ||
                  c.FieldName == "PermissionMap")
                    c.Visible = false;

                c.OptionsColumn.AllowEdit = false;
                c.OptionsColumn.ReadOnly = true;
            }

            foreach (var col in gridUserGroup.Views[0].Columns)
            {
                GridColumn c = (GridColumn)col;

                if (c.FieldName == "Id" ||
                    c.FieldName == "Value" ||
                    c.FieldName == "Description")
                    c.Visible = false;

                c.OptionsColumn.AllowEdit = false;
                c.OptionsColumn.ReadOnly = true;
            }

            foreach (var col in gridUser.Views[0].Columns)
            {
                GridColumn c = (GridColumn)col;

                // Hidden user columns stay readable through GetRowCellValue. Captions are still
                // set below for every matching field.
                if (c.FieldName == "Password" ||
                    c.FieldName == "Role" ||
                    c.FieldName == "CreationTime"
                    )
                    c.Visible = false;

                if (c.FieldName == "Id")
                    c.Caption = CommonCol.Id;
                if (c.FieldName == "Name")
                    c.Caption = UserCol.Name;
                if (c.FieldName == "Phone")
                    c.Caption = UserCol.Phone;
                if (c.FieldName == "Email")
                    c.Caption = UserCol.Email;
                if (c.FieldName == "RegisteredDate")
                    c.Caption = UserCol.RegisteredDate;
                if (c.FieldName == "Domain")
                    c.Caption = UserCol.Domain;
                if (c.FieldName == "Role")
                    c.Caption = UserCol.Role;
                if (c.FieldName == "UserGroupCd")
                    c.Caption = UserCol.UserGroup;

                c.OptionsColumn.AllowEdit = false;
                c.OptionsColumn.ReadOnly = true;
            }

            // The role and group grids show no header row.
            gvRole.OptionsView.ShowColumnHeaders = false;
            gvUserGroup.OptionsView.ShowColumnHeaders = false;
        }

        /// <summary>
        /// SetButton runs only when the panel has a parent. Tab changes call SetButton directly.
        /// </summary>
        private void ButtonPanel()
        {
            if (Parent != null)
                SetButton();
        }

        /// <summary>
        /// For non-admins, tabs 0 and 1 (roles and user groups, in designer order) are disabled and
        /// hidden. This leaves only search and registration.
        /// </summary>
        private void ReadOnlyUI()
        {
            if (_isAdmin)
                return;

            Tab.TabPages[0].PageEnabled = false;
            Tab.TabPages[0].PageVisible = false;

            Tab.TabPages[1].PageEnabled = false;
            Tab.TabPages[1].PageVisible = false;
        }

        /// <summary>
        /// Buttons per tab: an admin gets New, Save and Delete on tabs 0 and 1, and Search, New and
        /// Delete on tab 2. Everyone gets only Save on tab 3. For example, a non-admin on tab 2
        /// gets an empty list, so the bottom panel is initialized with no buttons.
        /// </summary>
        private void SetButton()
        {
            var bis = new List<ButtonInfo>();

            if (_isAdmin)
            {
                if (Tab.SelectedTabPageIndex == 0 ||
                    Tab.SelectedTabPageIndex == 1)
                {
                    bis.Add(_newBi);
                    bis.Add(_saveBi);
                    bis.Add(_delBi);
                }
                else if (Tab.SelectedTabPageIndex == 2)
                {
                    bis.Add(_searchBi);
                    bis.Add(_newBi);
                    bis.Add(_delBi);
                }
            }

            // Applies to admins and non-admins alike, because it sits outside the admin block.
            if (Tab.SelectedTabPageIndex == 3)
                bis.Add(_saveBi);

            if (BottomPanel == null)
                return;

            BottomPanel.InitializeButtons(bis);
        }

        #region Role

        /// <summary>
        /// Loads the role at row handle i into the permission editor. The role is re-fetched from
        /// the server by its Id instead of taken from the grid row, so the editor shows current
        /// server data.
        /// </summary>
        private void SetRole(int i)
        {
            SzRole r = null;

            var id = gvRole.GetRowCellValue(i, "Id");

            // When no Id is read at that handle, r stays null and _ppm.Set receives the same blank
            // input that the New button uses.
            if (id != null)
                r = NetObjGetter.GetSzInfoAsUserAuth<SzRole>(Tables.Role, id.ToString(), "");

            _ppm.Set(_rs, r);
        }

        #endregion Role

        #region UserGroup

        /// <summary>
        /// Fills the group editor with the group at row handle i, fetched again by Id. It also
        /// passes that group's members, taken from _us by matching UserGroupCd to the group's Code.
        /// </summary>
        private void SetUserGroup(int i)
        {
            SzUserGroup ug = null;

            List<SzUser> us = null;

            var id = gvUserGroup.GetRowCellValue(i, "Id");

            if (id != null)
            {
                ug = NetObjGetter.GetSzInfoAsUserAuth<SzUserGroup>(Tables.UserGroup, id.ToString(), "");

                if (ug != null)
                    us = _us.FindAll(u => u.UserGroupCd == ug.Code);
            }

            // When no group is found, both ug and us stay null and the editor is cleared, the same
            // as for New.
            _pug.Set(_ugs, ug, us);
        }

        #endregion UserGroup

        #region Save

        /// <summary>
        /// Writes the edited entity for _ft to the server, then mirrors the change into the bound
        /// list. Creation appends to the list and resets the editor. Modification replaces the
        /// entry with the same Id. Every failure shows a message, except a missing group or role
        /// entry, which returns false silently.
        /// </summary>
        private bool Save()
        {
            // A non-admin may save only the record whose Id equals their own login Id.
            if (!_isAdmin)
            {
                if (_pu.User.Id != AccessConfigService.AccessConfiguration.User)
                {
                    var msg = _loc.GetCaption(MenuStrings.YouDidNotHavePrivilegesToUpdateOtherUserPasswords);
                    var cap = _loc.GetCaption(MenuStrings.User);

                    XtraMessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }

            var msgd = _loc.GetCaption(MenuStrings.Saved);

            // Nothing is the starting value. Each branch below replaces it with Creation or
            // Modification based on its editor's New flag.
            var exec = Execution.Nothing;
            var operated = false;
            var idx = -1;

            GridControl gc = null;

            // The grid chosen here is refreshed at the end. Its order of tests matches the
            // branches that follow.
            if (_ft == Filters.User)
                gc = gridUser;
            else if (_ft == Filters.UserGroup)
                gc = gridUserGroup;
            else if (_ft == Filters.Role)
                gc = gridRole;

            if (_ft == Filters.User)
            {
                exec = _pu.New ? Execution.Creation : Execution.Modification;

                // Before creating a user, the server is asked for that login Id. Any existing
                // record stops the save with the duplicate-Id message.
                if (exec == Execution.Creation)
                {
                    var u = (SzUser)NetObjGetter.GetSzInfoAsUserAuth<SzUser>(Tables.User, _pu.User.Id, "");

                    if (u != null)
                    {
                        var sid = _loc.GetCaption(MenuStrings.ThisLogInIDAlreadyExists);
                        XtraMessageBox.Show(sid, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }

                // The user and its detail record go to the server in one call. A false result
                // shows the not-admin message.
                operated = NetObj.OperateUser(_pu.User, _pa.UserDtl, exec);

                if (!operated)
                {
                    var msg = _loc.GetCaption(MenuStrings.YouAreNotAdmin);
                    XtraMessageBox.Show(msg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // For a modification, the entries with the same Id are swapped in both _us and
                // _uds. A missing entry in either list stops the save before the grid refresh.
                if (exec == Execution.Modification)
                {
                    idx = _us.FindIndex(u => (u.Id == _pu.User.Id));

                    if (idx == -1)
                    {
                        var msg = _loc.GetCaption(MenuStrings.YouAreNotAdmin);
                        XtraMessageBox.Show(msg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    // The edited object itself replaces the list item. Because _us is the grid's
                    // source, the row shows the new values after the refresh below.
                    _us[idx] = _pu.User;

                    // This match relies on SaveMouseClick having copied the user Id into the
                    // detail's Id beforehand.
                    idx = _uds.FindIndex(ud => (ud.Id == _pa.UserDtl.Id));

                    if (idx == -1)
                    {
                        var msg = _loc.GetCaption(MenuStrings.YouAreNotAdmin);
                        XtraMessageBox.Show(msg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    _uds[idx] = _pa.UserDtl;
                    // Selecting tab 2 raises Tab_SelectedPageChanged. That handler keeps _ft as
                    // User, reloads the editors and rebuilds the buttons for the search tab.
                    Tab.SelectedTabPageIndex = 2;
                }
                else
                {
                    // A new user is appended, so it shows at the end of the grid and not in sorted
                    // order until the next reload.
                    _us.Add(_pu.User);
                    _uds.Add(_pa.UserDtl);

                    // Blanks both editors so another user can be entered straight away.
                    _pu.Set(_us, _ugs, null);
                    _pa.Set(null);
                }
            }
            else if (_ft == Filters.UserGroup)
            {
                exec = _pug.New ? Execution.Creation : Execution.Modification;

                // The group branch follows the user branch, without the duplicate-Id check or the
                // detail list.
                operated = NetObj.OperateUserGroup(_pug.UserGroup, exec);

                if (!operated)
                {
                    var msg = _loc.GetCaption(MenuStrings.YouAreNotAdmin);
                    XtraMessageBox.Show(msg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                if (exec == Execution.Modification)
                {
                    idx = _ugs.FindIndex(ug => (ug.Id == _pug.UserGroup.Id));

                    // If the group is not in the local list, the server change has already been
                    // made, but the grid is not refreshed and no message is shown.
                    if (idx == -1)
                        return false;

                    _ugs[idx] = _pug.UserGroup;
                }
                else
                {
                    _ugs.Add(_pug.UserGroup);
                    _pug.Set(_ugs, null, null);
                }
            }
            else if (_ft == Filters.Role)
            {
                exec = _ppm.New ? Execution.Creation : Execution.Modification;

                operated = NetObj.OperateRole(_ppm.Role, exec);

                if (!operated)
                {
                    var msg = _loc.GetCaption(MenuStrings.YouAreNotAdmin);
                    XtraMessageBox.Show(msg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                if (exec == Execution.Modification)
                {
                    idx = _rs.FindIndex(r => (r.Id == _ppm.Role.Id));

                    if (idx == -1)
                        return false;

                    _rs[idx] = _ppm.Role;
                }
                else
                {
                    _rs.Add(_ppm.Role);
                    _ppm.Set(_rs, null);
                }
            }

            // The empty BeginUpdate/EndUpdate pair makes the grid redraw from the modified list.
            gc.BeginUpdate();
            gc.EndUpdate();

            // The success message is shown only after the local list and the grid are updated.
            XtraMessageBox.Show(msgd, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return true;
        }
        #endregion Save

        #region Delete

        /// <summary>
        /// Deletes entities for the current _ft, and only for admins. The focused row's Id is
        /// checked first against the logged-in user. The selected rows are then gathered into ids,
        /// with null Ids and the user's own Id skipped.
        /// </summary>
        private bool Del()
        {
            if (!_isAdmin)
                return false;

            bool operated = false;
            GridView gv = null;

            if (_ft == Filters.User)
                gv = gvUser;
            else if (_ft == Filters.UserGroup)
                gv = gvUserGroup;
            else if (_ft == Filters.Role)
                gv = gvRole;

            if (gv == null)
                return false;

            // Role and group deletions use only this focused Id. The ids list gathered below is
            // used only in the user branch.
            var id = gv.GetRowCellValue(gv.FocusedRowHandle, "Id");

            if (id == null)
                return false;
            
            // This checks the focused row. Selected rows are filtered for the same rule in the
            // loop below.
            if (id.ToString() == AccessConfigService.AccessConfiguration.User)
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.YouAreCurrentLogInedUser));
                return false;
            }

            var map = _loc.GetCaption(MenuStrings.Message);
            var del = _loc.GetCaption(MenuStrings.Delete);
            var did = _loc.GetCaption(MenuStrings.Deleted);
            var ned = _loc.GetCaption(MenuStrings.ThereIsNoDataHasBeenDeleted);
            var sub1 = _loc.GetCaption(MenuStrings.IdAreYouSureYouWantToDelete);
            var sub2 = _loc.GetCaption(MenuStrings.GroupCodeAreYouSureYouWantToDelete);
            var sub3 = _loc.GetCaption(MenuStrings.RoleNameAreYouSureYouWantToDelete);
            var sub4 = _loc.GetCaption(MenuStrings.ItemsAreYouSureYouWantToDelete);

            // Only the user grid allows multi-select. In the group and role branches, only the
            // focused row is deleted.
            var idxs = gv.GetSelectedRows();

            // Example: the user grid has three rows selected, one of them the logged-in user. That
            // row is unselected and skipped, so ids holds two entries and the confirmation shows
            // 2.
            List<string> ids = new List<string>();

            // Unselecting the own row here also keeps it out of DeleteSelectedRows at the end.
            foreach (int idx in idxs)
            {
                var userId = gv.GetRowCellValue(idx, "Id");
                if (userId == null) continue;

                if (userId.ToString() == AccessConfigService.AccessConfiguration.User)
                {
                    gv.UnselectRow(idx);
                    continue;
                }

                ids.Add(userId.ToString());
            }
            
            // User deletion re-fetches users and details by the collected Ids. If either fetch
            // comes back empty, it stops before any prompt.
            if (_ft == Filters.User)
            {
                var us = NetObjGetter.GetSzInfosAsUserAuth<SzUser>(Tables.User, ids, "");
                var uds = NetObjGetter.GetSzInfosAsUserAuth<SzUserDtl>(Tables.UserDetail, ids, "");
                if (us == null || us.Count == 0) return false;
                if (uds == null || uds.Count == 0) return false;


                // The count shown is the number of users the server returned, which may differ
                // from the number of rows selected.
                var diag = XtraMessageBox.Show(us.Count + " " + _loc.GetCaption(MenuStrings.IdAreYouSureYouWantToDelete) +  " " + sub4,
                                                  del,
                                                  MessageBoxButtons.OKCancel,
                                                  MessageBoxIcon.Question);

                if (diag != DialogResult.OK)
                    return false;

                // All selected users and their details are deleted in one server call.
                operated = NetObj.OperateUsers(us, uds, Execution.Deletion);
            }
            else
            {
                // Groups and roles are re-fetched by the focused Id. The prompt names the group
                // Code or the role Value.
                if (_ft == Filters.UserGroup)
                {
                    var ug = (SzUserGroup)NetObjGetter.GetSzInfoAsUserAuth<SzUserGroup>(Tables.UserGroup, id.ToString(), "");

                    if (ug == null)
                        return false;

                    var diag = XtraMessageBox.Show(ug.Code + " " + _loc.GetCaption(MenuStrings.GroupCodeAreYouSureYouWantToDelete) + " " + sub4,
                   del,
                   MessageBoxButtons.OKCancel,
                   MessageBoxIcon.Question);

                    if (diag != DialogResult.OK)
                        return false;

                    operated = NetObj.OperateUserGroup(ug, Execution.Deletion);

                }
                else if (_ft == Filters.Role)
                {
                    var r = (SzRole)NetObjGetter.GetSzInfoAsUserAuth<SzRole>(Tables.Role, id.ToString(), "");

                    if (r == null)
                        return false;

                    var diag = XtraMessageBox.Show(r.Value + " " + _loc.GetCaption(MenuStrings.RoleNameAreYouSureYouWantToDelete) + " " + sub4,
                        del,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question);

                    if (diag != DialogResult.OK)
                        return false;

                    operated = NetObj.OperateRole(r, Execution.Deletion);
                }
            }

            // A false result from the server shows the nothing-deleted message and leaves the grid
            // unchanged.
            if (!operated)
            {
                XtraMessageBox.Show(ned, map, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            XtraMessageBox.Show(did, map, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // Removes the selected rows through the view, which also removes them from the bound
            // list (_us, _ugs or _rs).
            gv.DeleteSelectedRows();

            return true;
        }

        #endregion Delete

        #region Tab

        /// <summary>
        /// Keeps _ft, the editors and the buttons in step with the selected tab. Both user tabs
        /// reload the registration editors. Without a preceding double-click, u and ud stay null,
        /// so the editors show a blank form for admins, or the logged-in user for non-admins.
        /// </summary>
        private void Tab_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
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
                // If the sub-panels were never built, _ft and the buttons are left unchanged.
                if (_pu == null)
                    return;

                if (_pa == null)
                    return;

                _ft = Filters.User;

                SzUser u = null;
                SzUserDtl ud = null;

                // Looks up the double-clicked row by Id in both lists. gvUser_MouseDown sets
                // _dblClk and _rowIdx before switching tabs.
                if (_dblClk)
                {
                    var id = gvUser.GetRowCellValue(_rowIdx, "Id");

                    if (id != null)
                    {
                        u = _us.Find(fu => fu.Id == id.ToString());
                        ud = _uds.Find(fud => fud.Id == id.ToString());
                    }

                    _dblClk = false;
                }

                // Non-admins always get their own record through SetMySelf, using the configured
                // login Id.
                if (_isAdmin)
                    _pu.Set(_us, _ugs, u);
                else
                    _pu.SetMySelf(u, AccessConfigService.AccessConfiguration.User);

                _pa.Set(ud);
            }

            // Reset after any use above, so a later Escape on the new tab targets row handle 0.
            _rowIdx = 0;

            SetButton();
        }

        #endregion Tab

        #region Mouse

        /// <summary>
        /// Loads the role only when the click lands on a data row. The handle is kept for Escape.
        /// </summary>
        private void gvRole_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hit = gvRole.CalcHitInfo(e.X, e.Y);

            if (!hit.InRow)
                return;

            SetRole(hit.RowHandle);

            _rowIdx = hit.RowHandle;
        }
        /// <summary>
        /// Also fires when the grid first binds or rows are deleted. The new focused handle is
        /// passed to SetRole, which clears the editor if that handle has no Id.
        /// </summary>
        private void gvRole_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SetRole(e.FocusedRowHandle);

            _rowIdx = e.FocusedRowHandle;
        }

        private void gvUserGroup_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo hit = gvUserGroup.CalcHitInfo(e.X, e.Y);

            if (!hit.InRow)
                return;

            SetUserGroup(hit.RowHandle);

            _rowIdx = hit.RowHandle;
        }

        private void gvUserGroup_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SetUserGroup(e.FocusedRowHandle);

            _rowIdx = e.FocusedRowHandle;
        }

        /// <summary>
        /// In the user grid, focus changes only record the row. Nothing is loaded until a
        /// double-click.
        /// </summary>
        private void gvUser_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            _rowIdx = e.FocusedRowHandle;
        }

        /// <summary>
        /// A double-click on a user row (Clicks greater than 1) opens it in the registration tab.
        /// </summary>
        private void gvUser_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks > 1)
            {
                GridHitInfo hit = gvUser.CalcHitInfo(e.X, e.Y);

                if (!hit.InRow)
                    return;

                var id = gvUser.GetRowCellValue(hit.RowHandle, "Id");

                if (id == null)
                    return;

                // The flag and the row handle must be set before the tab switch below, because the
                // page-changed handler reads them during that switch.
                _dblClk = true;

                _rowIdx = hit.RowHandle;

                // Setting SelectedTabPage raises Tab_SelectedPageChanged, which consumes _dblClk
                // and resets _rowIdx to 0.
                Tab.SelectedTabPage = UserRegTabpage;
            }
        }

        /// <summary>
        /// Paints only the Id cell of each user whose Role is "Admin", in beige with black text.
        /// </summary>
        private void gvUser_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName != "Id")
                return;

            var id = gvUser.GetRowCellValue(e.RowHandle, "Id");

            if (id == null)
                return;

            SzUser u = _us.Find(fu => (fu.Id == id.ToString()));

            if (u.Role == "Admin")
            {
                e.Appearance.ForeColor = Color.Black;
                e.Appearance.BackColor = Color.Beige;
                e.Appearance.BackColor2 = Color.Beige;
            }
        }
        #endregion Mouse

        #region Model

        /// <summary>
        /// Reloads the remembered row into the role or group editor, replacing unsaved input with
        /// server data. It does nothing on the user tabs.
        /// </summary>
        private void EscapeClick(object sender, EventArgs e)
        {
            if (Tab.SelectedTabPageIndex == 0)
                SetRole(_rowIdx);
            else if (Tab.SelectedTabPageIndex == 1)
                SetUserGroup(_rowIdx);
        }

        /// <summary>
        /// Reloads and rebinds all lists from the server.
        /// </summary>
        private void SearchMouseClick(object sender, EventArgs e)
        {
            SetUserAuthData();
        }

        /// <summary>
        /// Clears the editor of the current tab for a new entry. On the search tab it first
        /// switches to registration. The page-changed handler then already loads blank editors, and
        /// the two Set calls below repeat that.
        /// </summary>
        private void NewMouseClick(object sender, EventArgs e)
        {
            if (Tab.SelectedTabPageIndex == 0)
            {
                if (_ppm == null)
                    return;

                _ppm.Set(_rs, null);
            }
            else if (Tab.SelectedTabPageIndex == 1)
            {
                if (_pug == null)
                    return;

                _pug.Set(_ugs, null, null);
            }
            else if (Tab.SelectedTabPageIndex == 2)
            {
                if (_pu == null || _pa == null)
                    return;

                Tab.SelectedTabPage = UserRegTabpage;
                _pu.Set(_us, _ugs, null);
                _pa.Set(null);
            }
        }

        /// <summary>
        /// Each editor copies its fields into its object through SetObjBeforeSave. A false result
        /// stops the save.
        /// </summary>
        private void SaveMouseClick(object sender, EventArgs e)
        {
            if (Tab.SelectedTabPageIndex == 0)
            {
                if (!_ppm.SetObjBeforeSave())
                    return;
            }
            else if (Tab.SelectedTabPageIndex == 1)
            {
                if (!_pug.SetObjBeforeSave())
                    return;
            }
            else if (Tab.SelectedTabPageIndex == 3)
            {
                if (!_pu.SetObjBeforeSave())
                    return;

                if (!_pa.SetObjBeforeSave())
                    return;

                // Changing another user's record needs the server's permission, checked by
                // CanChangeUserInfo.
                if (!CanChangeUserInfo(_pu.User.Id))
                    return;

                
                // Gives the detail record the user's Id, which Save uses to find the detail entry
                // in _uds.
                _pa.UserDtl.Id = _pu.User.Id;
            }
            
            // The result is ignored, because Save reports each outcome itself in a message box.
            Save();
        }

        /// <summary>
        /// Asks the auth server whether the logged-in user may update the record with userId.
        /// Editing one's own Id is allowed without asking.
        /// </summary>
        private bool CanChangeUserInfo(string userId)
        {
            // Compares against the configured login Id with ordinal string equality.
            if (AccessConfigService.AccessConfiguration.User == userId)
                return true;

            NetMessage msg = new NetMessage();
            msg.User = AccessConfigService.AccessConfiguration.User;
            NetQuery q = new NetQuery(Operations.Update);
            
            SzLogin login = new SzLogin();
            login.Id = userId;
            login.CheckUser = true;
            q.Login = login;
            
            msg.Queries.Add(q);

            // A null reply refuses the change without a message.
            var result = PersistentNetwork.SendToAuth(msg);
            if (result == null)
                return false;

            else
            {
                // Only an AccessDenied handshake refuses with a message. Any other handshake value
                // permits the change.
                if (result.Handshake == (int)ErrorCode.AccessDenied)
                {
                    XtraMessageBox.Show(_loc.GetCaption(MenuStrings.YouDidNotHavePrivilegesToUpdateOtherUserPasswords));
                    return false;
                }
            }

            return true;
        }

        private void DelMouseClick(object sender, EventArgs e)
        {
            Del();
        }

        #endregion Model

        #region uploadExcel
        /// <summary>
        /// Asks for an Excel file and returns the chosen path.
        /// </summary>
        private string GetExcelPath()
        {
            string retVal = string.Empty;

            OpenFileDialog op = new OpenFileDialog
            {
                Filter = "Excel통합문서|*.xls;*.xlsx|Excel(*.xls)|*.xls|Excel(*.xlsx)|*.xlsx",
                Title = "ExcelTable Import"
            };

            // The dialog result is not checked. If the dialog is cancelled, FileName stays empty,
            // which the caller treats as nothing to import.
            op.ShowDialog();

            retVal = op.FileName;
            return retVal;
        }
        /// <summary>
        /// Handles clicks on the tab header's custom buttons by their string Tag. Buttons with no
        /// tag or a tag other than "uploadExcel" do nothing.
        /// </summary>
        private void Tab_CustomHeaderButtonClick(object sender, CustomHeaderButtonEventArgs e)
        {
            if (e.Button.Tag == null)
                return;

            string tag = e.Button.Tag as string;
            if (string.IsNullOrEmpty(tag))
                return;


            bool ret = false;
            switch (tag)
            {
                case "uploadExcel":
                    List<SzUser> AddedUsers = new List<SzUser>();
                    List<SzUserDtl> AddedUserDtls = new List<SzUserDtl>();

                    string excelPath = GetExcelPath();
                    if (string.IsNullOrEmpty(excelPath))
                        return;

                    // The uploader fills the two lists in place from the chosen file, and they are
                    // then created on the server in one call.
                    ExcelUploader.UploadExcelAboutUser(excelPath, AddedUsers, AddedUserDtls);
                    ret = NetObj.OperateUsers(AddedUsers, AddedUserDtls, Execution.Creation);

                    // On success, the message reports AddedUsers.Count, as filled by the uploader.
                    // On failure, nothing is shown, and neither the local lists nor the grid are
                    // changed.
                    if (ret)
                    {
                        var msg = _loc.GetCaption(MenuStrings.WeHaveRegisteredRunToXUserAccounts);
                        var map = _loc.GetCaption(MenuStrings.Message);
                        string strMsg = string.Format(msg, AddedUsers.Count);

                        XtraMessageBox.Show(strMsg, map, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    break;
            }
        }
        #endregion uploadExcel

    }
}

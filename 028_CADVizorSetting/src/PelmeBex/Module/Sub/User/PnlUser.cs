/*
 * Shows one user account in an editor panel, for a new account, one picked from a list, or the
 * signed-in user's own record. Set or SetMySelf fills the editors from an SzUser and the lists
 * they use. SetObjBeforeSave then checks the input and writes the editor values back into that
 * same SzUser object. The password is stored encrypted only after the change dialog has returned
 * OK, and the host's save callback runs when Return is pressed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CircuitDesignPackage;
using CircuitDesignPresentor.Network;
using NetDataAccess;
using NetDataPkg;
using LicensePackage;
using System.ComponentModel;

namespace PelmeBex.Module.Sub.User {
    [Localizable(true)]
    public partial class PnlUser : XtraUserControl {
        public delegate void SaveEvt(object sender, EventArgs e);
        /// <summary>
        /// Callback from the host, raised on Return; it may be null.
        /// </summary>
        SaveEvt SaveEvent;
        /// <summary>
        /// Set when the password dialog returns OK and cleared by Set, so an unchanged stored
        /// password is never encrypted again.
        /// </summary>
        bool ChangePw = false;
        /// <summary>
        /// _oldU is a copy taken when an existing user is loaded, and _u is the caller's own
        /// object, which SetSzUser changes in place.
        /// </summary>
        SzUser _oldU, _u;
        /// <summary>
        /// Existing users, used to reject a duplicate Id, and user groups, used to fill the combo.
        /// </summary>
        List<SzUser> _eus;
        List<SzUserGroup> _eugs;
		Localization.MenuLocalizer _loc;

		/// <summary>
		/// IsAdmin decides at construction whether the editors can be used at all.
		/// </summary>
		public PnlUser(SaveEvt se, bool IsAdmin) {
            InitializeComponent();
            SaveEvent = se;
            _loc = Localization.LocalizerUtil.GetMenuLocalizer();
            EnabledUI(IsAdmin);
        }

        public bool New { get; set; }

        public SzUser User { get { return _u; } }

        protected override bool ProcessCmdKey(ref Message nm, Keys keyData) {
            // Return is handed on to the base class after the callback, so the key is not
            // swallowed.
            if (keyData == Keys.Return) {
                if (SaveEvent != null)
                    SaveEvent.Invoke(null, null);
            }
            return base.ProcessCmdKey(ref nm, keyData);
        }

        /// <summary>
        /// 사용자 입력값 세팅
        /// </summary>
        /// <param name="u"></param>
        public void Set(List<SzUser> eus, List<SzUserGroup> eugs, SzUser u = null) {
            ChangePw = false;
            if (u != null) {
                New = false;
                _oldU = u.Copy();
                // The caller's object is kept as it is, so a successful save edits that instance
                // directly.
                _u = u;
            }
            else {
                New = true;
                _u = new SzUser();
            }

            errProvider.ClearErrors();
            _eus = eus;
            _eugs = eugs;
            // Must come after _u is assigned; SetCombo below also needs _eugs.
            SetUserInfo();  // cascade 관계에 따라 Set 메서드들이 돌아감
            SetCombo();
        }

        /// <summary>
        /// [내정보] 관리 메뉴 사용자 입력값 세팅
        /// </summary>
        /// <param name="u"></param>
        /// <param name="luId"></param>
        public void SetMySelf(SzUser u, string luId) {
            _u = u;
            // Phone, email and password stay disabled unless the shown user is the signed-in one
            // (Id equal to luId); a null user leaves them disabled.
            bePw.Enabled = false;
            tePhone.Enabled = false;
            teEmail.Enabled = false;
            if (_u != null) {
                if (_u.Id == luId) {
                    bePw.Enabled = true;
                    tePhone.Enabled = true;
                    teEmail.Enabled = true;
                }
            }
            SetUserInfoMySelf();
        }

        private void EnabledUI(bool IsAdmin) {
            teId.Enabled = IsAdmin;
            teName.Enabled = IsAdmin;
            bePw.Enabled = IsAdmin;
            tePhone.Enabled = IsAdmin;
            teEmail.Enabled = IsAdmin;
            // The domain always comes from configuration or the user record and is never typed in.
            teDomain.Enabled = false;
            cbUserGroup.Enabled = IsAdmin;
            ceAdmin.Enabled = IsAdmin;
        }

        public bool SetObjBeforeSave() {
            try {
                if (!EditUser())
                    return false;
            }
            catch (Exception e) {
                string capAlert = _loc.GetCaption(LocalizationPackage.MenuStrings.alert);
                XtraMessageBox.Show(e.Message, capAlert,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Any exception from validation or writing back shows as a message box and counts
                // as a failed save.
                return false;
            }
            return true;
        }

        private void SetCombo() {
            cbUserGroup.Properties.Items.Clear();
            var items = cbUserGroup.Properties.Items;
            items.BeginUpdate();

            // The blank first entry lets the user clear the group.
            items.Add(string.Empty);
            if (!string.IsNullOrEmpty(_u.UserGroupCd)) {
                items.Add(_u.UserGroupCd);
            }

            // The current code is listed second and skipped here to avoid a repeat. For example,
            // with the user in B and groups A, B and C, the list is "", B, A, C.
            foreach (var eug in _eugs) {
                if (_u.UserGroupCd == eug.Code) {
                    continue;
                }
                items.Add(eug.Code);
            }

            items.EndUpdate();
            cbUserGroup.Text = _u.UserGroupCd;
        }

        /// <summary>
        /// 사용자 정보를 화면에 표시.
        /// </summary>
        private void SetUserInfo() {
            teDomain.Enabled = false;
            teDomain.Text = AccessConfigService.AccessConfiguration.Domain;
            // An empty Id means a new record. The Id box is enabled and the fields are cleared; an
            // existing user's Id stays locked.
            if (string.IsNullOrEmpty(_u.Id)) {
                teId.Enabled = true;
                teId.Text = string.Empty;
                bePw.Text = string.Empty;
                teName.Text = string.Empty;
                tePhone.Text = string.Empty;
                teEmail.Text = string.Empty;
                cbUserGroup.Text = string.Empty;
                ceAdmin.Checked = false;
                teId.Focus();
                SetNullValuePrompt(true);
            }
            else {
                teId.Enabled = false;
                teId.Text = _u.Id;
                bePw.Text = _u.Password;
                teName.Text = _u.Name;
                tePhone.Text = _u.Phone;
                teEmail.Text = _u.Email;
                cbUserGroup.Text = _u.UserGroupCd;
                // Both Admin and SuperAdmin tick the box, and saving with it ticked keeps a
                // SuperAdmin as it is.
                if (!string.IsNullOrEmpty(_u.Role) && (_u.Role == "Admin" || _u.Role == "SuperAdmin"))
                    ceAdmin.Checked = true;
                else
                    ceAdmin.Checked = false;
                teName.Focus();
                SetNullValuePrompt(false);
            }
        }

        /// <summary>
        /// [내정보] 관리 메뉴에서 사용자 등록
        /// </summary>
        private void SetUserInfoMySelf() {
            teId.Enabled = false;
            // The admin box follows the user's role, as in SetUserInfo, so a save keeps it.
            ceAdmin.Checked = _u != null && (_u.Role == "Admin" || _u.Role == "SuperAdmin");
            if (_u == null) {
                teDomain.Text = string.Empty;
                teId.Text = string.Empty;
                bePw.Text = string.Empty;
                teName.Text = string.Empty;
                tePhone.Text = string.Empty;
                teEmail.Text = string.Empty;
                cbUserGroup.Text = string.Empty;
            }
            else {
                // Unlike SetUserInfo, the domain shown here is the user's own, not the configured
                // one.
                teDomain.Text = _u.Domain;
                teId.Text = _u.Id;
                bePw.Text = _u.Password;
                teName.Text = _u.Name;
                tePhone.Text = _u.Phone;
                teEmail.Text = _u.Email;
                cbUserGroup.Text = _u.UserGroupCd;
            }
        }

        private void SetNullValuePrompt(bool Show) {
            // The prompts only appear for new records, where the fields start empty.
            teId.Properties.NullValuePromptShowForEmptyValue = Show;
            bePw.Properties.NullValuePromptShowForEmptyValue = Show;
            teName.Properties.NullValuePromptShowForEmptyValue = Show;
            tePhone.Properties.NullValuePromptShowForEmptyValue = Show;
            teEmail.Properties.NullValuePromptShowForEmptyValue = Show;
        }
        
        /// <summary>
        /// 사용자 정보 수정. 입력 값이 유효한지 검증.
        /// </summary>
        /// <returns></returns>
        private bool EditUser() {
            if (_u == null) {
                return false;
            }
			else if (!ProperInput()) {
                return false;
            }

            SetSzUser();
            return true;
        }

		/// <summary>
		/// 입력값 검증
		/// </summary>
		/// <returns></returns>
		private bool ProperInput() {
            // Errors are keyed "Id", "PassWord" and "Name". Only the first one found, in that
            // order, is marked on its editor.
            Dictionary<string, string> capErr =
                BoolQueries.CheckInputToRegister(teId.Text, bePw.Text, teName.Text);
            errProvider.ClearErrors();

            // An Id error is ignored when editing, because the Id box is then locked.
            if (capErr.ContainsKey("Id") && New) {
                errProvider.SetError(teId, capErr["Id"]);
                return false;
            }
            else if (capErr.ContainsKey("PassWord")) {
                errProvider.SetError(bePw, capErr["PassWord"]);
                return false;
            }
            else if (capErr.ContainsKey("Name")) {
                errProvider.SetError(teName, capErr["Name"]);
                return false;
            }
            else {
                string capErr2 = string.Empty;
                if (New) {
                    string cid = teId.Text;
                    // The duplicate check compares Ids with ==, so it is exact and case-sensitive,
                    // and it runs only for new users.
                    if (_eus.Exists(eu => eu.Id == cid)) {
                        capErr2 = _loc.GetCaption(LocalizationPackage.MenuStrings.existId);
                        errProvider.SetError(teId, capErr2);
                        return false;
                    }
                }
            }

            //정상
            return true;
        }

        /// <summary>
        /// 사용자 정보 변경
        /// </summary>
        private void SetSzUser() {
            if (New) {
                // The local time is recorded once as text, for example in the form yyyy-MM-dd
                // HH:mm:ss.
                _u.RegisteredDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // Without a dialog change, bePw holds the stored value, and _u.Password is left as it
            // is.
            if (ChangePw) {
                _u.Password = NetObjUtil.EncryptPassword(bePw.Text);
            }
            _u.Id = teId.Text;
            _u.Name = teName.Text;
            _u.Phone = tePhone.Text;
            _u.Email = teEmail.Text;
            _u.Domain = teDomain.Text;
            _u.UserGroupCd = cbUserGroup.Text;
            // Unchecked clears any role, so "SuperAdmin" becomes "". Checked turns "" or any other
            // role into "Admin".
            _u.Role = ceAdmin.Checked ? (_u.Role == "SuperAdmin" ? _u.Role : "Admin") : string.Empty;
        }

        private bool HasUpdatedValue() {
            if (New)
                return true;
            // Only meaningful after SetSzUser has updated _u; _oldU exists only for users loaded
            // through Set.
            if (_oldU.Equals(_u))
                return false;

            return true;
        }

        private Point GetLocation() {
            Point pt = new Point();
            Control parent = bePw;
            // Adds up each Left and Top from bePw to the top-level control, then converts from
            // that control's client coordinates to the screen. For example, (10,48) inside a panel
            // at (5,5) gives (15,53) before the conversion.
            while (parent.Parent != null) {
                pt.Offset(parent.Left, parent.Top);
                parent = parent.Parent;
            }
            pt = parent.PointToScreen(pt);
            return pt;
        }

        private void bePw_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            CADVizorSetting.Module.Edit.FrmPwChange fpw = new CADVizorSetting.Module.Edit.FrmPwChange(_u);
            fpw.Location = GetLocation();
            if (fpw.ShowDialog() == DialogResult.OK) {
                ChangePw = true;
                // The box now holds the new plain text, which is encrypted only later in
                // SetSzUser; Cancel leaves both the flag and the text unchanged.
                bePw.Text = fpw.NewPassword;
            }
        }
    }
}

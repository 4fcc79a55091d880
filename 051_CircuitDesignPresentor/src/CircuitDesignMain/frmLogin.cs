/*
 * Runs the login dialog. It fills the user and password boxes from saved settings. On OK it logs
 * in over the network, checks the host's IP addresses for users who are not SuperAdmin, offers a
 * password change once the password is three months old, creates the user's detail document if it
 * is missing, and then saves or clears the remembered login. A failing step sets DialogResult to
 * None so the form stays open, because btnOk would otherwise close it with OK. A separate server
 * settings dialog edits the addresses, ports and reconnect timeout, writes them to the ini file,
 * and reconnects when any address or port text changed.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LiteNetLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using CircuitDesignPresentor.Network;

namespace CircuitDesignMain
{
    public class frmLogin : DevExpress.XtraEditors.XtraForm
    {
        public frmLogin()
        {
            InitializeComponent();

            this.teUser.KeyDown += new KeyEventHandler(teUser_KeyDown);
            this.tePW.KeyDown += new KeyEventHandler(tePW_KeyDown);


            // While this is true, btnOk_Click returns at once, so the button's OK result closes
            // the form without any of the login checks.
            this.ProcessItOuter = false;

            // 저장된 로그인 정보를 로그인 화면에 적어준다.
            this.teUser.Text = CircuitDesignPresentor.Properties.Settings.Default.UserId;
            // A stored value that is not Base64, or that cannot be decrypted under the current
            // Windows user, is shown unchanged because UnprotectPassword falls back to it.
            this.tePW.Text = UnprotectPassword(CircuitDesignPresentor.Properties.Settings.Default.PassWd);

            this.btnOk.Select();
        }

        /// <summary>
        /// Encrypts the password with DPAPI bound to the current Windows user and returns Base64
        /// text for the settings file. Null or empty input is returned as is, so a cleared password
        /// stays empty.
        /// </summary>
        private static string ProtectPassword(string password)
        {
            if (string.IsNullOrEmpty(password))
                return password;

            byte[] data = Encoding.UTF8.GetBytes(password);
            return Convert.ToBase64String(ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Reverses ProtectPassword. Null or empty input comes back unchanged. Bad Base64
        /// (FormatException) or data that this user cannot decrypt (CryptographicException) returns
        /// the stored text itself, so the login box is filled in every case.
        /// </summary>
        private static string UnprotectPassword(string stored)
        {
            if (string.IsNullOrEmpty(stored))
                return stored;

            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                return stored;
            }
            catch (CryptographicException)
            {
                return stored;
            }
        }

        public bool ProcessItOuter { get; set; }

        private void teUser_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter를 누르면 버튼의 클릭 처리
            if (e.KeyCode == Keys.Enter)
            {
                // From the user box, Enter logs in only once a password has been typed; otherwise
                // the key does nothing.
                if (!string.IsNullOrEmpty(tePW.Text))
                {
                    this.btnOk.PerformClick();
                }
            }
        }

        private void tePW_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter를 누르면 버튼의 클릭 처리
            if (e.KeyCode == Keys.Enter)
            {
                // From the password box, Enter always clicks OK, even when the user box is empty.
                this.btnOk.PerformClick();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (ProcessItOuter)
                return;

            var menuCaption = Localization.LocalizerUtil.GetMenuLocalizer();
            var handshake = CircuitDesignPresentor.Network.NetObjUtil.UserLogin(this.teUser.Text, this.tePW.Text, true);
            // Any handshake other than Accept keeps the dialog open, because setting DialogResult
            // to None overrides the OK that btnOk would give the form.
            if (handshake != NetDataAccess.Handshakes.Accept)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // The typed password is kept in the shared access configuration. The user document is
            // then looked up by AccessConfiguration.User, not by the text in the box.
            AccessConfigService.AccessConfiguration.PW = this.tePW.Text;
            //User를 찾아 대입
            var user = CircuitDesignPresentor.Network.NetObjGetter.FindDocument<NetDataAccess.SzUser>("auth", NetDataPkg.CollectionNames.User, AccessConfigService.AccessConfiguration.User);
            //IP 제한을 체크
            if (user.Role != "SuperAdmin")
            {
                // Every address of the local host is checked. Both the range check and the
                // blacklist check must return true; if either returns false, the login warning is
                // shown and the form stays open.
                IPAddress[] iPv4Addresses = Dns.GetHostAddresses(Dns.GetHostName());
                if (iPv4Addresses != null)
                {
                    bool ipArrange = CircuitDesignPresentor.Network.CheckIPAccessRestrictions.IpArrangeCheck(iPv4Addresses);
                    bool ipBlackList = CircuitDesignPresentor.Network.CheckIPAccessRestrictions.BlackListCheck(iPv4Addresses);

                    if (!ipArrange || !ipBlackList)
                    {
                        this.DialogResult = DialogResult.None;
                        XtraMessageBox.Show(menuCaption.GetCaption(LocalizationPackage.MenuStrings.Viewer_LoginException), menuCaption.GetCaption(LocalizationPackage.MenuStrings.Viewer_Warning));
                        return;
                    }
                }
            }

            //암호 변경 .
            bool ischanage = ThreeMonthsLaterChangePassword();

            // If the user agrees to a change, the change dialog runs, a warning is shown and the
            // form is closed.
            if (ischanage)
            {
                ChagePassword();
                this.DialogResult = DialogResult.None;
                XtraMessageBox.Show(menuCaption.GetCaption(LocalizationPackage.MenuStrings.Viewer_PasswordIsAlreadyChanged), menuCaption.GetCaption(LocalizationPackage.MenuStrings.Viewer_Warning));
                this.Close();
            }

            //유저에 대한 데이터를 생성한다.
            CreateSzUserDtl();

            //로그인 성공시, 로그인 정보 저장 여부
            if (checkEditRememberLoginInfo.Checked)
            {
                // The user id goes into settings as plain text and the password only as
                // DPAPI-protected Base64. With the box unchecked, a successful login clears both.
                CircuitDesignPresentor.Properties.Settings.Default.UserId = this.teUser.Text;
                CircuitDesignPresentor.Properties.Settings.Default.PassWd = ProtectPassword(this.tePW.Text);
                CircuitDesignPresentor.Properties.Settings.Default.Save();
            }
            else
            {
                CircuitDesignPresentor.Properties.Settings.Default.UserId = string.Empty;
                CircuitDesignPresentor.Properties.Settings.Default.PassWd = string.Empty;
                CircuitDesignPresentor.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Looks up the user's detail document in the auth store. If none is found, it builds one
        /// whose Id is the user name, adds it to a NetMessage for that user and sends the message
        /// through MessageSender.
        /// </summary>
        private void CreateSzUserDtl()
        {
            //사용자 명세 존재 하지 않을시, 명세 생성
            string user = AccessConfigService.AccessConfiguration.User;

            bool hasValue = false;
            var search_userDtl = CircuitDesignPresentor.Network.NetObjGetter.FindDocument<NetDataPkg.SzUserDtl>("auth", NetDataPkg.CollectionNames.UserDtl, user, out hasValue);
            // A document that is found ends the method, so an existing detail record is never
            // replaced.
            if (hasValue)
                return;

            if (search_userDtl == null)
            {
                var netMsg = new NetDataAccess.NetMessage(user);
                var userDtl = new NetDataPkg.SzUserDtl()
                {
                    Id = user,
                };

                CircuitDesignPresentor.Network.NetObjAdder.AddSaveDoc<NetDataPkg.SzUserDtl>(netMsg, "auth", NetDataPkg.CollectionNames.UserDtl, userDtl);

                CircuitDesignPresentor.Network.MessageSender ms = new CircuitDesignPresentor.Network.MessageSender(netMsg);
                var netAns = ms.Send(true);
            }
        }

        /// <summary>
        /// Returns true only when the user's stored registration date is three or more months old
        /// and the user picks Yes in the prompt. Every other case returns false.
        /// </summary>
        private bool ThreeMonthsLaterChangePassword()
        {
            var menuCatpion = Localization.LocalizerUtil.GetMenuLocalizer();

            //로그인한 아이디의 비밀번호 등록일 있는지 체크하고
            //등록일이 3개월이 경과하였는지 체크하여, 비밀번호 변경을 유도
            bool hasValue = false;

            //현재 비밀번호 암호화
            string crypPW = CircuitDesignPresentor.Network.NetObjUtil.EncryptPassword(this.tePW.Text);

            // The query matches both the login name and the encrypted password, so a record is
            // found only when the typed password matches the stored one. No match returns false.
            var query = MongoDB.Driver.Builders.Query.And(MongoDB.Driver.Builders.Query.EQ("_id", this.teUser.Text),
                                                          MongoDB.Driver.Builders.Query.EQ("Password", crypPW));
            var dbUser = CircuitDesignPresentor.Network.NetObjGetter.FindDocument<NetDataAccess.SzUser>("auth", NetDataPkg.CollectionNames.User, query, out hasValue);

            if (dbUser == null)
                return false;

            DateTime registeredDate;

            //등록일 파싱 실패 시 현재 시간으로 저장
            if (!DateTime.TryParse(dbUser.RegisteredDate, out registeredDate))
            {
                var netMsg = new NetDataAccess.NetMessage(this.teUser.Text);
                // A missing or unparsable RegisteredDate is set to the current local time, in a
                // format that DateTime.TryParse reads back on a later login. The user is not asked
                // to change the password on this login.
                dbUser.RegisteredDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                CircuitDesignPresentor.Network.NetObjAdder.AddSaveDoc<NetDataAccess.SzUser>(netMsg, "auth", NetDataPkg.CollectionNames.User, dbUser);
                return false;
            }

            // 수정할 필요가 있는지 체크한다.
            DateTime timeDuring = registeredDate.AddMonths(3);
            DateTime now = DateTime.Now;

            // AddMonths keeps the time of day and clamps the day to the month's length: a date on
            // the 31st whose third following month has 30 days becomes due on the 30th.
            if (now >= timeDuring)
            {
                if (DialogResult.Yes == XtraMessageBox.Show(menuCatpion.GetCaption(LocalizationPackage.MenuStrings.Viewer_3MonthsLaterChangePassword), menuCatpion.GetCaption(LocalizationPackage.MenuStrings.Viewer_Warning),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Opens the change-password dialog filled with the current user and password.
        /// AccessConfiguration.User is set before the dialog opens. On OK the new password replaces
        /// the shared PW, and replaces the box text only when the box was not empty.
        /// </summary>
        private void ChagePassword()
        {
            var form = new CircuitDesignPresentor.Gui.Login.frmChangePassword();
            if (!string.IsNullOrEmpty(this.teUser.Text))
            {
                form.teUser.Text = this.teUser.Text;
            }
            if (!string.IsNullOrEmpty(this.tePW.Text))
            {
                form.teExistPW.Text = this.tePW.Text;
            }

            AccessConfigService.AccessConfiguration.User = this.teUser.Text;

            if (form.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(this.tePW.Text))
                {
                    this.tePW.Text = form.teChangePW.Text;
                }

                AccessConfigService.AccessConfiguration.PW = form.teChangePW.Text;
            }
        }

        private void hleNewMember_MouseClick(object sender, MouseEventArgs e)
        {
            // Opens the registration form as a modal dialog; its result is not read.
            frmRegisterUser frm = new frmRegisterUser();
            frm.ShowDialog();
        }

        private void hleChangePassword_MouseClick(object sender, MouseEventArgs e)
        {
            ChagePassword();
        }

        private void btnServerSettings_Click(object sender, EventArgs e)
        {
            // Ini may be null. The dialog still opens and the in-memory addresses are still
            // updated on OK, but no ini value and no timeout is written.
            Lemonade.IniUtil ini = AccessConfigService.AccessConfiguration.Ini;

            //IP와 Port를 설정하는 Dialog창 만들기.
            frmServerSettings frm = new frmServerSettings();

            // The Auth entry has no field in the dialog. On OK it takes the data server's IP and
            // port, as MW does.
            var authAccess = AccessConfigService.AccessConfiguration.GetAccessInfo("Auth");
            var mwAccess = AccessConfigService.AccessConfiguration.GetAccessInfo("MW");
            var licenceAccess = AccessConfigService.AccessConfiguration.GetAccessInfo("CVL");
            var updateAccess = AccessConfigService.AccessConfiguration.GetAccessInfo("PS");

            frm.teDataIP.Text = mwAccess.IP;
            frm.teDataPort.Text = mwAccess.Port.ToString();

            frm.teLicenseIP.Text = licenceAccess.IP;
            frm.teLicensePort.Text = licenceAccess.Port.ToString();

            frm.teUpdateIP.Text = updateAccess.IP;
            frm.teUpdatePort.Text = updateAccess.Port.ToString();

            // Snapshot of the six address and port texts before the dialog opens; it is compared
            // with the values after OK to decide whether to reconnect.
            List<string> list = new List<string>()
            {
                frm.teDataIP.Text,
                frm.teDataPort.Text,
                frm.teLicenseIP.Text,
                frm.teLicensePort.Text,
                frm.teUpdateIP.Text,
                frm.teUpdatePort.Text,
            };

            if (ini != null)
            {
                string reconnectionTimeout = ini.GetIniValue("Settings", "ConnectionTimeout");

                int timeout = 3;
                // int.TryParse sets timeout to 0 when the text is missing or not a number, and the
                // check below turns that 0 back into 3. Any value other than 3 is read as
                // milliseconds: 5000 gives 5, 3 stays 3, and 500 gives 0 and so becomes 3.
                int.TryParse(reconnectionTimeout, out timeout);

                // 밀리세컨 단위로 저장된 값을 초 단위로 변경
                if (timeout != 3)
                {
                    timeout /= 1000;
                }

                if (timeout == 0)
                {
                    timeout = 3;
                }

                frm.teReconnectionTimeout.Text = timeout.ToString();
            }

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // A port that is empty or not a number leaves the ini file and the addresses as
                // they were, as Cancel does.
                int dataPort, licencePort, updatePort;
                if (!int.TryParse(frm.teDataPort.Text, out dataPort) || !int.TryParse(frm.teLicensePort.Text, out licencePort) || !int.TryParse(frm.teUpdatePort.Text, out updatePort))
                    return;

                // ini내용에 표시
                if (ini != null)
                {
                    // GCommDb
                    ini.SetIniValue("AServer", "IP", frm.teDataIP.Text);
                    ini.SetIniValue("AServer", "Port", frm.teDataPort.Text);

                    // 마스터 서버는 GCommDb와 동일하다
                    ini.SetIniValue("MServer", "IP", frm.teDataIP.Text);
                    ini.SetIniValue("MServer", "Port", frm.teDataPort.Text);

                    // License
                    ini.SetIniValue("License", "IP", frm.teLicenseIP.Text);
                    ini.SetIniValue("License", "Port", frm.teLicensePort.Text);

                    // PatchServer
                    ini.SetIniValue("PatchFile", "IP", frm.teUpdateIP.Text);
                    ini.SetIniValue("PatchFile", "Port", frm.teUpdatePort.Text);

                    // 재접속 시도 시간
                    int timeout = 3000;
                    // Reverses the conversion above. 5 becomes 5000; text that is empty or not a
                    // number parses to 0 and becomes 3000; an entry of exactly 3000 is stored
                    // unchanged.
                    int.TryParse(frm.teReconnectionTimeout.Text, out timeout);

                    // 초 단위로 입력된 값을 밀리세컨 단위로 바꿔줌
                    if (timeout != 3000)
                    {
                        timeout *= 1000;
                    }

                    if (timeout == 0)
                    {
                        timeout = 3000;
                    }

                    // The timeout is also set on NetConfigs right away, whether or not a reconnect
                    // follows.
                    NetConfigs.MaxDisconnectionTimeout = timeout;

                    ini.SetIniValue("Settings", "ConnectionTimeout", timeout.ToString());
                }

                // These access entries are updated even when ini is null. Auth and MW both point
                // at the data server.
                authAccess.IP = frm.teDataIP.Text;
                authAccess.Port = dataPort;

                mwAccess.IP = frm.teDataIP.Text;
                mwAccess.Port = dataPort;

                licenceAccess.IP = frm.teLicenseIP.Text;
                licenceAccess.Port = licencePort;

                updateAccess.IP = frm.teUpdateIP.Text;
                updateAccess.Port = updatePort;

                List<string> list2 = new List<string>()
                {
                    frm.teDataIP.Text,
                    frm.teDataPort.Text,
                    frm.teLicenseIP.Text,
                    frm.teLicensePort.Text,
                    frm.teUpdateIP.Text,
                    frm.teUpdatePort.Text,
                };

                int count = list.Count;
                bool isChanger = false;

                // The two lists are built in the same order, so their positions match, and the
                // first difference is enough. A change to the timeout alone does not trigger a
                // reconnect.
                for (int i = 0; i < count; i++)
                {
                    if (!list[i].Equals(list2[i]))
                    {
                        isChanger = true;
                        break;
                    }
                }

                if (isChanger)
                {
                    // All persistent connections are closed first, then Reconnect is called with
                    // an empty dictionary.
                    CircuitDesignPresentor.Network.PersistentNetwork.Disconnects();
                    CircuitDesignPresentor.Network.PersistentNetwork.Reconnect(new Dictionary<string, int>());
                }

            }
        }

        private void hyperLinkEdit1_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Makes a 10-character random string from a 62-character pool; only its length is
            // written to the debug output.
            string NewPassWord = GetRandom(10);

            System.Diagnostics.Debug.WriteLine("임시 비밀번호 생성 길이:" + NewPassWord.Length);
        }

        private string GetRandom(int length)
        {
            string _charPool = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz1234567890";
            return GetRandomString(length, _charPool);
        }

        /// <summary>
        /// Each character comes from four bytes of RNGCryptoServiceProvider, read as an unsigned
        /// int and reduced modulo the pool size. With the 62-character pool, a value of 125 picks
        /// index 1, 'B'. A length of zero or less returns an empty string.
        /// </summary>
        private string GetRandomString(int length, string charPool)
        {

            StringBuilder sb = new StringBuilder();

            using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];

                while (length > 0)
                {
                    rng.GetBytes(buffer);
                    uint value = BitConverter.ToUInt32(buffer, 0);
                    sb.Append(charPool[(int)(value % (uint)charPool.Length)]);
                    length--;
                }
            }


            return sb.ToString();
        }        

        private void pictureEdit_ViewPassword_MouseHover(object sender, EventArgs e)
        {
            // While the pointer is over the picture, the password shows as plain text. Leaving the
            // picture restores the masking set in InitializeComponent.
            this.tePW.Properties.UseSystemPasswordChar = false;
            this.tePW.Refresh();
        }

        private void pictureEdit_ViewPassword_MouseLeave(object sender, EventArgs e)
        {
            this.tePW.Properties.UseSystemPasswordChar = true;
            this.tePW.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOk.DialogResult is set to OK here, which is why the failing login steps reset
        /// DialogResult to None to keep the form open.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.teUser = new DevExpress.XtraEditors.TextEdit();
            this.tePW = new DevExpress.XtraEditors.TextEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.hleChangePassword = new DevExpress.XtraEditors.HyperLinkEdit();
            this.btnServerSettings = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditRememberLoginInfo = new DevExpress.XtraEditors.CheckEdit();
            this.pictureEdit_ViewPassword = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.teUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hleChangePassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRememberLoginInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_ViewPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.labelControl2.Name = "labelControl2";
            // 
            // teUser
            // 
            resources.ApplyResources(this.teUser, "teUser");
            this.teUser.Name = "teUser";
            this.teUser.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            // 
            // tePW
            // 
            resources.ApplyResources(this.tePW, "tePW");
            this.tePW.Name = "tePW";
            this.tePW.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.tePW.Properties.UseSystemPasswordChar = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // hleChangePassword
            // 
            resources.ApplyResources(this.hleChangePassword, "hleChangePassword");
            this.hleChangePassword.Name = "hleChangePassword";
            this.hleChangePassword.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hleChangePassword.Properties.Appearance.Options.UseBackColor = true;
            this.hleChangePassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.hleChangePassword.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.hleChangePassword.Properties.Caption = resources.GetString("hleChangePassword.Properties.Caption");
            this.hleChangePassword.MouseClick += new System.Windows.Forms.MouseEventHandler(this.hleChangePassword_MouseClick);
            // 
            // btnServerSettings
            // 
            resources.ApplyResources(this.btnServerSettings, "btnServerSettings");
            this.btnServerSettings.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnServerSettings.ImageOptions.Image")));
            this.btnServerSettings.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.btnServerSettings.Name = "btnServerSettings";
            this.btnServerSettings.Click += new System.EventHandler(this.btnServerSettings_Click);
            // 
            // checkEditRememberLoginInfo
            // 
            resources.ApplyResources(this.checkEditRememberLoginInfo, "checkEditRememberLoginInfo");
            this.checkEditRememberLoginInfo.Name = "checkEditRememberLoginInfo";
            this.checkEditRememberLoginInfo.Properties.Caption = resources.GetString("checkEditRememberLoginInfo.Properties.Caption");
            this.checkEditRememberLoginInfo.Properties.DisplayValueChecked = resources.GetString("checkEditRememberLoginInfo.Properties.DisplayValueChecked");
            this.checkEditRememberLoginInfo.Properties.DisplayValueGrayed = resources.GetString("checkEditRememberLoginInfo.Properties.DisplayValueGrayed");
            this.checkEditRememberLoginInfo.Properties.DisplayValueUnchecked = resources.GetString("checkEditRememberLoginInfo.Properties.DisplayValueUnchecked");
            this.checkEditRememberLoginInfo.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("checkEditRememberLoginInfo.Properties.GlyphVerticalAlignment")));
            // 
            // pictureEdit_ViewPassword
            // 
            resources.ApplyResources(this.pictureEdit_ViewPassword, "pictureEdit_ViewPassword");
            this.pictureEdit_ViewPassword.Name = "pictureEdit_ViewPassword";
            this.pictureEdit_ViewPassword.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit_ViewPassword.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit_ViewPassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit_ViewPassword.MouseLeave += new System.EventHandler(this.pictureEdit_ViewPassword_MouseLeave);
            this.pictureEdit_ViewPassword.MouseHover += new System.EventHandler(this.pictureEdit_ViewPassword_MouseHover);
            // 
            // frmLogin
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureEdit_ViewPassword);
            this.Controls.Add(this.checkEditRememberLoginInfo);
            this.Controls.Add(this.hleChangePassword);
            this.Controls.Add(this.btnServerSettings);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tePW);
            this.Controls.Add(this.teUser);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            ((System.ComponentModel.ISupportInitialize)(this.teUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tePW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hleChangePassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditRememberLoginInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit_ViewPassword.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private SimpleButton btnOk;
        public TextEdit teUser;
        public TextEdit tePW;
        public DevExpress.XtraEditors.SimpleButton btnServerSettings;
        private HyperLinkEdit hleChangePassword;
        private DevExpress.XtraEditors.CheckEdit checkEditRememberLoginInfo;
        private DevExpress.XtraEditors.PictureEdit pictureEdit_ViewPassword;
        private System.ComponentModel.IContainer components = null;
    }
}

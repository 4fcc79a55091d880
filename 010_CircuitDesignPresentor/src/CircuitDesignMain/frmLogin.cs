/*
 * Shows a login dialog and, when OK is clicked, signs in through NetObjUtil.Login. On success it
 * passes the password to AccessConfiguration, makes sure the user's detail record exists, and
 * saves or clears the remembered credentials in Settings. A remembered password is kept as base64
 * text encrypted with Windows DPAPI for the current user, and the constructor decrypts it back
 * into the password box. The server settings button fills a dialog from the configured access
 * entries and the INI timeout, writes accepted values back to both, and reconnects only when an
 * address or port text changed. Setting ProcessItOuter to true lets the caller take over the OK
 * path, so no login is attempted here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPresentor.Gui.Login;
using DialogUI;
using CircuitDesignPresentor.Network;
using LiteNetLib;
using Lemonade;
using CircuitDesignPresentor.Properties;
using NetDataPkg;
using NetDataAccess;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;
using DevExpress.XtraEditors;

namespace CircuitDesignMain
{
    /// <summary>
    /// 로그인 폼
    /// </summary>
    public class frmLogin : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        public DevExpress.XtraEditors.TextEdit teUser;
        public DevExpress.XtraEditors.TextEdit tePW;
        public DevExpress.XtraEditors.SimpleButton btnServerSettings;
        private DevExpress.XtraEditors.HyperLinkEdit hleChangePassword;
        private DevExpress.XtraEditors.CheckEdit checkEditRememberLoginInfo;
        private PictureEdit pictureEdit_ViewPassword;


        /// <summary>
        /// Backing field for ProcessItOuter; it starts false, so the OK button logs in unless the
        /// caller changes it.
        /// </summary>
        bool bep = false;

        /// <summary>
        /// required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 로그인 폼
        /// </summary>
        public frmLogin()
        {
            //디자이너지원 초기화
            InitializeComponent();
            // Enter in either box ends at the OK button; the user box adds the condition that a
            // password is already filled in.
            teUser.KeyDown += teUser_KeyDown;
            tePW.KeyDown += tePW_KeyDown;
            // The caller must set this to true after construction to skip the login in
            // btnOk_Click.
            ProcessItOuter = false;

            this.teUser.Text = Settings.Default.UserId;
            // The stored password is decrypted here; an empty setting stays empty, and text that
            // cannot be decoded or decrypted is shown as stored.
            this.tePW.Text = UnprotectPassword(Settings.Default.PassWd);

            // Gives OK the focus, so a remembered login can be submitted with Enter at once.
            this.btnOk.Select();
        }

        /// <summary>
        /// Encrypts with CurrentUser scope and no extra entropy, so only the same Windows user can
        /// decrypt it; base64 makes the bytes fit a string setting. Null or empty input comes back
        /// unchanged, so a cleared setting stays cleared.
        /// </summary>
        private static string ProtectPassword(string plain)
        {
            if (string.IsNullOrEmpty(plain)) return plain;
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(plain), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        private static string UnprotectPassword(string stored)
        {
            if (string.IsNullOrEmpty(stored)) return stored;
            try
            {
                // Must mirror ProtectPassword: base64 decode first, then Unprotect with the same
                // null entropy and the same scope, or decryption fails.
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                // Text that is not base64 is returned as is, so the form still opens instead of
                // throwing from the constructor.
                return stored;
            }
            catch (CryptographicException)
            {
                // Bytes that decode but cannot be decrypted, for example data protected under
                // another Windows user, are also returned unchanged.
                return stored;
            }
        }

        /// <summary>
        /// frm실행과 자동로그인 가능여부 조건에서 외부에서 처리한다
        /// 반드시 자동로그인과 싱크를 맞춰놔야한다!
        /// </summary>
        public bool ProcessItOuter
        {
            get { return bep; }
            set { bep = value; }
        }

        private void teUser_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the user box submits only when a password is present; with an empty
                // password box nothing happens.
                if (!String.IsNullOrEmpty(this.tePW.Text))
                {
                    this.btnOk.PerformClick();
                }
            }
        }

        private void tePW_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.btnOk.PerformClick();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // When the caller handles login, returning here keeps btnOk's DialogResult of OK, so
            // the dialog closes with OK without contacting the server.
            if (ProcessItOuter) return;

            Handshakes result = NetObjUtil.Login(this.teUser.Text, this.tePW.Text, saveUser: true); //1번 핸드쉐이크
            if (result != Handshakes.e_Proper)
            {
                // btnOk carries DialogResult.OK; resetting it to None keeps the dialog open after
                // a failed login so the user can retry.
                this.DialogResult = DialogResult.None;
                return;
            }

            // 비밀번호도 dll로 전달
            AccessConfigService.AccessConfiguration.PW = this.tePW.Text;
            //사용자 추가정보(ETC) 가져오기
            this.CreateSzUserDtl();
            //로그인 정보 기억(ID,PW)
            if (checkEditRememberLoginInfo.Checked)
            {
                Settings.Default.UserId = this.teUser.Text;
                // Saved in encrypted form; the constructor reverses it with UnprotectPassword the
                // next time the form opens.
                Settings.Default.PassWd = ProtectPassword(this.tePW.Text);
                Settings.Default.Save();
            }
            else
            {
                // An unchecked box wipes any ID and password remembered earlier, so the next login
                // form opens blank.
                Settings.Default.UserId = String.Empty;
                Settings.Default.PassWd = String.Empty;
                Settings.Default.Save();
            }



        }

        /// <summary>
        /// User 추가 정보
        /// </summary>
        private void CreateSzUserDtl()
        {
            //세션 로직
            var msg = new NetMessage();
            // Asks for the logged-in user's detail record, keyed by the user that
            // AccessConfiguration holds after Login.
            msg.User = AccessConfigService.AccessConfiguration.User;
            NetQuery query = new NetQuery(Operations.e_Query);
            query.RecordId = AccessConfigService.AccessConfiguration.User;
            query.TableType = (int)TableTypes.eUserDtl;
            msg.Queries.Add(query);
            var sender = new MessageSender(msg);
            var resMsg = sender.Send(useTempWait: true); //2번 핸드쉐이크
            // A failed or improper response ends here and no detail record is created.
            if (!NetObjBool.ProperMsg(resMsg)) return;
            if (resMsg.Queries.Count > 0)
            {
                // An empty UserDtls list means the user has no detail record yet, so a default one
                // is registered; an empty Queries list does nothing.
                if (resMsg.Queries[0].UserDtls.Count == 0)
                {//visible..등 기본생성
                    NetObjUtil.RegisterDtlAsNotExist(AccessConfigService.AccessConfiguration.User); //3번 핸드쉐이크
                }
            }
        }

        private void hleNewMember_MouseClick(object sender, MouseEventArgs e)
        {
            frmRegisterUser frm = new frmRegisterUser();
            frm.ShowDialog();
        }

        private void hleChangePassword_MouseClick(object sender, MouseEventArgs e)
        {
            frmChangePassword frm = new frmChangePassword();

            // Only non-empty values are copied into the change-password form, so its own defaults
            // stay otherwise.
            if(!string.IsNullOrEmpty(this.teUser.Text))
            {
                frm.teUser.Text = this.teUser.Text;
            }

            if(!string.IsNullOrEmpty(this.tePW.Text))
            {
                frm.teExistPW.Text = this.tePW.Text;
            }

            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The password box is updated only if the user had typed one, so an empty box
                // stays empty; AccessConfiguration.PW takes the new password in every OK case.
                if(!string.IsNullOrEmpty(this.tePW.Text))
                    this.tePW.Text = frm.teChangePW.Text;

                AccessConfiguration.PW = frm.teChangePW.Text;
            }
        }

        private void btnServerSettings_Click(object sender, EventArgs e)
        {
            var ini = AccessConfigService.AccessConfiguration.Ini;
             
            var frm = new frmServerSettings();

            // Four access entries are read, but the dialog has only three address pairs; Auth and
            // MW both take the data IP and port on save.
            var authAccessInfo = AccessConfigService.AccessConfiguration.GetAccessInfo("Auth");
            var designAccessInfo = AccessConfigService.AccessConfiguration.GetAccessInfo("MW");
            var licenseAccessInfo = AccessConfigService.AccessConfiguration.GetAccessInfo("CVL");
            var patchAccessInfo = AccessConfigService.AccessConfiguration.GetAccessInfo("PS");

            frm.teDataIP.Text = designAccessInfo.IP;
            frm.teDataPort.Text = designAccessInfo.Port.ToString();
            
            frm.teLicenseIP.Text = licenseAccessInfo.IP;
            frm.teLicensePort.Text = licenseAccessInfo.Port.ToString();
            
            frm.teUpdateIP.Text = patchAccessInfo.IP;
            frm.teUpdatePort.Text = patchAccessInfo.Port.ToString();

            // Snapshot of the six address and port texts before the dialog opens; it is compared
            // after OK to decide whether to reconnect.
            List<string> notChangedStrings = new List<string>() {   frm.teDataIP.Text,
                                                                    frm.teDataPort.Text,
                                                                    frm.teLicenseIP.Text,
                                                                    frm.teLicensePort.Text,
                                                                    frm.teUpdateIP.Text,
                                                                    frm.teUpdatePort.Text};

            // INI파일 Disconnection Timeout 불러옴
            if (ini != null)
            {
                // The INI stores the timeout in milliseconds, and the dialog shows it in seconds.
                string timeout = ini.GetIniValue("Settings", "ConnectionTimeout");

                int sTime = 3;
                // A failed TryParse writes 0 over the initial 3. Traces: "5000" gives 5; missing
                // or non-numeric gives 0, then 3; "3" stays 3, because only values other than 3
                // are divided.
                int.TryParse(timeout, out sTime);

                if (sTime != 3)
                    sTime = sTime / 1000;

                if (sTime == 0)
                    sTime = 3;

                frm.teReconnectionTimeout.Text = sTime.ToString();
            }

            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A port that is empty or not a number leaves the INI and the addresses as they
                // were, as Cancel does.
                int dataPort, licensePort, updatePort;
                // All three ports are checked before anything is written, so one bad port leaves
                // the INI and the access entries untouched.
                if (!int.TryParse(frm.teDataPort.Text, out dataPort) || !int.TryParse(frm.teLicensePort.Text, out licensePort) || !int.TryParse(frm.teUpdatePort.Text, out updatePort))
                    return;

                if (ini != null)
                {

                    // The AServer and MServer sections both receive the data server address and
                    // port.
                    ini.SetIniValue("AServer", "IP", frm.teDataIP.Text);
                    ini.SetIniValue("AServer", "Port", frm.teDataPort.Text);

                    ini.SetIniValue("MServer", "IP", frm.teDataIP.Text);
                    ini.SetIniValue("MServer", "Port", frm.teDataPort.Text);

                    ini.SetIniValue("License", "IP", frm.teLicenseIP.Text);
                    ini.SetIniValue("License", "Port", frm.teLicensePort.Text);

                    ini.SetIniValue("PatchFile", "IP", frm.teUpdateIP.Text);
                    ini.SetIniValue("PatchFile", "Port", frm.teUpdatePort.Text);

                    int reconnectionTimeout = 3000;
                    // Converts seconds back to milliseconds: "5" gives 5000; empty or non-numeric
                    // gives 0, then 3000; "3000" is left as is.
                    int.TryParse(frm.teReconnectionTimeout.Text, out reconnectionTimeout);
                    if (reconnectionTimeout != 3000)
                        reconnectionTimeout = reconnectionTimeout * 1000;

                    if (reconnectionTimeout == 0)
                        reconnectionTimeout = 3000;
                     
                    // The new timeout takes effect in NetConfigs at once as well as being saved. A
                    // timeout change alone does not cause a reconnect.
                    NetConfigs.MaxDisconnectionTimeout = reconnectionTimeout;
                    ini.SetIniValue("Settings", "ConnectionTimeout", reconnectionTimeout.ToString());
                }

                // The in-memory access entries are updated even when no INI is loaded.
                authAccessInfo.IP = frm.teDataIP.Text;
                authAccessInfo.Port = dataPort;

                designAccessInfo.IP = frm.teDataIP.Text;
                designAccessInfo.Port = dataPort;

                licenseAccessInfo.IP = frm.teLicenseIP.Text;
                licenseAccessInfo.Port = licensePort;

                patchAccessInfo.IP = frm.teUpdateIP.Text;
                patchAccessInfo.Port = updatePort;

                List<string> changedStrings = new List<string>() {  frm.teDataIP.Text,
                                                                    frm.teDataPort.Text,
                                                                    frm.teLicenseIP.Text,
                                                                    frm.teLicensePort.Text,
                                                                    frm.teUpdateIP.Text,
                                                                    frm.teUpdatePort.Text};

                // ini파일의 경우만 업데이트 하고 재연결 x.
                int notChangedCount = notChangedStrings.Count;
                bool isChangd = false;
                for (int i = 0; i < notChangedCount; i++)
                {
                    // Compares each field as an exact string, so "05000" against "5000" counts as
                    // a change; the first difference ends the loop.
                    if (!notChangedStrings[i].Equals(changedStrings[i]))
                    {
                        isChangd = true;
                        break;
                    }
                }

                // A changed address or port drops every current connection and reconnects; when
                // nothing changed, the existing connections are kept.
                if (isChangd)
                {
                    // 연결되어 있는 모든 서버를 끊고. 재연결
                    PersistentNetwork.Disconnects();
                    PersistentNetwork.Reconnect(new Dictionary<string, int>());
                }
            }
        }

        private void hyperLinkEdit1_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            Random rand = new Random();
            string result = GetRandom(rand, 10);
            Debug.WriteLine("임시 비밀번호 생성됨");
        }

        // Generates a random string with a given size.    
        private string GetRandom(System.Random rnd, int length)
        {
            string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvw " + 
                           "xyz1234567890";
            return GetRandomString(rnd, length, chars);
        }

        // Generates a random string with a given size and sample   
        // data.   
        private string GetRandomString(System.Random rnd, int length, string charPool)
        {
            System.Text.StringBuilder rs = new System.Text.StringBuilder();
            // A length of zero or less returns an empty string.
            while (length > 0)
            {
                // NextDouble is in [0,1), so the index always lies between 0 and Length-1; for
                // example, 0.99 with a 10-character pool picks index 9.
                rs.Append(charPool[(int)(rnd.NextDouble() * charPool.Length)]);
                length--;
            }
            return rs.ToString();
        }

        private void pictureEdit_ViewPassword_MouseHover(object sender, EventArgs e)
        {
            // The password is shown in clear only while the pointer rests on the icon; MouseLeave
            // masks it again.
            this.tePW.Properties.UseSystemPasswordChar = false;
            this.tePW.Refresh();
        }

        private void pictureEdit_ViewPassword_MouseLeave(object sender, EventArgs e)
        {
            this.tePW.Properties.UseSystemPasswordChar = true;
            this.tePW.Refresh();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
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
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // teUser
            // 
            resources.ApplyResources(this.teUser, "teUser");
            this.teUser.Name = "teUser";
            this.teUser.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            // 
            // tePW
            // 
            resources.ApplyResources(this.tePW, "tePW");
            this.tePW.Name = "tePW";
            this.tePW.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tePW.Properties.UseSystemPasswordChar = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // hleChangePassword
            // 
            resources.ApplyResources(this.hleChangePassword, "hleChangePassword");
            this.hleChangePassword.Name = "hleChangePassword";
            this.hleChangePassword.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hleChangePassword.Properties.Appearance.BackColor")));
            this.hleChangePassword.Properties.Appearance.Options.UseBackColor = true;
            this.hleChangePassword.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hleChangePassword.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hleChangePassword.MouseClick += new System.Windows.Forms.MouseEventHandler(this.hleChangePassword_MouseClick);
            // 
            // btnServerSettings
            // 
            this.btnServerSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnServerSettings.Image")));
            this.btnServerSettings.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.btnServerSettings, "btnServerSettings");
            this.btnServerSettings.Name = "btnServerSettings";
            this.btnServerSettings.Click += new System.EventHandler(this.btnServerSettings_Click);
            // 
            // checkEditRememberLoginInfo
            // 
            resources.ApplyResources(this.checkEditRememberLoginInfo, "checkEditRememberLoginInfo");
            this.checkEditRememberLoginInfo.Name = "checkEditRememberLoginInfo";
            this.checkEditRememberLoginInfo.Properties.Caption = resources.GetString("checkEditRememberLoginInfo.Properties.Caption");
            // 
            // pictureEdit_ViewPassword
            // 
            resources.ApplyResources(this.pictureEdit_ViewPassword, "pictureEdit_ViewPassword");
            this.pictureEdit_ViewPassword.Name = "pictureEdit_ViewPassword";
            this.pictureEdit_ViewPassword.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit_ViewPassword.Properties.Appearance.BackColor")));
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
        #endregion

        /// <summary>
        /// 사용자정의 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">
        /// 관리되는 리소스를 삭제해야 하면 true이고 그렇지 않으면 false입니다.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds components that need it, hence the
            // null check.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

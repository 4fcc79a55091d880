// Written from its callers because no file of the tree held it (the Settings.settings file and its
// designer code of this assembly are not in the tree): the user settings the presentor keeps
// between runs. The sub-assembly DXF/PDF exports (Sub/ExportToCadFile_Sub, Sub/ExportToPdfFile_Sub)
// remember the last save folder in SavePath; the login form (CircuitDesignMain/frmLogin) remembers
// the user id and the protected password. ApplicationSettingsBase stores them per user.
namespace CircuitDesignPresentor.Properties
{
    /// <summary>
    /// User-scoped settings of the presentor, saved with <see cref="System.Configuration.ApplicationSettingsBase.Save"/>.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Folder the last sub-assembly export was saved into; the save dialogs open there.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("")]
        public string SavePath
        {
            get { return (string)this["SavePath"]; }
            set { this["SavePath"] = value; }
        }

        /// <summary>
        /// User id last entered on the login form with "remember" checked.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("")]
        public string UserId
        {
            get { return (string)this["UserId"]; }
            set { this["UserId"] = value; }
        }

        /// <summary>
        /// Password last entered on the login form, as protected by frmLogin.ProtectPassword.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("")]
        public string PassWd
        {
            get { return (string)this["PassWd"]; }
            set { this["PassWd"] = value; }
        }
    }
}

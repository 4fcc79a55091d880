// Written from its callers because no file of the tree held it (the designer-generated
// Properties/Settings.settings and its code are not in the tree): the user-scoped settings the
// login form (remembered user id and protected password) and the Sub module's export dialogs
// (last save folder) read and write.
namespace CircuitDesignPresentor.Properties
{
    /// <summary>
    /// User-scoped settings of the assembly, kept in the user's user.config.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The user id remembered by the login form.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string UserId
        {
            get { return (string)this["UserId"]; }
            set { this["UserId"] = value; }
        }

        /// <summary>
        /// The remembered password, as the login form protects it.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string PassWd
        {
            get { return (string)this["PassWd"]; }
            set { this["PassWd"] = value; }
        }

        /// <summary>
        /// The folder the export dialogs last saved to.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string SavePath
        {
            get { return (string)this["SavePath"]; }
            set { this["SavePath"] = value; }
        }
    }
}

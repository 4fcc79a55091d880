/*
 * Keeps the DevExpress skin choice in an AppSettings.ini file under the user's application-data
 * folder. On first use it seeds that file from an AppSettings.ini next to the executable when one
 * exists. The constructor records the current skin and opens the ini. LoadSkin reads
 * "Ui"/"SkinName" and applies it, and SaveSkinName writes back the skin that is active at the time
 * of the call.
 */
using System;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor
{
    public class DefaultAppSettingService
    {
        private Lemonade.IniUtil _ini;

        string _initSkinName;

        public DefaultAppSettingService()
        {
            // This value is overwritten with the ini value on every LoadSkin call.
            _initSkinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
            LoadIni();
        }

        public void LoadSkin()
        {
            if (_ini == null) return;
            string skinName = _ini.GetIniValue("Ui", "SkinName");
            _initSkinName = skinName;
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(_initSkinName);
        }
        public void SaveSkinName()
        {
            if (_ini == null) return;
            _ini.SetIniValue("Ui", "SkinName", DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName);
        }

        void LoadIni()
        {
            // Opening happens once. Later calls return early.
            if (_ini != null) return;

            string customIni = "\\AppSettings.ini";
            string defaultIni = IniFilePath();
            string app = AppDataPath();
            if (!System.IO.Directory.Exists(app)) System.IO.Directory.CreateDirectory(app);
            string online = app + customIni;
            // The default file is copied only when the user file is missing and a default exists.
            // Otherwise IniUtil is pointed at the user path as it is.
            if (!System.IO.File.Exists(online) && !string.IsNullOrEmpty(defaultIni)) System.IO.File.Copy(defaultIni, online);
            _ini = new Lemonade.IniUtil(online);
        }

        static string IniFilePath()
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(System.Windows.Forms.Application.ExecutablePath);
            string d = fi.Directory.FullName;
            string customIni = "\\AppSettings.ini";
            string target = d + customIni;
            // Returns an empty string rather than a path when no default ini sits beside the
            // executable.
            if (!System.IO.File.Exists(target)) return "";
            return target;
        }

        static string AppDataPath()
        {
            string root = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string cad = root + "\\CADVizor";
            return cad;
        }
    }
}

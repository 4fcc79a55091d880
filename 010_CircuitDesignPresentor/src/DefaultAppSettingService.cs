/*
 * Persists the application's DevExpress skin name in an AppSettings.ini file under the user's
 * application-data folder. On first use the file is seeded by copying the copy next to the
 * executable. When neither file exists, no ini handle is created, and loading and saving the skin
 * both do nothing.
 */
using System;
using System.IO;
using LocalizationPackage;
using DevExpress.XtraBars;
using Lemonade;
using DevExpress.LookAndFeel;

namespace CircuitDesignPresentor
{
    public class DefaultAppSettingService
    {
        IniUtil _ini;
        string _initSkinName;

        public DefaultAppSettingService()
        {
            // Captures the skin active at startup; LoadSkin overwrites it with the stored name.
            _initSkinName = UserLookAndFeel.Default.SkinName;
           
            LoadIni();
        }

        public void LoadSkin()
        {
            if (_ini == null)
                return;

            string aa = _ini.GetIniValue("Ui", "SkinName");
            _initSkinName = aa;
            // Applies whatever string the ini returns for Ui/SkinName.
            UserLookAndFeel.Default.SetSkinStyle(_initSkinName);
        }

        public void SaveSkinName()
        {
            if (_ini == null)
                return;

            _ini.SetIniValue("Ui", "SkinName", UserLookAndFeel.Default.SkinName);
        }

        void LoadIni()
        {
            if (_ini != null)
                return;

            string iniFileName = "\\AppSettings.ini";

            string sourceIni = IniFilePath();
            
            string appDataIniPath = AppDataPath();
            if(!Directory.Exists(appDataIniPath))
                Directory.CreateDirectory(appDataIniPath);

            string destFileName = appDataIniPath + iniFileName;

            if (!File.Exists(destFileName))
            {
                // With no source ini beside the executable, the method returns without creating
                // the handle, so _ini stays null.
                if (String.IsNullOrEmpty(sourceIni))
                    return;
                // The copy runs only when no per-user file exists yet, so user edits are never
                // overwritten.
                File.Copy(sourceIni, destFileName);
            }

            _ini = new IniUtil(destFileName);
        }

        static string IniFilePath()
        {
            FileInfo fi = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
            string directory = fi.Directory.FullName;
            string iniFileName = "\\AppSettings.ini";
            string fullPath = directory + iniFileName;

            // An empty string tells LoadIni that there is nothing to copy.
            if (!File.Exists(fullPath))
                return "";

            return fullPath;
        }

        static string AppDataPath()
        {
            string lmPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string dir     = lmPath + "\\TorroRo";
            return dir;
        }
    }
}

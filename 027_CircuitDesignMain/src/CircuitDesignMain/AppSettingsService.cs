using System;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using DevExpress.XtraBars.Ribbon;
using DevExpress.LookAndFeel;
using System.IO;
using Lemonade;
// using LemonadeMath; (no file declares this namespace)
// using CircuitDesignPresentor.Blocks; (no file declares this namespace)
// using CircuitDesignPresentor.Plot; (no file declares this namespace)
// using CircuitDesignPresentor.Main; (no file declares this namespace)

namespace CircuitDesignMain
{
	public class AppSettingsService
	{
		private readonly IApp _app;
		private readonly RibbonControl _ribbon;

		private IniUtil _ini = null;
		private string _initSkinName;

		public AppSettingsService(IApp app, RibbonControl ribbon)
		{
			_app = app;
			_ribbon = ribbon;

			_initSkinName = UserLookAndFeel.Default.SkinName;
			LoadIni();
		}
		public void LoadSkin()
		{
			if (_ini == null) return;

			// The stored name is applied as read, even when the key is empty.
			string skinName = _ini.GetIniValue("Ui", "SkinName");

			_initSkinName = skinName;
			UserLookAndFeel.Default.SetSkinStyle(_initSkinName);
		}
		public void SaveSkinName()
		{
			if (_ini == null) return;

			_ini.SetIniValue("Ui", "SkinName", UserLookAndFeel.Default.SkinName);
		}
		public void LoadQuickAccessMenus()
		{
			string xmlFile = XmlFilePath();
			// Before the first save no layout file exists, and the default toolbar is kept.
			if (!File.Exists(xmlFile)) return;

			_ribbon.Toolbar.RestoreLayoutFromXml(xmlFile);
		}
		public void SaveQuickAccessMenus()
		{
			string xmlFile = XmlFilePath();

			_ribbon.Toolbar.SaveLayoutToXml(xmlFile);
		}

		private void LoadIni()
		{
			if (_ini != null) return;

			// The leading backslash is needed because the name is appended directly to a folder
			// path.
			string iniFileName = @"\AppSettings.ini";

			// Original File Path
			string orgIniFile = IniFilePath();

			// AppData Folder
			string appDataPath = AppDataPath();
			// The settings are used from the per-user folder; the copy beside the executable only
			// seeds it once.
			if (!Directory.Exists(appDataPath)) Directory.CreateDirectory(appDataPath);

			// New File Path
			string newIniFile = appDataPath + iniFileName;

			// Copy Original File to AppData Folder
			if (!File.Exists(newIniFile) && !string.IsNullOrEmpty(orgIniFile)) File.Copy(orgIniFile, newIniFile);

			// An existing per-user file is kept, so later edits to the executable's copy are not
			// picked up.
			_ini = new IniUtil(newIniFile);
		}
        private static string IniFilePath()
        {
            FileInfo exPath = new FileInfo(Application.ExecutablePath);
            string appPath = exPath.Directory.FullName;
            string xmlFileName = @"\AppSettings.ini";

            string filePath = appPath + xmlFileName;
            
            // An empty path here tells LoadIni that there is no file to copy when the per-user
            // file is missing.
            if (!File.Exists(filePath))
                return "";
            
            return filePath;
        }
		private static string XmlFilePath()
		{
			string appDataPath = AppDataPath();

			string xmlFileName = @"\QuickAccessMenus.xml";

			string filePath = appDataPath + xmlFileName;
			return filePath;
		}
		private static string AppDataPath()
		{
			string specialFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			string appDataPath = specialFolder + @"\CADVizor";
			return appDataPath;
		}
	}
}

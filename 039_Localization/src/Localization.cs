using Lemonade;
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DevExpress.Utils.Localization;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraBars.Docking2010;

using MenuLocalizer = Localization.MenuLocalizer; // the class stands in namespace Localization (065 MenuLocalizer.cs)
using MenuStrings = LocalizationPackage.MenuStrings;
namespace Localization
{
#if DUPLICATE_COPY // LocalizerUtil builds from 064_Localization/src/LocalizerUtil.cs
    public static class LocalizerUtil
    {
        static IniUtil _ini = null;
        static MenuLocalizer _ml = null;
        private static void LoadIni()
        {
            // Runs only once per process; later calls reuse the settings file already opened.
            if (_ini != null) return;

            // The leading backslash is needed because this is joined to the folder path by plain
            // concatenation.
            string aIniFileName = @"\AppSettings.ini";
            string defaultAppIniFilePathName = IniFilePath();

            string aImposDir = AppDataPath();
            if (!Directory.Exists(aImposDir))
                Directory.CreateDirectory(aImposDir);

            string appIniFilePath = aImposDir + aIniFileName;

            // Copies the install-folder defaults only when the per-user file is absent, so a
            // user's saved language is never overwritten.
            if (File.Exists(appIniFilePath) == false)
                File.Copy(defaultAppIniFilePathName, appIniFilePath);

            _ini = new IniUtil(appIniFilePath);
        }
        public static void SetLanguage(string langCode)
        {
            // Until LoadIni has run, the language is not stored and nothing is written.
            if (_ini == null || string.IsNullOrEmpty(langCode)) return;

            _ini.SetIniValue("Ui", "Language", langCode);
        }
        public static string GetLangCode()
        {
            // Returns an empty string until LoadIni has run, even if a language is saved in the
            // file.
            if (_ini == null) return "";
            else
            {
                var aval = _ini.GetIniValue("Ui", "Language");
                return aval;
            }
        }
        /// <summary>
        /// Sets both UI and formatting culture from the stored code, for example "ko-KR". Only the
        /// calling thread is affected, so call this on the UI thread before forms are built.
        /// </summary>
        public static void SetLocale()
        {
            LoadIni();
            string cultureName = _ini.GetIniValue("Ui", "Language");
            var culture = CultureInfo.CreateSpecificCulture(cultureName);

            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
        }
        public static MenuLocalizer GetMenuLocalizer()
        {
            // The localizer is built once and cached, so a language changed later with SetLanguage
            // does not take effect until the process restarts.
            if (_ml != null) return _ml;
            _ml = new MenuLocalizer();

            string menuLangFolder = System.Windows.Forms.Application.StartupPath + @"\menu_languages";
            // Without the language folder, an empty localizer is returned and the Korean texts
            // below are not installed either.
            if (Directory.Exists(menuLangFolder) == false) return _ml;

            if (_ini == null)
                LoadIni();

            var files = Directory.GetFiles(menuLangFolder, "*.csv");
            string cultureName = _ini.GetIniValue("Ui", "Language");
            string language = "";
            foreach (var file in files)
            {
                var fileNameWithoutExt = Path.GetFileNameWithoutExtension(file);
                // The CSV file name must match the culture name exactly and with the same case,
                // for example "ko-KR.csv" for "ko-KR".
                if (fileNameWithoutExt.Equals(cultureName))
                {
                    language = file;
                    break;
                }
            }

            // When no file matches, the localizer stays empty.
            if (string.IsNullOrEmpty(language) == false)
                _ml.Load(language);

            // Korean 처리 추가
            if (cultureName.Equals("ko-KR"))
            {
                GridLocalizer.Active = new KoGridResLocalizer();
                TreeListLocalizer.Active = new KoTreeListResLocalizer();
                DocumentManagerLocalizer.Active = new KoDocumentManagerResLocalizer();
            }
            return _ml;
        }
        static string IniFilePath()
        {
            var applicationPath = new FileInfo(Application.ExecutablePath);
            string folder = applicationPath.Directory.FullName;

            string fileName = @"\AppSettings.ini";
            string filePathName = folder + fileName;
            if (File.Exists(filePathName) == false)
                return "";

            return filePathName;
        }
        /// <summary>
        /// The per-user folder is under the roaming application data folder, so the settings follow
        /// the Windows user and not the install.
        /// </summary>
        static string AppDataPath()
        {
            string appDataDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string imposDir = appDataDir + @"\CADVizor";
            return imposDir;
        }
    }
#endif

    #region Korean Localizer
    /// <summary>
    /// Overrides only the listed document-manager strings and falls back to the built-in resources
    /// for all other ids.
    /// </summary>
#if DUPLICATE_COPY // KoDocumentManagerResLocalizer builds from 064_Localization/src/LocalizerUtil.cs
    public class KoDocumentManagerResLocalizer : DevExpress.XtraBars.Docking2010.DocumentManagerResXLocalizer
    {
        public override string GetLocalizedString(DevExpress.XtraBars.Docking2010.DocumentManagerStringId id)
        {
            if(id == DevExpress.XtraBars.Docking2010.DocumentManagerStringId.CloseTabs)
                return "이 창을 제외하고 모두 닫기";
            if(id == DevExpress.XtraBars.Docking2010.DocumentManagerStringId.Float)
                return "분리";
            if (id == DevExpress.XtraBars.Docking2010.DocumentManagerStringId.TileVertical)
                return "수평으로 나열";
            if (id == DevExpress.XtraBars.Docking2010.DocumentManagerStringId.TileHorizontal)
                return "수직으로 나열";
            return base.GetLocalizedString(id);
        }
    }
#endif
    /// <summary>
    /// Only the clear-sorting menu text is replaced. Every other id uses the built-in resources.
    /// </summary>
#if DUPLICATE_COPY // KoTreeListResLocalizer builds from 064_Localization/src/LocalizerUtil.cs
    public class KoTreeListResLocalizer : DevExpress.XtraTreeList.Localization.TreeListResLocalizer
    {
        public override string GetLocalizedString(DevExpress.XtraTreeList.Localization.TreeListStringId id)
        {
            string str = "";
            switch (id)
            {
                case TreeListStringId.MenuColumnClearSorting:
                    return "정렬 초기화";                
            }
            str = base.GetLocalizedString(id);
            return str;
        }
    }
#endif
    /// <summary>
    /// Captions come from the menu CSV, so the first call may read the settings and language files.
    /// </summary>
    public class KoTreeLocalizer : DevExpress.XtraTreeList.Localization.TreeListLocalizer
    {
        public override string GetLocalizedString(DevExpress.XtraTreeList.Localization.TreeListStringId id)
        {
            string str = String.Empty;
            switch (id)
            {
                case DevExpress.XtraTreeList.Localization.TreeListStringId.MenuCaptionBestFit:
                    return LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.BestFit);
                case DevExpress.XtraTreeList.Localization.TreeListStringId.MenuCaptionBestFitColumns:
                    return LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.BestFitColumn);
                case DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnClearSorting:
                    return LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ClearSorting);
            }

            str = base.GetLocalizedString(id);
            return str;
        }
    }
    /// <summary>
    /// Menu captions are taken from the loaded CSV, and all other ids use the base texts.
    /// </summary>
    public class KoGridLocalizer : GridLocalizer
    {
        /// <summary>
        /// This is the display name reported for this localizer.
        /// </summary>
        public override string Language { get { return "한국어"; } }
        public override string GetLocalizedString(GridStringId id)
        {
            string str = String.Empty;
            switch (id)
            {
                case GridStringId.MenuColumnClearSorting:
                    return LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ClearSorting);
                case GridStringId.MenuCaptionBestFit:
                    return LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.BestFit);
                case GridStringId.MenuCaptionBestFitColumns:
                    return LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.BestFitColumn);
                case GridStringId.MenuColumnBestFit:
                    return LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.BestFitColumn);
            }

            str = base.GetLocalizedString(id);
            return str;
        }
    }

    /// <summary>
    /// Only the clear-sorting column menu text is replaced. Other ids use the built-in resources.
    /// </summary>
    public class KoGridResLocalizer : DevExpress.XtraGrid.Localization.GridResLocalizer
    {
        public override string GetLocalizedString(DevExpress.XtraGrid.Localization.GridStringId id)
        {
            string str = "";
            switch (id)
            {
                case DevExpress.XtraGrid.Localization.GridStringId.MenuColumnClearSorting:
                    return "정렬 초기화";
            }
            str = base.GetLocalizedString(id);
            return str;
        }
    }
    #endregion Korean Localizer
}

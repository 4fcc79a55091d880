using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using LocalizationPackage;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Customization;

namespace Localization
{
    public static class LocalizerUtil
    {
        private static Lemonade.IniUtil _ini;

        private static MenuLocalizer _ml;

        private static void LoadIni()
        {
            if (null != _ini) { return; }

            // The leading backslash lets the name be appended directly to a directory path that
            // has no trailing separator.
            const string filename = @"\AppSettings.ini";
            var iniSrcPath = IniFilePath();
            //dst init path
            var dstDirPath = AppDataPath();
            if (!Directory.Exists(dstDirPath))
            {
                Directory.CreateDirectory(dstDirPath);
            }
            var dstPath = dstDirPath + filename;

            // The copy happens only when the profile has no file yet, so a language the user has
            // already saved is never overwritten by the shipped file.
            if (!File.Exists(dstPath) && !string.IsNullOrEmpty(iniSrcPath))
            {
                File.Copy(iniSrcPath, dstPath);
            }
            
            _ini = new Lemonade.IniUtil(dstPath);
        }

        public static void SetLanguage(string langCode)
        {
            // Before LoadIni has run, or with an empty code, nothing is stored.
            if (null != _ini && !string.IsNullOrEmpty(langCode))
            {
                _ini.SetIniValue("Ui", "Language", langCode);
            }
        }

        public static string GetLangCode()
        {
            // Before LoadIni has run, an empty code is returned instead of reading the file.
            if (null == _ini)
            {
                return "";
            }

            var langCode = _ini.GetIniValue("Ui", "Language");
            return langCode;
        }

        /// <summary>
        ///  로캘 정보 설정
        /// </summary>
        public static void SetLocale()
        {
            // Loading first makes sure the settings copy exists in the profile before the language
            // is read, so a fresh profile picks up the shipped default.
            LoadIni();
            var langCode = _ini.GetIniValue("Ui", "Language");

            // The stored code must be a culture name such as "ko-KR"; CreateSpecificCulture turns
            // a neutral name like "ko" into a specific culture.
            var culture = CultureInfo.CreateSpecificCulture(langCode);

            // Both cultures are set, so resource lookup and number and date formatting follow the
            // same language on this thread.
            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
        }

        /// <summary>
        /// 메뉴 다국어  설정
        /// </summary>
        public static MenuLocalizer GetMenuLocalizer()
        {

            // The instance is cached, so the CSV load and the Korean localizer setup below run
            // only on the first call.
            if (null != _ml) { return _ml; }
            _ml = new MenuLocalizer();

            string dir = Application.StartupPath + @"\menu_languages";
            // Without the menu folder, the localizer is returned empty and the Korean grid, tree
            // and document texts are never installed.
            if (!Directory.Exists(dir))
            {
                return _ml;
            }

            if (null == _ini)
            {
                LoadIni();
            }
            
            var files = Directory.GetFiles(dir, "*.csv");
            var systemLanguage = _ini.GetIniValue("Ui", "Language");
            var menuPath = "";
            
            foreach (var file in files)
            {
                var fileName = Path.GetFileNameWithoutExtension(file);
                // The match is exact and case-sensitive on the file name, so "ko-KR" needs a file
                // named "ko-KR.csv". The first match wins.
                if (fileName.Equals(systemLanguage))
                {
                    menuPath = file;
                    break;
                }
            }

            if (!string.IsNullOrEmpty(menuPath))
            {
                _ml.Load(menuPath);
            }

            // The Korean texts are installed only for exactly "ko-KR". Any other code keeps the
            // library's default captions.
            if (systemLanguage.Equals("ko-KR"))
            {
                GridLocalizer.Active = new KoGridResLocalizer();
                TreeListLocalizer.Active = new KoTreeListResLocalizer();
                DocumentManagerLocalizer.Active = new KoDocumentManagerResLocalizer();
            }
            return _ml;
        }

        static string IniFilePath()
        {
            var fileInfo = new FileInfo(Application.ExecutablePath);
            var ioPath = fileInfo.Directory.FullName;
            const string filename = @"\AppSettings.ini";
            var iniPathWithName = ioPath + filename;
            if (!File.Exists(iniPathWithName))
            {
                // An empty string tells LoadIni to skip the copy when no settings file sits beside
                // the executable.
                return "";
            }
            return iniPathWithName;
        }
        static string AppDataPath()
        {
            // The profile copy lives under the roaming application data folder, so each Windows
            // user keeps their own language.
            string directory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var iniPath = directory + @"\CADVizor";

            return iniPath;
        }

    }

#if DUPLICATE_COPY // KoTreeLocalizer builds from 039_Localization/src/Localization.cs
    public class KoTreeLocalizer : TreeListLocalizer
    {
        public override string GetLocalizedString(TreeListStringId id)
        {
            string str = string.Empty;

            switch (id)
            {
                case TreeListStringId.FindControlFindButton:
                    // Each lookup goes through the cached localizer, so repeated caption requests
                    // do not reload the CSV.
                    return LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MenuGridLocalizer1);
                case TreeListStringId.FindControlClearButton:
                    return LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MenuGridLocalizer2);
                case TreeListStringId.FindNullPrompt:
                    return LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Delete);
            }

            str = base.GetLocalizedString(id);

            return str;
        }
    }
#endif

#if DUPLICATE_COPY // KoGridLocalizer builds from 039_Localization/src/Localization.cs
    public class KoGridLocalizer : GridLocalizer
    {
        public override string Language => "한국어";

        public override string GetLocalizedString(GridStringId id)
        {
            string str = string.Empty;

            switch (id)
            {
                case GridStringId.MenuColumnClearSorting:
                    return LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MenuGridLocalizer4);
                case GridStringId.FindControlFindButton:
                    return LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MenuGridLocalizer1);
                case GridStringId.FindControlClearButton:
                    return LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MenuGridLocalizer2);
                case GridStringId.FindNullPrompt:
                    return LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Delete);
            }

            str = base.GetLocalizedString(id);

            return str;
        }
    }
#endif

    public class KoTreeListResLocalizer : TreeListResLocalizer
    {
        public override string GetLocalizedString(TreeListStringId id)
        {
            // Only the clear-sorting caption is replaced; every other id falls through to the base
            // resources.
            var str = string.Empty;

            switch (id)
            {
                case TreeListStringId.MenuColumnClearSorting:
                    return "정렬 초기화";
            }

            str = base.GetLocalizedString(id);

            return str;
        }
    }

    public class KoDocumentManagerResLocalizer : DocumentManagerResXLocalizer
    {
        public override string GetLocalizedString(DocumentManagerStringId id)
        {
            // These four window-menu captions are replaced; all other ids keep the base text.
            switch (id)
            {
                case DevExpress.XtraBars.Docking2010.DocumentManagerStringId.MdiClientMenuCloseAllButThis:
                    return "이 창을 제외하고 모두 닫기";
                case DevExpress.XtraBars.Docking2010.DocumentManagerStringId.MdiClientMenuFloat:
                    return "분리";
                case DevExpress.XtraBars.Docking2010.DocumentManagerStringId.MdiClientMenuTileHorizontal:
                    return "수평으로 나열";
                case DevExpress.XtraBars.Docking2010.DocumentManagerStringId.MdiClientMenuTileVertical:
                    return "수직으로 나열";
            }
            return base.GetLocalizedString(id);
        }
    }

#if DUPLICATE_COPY // KoGridResLocalizer builds from 039_Localization/src/Localization.cs
    public class KoGridResLocalizer : GridResLocalizer
    {
        public override string GetLocalizedString(GridStringId id)
        {
            var str = string.Empty;

            switch (id)
            {
                case GridStringId.MenuColumnClearSorting:
                    return "정렬 초기화";
            }

            str = base.GetLocalizedString(id);

            return str;
        }
    }
#endif
}

/*
 * Loads server addresses and ports from a per-user INI file once, keeps them in a static map keyed
 * by ServerDefines names, and holds shared login state. The static constructor calls Set. On first
 * run, Set copies the INI from the executable's folder into the user's application-data folder. It
 * then fills in License and PatchFile addresses that the user copy lacks and reads each section
 * into an AccessInfo. Callers look endpoints up through GetAccessInfo, and SetUser pushes a user
 * name onto every stored endpoint.
 */
using Lemonade;
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using System.Windows.Forms;

namespace AccessConfigService
{
    public static class AccessConfiguration
    {
        #region Property

        /// <summary>
        /// Stays null until Set runs; once it is set, later Set calls return at once.
        /// </summary>
        private static IniUtil _ini = null;
        /// <summary>
        /// The first entry stored for a name wins, and a section missing its IP or port gets no
        /// entry.
        /// </summary>
        private static Dictionary<string, AccessInfo> _accs = new Dictionary<string, AccessInfo>();

        private static string _user;
        private static string _pw;
        private static string _domain;

        private static string _activeModule;
        private static Dictionary<string, int> _licenseConnectionAppliations;

        #endregion

        static AccessConfiguration()
        {
            AllowRelogin = true;
            LicenseConnectionApplications = new Dictionary<string, int>();
            Set();
        }

        public static bool Set()
        {
            // Set does its work only once and returns true on every path, so its result never
            // signals failure.
            if (_ini != null) return true;

            string relativeIniFile = Path.DirectorySeparatorChar + "access.ini";
            string iniFile = InsDirPath() + relativeIniFile;

            string dir = AppDirPath();
            if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

            string user_ini = dir + relativeIniFile;
            // An existing user copy is never overwritten, so edits made there survive. If the
            // install INI is also missing, File.Copy throws, and from the static constructor this
            // surfaces as a TypeInitializationException.
            if (!File.Exists(user_ini)) File.Copy(iniFile, user_ini);
            
            if (_accs == null) _accs = new Dictionary<string, AccessInfo>();

            _ini = new IniUtil(user_ini);

            // This must run before the section reads below, so that License and PatchFile pick up
            // install addresses the user copy lacks.
            BeforeMerge(iniFile, _ini);

            var auth = GetAccessInfoFromIni(_ini, SectionDefines.Auth);
            AddAccessInfo(ServerDefines.Auth, auth);

            var mw = GetAccessInfoFromIni(_ini, SectionDefines.Middleware);
            AddAccessInfo(ServerDefines.Middleware, mw);

            var db = GetAccessInfoFromIni(_ini, SectionDefines.Database);
            AddAccessInfo(ServerDefines.Database, db);

            var license = GetAccessInfoFromIni(_ini, SectionDefines.License);
            AddAccessInfo(ServerDefines.License, license);

            var patch = GetAccessInfoFromIni(_ini, SectionDefines.PatchFile);
            AddAccessInfo(ServerDefines.Patch, patch);

            return true;
        }

        private static void BeforeMerge(string instIniFile, IniUtil appIni)
        {
            IniUtil instIni = new IniUtil(instIniFile);

            AddUrl(instIni, appIni, SectionDefines.License);
            AddUrl(instIni, appIni, SectionDefines.PatchFile);
        }

        private static void AddUrl(IniUtil instIni, IniUtil appIni, string section)
        {
            string instIniIP = instIni.GetIniValue(section, KeyDefines.IP);
            string instIniPort = instIni.GetIniValue(section, KeyDefines.Port);

            // Install values are copied only when the install file has both IP and port and the
            // user file lacks either one. For example, if the user file has an IP but an empty
            // port, both user values are replaced with the install pair.
            if (!string.IsNullOrEmpty(instIniIP) && !string.IsNullOrEmpty(instIniPort))
            {
                string appIniIP = appIni.GetIniValue(section, KeyDefines.IP);
                string appIniPort = appIni.GetIniValue(section, KeyDefines.Port);

                if (!string.IsNullOrEmpty(appIniIP) && !string.IsNullOrEmpty(appIniPort)) return;

                appIni.SetIniValue(section, KeyDefines.IP, instIniIP);
                appIni.SetIniValue(section, KeyDefines.Port, instIniPort);
            } 
        }

        private static void AddAccessInfo(string serverName, AccessInfo ai)
        {
            if (_accs == null) return;
            if (ai == null) return;

            // A duplicate name keeps the existing entry and drops the new one.
            if (_accs.ContainsKey(serverName)) return;

            _accs.Add(serverName, ai);
        }

        private static AccessInfo GetAccessInfoFromIni(IniUtil ini, string section) 
        {
            String ip = ini.GetIniValue(section, KeyDefines.IP);
            String port = ini.GetIniValue(section, KeyDefines.Port);

            if (string.IsNullOrEmpty(ip) || string.IsNullOrEmpty(port)) return null;

            int p = 0;
            // A port that fails to parse leaves p at 0, so "abc" still yields an entry with Port
            // 0.
            int.TryParse(port, out p);

            AccessInfo ai = new AccessInfo();
            ai.IP = ip;
            ai.Port = p;
            return ai;
        }

        public static AccessInfo GetAccessInfo(string key) 
        {
            // Returns null for unknown names and for sections skipped at load.
            if (_accs.ContainsKey(key)) return _accs[key];

            return null;
        }

        public static string User
        {
            get { return _user; }
            set { _user = value; }
        }
        public static string PW
        {
            get { return _pw; }
            set { _pw = value; }
        }
        public static string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }

        public static string ActiveModule
        {
            get { return _activeModule; }
            set { _activeModule = value; }
        }
        public static Dictionary<string, int> LicenseConnectionApplications
        {
            get { return _licenseConnectionAppliations; }
            set { _licenseConnectionAppliations = value; }
        }
        public static void SetUser(string user)
        {
            User = user;

            if(_accs != null) {
                foreach (var item in _accs)
                {
                    // Updates User on every stored AccessInfo as well as the shared User property.
                    item.Value.User = user;
                }
            }
        }

        public static IniUtil Ini
        {
            get { return _ini; }
        }

        public static string InsDirPath()
        {

            // The install directory is the folder that holds the running executable.
            FileInfo fi = new FileInfo(Application.ExecutablePath);

            string dir = fi.Directory.FullName;

            return dir;
        }

        public static string AppDirPath()
        {
            string exeAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // This is a subfolder of roaming application data, which Set creates if it is absent.
            string appDataPath = Path.Combine(exeAppDataPath, "CADVizor");
            return appDataPath;
        }

        public static string GetDbPasswordInDataServerFTP()
        {
            AccessInfo dbAccess = GetAccessInfo(ServerDefines.Database);
            if (dbAccess == null) return string.Empty;
            // Builds an FTP address on port 21 at the database entry's IP; with no database entry,
            // the method returns an empty string.
            string url = @"ftp://" + dbAccess.IP + ":21/CADvizorDBPassword.txt";

            try
            {
                System.Net.WebClient request = new System.Net.WebClient();
                request.Credentials = new System.Net.NetworkCredential("FTP_USER_PLACEHOLDER", "FTP_PASSWORD_PLACEHOLDER");
                System.IO.Stream stream = request.OpenRead(url);
                System.IO.StreamReader reader = new System.IO.StreamReader(stream);
                string content = reader.ReadToEnd();
                stream.Close();

                List<string> splitStrings = new List<string>();
                splitStrings.Add("\r\n");
                // The content is split on CRLF only, so an LF-only file stays a single line. The
                // method returns the first line that is non-empty and does not start with "//", so
                // for "//x\r\n\r\nabc" it returns "abc". Any download error also yields an empty
                // string.
                string[] result = content.Split(splitStrings.ToArray(), StringSplitOptions.None);
                foreach (string s in result)
                {
                    if (string.IsNullOrEmpty(s)) continue;

                    if (s.Length >= 2 && s[0] == '/' && s[1] == '/') continue;

                    return s;
                }

                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        public static bool AllowRelogin { get; set; }
    }
}

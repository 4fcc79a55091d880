/*
 * Loads server endpoints from an ini file into a static lookup keyed by server name, and holds
 * session-wide login state. The static constructor runs Set once. Set copies the ini file from the
 * executable's folder into a per-user application-data folder if that copy is absent, and fills in
 * missing License and PatchFile addresses from the installed copy. It then reads each section's IP
 * and Port into AccessInfo entries, which callers fetch with GetAccessInfo and which SetUser
 * stamps with the current user. The database entry's host is also used to fetch a password text
 * file over FTP.
 */
using Lemonade;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace AccessConfigService {
  public static class AccessConfiguration {

    /// <summary>
    /// The dictionaries are created before Set runs, because Set and AddAccessInfo write into
    /// _accs.
    /// </summary>
    static AccessConfiguration() {
      AllowRelogin = true;
      _accs = new Dictionary<string, AccessInfo>();
      LicenseConnectionApplications = new Dictionary<string, int>();
      Set();
    }

    private static IniUtil _ini;

    private static Dictionary<string, AccessInfo> _accs;

    /// <summary>
    /// Once _ini is assigned, later calls return true without rereading, so edits to the file after
    /// the first load are not seen. Problems with the directory or the copy surface as exceptions,
    /// not as false.
    /// </summary>
    public static bool Set() {
      if (_ini != null)
        return true;

      string instIniFile = @"\access.ini";
      string orgIniFle = InsDirPath() + instIniFile;

      string targetDir = AppDirPath();
      if (!Directory.Exists(targetDir))
        Directory.CreateDirectory(targetDir);

      string iniFile = targetDir + instIniFile;

      // The user copy is created only once and never overwritten, so later installer values reach
      // it only through BeforeMerge.
      if (!File.Exists(iniFile))
        File.Copy(orgIniFle, iniFile);

      if (_accs == null)
        _accs = new Dictionary<string, AccessInfo>();
      _ini = new IniUtil(iniFile);

      // Must run after _ini exists and before the sections are read, so merged License and
      // PatchFile values end up in the lookup.
      BeforeMerge(orgIniFle, _ini);

      AccessInfo info = GetAccessInfoFromIni(_ini, SectionDefines.Auth);
      AddAccessInfo(ServerDefines.Auth, info);

      info = GetAccessInfoFromIni(_ini, SectionDefines.Middleware);
      AddAccessInfo(ServerDefines.Middleware, info);

      info = GetAccessInfoFromIni(_ini, SectionDefines.Database);
      AddAccessInfo(ServerDefines.Database, info);

      info = GetAccessInfoFromIni(_ini, SectionDefines.License);
      AddAccessInfo(ServerDefines.License, info);

      info = GetAccessInfoFromIni(_ini, SectionDefines.PatchFile);
      AddAccessInfo(ServerDefines.Patch, info);

      return true;
    }

    private static void BeforeMerge(string instIniFile, IniUtil appIni) {
      IniUtil instIni = new IniUtil(instIniFile);

      AddUrl(instIni, appIni, SectionDefines.License);
      AddUrl(instIni, appIni, SectionDefines.PatchFile);
    }
    /// <summary>
    /// Copies both values only when the installed file has both and the user file lacks either one.
    /// For example, a user file with IP set but Port empty gets both overwritten.
    /// </summary>
    private static void AddUrl(IniUtil instIni, IniUtil appIni, string section) {
      string ip = instIni.GetIniValue(section, KeyDefines.IP);
      string port = instIni.GetIniValue(section, KeyDefines.Port);

      if (string.IsNullOrEmpty(ip) || string.IsNullOrEmpty(port))
        return;

      // AppData\CADVizor에 동일한 설정이 있다면 무시한다.
      string appIp = appIni.GetIniValue(section, KeyDefines.IP);
      string appPort = appIni.GetIniValue(section, KeyDefines.Port);

      if (!string.IsNullOrEmpty(appIp) && !string.IsNullOrEmpty(appPort))
        return;

      // 설치 폴더의 설정 값을 초기값으로 한다.
      appIni.SetIniValue(section, KeyDefines.IP, ip);
      appIni.SetIniValue(section, KeyDefines.Port, port);
    }

    private static void AddAccessInfo(string serverName, AccessInfo ai) {
      if (_accs == null || ai == null)
        return;

      // The first registration for a name wins, and later ones are ignored silently.
      if (_accs.ContainsKey(serverName))
        return;
      _accs.Add(serverName, ai);
    }

    /// <summary>
    /// Returns null when either value is missing, so that server gets no entry at all.
    /// </summary>
    private static AccessInfo GetAccessInfoFromIni(IniUtil ini, string section) {
      string ip = ini.GetIniValue(section, KeyDefines.IP);
      string port = ini.GetIniValue(section, KeyDefines.Port);
      if (string.IsNullOrEmpty(ip) || string.IsNullOrEmpty(port))
        return null;

      int portInt = 0;
      // An unparsable port is not rejected: "80a" leaves portInt at 0.
      int.TryParse(port, out portInt);

      AccessInfo info = new AccessInfo() {
        IP = ip,
        Port = portInt
      };

      return info;
    }

    /// <summary>
    /// Keys are ServerDefines names such as "DB", not ini section names; unknown keys return null.
    /// </summary>
    public static AccessInfo GetAccessInfo(string key) {
      if (_accs.ContainsKey(key))
        return _accs[key];

      return null;
    }

    public static string User { get; set; }

    public static string PW { get; set; }

    public static string Domain { get; set; }

    public static string ActiveModule { get; set; }

    public static Dictionary<string, int> LicenseConnectionApplications { get; set; }

    /// <summary>
    /// Only entries already loaded receive the user.
    /// </summary>
    public static void SetUser(string user) {
      User = user;
      if (_accs != null) {
        foreach (var pair in _accs) {
          pair.Value.User = user;
        }
      }
    }

    public static IniUtil Ini {
      get { return _ini; }
    }

    public static string InsDirPath() {
      FileInfo EXEInfo = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
      string insDir = EXEInfo.Directory.FullName;

      return insDir;
    }

    public static string AppDirPath() {
      string appDataDir = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      string cadVizorDataDir = appDataDir + @"\CADVizor";

      return cadVizorDataDir;
    }

    public static string GetDbPasswordInDataServerFTP() {
      AccessInfo info = GetAccessInfo(ServerDefines.Database);
      if (info == null)
        return string.Empty;
      // Port 21 is fixed, and the configured Port of the database entry is ignored.
      string address = "ftp://" + info.IP + ":21/CADvizorDBPassword.txt";

      try {
        WebClient webClient = new WebClient();
        webClient.Credentials = new NetworkCredential("<FTP_USER>", "<FTP_PASSWORD>");

        System.IO.Stream stream = webClient.OpenRead(address);
        StreamReader reader = new StreamReader(stream);

        string pw = reader.ReadToEnd();
        stream.Close();
        

        List<string> newLineMarkers = new List<string>() { "\r\n" };
        // Only CRLF splits lines, so a file using bare LF comes back as a single line.
        string[] lines = pw.Split(newLineMarkers.ToArray(), StringSplitOptions.None);

        // Returns the first non-empty line that does not start with "//". For example, lines "//
        // note", "", "abc" yield "abc".
        foreach (var str in lines) {
          if (string.IsNullOrEmpty(str)) {
            continue;
          }
          // 주석
          if (str.Length >= 2 && str[0] == '/' && str[1] == '/') {
            continue;
          }

          return str;
        }
        

        return string.Empty;
      } catch {
        return string.Empty;
      }
    }

    public static bool AllowRelogin { get; set; }
  }
}

using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace Lemonade
{
	/// <summary>
	/// INI 파일 처리
	/// </summary>
	public class IniUtil
	{
        /// <summary>
        /// INI 파일을 읽기 위해 Win32 API 를 사용한다.
        /// WritePrivateProfileString를 사용하여 인니파일의 특정 섹션(Section) 키(Key)의 다른 값 저장
        /// </summary>
        /// <param name="section"> 섹션 </param>
        /// <param name="key"> 키 </param>
        /// <param name="val"> 키의 값 </param>
        /// <param name="filePath"> 저장할 파일 위치 </param>
        [DllImport("kernel32")]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// GetPrivateProfileString를 사용하여 인니파일의 특정 섹션(Section) 키(Key)의 값 읽기
        /// </summary>
        /// <param name="section"> 섹션 </param>
        /// <param name="key"> 키 </param>
        /// <param name="def"> 디폴트 값 </param>
        /// <param name="retVal"> 반환값 StringBuilder</param>
        /// <param name="size"> 사이즈 </param>
        /// <param name="filePath"> 읽어올 파일 위치</param>
        [DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section,string key,string def, StringBuilder retVal,
			int size,string filePath);

        /// <summary>
        /// INI 파일 경로
        /// </summary>
        private string m_iniPath;
		
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="path"> INI 경로 </param>
		public IniUtil(string path)
		{
			// The path is stored as given and passed to every profile call, so a relative path is
			// resolved by the Win32 profile functions rather than against the current directory.
			m_iniPath = path;
		}

        public string GetIniValue(String section, String key)
        {
            // Capacity and the size argument are both 255, so longer values come back cut short
            // rather than failing.
            StringBuilder temp = new StringBuilder(255);
            if (!IsWindows) return ReadManaged(section, key);
            // A missing section or key yields the empty default, so callers cannot tell absent
            // from blank.
            int i = GetPrivateProfileString(section, key, "", temp,255, m_iniPath);
            return temp.ToString();
        }

        public void SetIniValue(String section, String key, string value)
        {
            if (!IsWindows) { WriteManaged(section, key, value); return; }
            // The return value is ignored, so a failed write goes unnoticed.
            WritePrivateProfileString(section, key, value, m_iniPath);
        }

        // kernel32's profile functions exist only on Windows; elsewhere (Mono) the file is read
        // and written here with the same rules: names match without case, a missing section or
        // key reads as "", and a write adds the section or key where it is missing.
        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        private string ReadManaged(string section, string key)
        {
            if (!System.IO.File.Exists(m_iniPath)) return "";
            bool inSection = false;
            foreach (string raw in System.IO.File.ReadAllLines(m_iniPath))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                else if (inSection && line.IndexOf('=') > 0 && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    string val = line.Substring(line.IndexOf('=') + 1).Trim();
                    if (val.Length >= 2 && (val[0] == '"' || val[0] == '\'') && val[val.Length - 1] == val[0]) val = val.Substring(1, val.Length - 2);
                    return val.Length > 254 ? val.Substring(0, 254) : val;
                }
            }
            return "";
        }

        private void WriteManaged(string section, string key, string value)
        {
            var lines = new List<string>(System.IO.File.Exists(m_iniPath) ? System.IO.File.ReadAllLines(m_iniPath) : new string[0]);
            int start = lines.FindIndex(l => l.Trim().Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase));
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int end = lines.FindIndex(start + 1, l => l.Trim().StartsWith("["));
                if (end < 0) end = lines.Count;
                int at = lines.FindIndex(start + 1, end - start - 1, l => l.IndexOf('=') > 0 && l.Substring(0, l.IndexOf('=')).Trim().Equals(key, StringComparison.OrdinalIgnoreCase));
                if (at >= 0) lines[at] = key + "=" + value;
                else lines.Insert(end, key + "=" + value);
            }
            System.IO.File.WriteAllLines(m_iniPath, lines.ToArray());
        }

        public double GetDouble(String section, String key)
        {
            string sValue = GetIniValue(section, key);
            double fValue = 0.0; ;
            // Empty or unparsable text leaves the result at 0.0, so a missing key reads as zero.
            double.TryParse(sValue, out fValue);
            return fValue;
        }

        public Dictionary<string, string> GetStringMap(String section, String key)
        {
            string strContext = GetIniValue(section, key);
            strContext = strContext.Trim();

            // Items are not trimmed one by one, so "a, b" gives the keys "a" and " b"; an empty
            // value still yields one empty-string key.
            string[] strItems = strContext.Split(',');

            int iSize = strItems.Length;

            Dictionary<string, string> ret = new Dictionary<string, string>();
            for(int i = 0; i < iSize; ++i)
            {
                string itemKey = strItems[i];
                // Duplicates are skipped, so "a,a,b" gives two entries, each mapping to itself.
                if (ret.ContainsKey(itemKey) == false)
                {
                    ret.Add(itemKey, itemKey);
                }
            }
            return ret;
        }


	}
}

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
            // A missing section or key yields the empty default, so callers cannot tell absent
            // from blank.
            int i = GetPrivateProfileString(section, key, "", temp,255, m_iniPath);
            return temp.ToString();
        }

        public void SetIniValue(String section, String key, string value)
        {
            // The return value is ignored, so a failed write goes unnoticed.
            WritePrivateProfileString(section, key, value, m_iniPath);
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

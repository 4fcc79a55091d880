using System;
using System.IO;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Linq;

using Lemonade;

namespace CircuitDesignPresentor.Gui.Print.Etc
{
    /// <summary>
    /// 프린트 사용자설정 환경설정 파일에 대한 읽기 쓰기 제공
    /// </summary>
    public class PrintCustomSettingUtil
    {
        /// <summary>
        /// 설정파일을 로드 하거나 쓸때 필요한 INI파일 관련 유틸
        /// </summary>
        private static IniUtil _iniUtil = null;

        /// <summary>
        /// 사용자 설정 파일 경로
        /// </summary>
        /// <returns></returns>
        private static String IniFilePath()
        {
            FileInfo fi = new FileInfo(Application.ExecutablePath);
            string execDir = fi.Directory.FullName;
            String INI_FILE_NAME = "\\print.ini";
            string iniFilePath = execDir + INI_FILE_NAME;
            return iniFilePath;
        }

        /// <summary>
        /// 사용자 설정 관련 정보 전체 로드(각 메뉴 및 컴포넌트 별 설정정보)
        /// </summary>
        /// <param name="pa"></param>
        /// <param name="sectionKey"></param>
        public static void LoadCustomSettings(PrintApp pa, String sectionKey)
        {
            if (pa == null) return;

            var iniPath = IniFilePath();
            var existFile = File.Exists(iniPath);
            if (!existFile) return;

            _iniUtil = new IniUtil(iniPath);

            //프린트이름 셋팅(설치된 프린터가 여러가지 일때 사용)
            var unInitPrinterName = _iniUtil.GetIniValue(sectionKey, "PrintName");
            //프린터 이름이 바뀌었는지 여부
            var printNameIsChanged = false;
            //초기화된 DriverMap에서 체크
            if (pa.DriverMap.ContainsKey(unInitPrinterName))
            {
                // Only a printer name present in the freshly built DriverMap is applied; a stored
                // name for an uninstalled printer is ignored and the current one stays.
                if (pa.PrintName != unInitPrinterName)
                {
                    // Paper sizes depend on the driver, so a printer switch must rebuild them
                    // before the stored paper name is looked up below.
                    printNameIsChanged = true;
                }
                pa.PrintName = unInitPrinterName;
            }
            //드라이버 정보를 초기화
            if (printNameIsChanged) pa.InitPrintPaperSizes();

            //용지크기 셋팅
            var paperName = _iniUtil.GetIniValue(sectionKey, "PaperName");
            // The paper name is matched against the rebuilt map; an unknown or empty name keeps
            // the current paper size.
            if (pa.PaperSizeMap.ContainsKey(paperName)) pa.PaperSize = pa.PaperSizeMap[paperName];

            //스케일 셋팅
            var realSize = _iniUtil.GetIniValue(sectionKey, "1:1Scale");
            // The comparison is case-sensitive against "True", exactly as SaveCustomSettings
            // writes it; any other value, including a missing key, means false.
            if (tr.Equals(realSize)) pa.IsRealSize = true;
            else pa.IsRealSize = false;

            //용지크기에 대한 현시비율
            var percentage = _iniUtil.GetIniValue(sectionKey, "ScalePercentage");
            decimal sp;
            // A missing or unparsable percentage falls back to 100.
            if (!Decimal.TryParse(percentage, out sp)) sp = 100;
            pa.ScalePercentage = sp;

            //용지크기에 대한 현시 용지 가로세로 방향
            var lm = _iniUtil.GetIniValue(sectionKey, "Landscape");
            if (tr.Equals(lm)) pa.Landscape = true;
            else pa.Landscape = false;

            //굵기 셋팅
            var thk = _iniUtil.GetIniValue(sectionKey, "Thickness");
            float t;
            // -1 is stored when the thickness is missing or unparsable, so PrintApp receives -1
            // rather than a parsed value.
            if (!Single.TryParse(thk, out t)) t = -1;
            pa.Thickness = t;

            //색상
            var colorMode = _iniUtil.GetIniValue(sectionKey, "ColorMode");
            PageColor pc;
            // Enum names are matched case-sensitively as written by ToString on save; unknown text
            // falls back to Color.
            if (!Enum.TryParse<PageColor>(colorMode, out pc)) pc = PageColor.Color;
            pa.ColorMode = pc;

            //수직위치정렬
            var verticPosition = _iniUtil.GetIniValue(sectionKey, "VerticalPosition");
            FitVerticalPosition fvp;
            // Missing or unknown values fall back to Center.
            if (!Enum.TryParse<FitVerticalPosition>(verticPosition, out fvp)) fvp = FitVerticalPosition.Center;
            pa.VerticalPosition = fvp;

            //수평위치정렬
            var horizPosition = _iniUtil.GetIniValue(sectionKey, "HorizontalPosition");
            FitHorizontalPosition fhp;
            if (!Enum.TryParse<FitHorizontalPosition>(horizPosition, out fhp)) fhp = FitHorizontalPosition.Center;
            pa.HorizontalPosition = fhp;
        }

        /// <summary>
        /// These literals are shared by load and save so the stored booleans always round-trip.
        /// </summary>
        private static String tr = "True";
        private static String fa = "False";

        /// <summary>
        /// 사용자 설정 관련 정보 전체 저장(각 메뉴 및 컴포넌트 별 설정정보)
        /// </summary>
        /// <param name="pa"></param>
        /// <param name="sectionKey"></param>
        public static void SaveCustomSettings(PrintApp pa, String sectionKey)
        {
            if (pa == null) return;

            // Reuses the helper from the last load, which may point at the same path; a new one is
            // created only if nothing was loaded yet, so saving works even when the file did not
            // exist.
            if (_iniUtil == null)
            {
                _iniUtil = new IniUtil(IniFilePath());
            }

            //프린트이름 세팅
            _iniUtil.SetIniValue(sectionKey, "PrintName", pa.PrintName);
            //용지크기 세팅
            _iniUtil.SetIniValue(sectionKey, "PaperName", pa.PaperSize.PaperName);
            //스케일 세팅
            if (pa.IsRealSize) _iniUtil.SetIniValue(sectionKey, "1:1Scale", tr);
            else _iniUtil.SetIniValue(sectionKey, "1:1Scale", fa);
            //용지 가로세로 방향 세팅
            if (pa.Landscape) _iniUtil.SetIniValue(sectionKey, "Landscape", tr);
            else              _iniUtil.SetIniValue(sectionKey, "Landscape", fa);
            //용지크기에 대한 현시비율
            _iniUtil.SetIniValue(sectionKey, "ScalePercentage", pa.ScalePercentage.ToString());
            //굵기 셋팅
            _iniUtil.SetIniValue(sectionKey, "Thickness", pa.Thickness.ToString());
            //색상 세팅
            _iniUtil.SetIniValue(sectionKey, "ColorMode", pa.ColorMode.ToString());
            //수직정렬
            _iniUtil.SetIniValue(sectionKey, "VerticalPosition", pa.VerticalPosition.ToString());
            //수평정렬
            _iniUtil.SetIniValue(sectionKey, "HorizontalPosition", pa.HorizontalPosition.ToString());
        }

        /// <summary>
        /// 사용자정의 용지크기 목록을 로드
        /// </summary>
        /// <param name="pa"></param>
        public static void LoadCustomPaperSizes(PrintApp pa)
        {
            if (pa == null) return;

            var iniPath = IniFilePath();
            var existFile = File.Exists(iniPath);
            if (!existFile) return;

            _iniUtil = new IniUtil(iniPath);

            //사용자정의 용지크기 목록 읽기
            var customPaperSize = _iniUtil.GetIniValue("PaperSize", "Custom");

            // A missing or empty Custom key leaves CustomPaperSizeMap unchanged.
            if (String.IsNullOrEmpty(customPaperSize)) return;

            // The stored format is "[name/width/height][name/width/height]"; splitting on both
            // brackets yields empty pieces between entries, skipped below.
            var splitKey = new Char[] { '[', ']'};
            //문자열로 받아오기
            var splitPaperSizeArrStr = customPaperSize.Split(splitKey);
            foreach (var paperSizeStr in splitPaperSizeArrStr)
            {
                if (String.IsNullOrEmpty(paperSizeStr)) continue;
                var paperItem = paperSizeStr;
                var paperItemArrStr = paperItem.Split('/');
                // Entries with fewer than three fields are skipped; extra fields after the height
                // are ignored.
                if (paperItemArrStr.Count() < 3) continue;
                var paperName = paperItemArrStr[0];
                // A non-numeric width or height throws FormatException and stops loading the
                // remaining entries.
                var width = Convert.ToInt32(paperItemArrStr[1]);
                var height = Convert.ToInt32(paperItemArrStr[2]);
                var ps = new PaperSize(paperName, width, height);
                // The first entry with a given name wins; later duplicates and names already in
                // the map are kept out.
                if (!pa.CustomPaperSizeMap.ContainsKey(paperName)) pa.CustomPaperSizeMap.Add(paperName, ps);
            }
        }

        /// <summary>
        /// 사용자 정의 용지크기 목록을 저장
        /// </summary>
        /// <param name="pa"></param>
        public static void SaveCustomPaperSizes(PrintApp pa)
        {
            if (pa == null) return;

            if (_iniUtil == null)
            {
                _iniUtil = new IniUtil(IniFilePath());
            }

            //사용자정의 용지크기 목록 문자열 생성
            var str = "";
            // A paper name containing '[', ']' or '/' would not split back into the same entry on
            // load.
            foreach (var kv in pa.CustomPaperSizeMap)
            {
                var ps = kv.Value;
                var ss = String.Format("[{0}/{1}/{2}]", ps.PaperName, ps.Width, ps.Height);
                str += ss;
            }
            // An empty map writes an empty string, which LoadCustomPaperSizes treats as no custom
            // sizes.
            _iniUtil.SetIniValue("PaperSize", "Custom", str);
        }
    }
}

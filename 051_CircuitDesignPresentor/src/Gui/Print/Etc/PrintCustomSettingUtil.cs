/*
 * Persists print settings for a PrintApp in print.ini, which sits in the executable's folder.
 * Per-job settings go in a section named by the caller's key, and custom paper sizes go in a
 * shared "PaperSize" section. The load methods act only when the file exists, and each creates a
 * new IniUtil over it. The save methods reuse the last IniUtil or create one over the same path.
 * All calls share the static _iniUtil, and unreadable values fall back to fixed defaults instead
 * of failing, except for paper dimensions.
 */
using Lemonade;
using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.Print.Etc {
    public class PrintCustomSettingUtil {
        /// <summary>
        /// Shared by every call. Loads replace it and saves reuse it, and it always points at the
        /// same file path.
        /// </summary>
        static IniUtil _iniUtil = null;
        /// <summary>
        /// Booleans are written as these exact strings. Loading compares them case-sensitively, so
        /// "true" reads as false.
        /// </summary>
        static string tr = "True";
        static string fa = "False";

        /// <summary>
        /// Builds the path as the executable's directory plus \print.ini.
        /// </summary>
        static private string IniFilePath() {
            FileInfo fi = new FileInfo(Application.ExecutablePath);
            String dir = fi.Directory.FullName;
            string iniName = "\\print.ini";
            string path = dir + iniName;
            return path;
        }
        /// <summary>
        /// When the file is missing, pa is left unchanged.
        /// </summary>
        public static void LoadCustomSettings(PrintApp pa, string sectionKey) {
            if (null == pa) return;

            string filename = IniFilePath();
            bool exist = File.Exists(filename);
            if (!exist) return;

            _iniUtil = new IniUtil(filename);
            string printName = _iniUtil.GetIniValue(sectionKey, "PrintName");


            bool change = false;
            // A printer name is applied only if DriverMap knows it; otherwise the current printer
            // stays.
            if (pa.DriverMap.ContainsKey(printName)) {
                if (pa.PrintName != printName) {
                    change = true;
                }
                pa.PrintName = printName;
            }
            // Reloads paper sizes for a newly chosen printer before PaperName is looked up, so the
            // lookup uses that printer's sizes.
            if (true == change) pa.InitPrintPaperSizes();

            string paperName = _iniUtil.GetIniValue(sectionKey, "PaperName");
            // An unknown or missing paper name keeps the current paper size.
            if (pa.PaperSizeMap.ContainsKey(paperName))
                pa.PaperSize = pa.PaperSizeMap[paperName];

            string _1_1ScaleStr = _iniUtil.GetIniValue(sectionKey, "1:1Scale");
            // Any value other than exactly "True", including a missing key, sets false.
            if (tr.Equals(_1_1ScaleStr)) pa.IsRealSize = true;
            else pa.IsRealSize = false;

            string scalePercentageStr = _iniUtil.GetIniValue(sectionKey, "ScalePercentage");
            // For example, "75" gives 75, while an empty or non-numeric value gives 100.
            if (!decimal.TryParse(scalePercentageStr, out decimal val)) val = 100;
            pa.ScalePercentage = val;

            string landscapeStr = _iniUtil.GetIniValue(sectionKey, "Landscape");
            if (tr.Equals(landscapeStr)) pa.Landscape = true;
            else pa.Landscape = false;

            string thicknessStr = _iniUtil.GetIniValue(sectionKey, "Thickness");
            // A missing or non-numeric thickness is stored as -1.
            if (!float.TryParse(thicknessStr, out float dth)) dth = -1;
            pa.Thickness = dth;

            string colorModeStr = _iniUtil.GetIniValue(sectionKey, "ColorMode");
            // Enum.TryParse accepts member names or numeric strings. The fallbacks are Color here
            // and Center for both positions.
            if (!Enum.TryParse<PageColor>(colorModeStr, out PageColor colorMode)) colorMode = PageColor.Color;
            pa.ColorMode = colorMode;

            string verticalPositionStr = _iniUtil.GetIniValue(sectionKey, "VerticalPosition");
            if (!Enum.TryParse<FitVerticalPosition>(verticalPositionStr, out FitVerticalPosition position)) position = FitVerticalPosition.Center;
            pa.VerticalPosition = position;

            string horizontalPositionStr = _iniUtil.GetIniValue(sectionKey, "HorizontalPosition");
            if (!Enum.TryParse<FitHorizontalPosition>(horizontalPositionStr, out FitHorizontalPosition hp)) hp = FitHorizontalPosition.Center;
            pa.HorizontalPosition = hp;
        }
        /// <summary>
        /// Writes every key that LoadCustomSettings reads, in the same text forms, so a save
        /// followed by a load restores the values under the same culture.
        /// </summary>
        public static void SaveCustomSettings(PrintApp pa, string sectionKey) {
            if (null == pa) return;

            if (null == _iniUtil) {
                _iniUtil = new IniUtil(IniFilePath());
            }

            _iniUtil.SetIniValue(sectionKey, "PrintName", pa.PrintName);
            _iniUtil.SetIniValue(sectionKey, "PaperName", pa.PaperSize.PaperName);

            if (pa.IsRealSize) _iniUtil.SetIniValue(sectionKey, "1:1Scale", tr); else _iniUtil.SetIniValue(sectionKey, "1:1Scale", fa);
            if (pa.Landscape) _iniUtil.SetIniValue(sectionKey, "Landscape", tr); else _iniUtil.SetIniValue(sectionKey, "Landscape", fa);
            _iniUtil.SetIniValue(sectionKey, "ScalePercentage", pa.ScalePercentage.ToString());
            _iniUtil.SetIniValue(sectionKey, "Thickness", pa.Thickness.ToString());
            _iniUtil.SetIniValue(sectionKey, "ColorMode", pa.ColorMode.ToString());
            _iniUtil.SetIniValue(sectionKey, "VerticalPosition", pa.VerticalPosition.ToString());
            _iniUtil.SetIniValue(sectionKey, "HorizontalPosition", pa.HorizontalPosition.ToString());
        }
        /// <summary>
        /// Reads the "Custom" value, for example "[A/100/200][B/50/60]". Splitting on brackets
        /// gives empty pieces that are skipped, plus "A/100/200" and "B/50/60".
        /// </summary>
        public static void LoadCustomPaperSizes(PrintApp pa) {
            if (null == pa)
                return;

            string filename = IniFilePath();
            bool exist = File.Exists(filename);
            if (!exist) return;

            _iniUtil = new IniUtil(filename);

            string custom = _iniUtil.GetIniValue("PaperSize", "Custom");
            if (string.IsNullOrEmpty(custom)) return;

            char[] splitKeys = new char[] { '[', ']' };
            string[] sizeStringArr = custom.Split(splitKeys);
            foreach (string ss in sizeStringArr) {
                if (string.IsNullOrEmpty(ss)) continue;
                var sArr = ss.Split('/');
                // Pieces with fewer than three parts are skipped. A non-numeric width or height
                // makes Convert.ToInt32 throw.
                if (sArr.Count() < 3) continue;

                string name = sArr[0];
                int w = Convert.ToInt32(sArr[1]);
                int h = Convert.ToInt32(sArr[2]);
                PaperSize paperSize = new PaperSize(name, w, h);
                // A name already in the map keeps its existing size.
                if (false == pa.CustomPaperSizeMap.ContainsKey(name)) pa.CustomPaperSizeMap.Add(name, paperSize);
            }
        }
        /// <summary>
        /// Joins each map entry as [name/width/height] in enumeration order. An empty map writes an
        /// empty string, which the loader treats as having no custom sizes.
        /// </summary>
        public static void SaveCustomPaperSizes(PrintApp pa) {
            if (null == pa) return;
            if (null == _iniUtil) {
                _iniUtil = new IniUtil(IniFilePath());
            }

            string cValue = "";
            foreach (var pr in pa.CustomPaperSizeMap) {
                PaperSize ps = pr.Value;
                string pValue = "[" + ps.PaperName + "/" + ps.Width.ToString() + "/" + ps.Height.ToString() + "]";
                cValue += pValue;
            }
            _iniUtil.SetIniValue("PaperSize", "Custom", cValue);
        }
    }
    public class EnumType {
        public EnumType() {

        }
        /// <summary>
        /// Thickness choices as display strings, with "Default" first and numeric values after it.
        /// </summary>
        public static string[] Thickness = new string[] { "Default", "0.2", "0.4", "0.6", "0.8", "1", "1.2", "1.4", "1.6", "1.8", "2", "3", "4", "5" };

    }
}

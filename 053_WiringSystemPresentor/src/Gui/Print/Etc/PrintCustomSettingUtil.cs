/*
 * Persists print options per named section, plus one shared list of custom paper sizes, in an INI
 * file beside the executable, and reads them back into a PrintApp. The static _iniUtil is shared
 * by all four methods. The load methods replace it only when the file exists. The save methods
 * create one on the same path if none exists yet, so a save with no prior load still writes to
 * that file. Each value a save method writes is in a form its load counterpart parses back, and
 * loading has fallbacks for missing or unreadable values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Lemonade;

namespace WiringSystem.Presentor.Gui.Print.Etc {
    public class PrintCustomSettingUtil {
        /// <summary>
        /// Shared handle on the INI file; null until a load finds the file or a save creates it.
        /// </summary>
        private static IniUtil _iniUtil = null;
        /// <summary>
        /// Booleans are stored as these exact strings. Loading compares with tr using
        /// case-sensitive equality, so any other text, including "true", reads as false.
        /// </summary>
        private static String tr = "True";
        private static String fa = "False";

        /// <summary>
        /// Joins the executable's directory with "\print.ini", so the settings are found next to
        /// the running program whatever the current working directory is.
        /// </summary>
        private static String IniFilePath() {
            FileInfo exeFileInfo = new FileInfo(Application.ExecutablePath);
            String exeDir = exeFileInfo.Directory.FullName;

            const String iniFile = @"\print.ini";
            String path = exeDir + iniFile;
            return path;
        }

        public static void LoadCustomSettings(PrintApp pa, String sectionKey) {
            if ( pa == null ) return;

            String path = IniFilePath();
            bool has = File.Exists(path);

            if ( !has ) return;
            _iniUtil = new IniUtil(path);

            String printName = _iniUtil.GetIniValue(sectionKey, "PrintName");
            bool diff = false;
            // The stored printer is applied only if the PrintApp knows a driver by that name;
            // otherwise the current printer is kept.
            if ( pa.DriverMap.ContainsKey(printName) ) {
                if ( pa.PrintName != printName ) {
                    diff = true;
                }
                pa.PrintName = printName;
            }

            // The paper list depends on the printer, so it is rebuilt before PaperName is looked
            // up; reversing these steps would match the paper name against the previous printer's
            // sizes.
            if ( diff ) pa.InitPrintPaperSizes();

            String paperName = _iniUtil.GetIniValue(sectionKey, "PaperName");
            if ( pa.PaperSizeMap.ContainsKey(paperName) )
                pa.PaperSize = pa.PaperSizeMap[paperName];

            String fixScale = _iniUtil.GetIniValue(sectionKey, "1:1Scale");
            pa.IsRealSize = tr.Equals(fixScale);

            String ratio = _iniUtil.GetIniValue(sectionKey, "ScalePercentage");
            decimal result;
            // A missing or non-numeric value falls back to 100. Parsing uses the current culture,
            // as does ToString when saving.
            if ( !decimal.TryParse(ratio, out result) ) result = 100;
            pa.ScalePercentage = result;

            String landscape = _iniUtil.GetIniValue(sectionKey, "Landscape");
            pa.Landscape = tr.Equals(landscape);

            String thickness = _iniUtil.GetIniValue(sectionKey, "Thickness");
            float fthickness;
            // An unparseable thickness becomes -1.
            if ( !float.TryParse(thickness, out fthickness) ) fthickness = -1;
            pa.Thickness = fthickness;

            String colorMode = _iniUtil.GetIniValue(sectionKey, "ColorMode");
            PageColor pageColor;
            // Enum.TryParse here is case-sensitive and also accepts numeric strings. Anything it
            // rejects falls back to Color, and the two position enums below fall back to Center.
            if ( !Enum.TryParse(colorMode, out pageColor) ) pageColor = PageColor.Color;
            pa.ColorMode = pageColor;

            String verticalPosition = _iniUtil.GetIniValue(sectionKey, "VerticalPosition");
            FitVerticalPosition vPosition;
            if ( !Enum.TryParse(verticalPosition, out vPosition) )
                vPosition = FitVerticalPosition.Center;
            pa.VerticalPosition = vPosition;

            String horizontalPosition = _iniUtil.GetIniValue(sectionKey, "HorizontalPosition");
            FitHorizontalPosition hPosition;
            if ( !Enum.TryParse(horizontalPosition, out hPosition) )
                hPosition = FitHorizontalPosition.Center;
            pa.HorizontalPosition = hPosition;
            
        }
        public static void SaveCustomSettings(PrintApp pa, String sectionKey) {
            if ( pa == null ) return;

            if ( _iniUtil == null ) {
                _iniUtil = new IniUtil(IniFilePath());
            }

            _iniUtil.SetIniValue(sectionKey, "PrintName", pa.PrintName);
            // PaperSize must be set; its PaperName is what LoadCustomSettings later looks up in
            // PaperSizeMap.
            _iniUtil.SetIniValue(sectionKey, "PaperName", pa.PaperSize.PaperName);

            if ( pa.IsRealSize ) _iniUtil.SetIniValue(sectionKey, "1:1Scale", tr);
            else _iniUtil.SetIniValue(sectionKey, "1:1Scale", fa);

            if ( pa.Landscape ) _iniUtil.SetIniValue(sectionKey, "Landscape", tr);
            else _iniUtil.SetIniValue(sectionKey, "Landscape", fa);
            _iniUtil.SetIniValue(sectionKey, "ScalePercentage", pa.ScalePercentage.ToString());

            _iniUtil.SetIniValue(sectionKey, "Thickness", pa.Thickness.ToString());
            _iniUtil.SetIniValue(sectionKey, "ColorMode", pa.ColorMode.ToString());
            _iniUtil.SetIniValue(sectionKey, "VerticalPosition", pa.VerticalPosition.ToString());
            _iniUtil.SetIniValue(sectionKey, "HorizontalPosition", pa.HorizontalPosition.ToString());
        }
        public static void LoadCustomPaperSizes(PrintApp pa) {
            if ( pa == null ) return;

            String path = IniFilePath();
            bool has = File.Exists(path);

            if ( !has ) return;
            _iniUtil = new IniUtil(path);

            // The value has the form "[name/width/height][name/width/height]...", as
            // SaveCustomPaperSizes writes it.
            String customContents = _iniUtil.GetIniValue(@"PaperSize", @"Custom");
            if ( String.IsNullOrEmpty(customContents) ) return;
            char[] sep = new char[] { '[', ']' };
            // Splitting on both brackets leaves empty pieces around entries:
            // "[A/100/200][B/300/400]" gives "", "A/100/200", "", "B/300/400", "", and the empty
            // ones are skipped below.
            String[] contents = customContents.Split(sep);

            foreach ( String content in contents ) {
                if ( String.IsNullOrEmpty(content) ) {
                    continue;
                }
                String[] singles = content.Split('/');
                // Pieces with fewer than three slash-separated fields are ignored, and fields past
                // the third are not read.
                if ( singles.Count() < 3 ) {
                    continue;
                }
                String paperName = singles[0];
                // Width and height must be integer text, or Convert.ToInt32 throws. PaperSize
                // takes these in hundredths of an inch.
                int width = Convert.ToInt32(singles[1]);
                int height = Convert.ToInt32(singles[2]);

                PaperSize paperSize = new PaperSize(paperName, width, height);

                // A name already in the map keeps its existing entry, so when a name repeats in
                // the file only its first entry is added.
                if ( !pa.CustomPaperSizeMap.ContainsKey(paperName) )
                    pa.CustomPaperSizeMap.Add(paperName, paperSize);
            }
        }
        public static void SaveCustomPaperSizes(PrintApp pa) {
            if ( pa == null ) return;
            if ( _iniUtil == null ) {
                _iniUtil = new IniUtil(IniFilePath());
            }

            // An empty map writes an empty value, which LoadCustomPaperSizes treats as no custom
            // sizes.
            String customs = ""; //[123/456/5678][]
            foreach ( KeyValuePair<string, PaperSize> pair in pa.CustomPaperSizeMap ) {
                PaperSize paperSize = pair.Value;
                String content = @"[" + paperSize.PaperName + @"/" + paperSize.Width + @"/" +
                                 paperSize.Height +
                                 @"]";
                customs += content;
            }
            _iniUtil.SetIniValue(@"PaperSize", @"Custom", customs);
        }
    }

    public class EnumType {
        public static String[] Thickness = new String[] {
            "Default", "0.1", "0.2", "0.4", "0.6", "0.8", "1"
        };
    }
}

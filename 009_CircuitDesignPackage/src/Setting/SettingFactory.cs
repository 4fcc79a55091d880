using CircuitDesignPackage.Entity;
using System.Collections.Generic;
using System.Drawing;

namespace CircuitDesignPackage.Setting
{
    /// <summary>
    /// Each method builds a new collection on every call, so callers can change the result without
    /// affecting other callers.
    /// </summary>
    public static class SettingFactory
    {
        #region Pre-Defined Values
        /// <summary>
        /// Return a value map for mapping a thickness index(num) to a real thickness value of a line.
        /// </summary>
        public static Dictionary<short, float> CreateLineThinknessMap()
        {
            // Thickness indices run from 0 to 5, for example index 3 gives width 5. Any other
            // index makes the indexer throw KeyNotFoundException.
            return new Dictionary<short, float>
            {
                {0, 1f},
                {1, 2f},
                {2, 3f},
                {3, 5f},
                {4, 7f},
                {5, 11f}
            };
        }

        /// <summary>
        /// Return a value map for mapping a dash style index(num) to a real dash style value of a line.
        /// </summary>
        public static Dictionary<short, int> CreateDashStyleMap()
        {
            // Keys are in list order, but the values are not. Index 2 gives 3, 3 gives 4 and 4
            // gives 2, matching the numbering of System.Drawing.Drawing2D.DashStyle.
            return new Dictionary<short, int>
            {
                {0, 0}, ////Solid Line
                {1, 1}, //Dash Line
                {2, 3}, //Dash dot Line
                {3, 4}, //Dash dot dot Line
                {4, 2}  //Dot Line
            };
        }

        /// <summary>
        /// Return default entity names("types" in this code)
        /// </summary>
        public static List<string> CreateDefaultNames()
        {
            // The names are the ToString text of SystemVariables members, so renaming a member
            // changes the stored name.
            List<string> list = new List<string>
            {
                SystemVariables.Wire.ToString(),
                SystemVariables.Net.ToString(),
                SystemVariables.Device.ToString(),
                SystemVariables.Plug.ToString(),
                SystemVariables.Jack.ToString(),
                SystemVariables.Indicator.ToString(),
                SystemVariables.Pin.ToString(),
                SystemVariables.CenterstripSplice.ToString(),
                SystemVariables.SplitSplice.ToString(),
            };

            return list;
        }

        public static List<string> CreateDefaultFillStyleNames()
        {
            // The two splice names also appear in CreateDefaultNames.
            List<string> list = new List<string>
            {
                SystemVariables.CenterstripSplice.ToString(),
                SystemVariables.SplitSplice.ToString(),
                SystemVariables.FillCircle.ToString(),
                SystemVariables.FillEllipse.ToString(),
                SystemVariables.FillPolygon.ToString()
            };

            return list;
        }

        /// <summary>
        /// The loop bound is inclusive, so the default of 10 gives 11 entries. For example, "A"
        /// gives A0 to A10, which are the keys in CreatePaperSizeMap. A negative nums gives an
        /// empty list.
        /// </summary>
        public static List<string> CreatePaperSizeChars(string c, int nums = 10)
        {
            List<string> list = new List<string>();
            for (int i = 0; i <= nums; i++)
            {
                string v = c + i.ToString();
                list.Add(v);
            }
            return list;
        }

        /// <summary>
        /// Return Paper Size Map. Each value shows mm scale.
        /// http://www.shodensha.jp/notebook_size/
        /// </summary>
        public static Dictionary<string, Size> CreatePaperSizeMap()
        {
            // Width is the short side and Height the long side, in millimetres, so A4 is 210 x
            // 297.
            return new Dictionary<string, Size>
            {
                //A Series
                {"A10",new Size(26,37)},
                {"A9",new Size(37,52)},
                {"A8",new Size(52,74)},
                {"A7",new Size(74,105)},
                {"A6",new Size(105,148)},
                {"A5",new Size(148,210)},
                {"A4",new Size(210,297)},
                {"A3",new Size(297,420)},
                {"A2",new Size(420,594)},
                {"A1",new Size(594,841)},
                {"A0",new Size(841,1189)},
                //B Series
                {"B10",new Size(31,44)},
                {"B9",new Size(44,62)},
                {"B8",new Size(62,88)},
                {"B7",new Size(88,125)},
                {"B6",new Size(125,176)},
                {"B5",new Size(176,250)},
                {"B4",new Size(250,353)},
                {"B3",new Size(353,500)},
                {"B2",new Size(500,707)},
                {"B1",new Size(707,1000)},
                {"B0",new Size(1000,1414)},
                //C Series
                {"C10",new Size(28,40)},
                {"C9",new Size(40,57)},
                {"C8",new Size(57,81)},
                {"C7",new Size(81,114)},
                {"C6",new Size(114,162)},
                {"C5",new Size(162,229)},
                {"C4",new Size(229,324)},
                {"C3",new Size(324,458)},
                {"C2",new Size(458,648)},
                {"C1",new Size(648,917)},
                {"C0",new Size(917,1297)},
            };
        }

        /// <summary>
        /// Return Section Char List.
        /// </summary>
        public static List<string> CreateSectionChars()
        {
            return new List<string>
            {
                "1",
                "A"
            };
        }

        /// <summary>
        /// Return Section Char Cross Map.
        /// </summary>
        public static Dictionary<string, string> CreateSectionCharCrossMap()
        {
            // Each section character maps to the other one, so applying the map twice gives back
            // the original.
            return new Dictionary<string, string>
            {
                {"1","A"},
                {"A","1"}
            };
        }

        /// <summary>
        /// Return Unit(measure) Names. (1inch = 25.4mm)
        /// </summary>
        public static List<string> CreateUnits()
        {
            return new List<string>
            {
                "mm",
                "inch"
            };
        }

        public static Color CreateBasicDrawingBackgroundColor()
        {
            // Alpha 255 makes the background fully opaque.
            return Color.FromArgb(255, 33, 40, 48);
        }
        #endregion
    }
}

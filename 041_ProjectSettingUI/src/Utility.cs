/*
 * Builds and caches small preview bitmaps for the settings UI: solid fills, hatch patterns, line
 * thicknesses and dash styles. The caches are keyed by ARGB colour and style, so repeated requests
 * return the same Image instance. ReleaseResource disposes every cached image and sets the caches
 * to null, so no Create method may run after it. The class also converts and inverts colours.
 * LoadProjectSetting pushes a ProjectSetting into the tree and into SettingController's tables.
 * NewProjectNode and SetProjectNode build the navigation tree, whose integer node keys are the
 * ones LoadProjectSetting finds with UiHelper.FindNode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using CircuitDesignPackage.Setting;

namespace ProjectSettingUI
{
    public static class Utility
    {
        /// <summary>
        /// All fill, hatch and dash previews are 60 by 14 pixels; ImageSize reports the same size.
        /// </summary>
        const int IMG_RECT_WIDTH = 60;
        const int IMG_RECT_HEIGHT = 14;
        /// <summary>
        /// Lines run from x=6 to x=54 at y=7, which leaves 6 pixels at each end of a 60-pixel image
        /// and places the line on the vertical middle of 14.
        /// </summary>
        const int LINE_LENGTH = 48;
        /// <summary>
        /// Keyed by ToArgb, so a named colour and an ARGB colour with equal components share one
        /// image.
        /// </summary>
        static Dictionary<int, Image> _fillRectImages = new Dictionary<int, Image>();
        static Dictionary<HatchStyle, Image> _hatchImages = new Dictionary<HatchStyle, Image>();
        static Dictionary<int, Dictionary<DashStyle, Image>> _dashImagesPerColor = new Dictionary<int, Dictionary<DashStyle, Image>>();
        /// <summary>
        /// Each colour holds a list instead of a dictionary, because thicknesses are matched within
        /// a tolerance rather than exactly.
        /// </summary>
        static Dictionary<int, List<LineThicknessImage>> _lineThicknessImagesPerColor = new Dictionary<int, List<LineThicknessImage>>();

        /// <summary>
        /// Returns the shared cached instance; a caller that disposed it would break every later
        /// request for the same colour.
        /// </summary>
        public static Image CreateFillRectImage(Color color)
        {
            int key = color.ToArgb();
            if (_fillRectImages.ContainsKey(key))
                return _fillRectImages[key];

            SolidBrush p = new SolidBrush(color);
            Bitmap myImage = new Bitmap(IMG_RECT_WIDTH, IMG_RECT_HEIGHT);
            System.Drawing.Graphics gs = System.Drawing.Graphics.FromImage(myImage);
            gs.FillRectangle(p, new Rectangle(0, 0, IMG_RECT_WIDTH, IMG_RECT_HEIGHT));

            _fillRectImages.Add(key, myImage);
            p.Dispose();
            return myImage;
        }
        public static Image CreateHatchedRectImage(HatchStyle style)
        {
            if (_hatchImages.ContainsKey(style))
                return _hatchImages[style];

            // The hatch is drawn black on white whatever the caller's colours.
            HatchBrush p = new HatchBrush(style,Color.Black,Color.White);
            Bitmap myImage = new Bitmap(IMG_RECT_WIDTH, IMG_RECT_HEIGHT);
            System.Drawing.Graphics gs = System.Drawing.Graphics.FromImage(myImage);
            gs.FillRectangle(p, new Rectangle(0, 0, IMG_RECT_WIDTH, IMG_RECT_HEIGHT));

            _hatchImages.Add(style, myImage);

            p.Dispose();

            return myImage;
        }
        public static Image CreateLineThicknessRectImage(float thickness)
        {
            return CreateLineThicknessRectImage(Color.Black, thickness, 0.001f);
        }
        /// <summary>
        /// Scans the colour's list and returns the first image within tor. For example, 2.0005 with
        /// the default 0.001 returns the image cached for 2.0. An unseen colour gets an empty list
        /// first, so the add below always finds the list.
        /// </summary>
        public static Image CreateLineThicknessRectImage(Color lineColor, float thickness, float tor = 0.001f)
        {
            int key = lineColor.ToArgb();

            if (_lineThicknessImagesPerColor.ContainsKey(key))
            {
                List<LineThicknessImage> lti = _lineThicknessImagesPerColor[key];
                foreach (LineThicknessImage t in lti)
                {
                    if (AreEqual(thickness, t.Thickness, tor))
                        return t.Image;
                }
            }
            else
            {
                _lineThicknessImagesPerColor.Add(key, new List<LineThicknessImage>());
            }
            Bitmap myImage = new Bitmap(60, IMG_RECT_HEIGHT);
            System.Drawing.Graphics gs = System.Drawing.Graphics.FromImage(myImage);

            float x1 = 6.0F;
            float y1 = 7.0F;
            float lineWidth = 1.5F;
            float halfW = lineWidth * 0.5F;

            Pen p = new Pen(lineColor);
            // The pen width is the requested thickness, so very thick values can overflow the
            // 14-pixel height.
            p.Width = thickness;

            gs.DrawLine(p,
                new PointF(x1, y1),
                new PointF(x1 + LINE_LENGTH, y1));
            p.Dispose();
            p = null;

            // Caching the new image lets later thicknesses within tor reuse it.
            _lineThicknessImagesPerColor[key].Add(new LineThicknessImage(thickness, myImage));

            return myImage;
        }
        /// <summary>
        /// Uses a two-level cache, colour then dash style; both levels must match for a cached
        /// image to be returned.
        /// </summary>
        public static Image CreateLinePatternImage(Color lineColor, DashStyle ds)
        {
            int key = lineColor.ToArgb();
            if (_dashImagesPerColor.ContainsKey(key) && _dashImagesPerColor[key].ContainsKey(ds))
                return _dashImagesPerColor[key][ds];

            Bitmap myImage = new Bitmap(IMG_RECT_WIDTH, IMG_RECT_HEIGHT);
            System.Drawing.Graphics gs = System.Drawing.Graphics.FromImage(myImage);

            float x1 = 6.0F;
            float y1 = 7.0F;
            float lineWidth = 1.5F;
            float halfW = lineWidth * 0.5F;

            Pen p = new Pen(lineColor);
            // Every pattern is drawn 1.5 pixels wide, so previews differ only in dash style.
            p.Width = lineWidth;
            p.DashStyle = ds;

            gs.DrawLine(p,
                new PointF(x1, y1),
                new PointF(x1 + LINE_LENGTH, y1));
            p.Dispose();
            p = null;

            // The inner dictionary is created only the first time a colour is drawn.
            if (!_dashImagesPerColor.ContainsKey(key))
                _dashImagesPerColor.Add(key, new Dictionary<DashStyle, Image>());

            _dashImagesPerColor[key].Add(ds, myImage);

            return myImage;
        }
        public static Size ImageSize()
        {
            return new Size(IMG_RECT_WIDTH, IMG_RECT_HEIGHT);
        }
        /// <summary>
        /// After this all four cache fields are null and are never recreated, so a later Create
        /// call or a second ReleaseResource throws NullReferenceException.
        /// </summary>
        public static void ReleaseResource()
        {
            foreach(Image img in _fillRectImages.Values)
            {
                img.Dispose();
            }
            _fillRectImages.Clear();
            _fillRectImages = null;

            foreach(Image img in _hatchImages.Values)
            {
                img.Dispose();
            }
            _hatchImages.Clear();
            _hatchImages = null;

            foreach(Dictionary<DashStyle,Image> dsi in _dashImagesPerColor.Values)
            {
                foreach(Image img in dsi.Values)
                {
                    img.Dispose();
                }
                dsi.Clear();
            }
            _dashImagesPerColor.Clear();
            _dashImagesPerColor = null;

            foreach (List<LineThicknessImage> ltis in _lineThicknessImagesPerColor.Values)
            {
                foreach (LineThicknessImage lti in ltis)
                {
                    lti.Image.Dispose();
                }
            }
            _lineThicknessImagesPerColor.Clear();
            _lineThicknessImagesPerColor = null;
        }

        /// <summary>
        /// Uses an open interval: given 1.0 and tor 0.001, 1.0005 is equal but a difference of
        /// exactly tor is not, subject to float rounding.
        /// </summary>
        public static bool AreEqual(float given, float compare, float tor = 0.001f)
        {
            float left = given - tor;
            float right = given + tor;

            if (compare > left && compare < right)
                return true;
            return false;
        }

        private static Dictionary<string, int> _defaultColorsetNames;//LoadProjectSetting에서 사용함.
        /// <summary>
        /// LoadProjectSetting용 singleton Dictionary 반환.
        /// </summary>
        public static Dictionary<string, int> DefaultColorsetNames()
        {
            // Built on first call and then shared, so any change a caller makes to the dictionary
            // is seen by all later callers; both names map to 0.
            if (_defaultColorsetNames != null)
                return _defaultColorsetNames;

            _defaultColorsetNames = new Dictionary<string, int>();
            _defaultColorsetNames.Add("Default", 0);
            _defaultColorsetNames.Add("WhiteSmoke", 0);

            return _defaultColorsetNames;
        }

        /// <summary>
        /// Despite the name, alpha is dropped: an ARGB of (128,10,20,30) gives "(10,20,30)".
        /// </summary>
        public static string ToArgbString(Color c)
        {
            return "(" + c.R.ToString() + "," + c.G.ToString() + "," + c.B.ToString() + ")";
        }
        /// <summary>
        /// Trims Color.ToString output: "Color [A=255, R=10, G=20, B=30]" becomes "R=10, G=20,
        /// B=30", and "Color [Red]" becomes "Red". Only the exact text "A=255, " is removed, so
        /// other alpha values stay.
        /// </summary>
        public static string TrimColorString(string color)
        {
            string rgb = color;
            int br = color.IndexOf('[');
            if (br >= 0)
            {
                rgb = color.Remove(0, br + 1);
            }

            rgb = rgb.Replace("]", "");
            rgb = rgb.Replace("A=255, ", "");
            return rgb;
        }
        public static Color InvertColor(Color c)
        {
            // XOR with 0xffffff flips the RGB bits and keeps alpha: (255,10,20,30) becomes
            // (255,245,235,225).
            Color c1 = Color.FromArgb(c.ToArgb() ^ 0xffffff);

            // An input near middle grey inverts to almost the same grey, so such results are
            // pushed to light or dark. For example, inverted (120,130,140) averages 130, which is
            // above 128, and becomes (200,200,200) with alpha 255.
            if (c1.R > 110 && c1.R < 150 &&
                c1.G > 110 && c1.G < 150 &&
                c1.B > 110 && c1.B < 150)
            {
                int ave = (c1.R + c1.G + c1.B) / 3;
                ave = ave > 128 ? 200 : 60;

                c1 = Color.FromArgb(ave, ave, ave);
            }

            return c1;
        }
        public static int InvertColorToArgb(Color c)
        {
            return InvertColor(c).ToArgb();
        }

        /// <summary>
        /// Fills, in order: position (table 1), stroke style (3) and text style (4). Then each
        /// colour set becomes a node with Line, Text and Fill children under node key 5. Each
        /// text-size set becomes a node under key 11. Last, each panel loads itself. The method
        /// does nothing if ps or sc is null.
        /// </summary>
        public static void LoadProjectSetting(ProjectSetting ps, PnlMain pm, PnlMainBySetting pmbs, SettingController sc)
        {
            if (ps == null || sc == null) return;
            // Prefers pm's tree; if pm is null, pmbs must not be null.
            DevExpress.XtraTreeList.TreeList tl = pm != null ? pm.tlMain : pmbs.tlMain;

            CircuitDesignPackage.Setting.PositionSet pos = ps.PositionSet;

            LocalizationPackage.MenuStrings ms;
            Localization.MenuLocalizer mz
                = Localization.LocalizerUtil.GetMenuLocalizer();

            System.Data.DataTable positionDt = sc.GetDataTable(1, "");
            PositionSetDataTableCreator.Load(positionDt, pos);

            System.Data.DataTable strokeStyleDt = sc.GetDataTable(3, "");
            StrokeStylesDataTableCreator.Load(strokeStyleDt, ps.GraphicsSet);

            System.Data.DataTable textStyleDt = sc.GetDataTable(4, "");
            TextStyleDataTableCreator.Load(textStyleDt, ps.GraphicsSet);

            foreach (KeyValuePair<string, ColorSet> kv in ps.ColorSets)
            {
                string vName = ConvertorVariable.ColorToLocalizer(kv.Key);

                CircuitDesignPackage.Setting.ColorSet cSet = kv.Value;

                // If the tree has no key-5 node, the colour set is skipped entirely, including its
                // registration with the controller.
                DevExpress.XtraTreeList.Nodes.TreeListNode parent = UiHelper.FindNode(tl, 5);
                if (parent == null) continue;
                DevExpress.XtraTreeList.Nodes.TreeListNode nodeColor
                    = tl.AppendNode(new object[] { vName, 6 }, parent);

                ms = LocalizationPackage.MenuStrings.PsLine;
                tl.AppendNode(new object[] { mz.GetCaption(ms), 7 }, nodeColor);
                ms = LocalizationPackage.MenuStrings.PsText;
                tl.AppendNode(new object[] { mz.GetCaption(ms), 8 }, nodeColor);
                ms = LocalizationPackage.MenuStrings.PsFill;
                tl.AppendNode(new object[] { mz.GetCaption(ms), 9 }, nodeColor);
                parent.ExpandAll();

                // The line, text and fill tables below are then fetched with the same localized
                // name vName.
                sc.AddColorSets(vName, kv.Value, true);

                // The default colour set can be named by either its raw key or its localized name.
                if (kv.Key.Equals(ps.DefaultColorSetKey) || vName.Equals(ps.DefaultColorSetKey))
                {
                    PnlDrawingBackgroundColor pdc = sc.GetDrawingBackgroundColorPanel(vName);
                    if (pdc != null)
                        pdc.ToggleSwitch(true);
                }

                //line
                System.Data.DataTable lineDt = sc.GetDataTable(7, vName);
                ColorDataTableCreator.Load(lineDt, cSet.LineColors);

                //Text
                System.Data.DataTable textDt = sc.GetDataTable(8, vName);
                ColorDataTableCreator.Load(textDt, cSet.TextColors);

                //Fill
                System.Data.DataTable fillDt = sc.GetDataTable(9, vName);
                ColorDataTableCreator.Load(fillDt, cSet.FillColors);
            }

            // Candidate keys are "Default" followed by the A, B and C lists, so nodes appear in
            // this fixed order, and sets whose keys are not in the list are never loaded.
            List<string> lstSizeA = CircuitDesignPackage.Setting.SettingFactory.CreatePaperSizeChars("A", 10);
            List<string> lstSizeB = CircuitDesignPackage.Setting.SettingFactory.CreatePaperSizeChars("B", 10);
            List<string> lstSizeC = CircuitDesignPackage.Setting.SettingFactory.CreatePaperSizeChars("C", 10);

            List<string> lstSizeAll = new List<string>() { "Default"};
            lstSizeAll.AddRange(lstSizeA);
            lstSizeAll.AddRange(lstSizeB);
            lstSizeAll.AddRange(lstSizeC);

            foreach (string chr in lstSizeAll)
            {
                if (!ps.TxtSizeSets.ContainsKey(chr))
                    continue;

                string key = chr;
                TextSizeSet tss = ps.TxtSizeSets[key];

                DevExpress.XtraTreeList.Nodes.TreeListNode parent = UiHelper.FindNode(tl, 11);
                if (parent == null) continue;

                // The controller, the tree node and the table lookup all use the localized key,
                // not the raw one.
                key = ConvertorVariable.SizeToLocalizer(chr);
                sc.AddTextSizeSet(key, true);

                DevExpress.XtraTreeList.Nodes.TreeListNode nodeTText
                   = tl.AppendNode(new object[] { key, 12 }, parent);
                
                parent.ExpandAll();

                System.Data.DataTable textSizeDt = sc.GetDataTable(12, key);
                TextSizeDataTableCreator.Load(textSizeDt, tss.NameTextSizes);
            }

            // Panels that do not implement IFillProjectSettingData are skipped; the rest read the
            // whole ProjectSetting themselves.
            foreach (System.Windows.Forms.Control panel in sc.Panels)
            {
                CircuitDesignPackage.Setting.IFillProjectSettingData ipm
                    = panel as CircuitDesignPackage.Setting.IFillProjectSettingData;
                if (ipm == null) continue;
                ipm.LoadData(ps);
            }
        }
        
        /// <summary>
        /// Builds a fixed, read-only, fully expanded tree. Root key 0 has children 1, 2 (holding 3
        /// and 4), 5, 11, 10 and 13. Each node's data is a caption-and-key pair, which UiHelper
        /// reads by index.
        /// </summary>
        public static void NewProjectNode(DevExpress.XtraTreeList.TreeList tl)
        {
            tl.ClearNodes();

            Localization.MenuLocalizer mz
                = Localization.LocalizerUtil.GetMenuLocalizer();

            DevExpress.XtraTreeList.Nodes.TreeListNode nodeTop =
                tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsProject), 0 }, null);

            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsSaveLoad), 1 }, nodeTop);

            DevExpress.XtraTreeList.Nodes.TreeListNode nodeCommon =
                tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsConfiguration), 2 }, nodeTop);

            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsStyleByEntity), 3 }, nodeCommon);
            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsColorSet), 4 }, nodeCommon);

            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsTextSize), 5 }, nodeTop);
            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsTextStyle), 11 }, nodeTop);

            //new menupanel
            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsSignal), 10 }, nodeTop);
            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsOutline), 13 }, nodeTop);

            tl.OptionsBehavior.Editable = false;
            tl.ExpandAll();

        }

        /// <summary>
        /// Designer에서 설정변경요청이 Bridge와 소통하여 실행되어야 하기 때문에 만듬.
        /// </summary>
        public static void NewProjectNode(DevExpress.XtraTreeList.TreeList tl, CommPackage.Apps app)
        {
            // Builds the same tree as the parameterless overload, except keys 10 and 13 are added
            // only when app is TPMS_TEMS_Designer.
            tl.ClearNodes();

            Localization.MenuLocalizer mz 
                = Localization.LocalizerUtil.GetMenuLocalizer();

            DevExpress.XtraTreeList.Nodes.TreeListNode nodeTop =
                tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsProject), 0 }, null);

            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsSaveLoad), 1 }, nodeTop);

            DevExpress.XtraTreeList.Nodes.TreeListNode nodeCommon =
                tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsConfiguration), 2 }, nodeTop);

            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsStyleByEntity), 3 }, nodeCommon);
            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsColorSet), 4 }, nodeCommon);

            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsTextSize), 5 }, nodeTop);
            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsTextStyle), 11 }, nodeTop);

            if (app == CommPackage.Apps.TPMS_TEMS_Designer)
            {
                tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsSignal), 10 }, nodeTop);
                tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsOutline), 13 }, nodeTop);
            }

            tl.OptionsBehavior.Editable = false;
            tl.ExpandAll();
        }

        /// <summary>
        /// Matches the app overload of NewProjectNode, but the root caption is projectName instead
        /// of a localized string; with the default Apps.None, nodes 10 and 13 are left out.
        /// </summary>
        public static void SetProjectNode(DevExpress.XtraTreeList.TreeList tl, string projectName,
            CommPackage.Apps app = CommPackage.Apps.None)
        {
            tl.ClearNodes();

            Localization.MenuLocalizer mz
                = Localization.LocalizerUtil.GetMenuLocalizer();

            DevExpress.XtraTreeList.Nodes.TreeListNode nodeTop =
                tl.AppendNode(new object[] { projectName, 0 }, null);

            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsSaveLoad), 1 }, nodeTop);

            DevExpress.XtraTreeList.Nodes.TreeListNode nodeCommon =
                tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsConfiguration), 2 }, nodeTop);

            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsStyleByEntity), 3 }, nodeCommon);
            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsColorSet), 4 }, nodeCommon);

            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsTextSize), 5 }, nodeTop);
            tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsTextStyle), 11 }, nodeTop);

            if (app == CommPackage.Apps.TPMS_TEMS_Designer)
            {
                tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsSignal), 10 }, nodeTop);
                tl.AppendNode(new object[] { mz.GetCaption(LocalizationPackage.MenuStrings.PsOutline), 13 }, nodeTop);
            }

            tl.OptionsBehavior.Editable = false;
            tl.ExpandAll();
        }

        /// <summary>
        /// Only 1 means "mm"; any other value, including 0 or a negative number, gives "inch".
        /// </summary>
        public static string GetUnitString(int i)
        {
            return i == 1 ? "mm" : "inch";
        }
    }

    /// <summary>
    /// Pairs a thickness with its cached preview, so the per-colour lists can be matched by
    /// tolerance; ReleaseResource disposes Image.
    /// </summary>
    class LineThicknessImage
    {
        public LineThicknessImage(float thickness, Image img)
        {
            Thickness = thickness;
            Image = img;
        }
        public float Thickness { get; set; }
        public Image Image { get; set; }
    }
}

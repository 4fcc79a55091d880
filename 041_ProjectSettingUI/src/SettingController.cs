/*
 * Builds and tracks the settings panels and their data tables, keyed by a string of a node name
 * followed by a node number, and turns them into a ProjectSetting. The constructors create the
 * fixed position, stroke, text-style and (for AEDA, or always in the second constructor) sheet and
 * off-page panels. AddColorSets and AddTextSizeSet add panels for each background and each page
 * size on demand, guarded by the duplicate-check dictionaries. Do puts a chosen panel on the right
 * of whichever main panel was supplied. CreateSetting lets each panel save itself, then walks
 * every data table and dispatches on its node number. InitDictionary is meant to run before each
 * file load to drop the on-demand entries and empty the fixed tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CircuitDesignPackage;
using CommPackage;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using System.Windows.Forms;
using System.Drawing;
using CircuitDesignPackage.Setting;

namespace ProjectSettingUI
{
    public class SettingController
    {
        /// <summary>
        /// Used by Do only when _pmbs is null.
        /// </summary>
        private PnlMain _pm;
        private PnlMainBySetting _pmbs;
        /// <summary>
        /// Every panel, keyed by GetCompositeKey; for example "1" is the position panel and "Dark6"
        /// is the background panel of node "Dark".
        /// </summary>
        private Dictionary<string, Control> _panels;
        /// <summary>
        /// Tables keyed the same way as _panels; each SettingDataTable also carries its node number
        /// and name, so CreateSetting can dispatch without parsing the key.
        /// </summary>
        private Dictionary<string, SettingDataTable> _dts;
        /// <summary>
        /// Keys of the text-size tables (node 12); only the keys matter, because every value added
        /// is 0.
        /// </summary>
        private Dictionary<string, int>  _tzdts;
        /// <summary>
        /// Background color for each color-set node name; GetDrawingColor falls back to the factory
        /// basic color when a name is missing.
        /// </summary>
        private Dictionary<string, Color> _drawingColors;
        /// <summary>
        /// ARGB strings of background colors already in use, so AddColorSets rejects a second set
        /// with the same background; values are unused markers.
        /// </summary>
        private Dictionary<string, int> _checkSameDrawingColors;
        /// <summary>
        /// Page-size names that already have a text-size table; RemoveTextPageSize frees a name
        /// again.
        /// </summary>
        private Dictionary<string, int> _checkSamePageSizes;
        /// <summary>
        /// Background panels keyed by their ARGB color string; its count decides which panel starts
        /// as basic and blocks removing the last one.
        /// </summary>
        private Dictionary<string, PnlDrawingBackgroundColor> _pdbPanels;
        #region 子題顏色參數
        /// <summary>
        /// Caption text color of the current skin, defaulting to black; it is passed to the
        /// stroke-style creator to draw its preview images.
        /// </summary>
        private Color _foreColor;
        #endregion
        /// <summary>
        /// The sheet and off-page panels exist only for AEDA here; for other apps Do finds no panel
        /// for keys "10" and "13" and passes null to the host.
        /// </summary>
        public SettingController(PnlMain pm, PnlMainBySetting pmbs, Apps app)
        {
            _pm = pm; _pmbs = pmbs;
            _panels = new Dictionary<string, Control>();
            _dts = new Dictionary<string, SettingDataTable>();
            _tzdts = new Dictionary<string, int>();
            _drawingColors = new Dictionary<string, Color>();
            _checkSameDrawingColors = new Dictionary<string, int>();
            _checkSamePageSizes = new Dictionary<string, int>();
            _pdbPanels = new Dictionary<string, PnlDrawingBackgroundColor>();
            _foreColor = Color.Black;
            // If the skin or its caption element is missing, _foreColor stays black.
            Skin currentSkin = FormSkins.GetSkin(UserLookAndFeel.Default);
            if (currentSkin != null)
            {
                // CurrentSkin is an instance of the DefaultSkin class
                SkinElement element = currentSkin[FormSkins.SkinFormCaption];
                if (element != null)
                    _foreColor = element.Color.ForeColor;
            }
            // AddStrokeStyles reads _foreColor, so the skin lookup above must run first.
            AddPositionSet();
            AddStrokeStyles();
            AddTextStyleSet();
            if (app == Apps.AEDA)
            {
                AddSheetStyle();
                AddOffpageAnnotationStyle();
            }
        }

        /// <summary>
        /// 用於插入檔案回復生成controller
        /// </summary>
        /// <param name="pm"></param>
        /// <param name="pmbs"></param>
        public SettingController(PnlMain pm, PnlMainBySetting pmbs)
        {
            _pm = pm; _pmbs = pmbs;
            _panels = new Dictionary<string, Control>();
            _dts = new Dictionary<string, SettingDataTable>();
            _tzdts = new Dictionary<string, int>();
            _drawingColors = new Dictionary<string, Color>();
            _checkSameDrawingColors = new Dictionary<string, int>();
            _checkSamePageSizes = new Dictionary<string, int>();
            _pdbPanels = new Dictionary<string, PnlDrawingBackgroundColor>();
            _foreColor = Color.Black;
            Skin currentSkin = FormSkins.GetSkin(UserLookAndFeel.Default);
            if (currentSkin != null)
            {
                // CurrentSkin is an instance of the DefaultSkin class
                SkinElement element = currentSkin[FormSkins.SkinFormCaption];
                if (element != null)
                    _foreColor = element.Color.ForeColor;
            }
            AddPositionSet();
            AddStrokeStyles();
            AddTextStyleSet();
            // Unlike the other constructor, this one always adds the sheet and off-page panels.
            AddSheetStyle();
            AddOffpageAnnotationStyle();
        }

        /// <summary>
        /// 在每次讀取檔案時，必須先做設定控制器的重置
        /// </summary>
        public void InitDictionary()
        {
            // Removes the background, color and text-size panels, while the fixed panels survive.
            // ToList copies the keys first because a dictionary cannot be changed while it is
            // being enumerated.
            foreach (string key in _panels.Where(p => p.Value is PnlDrawingBackgroundColor || p.Value is PnlColorSet || p.Value is PnlTextSizeSet).Select(p => p.Key).ToList())
                _panels.Remove(key);
            _tzdts.Clear();
            _pdbPanels.Clear();
            // Keeps only the fixed tables (nodes 1, 3, 4) and drops color tables 7, 8, 9 and
            // text-size tables 12. The kept tables are emptied rather than replaced because their
            // panels stay bound to them as grid data sources.
            _dts = _dts.Where(p => p.Value.NodeID == 1 || p.Value.NodeID == 3 || p.Value.NodeID == 4).ToDictionary(p => p.Key, p => p.Value);
            foreach (SettingDataTable sdt in _dts.Values) sdt.Table.Clear();
            // The duplicate checks restart empty, so the loaded file can add the same colors and
            // page sizes again.
            _drawingColors = new Dictionary<string, Color>();
            _checkSameDrawingColors = new Dictionary<string, int>();
            _checkSamePageSizes = new Dictionary<string, int>();
        }
        /// <summary>
        /// 新增?擇?景色後，要添加的?色面板、資料表
        /// </summary>
        /// <param name="parentNodeName">該功能的名稱，也就是使用者在選擇的必須節點名字</param>
        /// <param name="cs">配色新的配色組態</param>
        /// <param name="loading">是否正在插入檔案中</param>
        /// <returns>是否為新的配色組態</returns>
        public bool AddColorSets(string parentNodeName, ColorSet cs, bool loading = false)
        {
            Color bgColor = Color.FromArgb(cs.BackgroundColor);
            Color dotColor = Color.FromArgb(cs.DotColor);
            Color toolColor = Color.FromArgb(cs.ToolColor);
            Color ghostColor = Color.FromArgb(cs.GhostColor);
            Color selectionColor = Color.FromArgb(cs.SelectionColor);

            // Duplicate detection compares this ARGB string of the background color.
            string color = Utility.ToArgbString(bgColor);
            // Returns false and adds nothing when either the background color or the node name is
            // already taken.
            if (_checkSameDrawingColors.ContainsKey(color) || _drawingColors.ContainsKey(parentNodeName)) return false;
            else
            {
                _drawingColors.Add(parentNodeName, bgColor);
                _checkSameDrawingColors.Add(color, 0);

                // Creates the parent background panel (node 6), then the line, text and fill color
                // tables (nodes 7, 8, 9), all keyed with the same node name.
                AddColorSetParent(parentNodeName, color,cs);
                AddColorSet(7, parentNodeName, bgColor, loading);
                AddColorSet(8, parentNodeName, bgColor, loading);
                AddColorSet(9, parentNodeName, bgColor, loading);

                return true;
            }
        }
        /// <summary>
        /// 新增?排?景色後，要添加的?色面板、資料表
        /// </summary>
        /// <param name="pageSizeName"></param>
        /// <param name="loading"></param>
        /// <returns></returns>
        public bool AddTextSizeSet(string pageSizeName, bool loading = false)
        {
            // A repeated page-size name returns false and adds nothing.
            if (_checkSamePageSizes.ContainsKey(pageSizeName)) return false;
            else
            {
                _checkSamePageSizes.Add(pageSizeName, 0);

                PnlTextSizeSet pts = new PnlTextSizeSet();
                TextSizeDataTableCreator tsdtc = new TextSizeDataTableCreator();
                DataTable tsdt = tsdtc.Create();
                // For example, page size "A4" gives key "A412".
                string compositeKey = GetCompositeKey(12, pageSizeName);
                SettingDataTable referrenceSdt = GetReferenceTxtsizeSettingDataTable();
                // While loading, the table stays empty so the file's own rows can be filled in;
                // otherwise element names are copied from the reference table.
                if (referrenceSdt != null && !loading)
                {
                    DataTable dtRff = referrenceSdt.Table;
                    // The row count is captured once in i, so the loop reads only the rows present
                    // when it starts.
                    for (int i = dtRff.Rows.Count, j = 0; j < i; j++)
                    {
                        // The as-cast turns a non-string cell such as DBNull into null, which the
                        // check below skips.
                        object name = dtRff.Rows[j][0] as string;
                        if (!string.IsNullOrEmpty((string)name))
                        {
                            tsdtc.AddNewRow(tsdt, (string)name);
                        }
                    }
                }
                // Commits the seeded rows so they start in the unchanged row state before the user
                // edits them.
                tsdt.AcceptChanges();
                pts.gc.DataSource = tsdt;
                tsdtc.SetGridColumns(pts, pts.gv);
                _dts.Add(compositeKey, new SettingDataTable(tsdt, 12, pageSizeName));
                // Also registered in _tzdts, so GetReferenceTxtsizeSettingDataTable can use this
                // table to seed later page sizes.
                _tzdts.Add(compositeKey, 0);
                _panels.Add(compositeKey, pts);

                return true;
            }
        }
        /// <summary>
        /// 取得現在?景色
        /// </summary>
        /// <returns></returns>
        public Color GetDrawingColor(string nodeName)
        {
            if (_drawingColors.ContainsKey(nodeName)) return  _drawingColors[nodeName];
            else return CircuitDesignPackage.Setting.SettingFactory.CreateBasicDrawingBackgroundColor();
        }
        /// <summary>
        /// 取得現在網格頂?色
        /// </summary>
        /// <returns></returns>
        public Color GetDotColor(string nodeName)
        {
            // Falls back to white when no background panel exists for the name.
            PnlDrawingBackgroundColor panel = GetDrawingBackgroundColorPanel(nodeName);
            if (panel != null) return panel.DotColor;
            else return Color.White;
        }
        /// <summary>
        /// 取得現在是否為基本?色組態
        /// </summary>
        /// <returns></returns>
        public bool IsBasicBackgroundColor(string nodeName)
        {
            PnlDrawingBackgroundColor panel = GetDrawingBackgroundColorPanel(nodeName);
            if (panel != null) return panel.IsBasicBackground;
            else return false;
        }
        /// <summary>
        /// 取得?色的配色面板
        /// </summary>
        /// <param name="nodeName">配色主?點的名?</param>
        /// <returns>配色面板</returns>
        public PnlDrawingBackgroundColor GetDrawingBackgroundColorPanel(string nodeName)
        {
            // Scans every panel but compares only background panels by NodeKey; the first match is
            // returned.
            foreach (Control item in _panels.Values)
            {
                PnlDrawingBackgroundColor panel = item as PnlDrawingBackgroundColor;
                if (panel != null && panel.NodeKey.Equals(nodeName))
                {
                    return panel;
                }
            }
            return null;
        }
        /// <summary>
        /// 取?資料表
        /// </summary>
        /// <param name="nodeKey">?點?性</param>
        /// <param name="nameKey">?點名稱</param>
        /// <returns>訇料表</returns>
        public DataTable GetDataTable(int nodeKey, string nameKey="")
        {
            // For example, GetDataTable(1) looks up "1", the position table; an unregistered key
            // returns null.
            string compositeKey = GetCompositeKey(nodeKey, nameKey);
            if(_dts.ContainsKey(compositeKey)) return _dts[compositeKey].Table;
            else return null;
        }
        /// <summary>
        /// 移除?景色板
        /// </summary>
        /// <param name="nameKey">配色主節點名稱</param>
        /// <returns>?否移除成功</returns>
        public bool RemoveBackgroundColorPanel(string nameKey)
        {
            // The last remaining background panel cannot be removed; this returns false before
            // anything changes.
            if (_pdbPanels.Count == 1) return false;
            if (_drawingColors.ContainsKey(nameKey)) _drawingColors.Remove(nameKey);

            string compostiveKey6 = GetCompositeKey(6, nameKey),
                compostiveKey7 = GetCompositeKey(7, nameKey),
                compostiveKey8 = GetCompositeKey(8, nameKey),
                compostiveKey9 = GetCompositeKey(9, nameKey);
            // The 7, 8 and 9 entries are removed before the node-6 panel is checked, so they are
            // gone even when the method returns false below.
            RemovePanel(compostiveKey7);
            RemovePanel(compostiveKey8);
            RemovePanel(compostiveKey9);
            PnlDrawingBackgroundColor pdb = null;
            if (_panels.ContainsKey(compostiveKey6)) pdb = _panels[compostiveKey6] as PnlDrawingBackgroundColor;
            if (pdb == null) return false;
            RemovePanel(compostiveKey6);
            // The panel's ColorKey, not the node name, indexes the color duplicate set and
            // _pdbPanels.
            string color = pdb.ColorKey;
            if (_checkSameDrawingColors.ContainsKey(color)) _checkSameDrawingColors.Remove(color);
            if (_pdbPanels.ContainsKey(color))
            {
                // If the removed panel held the basic background, the first remaining panel is
                // switched on in its place.
                bool basic = _pdbPanels[color].IsBasicBackground;
                _pdbPanels.Remove(color);
                if (basic)
                {
                    PnlDrawingBackgroundColor fPanel = _pdbPanels.Values.First();
                    if (fPanel != null) fPanel.ToggleSwitch(true);
                }
                // Each remaining panel's PDBCollection also drops the removed color.
                foreach (PnlDrawingBackgroundColor item in _pdbPanels.Values)
                {
                    item.PDBCollection.Remove(color);
                }
            }
            return true;
        }
        /// <summary>
        /// 移除面板與相關的板
        /// </summary>
        /// <param name="key">主點編號</param>
        public void RemovePanel(string key)
        {
            // Each dictionary is checked separately, so keys that only some of them hold, such as
            // the sheet panel that has no table, are handled.
            if (_dts.ContainsKey(key)) _dts.Remove(key);
            if (_tzdts.ContainsKey(key)) _tzdts.Remove(key);
            if (_panels.ContainsKey(key)) _panels.Remove(key);
        }
        /// <summary>
        /// PDF設置的移除
        /// </summary>
        /// <param name="pageSize"></param>
        public void RemoveTextPageSize(string pageSize)
        {
            // Only frees the name for a later AddTextSizeSet; the panel and table under the name
            // plus 12 are left for RemovePanel.
            if (_checkSamePageSizes.ContainsKey(pageSize))
                _checkSamePageSizes.Remove(pageSize);
        }
        public IEnumerable<Control> Panels
        {
            get {
                // This is the dictionary's live value collection, so later adds and removes show
                // through it.
                return _panels.Values;
            }
        }
        /// <summary>
        /// 建立 專案設置
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ProjectSetting CreateSetting(string id = "")
        {
            ProjectSetting ps = new ProjectSetting();
            // An empty id leaves the ProjectSetting's own Id in place.
            if (!string.IsNullOrEmpty(id)) ps.Id = id;
            
            //Collect main area states;
            foreach (Control item in _panels.Values)
            {
                // Panels that implement IFillProjectSettingData write their own state first; the
                // grid tables below fill the rest.
                IFillProjectSettingData fl = item as IFillProjectSettingData;
                if (fl != null)
                {
                    fl.SaveData(ps);
                }
            }
            
            foreach (SettingDataTable item in _dts.Values)
            {
                // Commits pending edits, which removes rows marked deleted, so the fill methods
                // can read every row without hitting a deleted-row exception.
                item.Table.AcceptChanges();

                DataTable dt = item.Table;
                int nodeKey = item.NodeID;
                string nameKey = item.NameKey;
                // Any other node number falls through, and that table is ignored.
                switch (nodeKey)
                {
                    case 1://訊息定位
                        FillNamePositionSet(ps, item);
                        break;
                    case 3://線寬和虛線
                        FillStrokeStyleSet(ps, item);
                        break;
                    case 4://字體組態
                        FillTextStyleSet(ps, item);
                        break;
                    case 12:// 文字大小設定
                        FillTextSizeSet(ps, item);
                        break;
                    case 7://?色
                    case 8://文字??色
                    case 9://填充色
                        FillColorSet(ps, item);
                        break;
                }
            }
            return ps;
        }
        /// <summary>
        /// 填充?稱訊息定位設定
        /// </summary>
        /// <param name="s"></param>
        /// <param name="sdt"></param>
        private void FillNamePositionSet(ProjectSetting s, SettingDataTable sdt)
        {
            DataTable dt = sdt.Table;
            PositionSet ps = s.PositionSet;
            int length = dt.Rows.Count;
            for (int i = 0; i < length; i++)
            {
                DataRow row = dt.Rows[i];
                // Column 0 holds the localized element name and column 1 the localized position;
                // both are converted back to enum values and stored under the enum's name,
                // replacing any existing entry.
                SystemVariables sv = ConvertorVariable.LocalizerToSystemVariable((string)row[0]);
                NamePositions np = ConvertorVariable.LocalizerToPosition((string)row[1]);
                if (ps.NamePositions.ContainsKey(sv.ToString()))
                {
                    ps.NamePositions[sv.ToString()] = new NamePosition { BasicPosition = np };
                }
                else
                {
                    ps.NamePositions.Add(sv.ToString(), new NamePosition { BasicPosition = np });
                }
            }
        }
        /// <summary>
        /// 填充?稱??和虛線
        /// </summary>
        /// <param name="s"></param>
        /// <param name="sdt"></param>
        private void FillStrokeStyleSet(ProjectSetting s, SettingDataTable sdt)
        {
            DataTable dt = sdt.Table;
            Dictionary<string, PenDecoration> pds = s.GraphicsSet.PenDecorations;
            int length = dt.Rows.Count;
            Dictionary<short, float> lineThinknessMap = SettingFactory.CreateLineThinknessMap();
            Dictionary<short, int> dashStyleMap = SettingFactory.CreateDashStyleMap();
            for (int i = 0; i < length; i++)
            {
                DataRow row = dt.Rows[i];
                // Columns 1 and 2 hold short indices. The maps turn them into the actual thickness
                // and dash style, and a missing index throws KeyNotFoundException. The indices are
                // stored too (LTI, LPI), so StrokeStylesDataTableCreator.Load can rebuild the
                // rows.
                short lTI = (short)row[1];
                short lPI = (short)row[2];
                float lt = lineThinknessMap[lTI];
                int lp = dashStyleMap[lPI];
                SystemVariables sv = ConvertorVariable.LocalizerToSystemVariable((string)row[0]);
                if (pds.ContainsKey(sv.ToString())) pds[sv.ToString()] = new PenDecoration { LineThickness = lt, LinePattern = lp, LTI = lTI, LPI = lPI };
                else pds.Add(sv.ToString(), new PenDecoration { LineThickness = lt, LinePattern = lp, LTI = lTI, LPI = lPI });
            }
        }
        /// <summary>
        /// 填充?稱字體組態
        /// </summary>
        /// <param name="s"></param>
        /// <param name="sdt"></param>
        private void FillTextStyleSet(ProjectSetting s, SettingDataTable sdt)
        {
            DataTable dt = sdt.Table;
            Dictionary<string, TextDecoration> tds = s.GraphicsSet.TextDecorations;
            int length = dt.Rows.Count;
            for (int i = 0; i < length; i++)
            {
                DataRow row = dt.Rows[i];
                SystemVariables sv = ConvertorVariable.LocalizerToSystemVariable((string)row[0]);
                // Only the font name is taken from the row.
                if (tds.ContainsKey(sv.ToString())) tds[sv.ToString()] = new TextDecoration { FontName = (string)row[1] };
                else tds.Add(sv.ToString(), new TextDecoration { FontName = (string)row[1] });
            }
        }
        /// <summary>
        /// 填充?稱文字大小設定
        /// </summary>
        /// <param name="s"></param>
        /// <param name="sdt"></param>
        private void FillTextSizeSet(ProjectSetting s, SettingDataTable sdt)
        {
            DataTable dt = sdt.Table;
            // Tables are grouped by localized page size; the first table for a size wins and later
            // ones are skipped.
            string pageSize = ConvertorVariable.LocalizerToSize(sdt.NameKey);
            if (s.TxtSizeSets.ContainsKey(pageSize)) return;
            int length = dt.Rows.Count;
            // An empty table adds no TextSizeSet for this page size.
            if (length == 0) return;

            TextSizeSet tss = new TextSizeSet();
            for (int i = 0; i < length; i++)
            {
                DataRow row = dt.Rows[i];
                SystemVariables sv = ConvertorVariable.LocalizerToSystemVariable((string)row[0]);
                // Column 1 is unboxed as double, so it must hold a double.
                if (tss.NameTextSizes.ContainsKey(sv.ToString())) tss.NameTextSizes[sv.ToString()] = (double)row[1];
                else tss.NameTextSizes.Add(sv.ToString(), (double)row[1]);
            }
            s.TxtSizeSets.Add(pageSize, tss);
        }
        /// <summary>
        /// 傅充命名顏???
        /// </summary>
        /// <param name="s"></param>
        /// <param name="sdt"></param>
        private void FillColorSet(ProjectSetting s, SettingDataTable sdt)
        {
            DataTable dt = sdt.Table;
            int length = dt.Rows.Count;
            // An empty table is skipped before any ColorSet is created, so a name whose three
            // tables are all empty gets no color set.
            if (length == 0) return;
            string key = ConvertorVariable.LocalizerToColor(sdt.NameKey).ToString();
            ColorSet cs;
            // The line, text and fill tables of one name share one ColorSet; whichever is reached
            // first creates it with the background, dot and panel editor colors.
            if (!s.ColorSets.ContainsKey(key))
            {
                Color background = GetDrawingColor(sdt.NameKey);
                Color dotColor = GetDotColor(sdt.NameKey);
                bool basicBackgound = IsBasicBackgroundColor(sdt.NameKey);
                // The set of the basic background becomes the project's default color set.
                if (basicBackgound) s.DefaultColorSetKey = key;
                ColorSet csTmp = new ColorSet { BackgroundColor = background.ToArgb(), DotColor = dotColor.ToArgb() };

                PnlDrawingBackgroundColor panel = GetDrawingBackgroundColorPanel(sdt.NameKey);
                if (panel != null)
                {
                    // Each EditValue is unboxed as Color, so every editor must hold a Color.
                    csTmp.GhostColor = ((Color)panel.ghostColorEdit.EditValue).ToArgb();
                    csTmp.ToolColor = ((Color)panel.toolColorEdit.EditValue).ToArgb();
                    csTmp.SelectionColor = ((Color)panel.selectionColorEdit.EditValue).ToArgb();
                }

                s.ColorSets.Add(key, csTmp);
            }
            cs = s.ColorSets[key];
            int nodeKey = sdt.NodeID;//NodeName要另外處理
            for (int i = 0; i < length; i++)
            {
                DataRow row = dt.Rows[i];
                SystemVariables sv = ConvertorVariable.LocalizerToSystemVariable((string)row[0]);
                // The node number picks the target map; column 1 is an ARGB int that replaces any
                // existing entry for the element.
                switch (nodeKey)
                {
                    case 7://線色
                        if (cs.LineColors.ContainsKey(sv.ToString())) cs.LineColors[sv.ToString()] = (int)row[1];
                        else cs.LineColors.Add(sv.ToString(), (int)row[1]);
                        break;
                    case 8://字色
                        if (cs.TextColors.ContainsKey(sv.ToString())) cs.TextColors[sv.ToString()] = (int)row[1];
                        else cs.TextColors.Add(sv.ToString(), (int)row[1]);
                        break;
                    case 9://填充色
                        if (cs.FillColors.ContainsKey(sv.ToString())) cs.FillColors[sv.ToString()] = (int)row[1];
                        else cs.FillColors.Add(sv.ToString(), (int)row[1]);
                        break;
                }
            }
        }
        /// <summary>
        /// Shows the panel for the key on the right of _pmbs when it is set, and of _pm otherwise;
        /// an unknown key passes null instead.
        /// </summary>
        public void Do(int nodeKey, string nameKey="")
        {
            string compositeKey = GetCompositeKey(nodeKey, nameKey);
            if (_panels.ContainsKey(compositeKey))
            {
                if (_pmbs == null) _pm.AddOnRight(_panels[compositeKey]);
                else _pmbs.AddOnRight(_panels[compositeKey]);
                PnlDrawingBackgroundColor panel = _panels[compositeKey] as PnlDrawingBackgroundColor;
                // A background panel with a recorded color has its preview repainted in that color
                // each time it is shown; the color lookup uses the raw nameKey.
                if (_drawingColors.ContainsKey(nameKey) && panel!=null)
                {
                    Color color = _drawingColors[nameKey];
                    panel.pnlBackground.Appearance.BackColor = color;
                    panel.pnlBackground.Appearance.BackColor2 = color;
                    panel.pnlBackground.BackColor = color;
                    panel.RefreshPreview();
                }
            }
            else
            {
                if (_pmbs == null) _pm.AddOnRight(null);
                else _pmbs.AddOnRight(null);
            }
        }
        /// <summary>
        /// Joins name and number: (1, "") gives "1", matching the 1.ToString() keys of the fixed
        /// panels, and (7, "Dark") gives "Dark7".
        /// </summary>
        public string GetCompositeKey(int nodeKey, string nameKey="")
        {
            return nameKey + nodeKey;
        }

        private void AddPositionSet()
        {
            PnlPositionSet pcps = new PnlPositionSet();
            PositionSetDataTableCreator pcdtc = new PositionSetDataTableCreator();
            DataTable pcdt = pcdtc.Create();
            // Fixed tables use an empty name key, so GetCompositeKey(1) finds them.
            _dts.Add(1.ToString(), new SettingDataTable(pcdt, 1, ""));
            pcps.gc.DataSource = pcdt;
            pcdtc.SetGridColumns(pcps, pcps.gv);
            _panels.Add(1.ToString(), pcps);
        }
        private void AddStrokeStyles()
        {
            PnlStrokeStyleSet pssc = new PnlStrokeStyleSet();
            StrokeStylesDataTableCreator sssc = new StrokeStylesDataTableCreator();
            DataTable sssdt = sssc.Create();
            _dts.Add(3.ToString(), new SettingDataTable(sssdt, 3, ""));
            pssc.gc.DataSource = sssdt;
            // ForeColor is set before SetGridColumns because the combo preview images are drawn
            // with it.
            sssc.ForeColor = _foreColor;
            sssc.SetGridColumns(pssc, pssc.gv);
            _panels.Add(3.ToString(), pssc);
        }
        private void AddTextStyleSet()
        {
            PnlTextStyleSet ptss = new PnlTextStyleSet();
            TextStyleDataTableCreator tsdtc = new TextStyleDataTableCreator();
            DataTable tsdt = tsdtc.Create();
            _dts.Add(4.ToString(), new SettingDataTable(tsdt, 4, ""));
            ptss.gc.DataSource = tsdt;
            tsdtc.SetGridColumns(ptss, ptss.gv);
            _panels.Add(4.ToString(), ptss);
        }
        private void AddColorSetParent(string nodeName, string color, ColorSet cs)
        {
            Color bgColor = Color.FromArgb(cs.BackgroundColor);
            Color dotColor = Color.FromArgb(cs.DotColor);
            Color toolColor = Color.FromArgb(cs.ToolColor);
            Color ghostColor = Color.FromArgb(cs.GhostColor);
            Color selectionColor = Color.FromArgb(cs.SelectionColor);

            string color2 = Utility.ToArgbString(bgColor);
            // ColorKey links the panel to _checkSameDrawingColors and _pdbPanels; NodeKey is what
            // GetDrawingBackgroundColorPanel matches.
            PnlDrawingBackgroundColor pbc = new PnlDrawingBackgroundColor() { ColorKey = color, NodeKey = nodeName , DotColor=dotColor };
            pbc.toolColorEdit.EditValue = toolColor;
            pbc.ghostColorEdit.EditValue = ghostColor;
            pbc.selectionColorEdit.EditValue = selectionColor;
            string key = GetCompositeKey(6, nodeName);
            _panels.Add(key, pbc);
            _pdbPanels.Add(color, pbc);
            // Every background panel is given _pdbPanels as its PDBCollection.
            pbc.PDBCollection = _pdbPanels;
            // The first background panel registered is switched on as the basic one.
            if (_pdbPanels.Count == 1) pbc.tsBasicDrawingColor.IsOn = true;
        }
        private void AddColorSet(int nodeKey, string parentNodeName, Color c,bool loading = false)
        {
            PnlColorSet pcs = new PnlColorSet();
            ColorDataTableCreator cdtc = new ColorDataTableCreator(c);
            DataTable cdt = cdtc.Create();
            string compositeKey = GetCompositeKey(nodeKey, parentNodeName);
            _dts.Add(compositeKey, new SettingDataTable(cdt, nodeKey, parentNodeName));
            Dictionary<string, int> dcs = Utility.DefaultColorsetNames();
            // The reference is the first of the default color-set names; First throws if that
            // dictionary is empty.
            KeyValuePair<string, int> tmp = dcs.First();
            string nameKey = tmp.Key;

            string compositeKey2 = GetCompositeKey(nodeKey, nameKey);
            // Seeds the new table with the reference table's element names unless loading. When
            // parentNodeName is the reference name, the reference is the table just added, and the
            // count captured in the loop header keeps the rows added here from being read again.
            if (_dts.ContainsKey(compositeKey2) && !loading)
            {
                SettingDataTable refSdt = _dts[compositeKey2];
                DataTable dtRff = refSdt.Table;
                for (int i = dtRff.Rows.Count, j = 0; j < i; j++)
                {
                    object name = dtRff.Rows[j][0] as string;
                    if (!string.IsNullOrEmpty((string)name))
                    {
                        cdtc.AddNewRow(cdt, (string)name);
                    }
                }
            }
            pcs.gc.DataSource = cdt;
            cdtc.SetGridColumns(pcs, pcs.gv);
            _panels.Add(compositeKey, pcs);
            
        }
        private void AddSheetStyle()
        {
            PnlSheet pnl = new PnlSheet();
            // Panel without a data table; CreateSetting reaches it only if it implements
            // IFillProjectSettingData.
            _panels.Add(10.ToString(), pnl);
        }
        private void AddOffpageAnnotationStyle()
        {
            PnlPresentationOrder pnl = new PnlPresentationOrder();
            _panels.Add(13.ToString(), pnl);
        }
        /// <summary>
        /// 獲得文字大小格式
        /// </summary>
        /// <returns></returns>
        private SettingDataTable GetReferenceTxtsizeSettingDataTable()
        {
            // Uses the table stored under key "Default" if there is one, otherwise the table of
            // the first key in _tzdts, or null when neither exists.
            if (_dts.ContainsKey("Default")) return _dts["Default"];
            else
            {
                if (_tzdts.Count > 0)
                {
                    string key = _tzdts.First().Key;
                    if (_dts.ContainsKey(key)) return _dts[key];
                }
                return null;
            }
        }
    }
}

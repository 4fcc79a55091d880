/*
 * Builds the settings panels and the DataTables behind them, and turns their contents into a
 * ProjectSetting. Panels and tables share one composite key, the name key followed by the node key
 * number. The constructors create the fixed position, stroke style and text style tables plus
 * panels that have no table. Colour schemes and page size sets are added later through
 * AddColorSets and AddTextSizeSet, guarded by duplicate-check dictionaries; InitDictionary resets
 * them before a new read. Do shows a panel by key, and CreateSetting first lets each panel save
 * itself, then converts every table according to its NodeID.
 */
using CircuitDesignPackage.Setting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommPackage;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace ProjectSettingUI {
  /// <summary>
  /// Holds every panel and table in dictionaries; RemovePanel and InitDictionary keep the
  /// dictionaries in step so that the same composite key leaves all of them together.
  /// </summary>
  public class SettingController {
    /// <summary>
    /// Every panel by composite key. Panels returns these values and Do picks from them, so a panel
    /// must be here to be shown or saved.
    /// </summary>
    Dictionary<string, Control> _panels;

    /// <summary>
    /// Grid tables by the same composite key. The NodeID inside each SettingDataTable decides how
    /// CreateSetting converts it.
    /// </summary>
    Dictionary<string, SettingDataTable> _dts;

    // 名稱定位尺寸用Dictionary
    Dictionary<string, int> _tzdts;

    /// <summary>
    /// Background colour of each colour scheme, keyed by scheme node name; read by GetDrawingColor
    /// and Do.
    /// </summary>
    Dictionary<string, Color> _drawingColors;

    /// <summary>
    /// Used as a set (value is always 0) of ARGB strings of background colours already in use, so
    /// two schemes cannot share one background colour.
    /// </summary>
    Dictionary<string, int> _checkSameDrawingColors;

    /// <summary>
    /// Used as a set of page size names already added; AddTextSizeSet refuses names found here.
    /// </summary>
    Dictionary<string, int> _checkSamePageSizes;

    /// <summary>
    /// Background panels keyed by their ARGB colour string, not by node name. The same dictionary
    /// object is given to each panel as PDBCollection.
    /// </summary>
    Dictionary<string, PnlDrawingBackgroundColor> _pdbPanels;

    PnlMain _pm;
    PnlMainBySetting _pmbs;

    /// <summary>
    /// Text colour passed to the stroke style grid: black unless the current skin's form caption
    /// element supplies a fore colour.
    /// </summary>
    Color _foreColor;

    /// <summary>
    /// Sheet and annotation panels are added only when app is CircuitDesign; the table panels are
    /// always added.
    /// </summary>
    public SettingController(PnlMain pm, PnlMainBySetting pmbs, Apps app) {
      this._pm = pm;
      this._pmbs = pmbs;
      this._panels = new Dictionary<string, Control>();
      this._dts = new Dictionary<string, SettingDataTable>();
      this._tzdts = new Dictionary<string, int>();
      this._drawingColors = new Dictionary<string, Color>();
      this._checkSameDrawingColors = new Dictionary<string, int>();
      this._checkSamePageSizes = new Dictionary<string, int>();
      this._pdbPanels = new Dictionary<string, PnlDrawingBackgroundColor>();
      this._foreColor= System.Drawing.Color.Black;
      // If the skin or its caption element is missing, _foreColor stays black.
      Skin skin = DevExpress.Skins.FormSkins.GetSkin(UserLookAndFeel.Default);
      if (skin != null) {
        SkinElement skinForm = skin[FormSkins.SkinFormCaption];
        if (skinForm != null) {
          this._foreColor = skinForm.Color.ForeColor;
        }
      }
      this.AddPositionSet();
      this.AddStrokeStyles();
      this.AddTextStyleSet();
      if (app == Apps.CircuitDesign) {
        this.AddSheetStyle();
        this.AddOffpageAnnotationStyle();
      }
    }

    /// <summary>
    /// Same setup as the other constructor, but the sheet and annotation panels are always added.
    /// </summary>
    public SettingController(PnlMain pm, PnlMainBySetting pmbs) {
      this._pm = pm;
      this._pmbs = pmbs;
      this._panels = new Dictionary<string, Control>();
      this._dts = new Dictionary<string, SettingDataTable>();
      this._tzdts = new Dictionary<string, int>();
      this._drawingColors = new Dictionary<string, Color>();
      this._checkSameDrawingColors = new Dictionary<string, int>();
      this._checkSamePageSizes = new Dictionary<string, int>();
      this._pdbPanels = new Dictionary<string, PnlDrawingBackgroundColor>();
      this._foreColor = System.Drawing.Color.Black;
      Skin skin = DevExpress.Skins.FormSkins.GetSkin(UserLookAndFeel.Default);
      if (skin != null) {
        SkinElement skinForm = skin[FormSkins.SkinFormCaption];
        if (skinForm != null) {
          this._foreColor = skinForm.Color.ForeColor;
        }
      }
      this.AddPositionSet();
      this.AddStrokeStyles();
      this.AddTextStyleSet();
      this.AddSheetStyle();
      this.AddOffpageAnnotationStyle();
    }
    /// <summary>
    /// Resets the scheme and text size panels and tables, colors and duplicate checks; the fixed
    /// tables 1, 3 and 4 stay with their panels, emptied for the next read.
    /// </summary>
    public void InitDictionary() {
      // The keys are copied into a list first because removing from a Dictionary while enumerating
      // it throws. Only scheme panels and text size panels go; the fixed panels stay.
      foreach (string key in this._panels.Where(p => p.Value is PnlDrawingBackgroundColor || p.Value is PnlColorSet || p.Value is PnlTextSizeSet).Select(p => p.Key).ToList())
        this._panels.Remove(key);
      this._tzdts.Clear();
      this._pdbPanels.Clear();
      // Builds a new dictionary holding only the kept tables instead of removing entries in place.
      this._dts = this._dts.Where(p => p.Value.NodeID == 1 || p.Value.NodeID == 3 || p.Value.NodeID == 4).ToDictionary(p => p.Key, p => p.Value);
      // Clearing rows instead of replacing tables keeps the fixed grids bound to the same
      // DataTable objects.
      foreach (SettingDataTable sdt in this._dts.Values) sdt.Table.Clear();
      this._drawingColors = new Dictionary<string, Color>();
      this._checkSameDrawingColors = new Dictionary<string, int>();
      this._checkSamePageSizes = new Dictionary<string, int>();
    }

    /// <summary>
    /// Returns false and changes nothing when the background colour is already used or the node
    /// name already exists. Otherwise it registers the scheme, creates its background panel and its
    /// line, text and fill colour tables, and returns true. Example: a second scheme with the same
    /// BackgroundColor returns false.
    /// </summary>
    public bool AddColorSets(string parentNodeName, ColorSet cs, bool loading = false) {
      Color c1 = Color.FromArgb(cs.BackgroundColor);
      Color c2 = Color.FromArgb(cs.DotColor);
      Color c3 = Color.FromArgb(cs.ToolColor);
      Color c4 = Color.FromArgb(cs.GhostColor);
      Color c5 = Color.FromArgb(cs.SelectionColor);
      string color = Utility.ToArgbString(c1);
      if (_checkSameDrawingColors.ContainsKey(color) || _drawingColors.ContainsKey(parentNodeName)) {
        return false;
      }
      else {
        this._drawingColors.Add(parentNodeName, c1);
        this._checkSameDrawingColors.Add(color, 0);
        AddColorSetParent(parentNodeName, color, cs);
        // With loading true the new colour tables start empty; otherwise they copy row names from
        // a reference scheme (see AddColorSet).
        this.AddColorSet((int)TreeNodeKeys.LineColor, parentNodeName, c1, loading);
        this.AddColorSet((int)TreeNodeKeys.TxtColor, parentNodeName, c1, loading);
        this.AddColorSet((int)TreeNodeKeys.FillColor, parentNodeName, c1, loading);
        return true;
      }
    }

    /// <summary>
    /// One panel and table per page size name; a repeated name returns false. Unless loading, the
    /// new table copies the row names of a reference text size table.
    /// </summary>
    public bool AddTextSizeSet(string pageSizeName, bool loading = false) {
      if (_checkSamePageSizes.ContainsKey(pageSizeName)) {
        return false;
      }
      else {
        _checkSamePageSizes.Add(pageSizeName, 0);
        PnlTextSizeSet p = new PnlTextSizeSet();
        TextSizeDataTableCreator tsdtc = new TextSizeDataTableCreator();
        DataTable dt = tsdtc.Create();
        string compositeKey = this.GetCompositeKey((int)TreeNodeKeys.PageSize, pageSizeName);

        // The reference is the table under the key "Default" or, failing that, the first page size
        // recorded in _tzdts; it is null before any size set exists.
        SettingDataTable refSdt = this.GetReferenceTxtsizeSettingDataTable();
        if (refSdt != null && !loading) {
          DataTable refDataTextSize = refSdt.Table;
          int rowCount = refDataTextSize.Rows.Count;
          for (int i = 0; i < rowCount; i++) {
            string name = refDataTextSize.Rows[i][0] as string;
            // The "as string" cast yields null for non-string cells, so those rows and empty names
            // are skipped.
            if (!string.IsNullOrEmpty(name)) {
              tsdtc.AddNewRow(dt,name);
            }
          }
        }
        // Marks the copied rows as unchanged, so they are not pending additions.
        dt.AcceptChanges();
        p.gc.DataSource = dt;
        tsdtc.SetGridColumns(p, p.gv);
        // NameKey holds the page size name, which FillTextSizeSet later converts to a size key.
        this._dts.Add(compositeKey, new SettingDataTable(dt, (int)TreeNodeKeys.PageSize, pageSizeName));
        // Marks this key as a text size table; GetReferenceTxtsizeSettingDataTable and RemovePanel
        // use this record.
        this._tzdts.Add(compositeKey, 0);
        //尺寸大小的panel,加入_panels
        this._panels.Add(compositeKey, p);
        return true;
      }
    }

    /// <summary>
    /// Unknown names get SettingFactory's basic background colour instead of an exception.
    /// </summary>
    public Color GetDrawingColor(string nodeName) {
      if (_drawingColors.ContainsKey(nodeName)) {
        return _drawingColors[nodeName];
      } else return SettingFactory.CreateBasicDrawingBackgroundColor();
    }

    /// <summary>
    /// White when no background panel exists for the name.
    /// </summary>
    public Color GetDotColor(string nodeName) {
      PnlDrawingBackgroundColor p = GetDrawingBackgroundColorPanel(nodeName);
      if (p != null) {
        return p.DotColor;
      } else return Color.White;
    }

    public bool IsBasicBackgroundColor(string nodeName) {
      PnlDrawingBackgroundColor p = GetDrawingBackgroundColorPanel(nodeName);
      if (p != null) {
        return p.IsBasicBackground;
      }
      else return false;
    }

    /// <summary>
    /// Linear search over all panels; the first background panel whose NodeKey equals the name
    /// wins, or null.
    /// </summary>
    public PnlDrawingBackgroundColor GetDrawingBackgroundColorPanel(string nodeName) {
      foreach (var control in this._panels.Values) {
        var Pdbp = control as PnlDrawingBackgroundColor;
        if (Pdbp != null && Pdbp.NodeKey.Equals(nodeName)) {
          return Pdbp;
        }
      }
      return null;
    }

    /// <summary>
    /// With the default empty name the key is just the node number's text, which matches the fixed
    /// tables added in the constructor.
    /// </summary>
    public DataTable GetDataTable(int nodeKey, string nameKey = "") {
      string ck = this.GetCompositeKey(nodeKey, nameKey);
      if (this._dts.ContainsKey(ck)) {
        return this._dts[ck].Table;
      }
      else return null;
    }

    /// <summary>
    /// Refuses when only one background panel is registered, so one scheme always remains. The
    /// three colour tables are removed before the background panel is looked up, so they are
    /// removed even when the method then returns false.
    /// </summary>
    public bool RemoveBackgroundColorPanel(string nameKey) {
      if (_pdbPanels.Count == 1) {
        return false;
      }
      if (_drawingColors.ContainsKey(nameKey))
        _drawingColors.Remove(nameKey);

      // The background panel is removed after the colour tables because its ColorKey is needed
      // below.
      string bkKey = this.GetCompositeKey((int)TreeNodeKeys.BkColor, nameKey);
      string lineKey = this.GetCompositeKey((int)TreeNodeKeys.LineColor, nameKey);
      RemovePanel(lineKey);
      string txtKey = this.GetCompositeKey((int)TreeNodeKeys.TxtColor, nameKey);
      RemovePanel(txtKey);
      string fillKey = this.GetCompositeKey((int)TreeNodeKeys.FillColor, nameKey);
      RemovePanel(fillKey);

      PnlDrawingBackgroundColor p = null;
      if (_panels.ContainsKey(bkKey))
        p = this._panels[bkKey] as PnlDrawingBackgroundColor;
      if (p == null) {
        return false;
      }
      this.RemovePanel(bkKey);
      // ColorKey is the ARGB string the scheme was registered under; it keys both the duplicate
      // check and _pdbPanels.
      string color = p.ColorKey;
      if (this._checkSameDrawingColors.ContainsKey(color))
        this._checkSameDrawingColors.Remove(color);
      if (this._pdbPanels.ContainsKey(color)) {
        bool basic = this._pdbPanels[color].IsBasicBackground;
        this._pdbPanels.Remove(color);
        // If the removed panel was the basic one, the first remaining panel is switched on so a
        // basic background still exists; the count check above left at least one.
        if (basic) {
          PnlDrawingBackgroundColor otherPdbp = this._pdbPanels.Values.First();
          if (otherPdbp != null)
            otherPdbp.ToggleSwitch(true);
        }
        // Drops the removed colour from every remaining panel's PDBCollection.
        foreach (var Pdbp in _pdbPanels.Values) {
          Pdbp.PDBCollection.Remove(color);
        }
      }
      return true;
    }

    /// <summary>
    /// Removes the key from tables, text size record and panels; keys that are absent are ignored.
    /// </summary>
    public void RemovePanel(string key) {
      if (this._dts.ContainsKey(key))
        this._dts.Remove(key);
      if (this._tzdts.ContainsKey(key))
        this._tzdts.Remove(key);
      if (this._panels.ContainsKey(key))
        this._panels.Remove(key);
    }

    /// <summary>
    /// Only frees the name for reuse in AddTextSizeSet; the panel and table are removed through
    /// RemovePanel.
    /// </summary>
    public void RemoveTextPageSize(string pageSize) {
      if (this._checkSamePageSizes.ContainsKey(pageSize))
        this._checkSamePageSizes.Remove(pageSize);
    }

    #region property
    /// <summary>
    /// A live view of the dictionary's values, so later additions and removals are visible through
    /// it.
    /// </summary>
    public IEnumerable<Control> Panels {
      get {
        return _panels.Values;
      }
    }
    #endregion

    #region public method

    /// <summary>
    /// The id is set only when non-empty. Panels implementing IFillProjectSettingData write their
    /// own data first; then each table is converted by its NodeID, and tables of other kinds are
    /// skipped.
    /// </summary>
    public ProjectSetting CreateSetting(string id="") {
      ProjectSetting s = new ProjectSetting();
      if (!string.IsNullOrEmpty(id))
        s.Id = id;
      foreach (Control control in this._panels.Values) {
        var fill = control as IFillProjectSettingData;
        if (fill != null) {
          fill.SaveData(s);
        }
      }
      foreach (SettingDataTable sdt in this._dts.Values) {
        DataTable dt = sdt.Table;
        // Commits the row states before the rows are read.
        dt.AcceptChanges();
        int nodeKey = sdt.NodeID;
        switch (nodeKey) {
          case (int)TreeNodeKeys.NamePosition:
            this.FillNamePositionSet(s, sdt);
            break;
          case (int)TreeNodeKeys.StokeStyle:
            this.FillStrokeStyleSet(s, sdt);
            break;
          case (int)TreeNodeKeys.TxtStyle:
            this.FillTextStyleSet(s, sdt);
            break;
          case (int)TreeNodeKeys.PageSize:
            this.FillTextSizeSet(s, sdt);
            break;
          case (int)TreeNodeKeys.LineColor:
          case (int)TreeNodeKeys.TxtColor:
          case (int)TreeNodeKeys.FillColor:
            this.FillColorSet(s, sdt);
            break;
        }
      }
      return s;
    }

    /// <summary>
    /// Column 0 holds a localized variable name and column 1 a localized position; a later row for
    /// the same variable overwrites an earlier one.
    /// </summary>
    private void FillNamePositionSet(ProjectSetting s, SettingDataTable sdt) {
      DataTable dt = sdt.Table;
      PositionSet ps = s.PositionSet;
      int rowCount = dt.Rows.Count;
      for (int i = 0; i < rowCount; i++) {
        DataRow dr = dt.Rows[i];
        SystemVariables sv = ConvertorVariable.LocalizerToSystemVariable((string)dr[0]);
        NamePositions np = ConvertorVariable.LocalizerToPosition((string)dr[1]);
        if (ps.NamePositions.ContainsKey(sv.ToString())) {
          ps.NamePositions[sv.ToString()] = new NamePosition() { BasicPosition = np };
        }
        else {
          ps.NamePositions.Add(sv.ToString(), new NamePosition() { BasicPosition = np });
        }
      }
    }

    /// <summary>
    /// Columns 1 and 2 hold short keys into the thickness and dash maps; the unbox needs the cells
    /// to be stored as short, and a key missing from a map throws KeyNotFoundException.
    /// </summary>
    private void FillStrokeStyleSet(ProjectSetting s, SettingDataTable sdt) {
      DataTable dt = sdt.Table;
      Dictionary<string, PenDecoration> pds = s.GraphicsSet.PenDecorations;
      int rowCount = dt.Rows.Count;
      Dictionary<short, float> LineThinknessMap = SettingFactory.CreateLineThinknessMap();
      Dictionary<short, int> DashStyleMap = SettingFactory.CreateDashStyleMap();
      for (int i = 0; i < rowCount; i++) {
        DataRow dr = dt.Rows[i];
        short ltiKey = (short)dr[1];
        short lpiKey = (short)dr[2];
        float thickness = LineThinknessMap[ltiKey];
        int pattern = DashStyleMap[lpiKey];
        SystemVariables sv = ConvertorVariable.LocalizerToSystemVariable((string)dr[0]);

        if (pds.ContainsKey(sv.ToString()))
          pds[sv.ToString()] = new PenDecoration() { LineThickness = thickness, LinePattern = pattern, LTI = ltiKey, LPI = lpiKey};
        else
          pds.Add(sv.ToString(), new PenDecoration() { LineThickness = thickness, LinePattern = pattern, LTI = ltiKey, LPI = lpiKey });
      }
    }

    /// <summary>
    /// Column 1 holds the font name stored for each variable.
    /// </summary>
    private void FillTextStyleSet(ProjectSetting s, SettingDataTable sdt) {
      DataTable dt = sdt.Table;
      Dictionary<string, TextDecoration> tds = s.GraphicsSet.TextDecorations;
      int rowCount = dt.Rows.Count;
      for (int i = 0; i < rowCount; i++) {
        DataRow dr = dt.Rows[i];
        SystemVariables sv = ConvertorVariable.LocalizerToSystemVariable((string)dr[0]);
        if (tds.ContainsKey(sv.ToString()))
          tds[sv.ToString()] = new TextDecoration() { FontName = (string)dr[1]};
        else
          tds.Add(sv.ToString(), new TextDecoration() { FontName = (string)dr[1] });
      }
    }

    /// <summary>
    /// The first table converting to a given size key wins; later ones and empty tables add
    /// nothing. Column 1 must hold a double.
    /// </summary>
    private void FillTextSizeSet(ProjectSetting s, SettingDataTable sdt) {
      DataTable dt = sdt.Table;
      string sv = ConvertorVariable.LocalizerToSize(sdt.NameKey);
      if (s.TxtSizeSets.ContainsKey(sv))
        return;
      int rowCount = dt.Rows.Count;
      if (rowCount == 0)
        return;
      TextSizeSet tss = new TextSizeSet();
      for (int i = 0; i < rowCount;i++) {
        DataRow dr = dt.Rows[i];
        SystemVariables name = ConvertorVariable.LocalizerToSystemVariable((string)dr[0]);
        if (tss.NameTextSizes.ContainsKey(name.ToString()))
          tss.NameTextSizes[name.ToString()] = (double)dr[1];
        else
          tss.NameTextSizes.Add(name.ToString(), (double)dr[1]);
      }
      s.TxtSizeSets.Add(sv, tss);
    }

    /// <summary>
    /// The line, text and fill tables of one scheme share one ColorSet, keyed by the scheme name
    /// converted with LocalizerToColor. The first non-empty table creates it, and the others fill
    /// the same object.
    /// </summary>
    private void FillColorSet(ProjectSetting s, SettingDataTable sdt) {
      DataTable dt = sdt.Table;
      int rowCount = dt.Rows.Count;
      if (rowCount == 0)
        return;
      string bkc = ConvertorVariable.LocalizerToColor((string)sdt.NameKey).ToString();
      if (!s.ColorSets.ContainsKey(bkc)) {
        Color bk = this.GetDrawingColor((string)sdt.NameKey);
        Color dc = this.GetDotColor((string)sdt.NameKey);
        bool isBasic = this.IsBasicBackgroundColor((string)sdt.NameKey);
        //如果是基本顏色
        //把顏色的關鍵字存到dsc屬性
        if (isBasic)
          s.DefaultColorSetKey = bkc;
        // Background and dot colours fall back to their defaults when the scheme or panel is not
        // found.
        ColorSet cs = new ColorSet() { BackgroundColor = bk.ToArgb(), DotColor = dc.ToArgb()};
        var pdbp = this.GetDrawingBackgroundColorPanel((string)sdt.NameKey);
        if (pdbp != null) {
          // Tool, ghost and selection colours come from the panel's editors; their EditValue must
          // hold a Color for these casts.
          cs.GhostColor = ((Color)pdbp.ghostColorEdit.EditValue).ToArgb();
          cs.ToolColor = ((Color)pdbp.toolColorEdit.EditValue).ToArgb();
          cs.SelectionColor = ((Color)pdbp.selectionColorEdit.EditValue).ToArgb();
        }
        s.ColorSets.Add(bkc, cs);
      }
      
      // Read back from the dictionary so that a table whose ColorSet was created by a sibling
      // table fills that same object.
      ColorSet cs2 = s.ColorSets[bkc];
      int nodeKey = sdt.NodeID;
      for (int i = 0; i < rowCount; i++) {
        DataRow dr = dt.Rows[i];
        var sv = ConvertorVariable.LocalizerToSystemVariable((string)dr[0]);
        // The table's node key, not the row, chooses which of the three colour dictionaries
        // receives the value.
        switch (nodeKey) {
          case (int)TreeNodeKeys.LineColor:
            if (cs2.LineColors.ContainsKey(sv.ToString()))
              cs2.LineColors[sv.ToString()] = (int)dr[1];
            else
              cs2.LineColors.Add(sv.ToString(), (int)dr[1]);
            break;
          case (int)TreeNodeKeys.TxtColor:
            if (cs2.TextColors.ContainsKey(sv.ToString()))
              cs2.TextColors[sv.ToString()] = (int)dr[1];
            else
              cs2.TextColors.Add(sv.ToString(), (int)dr[1]);
            break;
          case (int)TreeNodeKeys.FillColor:
            if (cs2.FillColors.ContainsKey(sv.ToString()))
              cs2.FillColors[sv.ToString()] = (int)dr[1];
            else
              cs2.FillColors.Add(sv.ToString(), (int)dr[1]);
            break;
        }
      }

    }

    /// <summary>
    /// Shows the keyed panel in _pmbs when one was given, otherwise in _pm; an unknown key passes
    /// null. For a background panel the stored scheme colour is also painted into its preview.
    /// </summary>
    public void Do(int nodeKey, string nameKey = "") {
      string compositeKey = this.GetCompositeKey(nodeKey, nameKey);
      if (this._panels.ContainsKey(compositeKey)) {
        if (this._pmbs == null)
          this._pm.AddOnRight(this._panels[compositeKey]);
        else
          this._pmbs.AddOnRight(this._panels[compositeKey]);
        PnlDrawingBackgroundColor p = this._panels[compositeKey] as PnlDrawingBackgroundColor;
        // _drawingColors is keyed by the plain node name, so nameKey is used here, not the
        // composite key.
        if (this._drawingColors.ContainsKey(nameKey) && p != null) {
          Color c = this._drawingColors[nameKey];
          p.pnlBackground.Appearance.BackColor = c;
          p.pnlBackground.Appearance.BackColor2 = c;
          p.pnlBackground.BackColor = c;
          p.RefreshPreview();
        }
      } else {
        if (this._pmbs == null)
          this._pm.AddOnRight(null);
        else
          this._pmbs.AddOnRight(null);
      }
    }

    /// <summary>
    /// Name first, then number: nameKey "Scheme1" with nodeKey 12 gives "Scheme112"; an empty name
    /// gives "12".
    /// </summary>
    public string GetCompositeKey(int nodeKey, string nameKey = "") {
      return nameKey + nodeKey.ToString();
    }
    #endregion

    #region private method

    /// <summary>
    /// number + "" produces the same key as GetCompositeKey(number), so GetDataTable and Do find
    /// this table and panel.
    /// </summary>
    private void AddPositionSet() {
      PnlPositionSet p = new PnlPositionSet();
      PositionSetDataTableCreator psdtc = new PositionSetDataTableCreator();
      DataTable dt = psdtc.Create();
      this._dts.Add((int)TreeNodeKeys.NamePosition + "", new SettingDataTable(dt, (int)TreeNodeKeys.NamePosition, ""));
      p.gc.DataSource = dt;
      psdtc.SetGridColumns(p, p.gv);
      this._panels.Add((int)TreeNodeKeys.NamePosition + "", p);
    }

    private void AddStrokeStyles() {
      PnlStrokeStyleSet p = new PnlStrokeStyleSet();
      StrokeStylesDataTableCreator sssdtc = new StrokeStylesDataTableCreator();
      DataTable dt = sssdtc.Create();
      this._dts.Add((int)TreeNodeKeys.StokeStyle + "", new SettingDataTable(dt, (int)TreeNodeKeys.StokeStyle, ""));
      p.gc.DataSource = dt;
      // Set before SetGridColumns so that the columns can use it.
      sssdtc.ForeColor = this._foreColor;
      sssdtc.SetGridColumns(p, p.gv);
      this._panels.Add((int)TreeNodeKeys.StokeStyle + "", p);
    }

    private void AddTextStyleSet() {
      PnlTextStyleSet p = new PnlTextStyleSet();
      TextStyleDataTableCreator tsdtc = new TextStyleDataTableCreator();
      DataTable dt = tsdtc.Create();
      this._dts.Add((int)TreeNodeKeys.TxtStyle + "", new SettingDataTable(dt, (int)TreeNodeKeys.TxtStyle, ""));
      p.gc.DataSource = dt;
      tsdtc.SetGridColumns(p, p.gv);
      this._panels.Add((int)TreeNodeKeys.TxtStyle + "", p);
    }

    /// <summary>
    /// The panel is stored twice: by composite background key in _panels and by colour string in
    /// _pdbPanels. The very first background panel is switched on as the basic one.
    /// </summary>
    private void AddColorSetParent(string nodeName,string color, ColorSet cs) {
      Color c1 = Color.FromArgb(cs.BackgroundColor);
      Color c2 = Color.FromArgb(cs.DotColor);
      Color c3 = Color.FromArgb(cs.ToolColor);
      Color c4 = Color.FromArgb(cs.GhostColor);
      Color c5 = Color.FromArgb(cs.SelectionColor);
      string keyColor = Utility.ToArgbString(c1);
      //panel
      PnlDrawingBackgroundColor p = new PnlDrawingBackgroundColor() { ColorKey = color, NodeKey = nodeName, DotColor = c2 };
      p.toolColorEdit.EditValue = c3;
      p.ghostColorEdit.EditValue = c4;
      p.selectionColorEdit.EditValue = c5;
      string key = this.GetCompositeKey((int)TreeNodeKeys.BkColor, nodeName);
      this._panels.Add(key, p);
      this._pdbPanels.Add(color, p);
      // The panel receives the shared dictionary itself, so it sees all panels added later.
      p.PDBCollection = _pdbPanels;
      if (_pdbPanels.Count == 1)
        p.tsBasicDrawingColor.IsOn = true;
    }

    /// <summary>
    /// The creator receives the scheme's background colour. Unless loading, row names are copied
    /// from the same kind of table of the scheme named by the first default colour set name, if
    /// such a scheme exists.
    /// </summary>
    private void AddColorSet(int nodeKey, string parentNodeName, Color c,bool loading=false) {
      PnlColorSet pc = new PnlColorSet();
      ColorDataTableCreator cdtc = new ColorDataTableCreator(c);
      DataTable dt = cdtc.Create();
      string key = this.GetCompositeKey(nodeKey, parentNodeName);
      this._dts.Add(key, new SettingDataTable(dt, nodeKey, parentNodeName));
      //預設值
      var defaultColors = Utility.DefaultColorsetNames();
      KeyValuePair<string, int> defaultFirstPair = defaultColors.First();
      string rowKey = defaultFirstPair.Key;
      // The default name serves as the name key, so only a scheme whose node name equals it
      // matches.
      string composite = this.GetCompositeKey(nodeKey, rowKey);
      if (_dts.ContainsKey(composite) && !loading) {
        SettingDataTable sdt = this._dts[composite];
        DataTable refDataTable = sdt.Table;
        int rowCount = refDataTable.Rows.Count;
        for (int i = 0; i < rowCount; i++) {
          string name = refDataTable.Rows[i][0] as string;
          if (!string.IsNullOrEmpty(name))
            cdtc.AddNewRow(dt, name);
        }
      }
      pc.gc.DataSource = dt;
      cdtc.SetGridColumns(pc, pc.gv);
      this._panels.Add(key, pc);
    }
    
    /// <summary>
    /// This panel has no DataTable, so CreateSetting reaches it only in the panel pass.
    /// </summary>
    private void AddSheetStyle() {
      PnlSheet p = new PnlSheet();
      this._panels.Add((int)TreeNodeKeys.SheetStyle + "", p);
    }

    /// <summary>
    /// Stored under the AttributeAlignment key, which is what Do must be given to show it.
    /// </summary>
    private void AddOffpageAnnotationStyle() {
      PnlPresentationOrder p = new PnlPresentationOrder();
      this._panels.Add((int)TreeNodeKeys.AttributeAlignment + "", p);
    }

    /// <summary>
    /// The table under the literal key "Default" comes first; otherwise the first page size
    /// recorded in _tzdts; otherwise null.
    /// </summary>
    private SettingDataTable GetReferenceTxtsizeSettingDataTable() {
      if (_dts.ContainsKey("Default"))
        return _dts["Default"];
      else {
        if (_tzdts.Count > 0) {
          string key = _tzdts.First().Key;
          if (_dts.ContainsKey(key))
            return _dts[key];
        }
      }
      return null;
    }
    #endregion
  }
}

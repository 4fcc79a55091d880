/*
 * Resolves display settings for drawing objects from a ProjectSetting: name positions, pen and
 * text styles, colors, text sizes and offpage order. Each object is first reduced to a
 * SystemVariables value, either from a SchmConn or type code through SystemVariableConvertor or
 * from a figure's Category, and that value's name is used as the dictionary key. Most lookups try
 * the key as given, retry with it passed through ConvertorVariable.LocalizerToSystemVariable, and
 * otherwise return a fixed default, so a null setting or unknown key still yields a usable value.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using Lemonade;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using MongoRepository;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CircuitDesignPackage.Setting
{
  public static class FindSettings
  {
    /// <summary>
    /// Starts from Top so that a null setting, or a key found under neither spelling, still gives a
    /// position.
    /// </summary>
    public static NamePositions NamePosition(ProjectSetting setting, SystemVariables systemKey)
    {
      NamePositions namePositions = NamePositions.Top;
      if (setting == null) return namePositions;
      string key = systemKey.ToString();      
      
      // Only when the enum name is absent is the key converted; the check below then covers
      // whichever key is current.
      if (!setting.PositionSet.NamePositions.ContainsKey(key))      
      {
        //local key to systemkey?
        key = ConvertorVariable.LocalizerToSystemVariable(key).ToString();
      }

      if (setting.PositionSet.NamePositions.ContainsKey(key))
      {
        // The stored BasicPosition is turned into text and read back through
        // ConvertorVariable.LocalizerToPosition rather than returned directly.
        var pos = setting.PositionSet.NamePositions[key].BasicPosition.ToString();
        namePositions = ConvertorVariable.LocalizerToPosition(pos);
      }

      return namePositions;
    }

    /// <summary>
    /// A null schm returns Top here; otherwise its Type picks the system variable, e.g. a pin type
    /// code gives SystemVariables.Pin.
    /// </summary>
    public static NamePositions NamePosition(ProjectSetting setting, SchmConn schm)
    {
      if (setting == null || schm == null) return NamePositions.Top;
      var systemKey = SystemVariableConvertor(schm);
      return NamePosition(setting, systemKey);
    }

    /// <summary>
    /// No null check on setting is needed here, because the SystemVariables overload returns Top
    /// for it.
    /// </summary>
    public static NamePositions NamePosition(ProjectSetting setting, int type)
    {
      var systemKey = SystemVariableConvertor(type);
      return NamePosition(setting, systemKey);
    }

    /// <summary>
    /// Returns the PenDecoration instance stored in the setting, so changing it changes the
    /// setting; when nothing is found, a new default pen (thickness 1.2, solid) is returned
    /// instead.
    /// </summary>
    public static PenDecoration LineStyle(ProjectSetting setting, string systemKey)
    {
      if (setting == null) return new PenDecoration();

      var key = systemKey;
      if (!setting.GraphicsSet.PenDecorations.ContainsKey(key))
      {
        // local key to systemkey?
        key = ConvertorVariable.LocalizerToSystemVariable(key).ToString();
      }

      if (setting.GraphicsSet.PenDecorations.ContainsKey(key)) return setting.GraphicsSet.PenDecorations[key];
      else return new PenDecoration();
    }

    public static PenDecoration LineStyle(ProjectSetting setting, SchmConn schm)
    {
      // Returning early keeps a null schm from resolving to the Default key, which the setting may
      // define.
      if (schm == null) return new PenDecoration();
      var systemKey = SystemVariableConvertor(schm).ToString();
      return LineStyle(setting, systemKey);
    }

    /// <summary>
    /// Same two-step lookup as LineStyle, over TextDecorations; the stored instance is returned, or
    /// a new TextDecoration when it is absent.
    /// </summary>
    public static TextDecoration TextStyle(ProjectSetting setting, string systemKey)
    {
      if (setting == null) return new TextDecoration();
      var key = systemKey;
      if (!setting.GraphicsSet.TextDecorations.ContainsKey(key))
      {
        // local key to systemkey?
        key = ConvertorVariable.LocalizerToSystemVariable(key).ToString();
      }

      if (setting.GraphicsSet.TextDecorations.ContainsKey(key)) return setting.GraphicsSet.TextDecorations[key];
      else return new TextDecoration();
    }

    public static TextDecoration TextStyle(ProjectSetting setting, SchmConn schm)
    {
      if (schm == null) return new TextDecoration();
      var systemKey = SystemVariableConvertor(schm).ToString();
      return TextStyle(setting, systemKey);
    }

    /// <summary>
    /// A non-empty defaultColorSetKey overrides the setting's DefaultColorSetKey, and either one is
    /// passed through ConvertorVariable.LocalizerToColor before the lookup. A null setting or
    /// unknown key yields a new ColorSet with empty maps, so the color getters below fall back to
    /// WhiteSmoke; a found set is returned as the stored instance.
    /// </summary>
    public static ColorSet ColorSet(ProjectSetting setting, string defaultColorSetKey = "")
    {
      if (setting == null) return new ColorSet();

      var key = setting.DefaultColorSetKey;
      if (!String.IsNullOrEmpty(defaultColorSetKey))
      {
        key = defaultColorSetKey;
      }

      string defaultColorSetKeyString = ConvertorVariable.LocalizerToColor(key); 
      key = defaultColorSetKeyString.ToString();
      if (!setting.ColorSets.ContainsKey(key)) return new ColorSet();
      var colorDef = setting.ColorSets[key];
      return colorDef;
    }

    public static Color LineColor(ProjectSetting setting, string systemKey)
    {
      // Uses only the setting's default color set, since no key is passed.
      var colorDef = ColorSet(setting);
      var key = systemKey;
      if (!colorDef.LineColors.ContainsKey(key))
      {
        // local key to systemkey?
        key = ConvertorVariable.LocalizerToSystemVariable(key).ToString();
      }

      // Stored values are ARGB integers as written by ColorSet, so Color.FromArgb restores them;
      // any miss gives WhiteSmoke.
      if (colorDef.LineColors.ContainsKey(key)) return Color.FromArgb(colorDef.LineColors[key]);
      else return Color.WhiteSmoke;
    }

    public static Color LineColor(ProjectSetting setting, SchmConn schm)
    {
      // As with LineStyle, a null schm returns the fallback directly instead of resolving to the
      // Default key.
      if (schm == null) return Color.WhiteSmoke;
      var systemKey = SystemVariableConvertor(schm).ToString();
      return LineColor(setting, systemKey);
    }

    /// <summary>
    /// Same lookup as LineColor, over the TextColors map of the default color set.
    /// </summary>
    public static Color TextColor(ProjectSetting setting, string systemKey)
    {
      var colorDef = ColorSet(setting);
      var key = systemKey;
      if (!colorDef.TextColors.ContainsKey(key))
      {
        // local key to systemkey?
        key = ConvertorVariable.LocalizerToSystemVariable(key).ToString();
      }

      if (colorDef.TextColors.ContainsKey(key)) return Color.FromArgb(colorDef.TextColors[key]);
      else return Color.WhiteSmoke;
    }

    public static Color TextColor(ProjectSetting setting, SchmConn schm)
    {
      if (schm == null) return Color.WhiteSmoke;
      var systemKey = SystemVariableConvertor(schm).ToString();
      return TextColor(setting, systemKey);
    }

    /// <summary>
    /// Same lookup as LineColor, over the FillColors map.
    /// </summary>
    public static Color FillColor(ProjectSetting setting, string systemKey)
    {
      var colorDef = ColorSet(setting);
      var key = systemKey;
      if (!colorDef.FillColors.ContainsKey(key))
      {
        // local key to systemkey?
        key = ConvertorVariable.LocalizerToSystemVariable(key).ToString();
      }

      if (colorDef.FillColors.ContainsKey(key)) return Color.FromArgb(colorDef.FillColors[key]);
      else return Color.WhiteSmoke;
    }

    public static Color FillColor(ProjectSetting setting, SchmConn schm)
    {
      if (schm == null) return Color.WhiteSmoke;
      var systemKey = SystemVariableConvertor(schm).ToString();
      return FillColor(setting, systemKey);
    }

    /// <summary>
    /// Picks the size set whose key equals the sheet's SizeChar, then one keyed "Default", then an
    /// empty TextSizeSet; a missing design, project or setting also yields the empty set.
    /// </summary>
    public static TextSizeSet TextSizeSet(ICircuitDesign design)
    {      
      if (design == null || design.Project == null) return new TextSizeSet();
      var setting = design.Project.Setting;
      if (setting == null) return new TextSizeSet();
      if (setting.TxtSizeSets.ContainsKey(design.Sheet.SizeChar)) return setting.TxtSizeSets[design.Sheet.SizeChar];
      else if (setting.TxtSizeSets.ContainsKey("Default")) return setting.TxtSizeSets["Default"];
      else return new TextSizeSet();
    }

    public static double TextSize(ICircuitDesign design, string systemKey)
    {
      var txtSizeSet = TextSizeSet(design);
      var key = systemKey;
      if (!txtSizeSet.NameTextSizes.ContainsKey(key))
      {
        // local key to systemkey?
        key = ConvertorVariable.LocalizerToSystemVariable(key).ToString();
      }
      // Falls back to CircuitAppSettings.TextScale, which is also the result for every key when
      // TextSizeSet returned an empty set.
      if (txtSizeSet.NameTextSizes.ContainsKey(key)) return txtSizeSet.NameTextSizes[key];
      else return CircuitAppSettings.TextScale;
    }

    public static double TextSize(ICircuitDesign design, SchmConn schm)
    {
      if (schm == null) return CircuitAppSettings.TextScale;
      var systemKey = SystemVariableConvertor(schm).ToString();
      return TextSize(design, systemKey);      
    }

    /// <summary>
    /// Returns the position stored under the system variable name for circuitType, or -1 when there
    /// is no project, setting or entry; a new ProjectSetting stores Plug at 0 and Pin at 1.
    /// </summary>
    public static int OffpageOrderNumber(ICircuitDesign design, int circuitType)
    {      
      var systemKey = SystemVariableConvertor(circuitType).ToString();
      if (design.Project == null) return -1;
      ProjectSetting setting = design.Project.Setting;
      if (setting == null) return -1;
      if (setting.OffpageArrangements.ContainsKey(systemKey))
        return setting.OffpageArrangements[systemKey];
      else return -1;
    }

    public static SystemVariables SystemVariableConvertor(SchmConn schm)
    {
      if (schm == null) return SystemVariables.Default;
      return SystemVariableConvertor(schm.Type);
    }

    /// <summary>
    /// Maps a numeric type code from ObjectNames to its SystemVariables value. Some codes share one
    /// value: Device and Socket give Device, and Connector and ConnectorPart give Connector.
    /// Unlisted codes give Default.
    /// </summary>
    public static SystemVariables SystemVariableConvertor(int circuitType)
    {
      switch (circuitType)
      {
        case ObjectNames.A_Wire: 
          return SystemVariables.Wire;
        case ObjectNames.A_Net: 
          return SystemVariables.Net;
        case ObjectNames.A_Device: 
          return SystemVariables.Device;
        case ObjectNames.A_Socket: 
          return SystemVariables.Device;
        case ObjectNames.A_Pin: 
          return SystemVariables.Pin;
        case ObjectNames.A_Segment: 
          return SystemVariables.Segment;
        case ObjectNames.A_Plug: 
          return SystemVariables.Plug;
        case ObjectNames.A_Jack: 
          return SystemVariables.Jack;
        case ObjectNames.A_Connector: 
          return SystemVariables.Connector;
        case ObjectNames.A_Clip: 
          return SystemVariables.Clip;
        case ObjectNames.A_Jig: 
          return SystemVariables.Jig;
        case ObjectNames.A_Terminal: 
          return SystemVariables.Terminal;
        case ObjectNames.A_Ferrule: 
          return SystemVariables.Ferrule;
        case ObjectNames.A_Tube: 
          return SystemVariables.Tube;
        case ObjectNames.A_Grommet: 
          return SystemVariables.Grommet;
        case ObjectNames.A_Protector: 
          return SystemVariables.Protector;
        case ObjectNames.A_Sleeving: 
          return SystemVariables.Sleeving;
        case ObjectNames.A_Spiralwrap: 
          return SystemVariables.Spiralwrap;
        case ObjectNames.A_Indicator: 
          return SystemVariables.Indicator;
        case ObjectNames.A_IndicatorShield: 
          return SystemVariables.IndicatorShield;
        case ObjectNames.A_IndicatorTwist: 
          return SystemVariables.IndicatorTwist;
        case ObjectNames.A_IndicatorCoax: 
          return SystemVariables.IndicatorCoax;
        case ObjectNames.A_Tape: 
          return SystemVariables.Tape;
        case ObjectNames.A_SplitSplice: 
          return SystemVariables.SplitSplice;
        case ObjectNames.A_CenterstripSplice: 
          return SystemVariables.CenterstripSplice;
        case ObjectNames.A_ConnectorPart: 
          return SystemVariables.Connector;
        default:
          return SystemVariables.Default;
      }      
    }

    /// <summary>
    /// Chooses a variable from the figure's numeric Category. Category -92 is split further by
    /// whether the polyline is closed and, if it is closed, whether it also implements IFillFigure.
    /// Null figures and unlisted categories give Default.
    /// </summary>
    public static SystemVariables SystemVariableConvertor(IFigure f)
    {
      if (f == null) return SystemVariables.Default;

      if (f.Category == -99)
      {
        return SystemVariables.LineSegment;
      }
      else if (f.Category == -92)
      {
        var plF = f as PolylineFigure;
        if(plF.IsClosed) // polygon
        {          
          if (plF is IFillFigure) return SystemVariables.FillPolygon;
          else return SystemVariables.Polygon;
        }
        else
        {
          return SystemVariables.Polyline;
        }
      }
      else if (f.Category == -96)
      {
        return SystemVariables.Circle;
      }
      else if (f.Category == -93)
      {
        return SystemVariables.Arc;
      }
      else if (f.Category == -94)
      {
        return SystemVariables.Ellipse;
      }
      else if (f.Category == -87)
      {
        return SystemVariables.Curve;
      }
      else if (f.Category == -95)
      {
        return SystemVariables.FillCircle;
      }
      else if (f.Category == -79)
      {
        return SystemVariables.FillEllipse;
      }
      else if(f.Category == -86)
      {
        return SystemVariables.Text;
      }

      return SystemVariables.Default;
    }


    /// <summary>
    /// Only the exact strings "*" and "@" are recognised, giving the gold and silver pin plate
    /// variables; null, empty or any other text gives Default.
    /// </summary>
    public static SystemVariables GetPlateSystemVariable(string plate)
    {
      SystemVariables ret = SystemVariables.Default;

      if (plate == "*")          
        ret = SystemVariables.PinPlateGold;

      if (plate == "@")
        ret = SystemVariables.PinPlateSilver;

      return ret;
    }
  }
}

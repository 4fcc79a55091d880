/*
 * Builds fresh default tables and lists for settings: line thickness and dash style indexes,
 * default style names, paper sizes, sheet section characters, units and the base background color.
 * Each call returns a new collection, so callers may change it freely.
 */
using System.Collections.Generic;
using System.Drawing;

namespace CircuitDesignPackage.Setting
{
  public static class SettingFactory
  {
    /// <summary>
    /// Maps an index to a thickness, rising from 1 to 11 over indexes 0 to 5;
    /// SettingUtility.GetLineThickness reads this map.
    /// </summary>
    public static Dictionary<short, float> CreateLineThinknessMap()
    {
      var ltt = new Dictionary<short, float>();
      ltt.Add(0, 1f);
      ltt.Add(1, 2f);
      ltt.Add(2, 3f);
      ltt.Add(3, 5f);
      ltt.Add(4, 7f);
      ltt.Add(5, 11f);
      return ltt;
    }
    /// <summary>
    /// Maps an index to a DashStyle stored as int, with 0 being Solid; SettingUtility.GetDashStyle
    /// casts the value back.
    /// </summary>
    public static Dictionary<short, int> CreateDashStyleMap()
    {
      var dsm = new Dictionary<short, int>();
      dsm.Add(0, (int)System.Drawing.Drawing2D.DashStyle.Solid);
      dsm.Add(1, (int)System.Drawing.Drawing2D.DashStyle.Dash);
      dsm.Add(2, (int)System.Drawing.Drawing2D.DashStyle.DashDot);
      dsm.Add(3, (int)System.Drawing.Drawing2D.DashStyle.DashDotDot);
      dsm.Add(4, (int)System.Drawing.Drawing2D.DashStyle.Dot);
      return dsm;
    }

    /// <summary>
    /// System variable names of the main object kinds, in the order listed.
    /// </summary>
    public static List<string> CreateDefaultNames()
    {
      var dns = new List<string>();
      dns.Add(SystemVariables.Wire.ToString());
      dns.Add(SystemVariables.Net.ToString());
      dns.Add(SystemVariables.Device.ToString());
      dns.Add(SystemVariables.Plug.ToString());
      dns.Add(SystemVariables.Jack.ToString());
      dns.Add(SystemVariables.Indicator.ToString());
      dns.Add(SystemVariables.Pin.ToString());
      dns.Add(SystemVariables.CenterstripSplice.ToString());
      dns.Add(SystemVariables.SplitSplice.ToString());
      return dns;
    }

    /// <summary>
    /// Names of the kinds drawn with a fill: both splice kinds and the filled circle, ellipse and
    /// polygon figures.
    /// </summary>
    public static List<string> CreateDefaultFillStyleNames()
    {
      var dns = new List<string>();
      dns.Add(SystemVariables.CenterstripSplice.ToString());
      dns.Add(SystemVariables.SplitSplice.ToString());
      dns.Add(SystemVariables.FillCircle.ToString());
      dns.Add(SystemVariables.FillEllipse.ToString());
      dns.Add(SystemVariables.FillPolygon.ToString());
      return dns;
    }

    /// <summary>
    /// The loop bound is inclusive, so the default nums of 10 yields eleven entries; e.g. c "B"
    /// gives "B0" through "B10".
    /// </summary>
    public static List<string> CreatePaperSizeChars(string c, int nums = 10)
    {
      var pschs = new List<string>();
      for (int i = 0; i <= nums; i++)
      {
        var pschars = c + i;
        pschs.Add(pschars);
      }
      return pschs;
    }

    /// <summary>
    /// Width and height pairs for the A, B and C series, sizes 0 to 10, matching the names
    /// CreatePaperSizeChars builds. Each size's height is the next larger size's width, e.g. A4 is
    /// 210 by 297 and A3 is 297 by 420.
    /// </summary>
    public static Dictionary<string, Size> CreatePaperSizeMap()
    {
      var psms = new Dictionary<string, Size>();
      psms.Add("A10", new Size(26, 37));
      psms.Add("A9", new Size(37, 52));
      psms.Add("A8", new Size(52, 74));
      psms.Add("A7", new Size(74, 105));
      psms.Add("A6", new Size(105, 148));
      psms.Add("A5", new Size(148, 210));
      psms.Add("A4", new Size(210, 297));
      psms.Add("A3", new Size(297, 420));
      psms.Add("A2", new Size(420, 594));
      psms.Add("A1", new Size(594, 841));
      psms.Add("A0", new Size(841, 1189));
      psms.Add("B10", new Size(31, 44));
      psms.Add("B9", new Size(44, 62));
      psms.Add("B8", new Size(62, 88));
      psms.Add("B7", new Size(88, 125));
      psms.Add("B6", new Size(125, 176));
      psms.Add("B5", new Size(176, 250));
      psms.Add("B4", new Size(250, 353));
      psms.Add("B3", new Size(353, 500));
      psms.Add("B2", new Size(500, 707));
      psms.Add("B1", new Size(707, 1000));
      psms.Add("B0", new Size(1000, 1414));
      psms.Add("C10", new Size(28, 40));
      psms.Add("C9", new Size(40, 57));
      psms.Add("C8", new Size(57, 81));
      psms.Add("C7", new Size(81, 114));
      psms.Add("C6", new Size(114, 162));
      psms.Add("C5", new Size(162, 229));
      psms.Add("C4", new Size(229, 324));
      psms.Add("C3", new Size(324, 458));
      psms.Add("C2", new Size(458, 648));
      psms.Add("C1", new Size(648, 917));
      psms.Add("C0", new Size(917, 1297));
      return psms;
    }

    public static List<string> CreateSectionChars()
    {
      return new List<string>() { "1", "A" };
    }

    /// <summary>
    /// Pairs each section start character with the other, "1" with "A" and "A" with "1", matching
    /// the two values from CreateSectionChars.
    /// </summary>
    public static Dictionary<string, string> CreateSectionCharCrossMap()
    {
      var sccm = new Dictionary<string, string>();
      sccm.Add("1", "A");
      sccm.Add("A", "1");
      return sccm;
    }

    public static List<string> CreateUnits()
    {
      return new List<string>() { "mm", "inch" };
    }

    /// <summary>
    /// A fully opaque color, used by ColorSet's default constructor as the background.
    /// </summary>
    public static Color CreateBasicDrawingBackgroundColor()
    {
      return Color.FromArgb(255, (byte)33, (byte)40, (byte)48);
    }
  }
}

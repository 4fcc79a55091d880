/*
 * Holds one named palette as ARGB integers: five fixed drawing colors plus three string-keyed maps
 * for line, fill and text colors, which FindSettings looks up by system variable name. The default
 * constructor seeds the fixed colors and leaves the maps empty, and the copy constructor builds on
 * it.
 */
using Lemonade;
using System.Collections.Generic;
using System.Drawing;

namespace CircuitDesignPackage.Setting
{
  public class ColorSet
  {    
    public ColorSet()
    {
      Color basicBgColor = SettingFactory.CreateBasicDrawingBackgroundColor();
      BackgroundColor = basicBgColor.ToArgb();
      DotColor = Color.White.ToArgb();
      SelectionColor = Color.Orange.ToArgb();
      GhostColor = Color.WhiteSmoke.ToArgb();
      ToolColor = Color.Yellow.ToArgb();
      LineColors = new Dictionary<string, int>();
      FillColors = new Dictionary<string, int>();
      TextColors = new Dictionary<string, int>();           
    }

    /// <summary>
    /// Chaining to this() creates the three empty dictionaries before DictionaryUtil.Copy fills
    /// them from the source; the default colors it sets are then overwritten.
    /// </summary>
    public ColorSet(ColorSet cs) : this()
    {
      BackgroundColor = cs.BackgroundColor;
      DotColor = cs.DotColor;
      SelectionColor = cs.SelectionColor;
      GhostColor = cs.GhostColor;
      ToolColor = cs.ToolColor;
      DictionaryUtil.Copy(cs.LineColors, LineColors);
      DictionaryUtil.Copy(cs.FillColors, FillColors);
      DictionaryUtil.Copy(cs.TextColors, TextColors);
    }

    public int BackgroundColor { get; set; }
    public int DotColor { get; set; }
    public int SelectionColor { get; set; }
    public int GhostColor { get; set; }
    public int ToolColor { get; set; }
    public Dictionary<string, int> LineColors { get; set; }
    public Dictionary<string, int> FillColors { get; set; }
    public Dictionary<string, int> TextColors { get; set; }
  }
}

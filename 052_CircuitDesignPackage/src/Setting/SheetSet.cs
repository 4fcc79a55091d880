/*
 * Sheet layout defaults: UnitTypes.Milli units, an A3 paper key from
 * SettingFactory.CreatePaperSizeMap, 8 row and 6 column sections starting at "1" and "A" as in
 * CreateSectionChars, a grid of 2.0 and a frame of 5.0. The copy constructor copies all eight
 * values.
 */
using Lemonade.Mathmatics;

namespace CircuitDesignPackage.Setting
{
  public class SheetSet
  {
    public SheetSet()
    {
      Unit = (int)UnitTypes.Milli;
      RowSections = 8;
      ColSections = 6;
      PaperSize = "A3";
      StartRowChar = "1";
      StartColChar = "A";
      GridSize = 2.0;
      FrameThickness = 5.0;
    }

    public SheetSet(SheetSet ss)
    {
      Unit = ss.Unit;
      RowSections = ss.RowSections;
      ColSections = ss.ColSections;
      PaperSize = ss.PaperSize;
      StartRowChar = ss.StartRowChar;
      StartColChar = ss.StartColChar;
      GridSize = ss.GridSize;
      FrameThickness = ss.FrameThickness;
    }

    public int Unit { get; set; }
    public int RowSections { get; set; }
    public int ColSections { get; set; }
    public string PaperSize { get; set; }
    public string StartRowChar { get; set; }
    public string StartColChar { get; set; }
    public double GridSize { get; set; }
    public double FrameThickness { get; set; }
  }
}

/*
 * Line style for one kind of object: a thickness, a DashStyle stored as int, and LTI and LPI. The
 * defaults are 1.2, Solid, 0 and 0.
 */
using System.Drawing.Drawing2D;

namespace CircuitDesignPackage.Setting
{
  public class PenDecoration
  {
    public PenDecoration()
    {
      LineThickness = 1.2f;
      LinePattern = (int)DashStyle.Solid;
      LTI = 0;
      LPI = 0;
    }

    public PenDecoration(PenDecoration pd)
    {
      LineThickness = pd.LineThickness;
      LinePattern = pd.LinePattern;
      LTI = pd.LTI;
      LPI = pd.LPI;
    }

    public float LineThickness { get; set; }
    public int LinePattern { get; set; }
    public short LTI { set; get; }
    public short LPI { set; get; }
  }
}

/*
 * Plain string holders for cell values and alignment styles, defaulting to left, vertically
 * centered alignment and to an empty cell style and value.
 */
namespace ZenbeNex.Controller
{
  public class ExcelClipboardAlignmentStyle
  {
    public ExcelClipboardAlignmentStyle()
    {
      StyleID = "sUD";
      Horizontal = "Left";
      Vertical = "Center";
    }

    public string StyleID { get; set; }

    public string Horizontal { get; set; }

    public string Vertical { get; set; }
  }

  public class ExcelClipboardCell
  {
    public ExcelClipboardCell()
    {
      StyleID = "";
      Value = "";
    }

    public string StyleID { get; set; }

    public string Value { get; set; }
  }
}

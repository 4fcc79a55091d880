/*
 * Holds one Excel clipboard alignment style: a style ID with horizontal and vertical alignment,
 * defaulting to left and center.
 */
namespace ZenbeNex.Controller
{
    public class ExcelClipboardAlignmentStyle
    {
        public ExcelClipboardAlignmentStyle()
        {
            this.StyleID = "sUD";
            this.Horizontal = "Left";
            this.Vertical = "Center";
        }

        public string StyleID { get; set; }
        public string Horizontal { get; set; }
        public string Vertical { get; set; }
    }
}

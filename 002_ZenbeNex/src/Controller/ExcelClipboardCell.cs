/*
 * Holds one Excel clipboard cell's style ID and value, both starting empty rather than null.
 */
namespace ZenbeNex.Controller
{
    public class ExcelClipboardCell
    {
        public ExcelClipboardCell()
        {
            this.StyleID = "";
            this.Value = "";
        }

        public string StyleID { get; set; }
        public string Value { get; set; }
    }
}

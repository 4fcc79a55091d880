/*
 * Holds one blank row: part number, count, depth and tool, defaulting to empty strings and a count
 * of one.
 */
namespace CircuitDesignPresentor.Sub
{
    public class BlankData
    {
        public string Partnumber { get; set; }
        public int Cnt { get; set; }

        public string Depth { get; set; }

        public string Tool { get; set; }

        public BlankData()
        {
            Partnumber = string.Empty;
            Cnt = 1;
            Depth = string.Empty;
            Tool = string.Empty;
        }
    }
}

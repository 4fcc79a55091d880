// Written because no file of this assembly holds it: ExportToPdfFile_Sub.SSIs splits a text into
// these pieces. WiringSystem.Presentor has the same class in its own root namespace
// (053_WiringSystemPresentor/src/Helper/ConvertHelper.cs), which this assembly does not reference.
namespace CircuitDesignPresentor
{
    /// <summary>
    /// One line piece of a split text and the number of line breaks that follow it.
    /// </summary>
    public class StrSplitInfo
    {
        public StrSplitInfo(string singleTxt, int nextNewLineCount)
        {
            SingleText = singleTxt;
            NextNewLineCount = nextNewLineCount;
        }

        public string SingleText { get; set; }
        public int NextNewLineCount { get; set; }
    }
}

/*
 * Holds one line segment figure with its length and option text. A new instance has length 0, an
 * empty option and no figure.
 */
using ZenbeNex.Kernel;

namespace CircuitDesignPackage.Data
{
    //선분 정보
    public class SegmentInfo
    {
        public SegmentInfo()
        {
            Length = 0;
            Option = string.Empty;
            SegmentFigure = null;
        }

        public int Length { get; set; }
        public string Option { get; set; }
        public ILineSegment SegmentFigure { get; set; }
    }
}

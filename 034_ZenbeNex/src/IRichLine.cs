/*
 * A line with left and right side segments, flags to close either side or show the base line, and
 * a list of offset values.
 */
using System.Collections.Generic;
using ZenbeNex.Kernel;



namespace ZenbeNex
{
    public interface IRichLine
    {
        ILineSegment LeftSideSegment { get; }

        ILineSegment RightSideSegment { get; }

        bool ShowBaseLine { get; set; }

        bool CloseLeftSide { get; set; }

        bool CloseRightSide { get; set; }

        List<double> OffsetValues { get; }



    }
}

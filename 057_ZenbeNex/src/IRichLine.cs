/*
 * A line with left and right side segments, both read-only, and switches for showing the base line
 * and closing each side. OffsetValues is a mutable List, so callers can change its entries through
 * the getter.
 */
using System.Collections.Generic;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace ZenbeNex
{
    public interface IRichLine
    {
        ILineSegment LeftSideSegment
        {
            get;
        }

        ILineSegment RightSideSegment
        {
            get;
        }

        bool ShowBaseLine
        {
            get;
            set;
        }

        bool CloseLeftSide
        {
            get;
            set;
        }

        bool CloseRightSide
        {
            get;
            set;
        }

        List<double> OffsetValues
        {
            get;
        }
    }
}

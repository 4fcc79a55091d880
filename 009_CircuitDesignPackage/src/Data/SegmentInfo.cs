/*
 * Pairs an integer Length and an Option string with an ILineSegment figure. The constructor sets
 * Length to 0, Option to an empty string and SegmentFigure to null, so readers must handle a
 * missing figure until one is assigned.
 */
using System;

using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;

namespace CircuitDesignPackage.Data
{
    public class SegmentInfo
    {
        private int _length;
        private String _option;
        private ILineSegment _segment;

        public SegmentInfo()
        {
            Length = 0;
            Option = String.Empty;
            SegmentFigure = null;
        }

        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public String Option
        {
            get { return _option; }
            set { _option = value; }
        }

        public ILineSegment SegmentFigure
        {
            get { return _segment; }
            set { _segment = value; }
        }
    }
}

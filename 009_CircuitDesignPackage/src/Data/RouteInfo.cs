/*
 * Describes one routed wire: the wire id, the source and destination PortInfo, the computed path
 * as a list of points, a pivot point for its text, and two indices into that path. Src and Dst are
 * not set here and stay null until assigned, while the path starts empty.
 */
using System;
using System.Collections.Generic;
using MsgPack.Serialization;
using Lemonade.Mathmatics;

namespace CircuitDesignPackage.Data
{
    public class RouteInfo
    {
        private String _schmWireID;
        private PortInfo _src;
        private PortInfo _dst;
        private List<PointD> _resultPath;
        private PointD _txtPivot;
        private int _strMidSegmentPointIdx;
        private int _endMidSegmentPointIdx;

        public RouteInfo()
        {
            WireSchmID = "";
            ResultPath = new List<PointD>();
            TxtPivot = PointD.Empty;
            // The defaults 0 and 1 name two adjacent points of ResultPath, which is its first
            // segment. Because the path starts empty, these indices only point at real entries
            // once at least two points have been added.
            StrMidSegmentPointIdx = 0;
            EndMidSegmentPointIdx = 1;
        }

        public String WireSchmID
        {
            get { return _schmWireID; }
            set { _schmWireID = value; }
        }

        public PortInfo Src
        {
            get { return _src; }
            set { _src = value; }
        }

        public PortInfo Dst
        {
            get { return _dst; }
            set { _dst = value; }
        }

        public List<PointD> ResultPath
        {
            get { return _resultPath; }
            set { _resultPath = value; }
        }

        public PointD TxtPivot
        {
            get { return _txtPivot; }
            set { _txtPivot = value; }
        }

        public int StrMidSegmentPointIdx
        {
            get { return _strMidSegmentPointIdx; }
            set { _strMidSegmentPointIdx = value; }
        }

        public int EndMidSegmentPointIdx
        {
            get { return _endMidSegmentPointIdx; }
            set { _endMidSegmentPointIdx = value; }
        }
    }
}

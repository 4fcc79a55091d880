/*
 * Describes one segment to draw: its start and end points, the connector names at each end, a flag
 * for each end and the segment length.
 */
using System.Collections.Generic;
using Lemonade.Mathmatics;
using WiringSystem.Model.Connectivity;

namespace WiringSystem.Presentor.Management
{
    public class SequenceDrawInfo
    {
        /// <summary>
        /// Puts both ends at the origin with empty name lists and cleared flags; SegmentLength is
        /// left at 0.
        /// </summary>
        public SequenceDrawInfo()
        {
            this.startNode = new PointD(0, 0);
            this.startConnector = new List<string>();
            this.SconctionConn = false;
            this.endNode = new PointD(0, 0);
            this.endConnector = new List<string>();
            this.EconnectionConn = false;
        }

        /// <summary>
        /// Keeps the given lists rather than copies, so later edits to them show here. StartCheck
        /// sets SconctionConn and EndCheck sets EconnectionConn, and Len, though it comes first,
        /// goes to SegmentLength.
        /// </summary>
        public SequenceDrawInfo(double Len, PointD StartPt, PointD EndPt, List<string> StartConnName, List<string> EndConnName, bool StartCheck, bool EndCheck)
        {
            this.startNode = StartPt;
            this.startConnector = StartConnName;
            this.SconctionConn = StartCheck;
            this.endNode = EndPt;
            this.endConnector = EndConnName;
            this.EconnectionConn = EndCheck;
            this.SegmentLength = Len;
        }

        public PointD startNode
        {
            get;
            set;
        }
        public List<string> startConnector
        {
            get;
            set;
        }
        public bool SconctionConn
        {
            get;
            set;
        }
        public PointD endNode
        {
            get;
            set;
        }
        public List<string> endConnector
        {
            get;
            set;
        }
        public bool EconnectionConn
        {
            get;
            set;
        }
        public double SegmentLength
        {
            get;
            set;
        }
    }
}

/*
 * Decides whether a set of figures can receive a cover: every figure must be a segment, and
 * together they must form a single unbranched chain. Connectivity is judged only from the start
 * and end node ids that the topology stores for each segment.
 */
using System.Collections.Generic;
using ZenbeNex;
// using WiringSystem.Model.ExtensionFactoryMethods; (no file declares this namespace)
using WiringSystem.Model.Topology;

namespace WiringSystem.Presentor.Helper
{
    public class SegmentCoverAttacher : ISegmentAttacher
    {
        private readonly List<IFigure> m_segments;
        private readonly IHarnessDesign m_design;
        public SegmentCoverAttacher(IHarnessDesign design, List<IFigure> segments)
        {
            m_design = design;
            m_segments = segments;
        }

        /// <summary>
        /// An empty list passes the category check but fails the connectivity check, so it returns
        /// false.
        /// </summary>
        public bool Enable()
        {
            if (!IsAllSegment(m_segments))
                return false;

            if (!IsAllSegmentsConnected(m_segments))
                return false;

            return true;
        }

        private bool CanCoverOnSegment(List<IFigure> selFigures)
        {
            if (!IsAllSegment(selFigures))
                return false;

            if (!IsAllSegmentsConnected(selFigures))
                return false;

            return true;
        }

        private bool IsAllSegment(IEnumerable<IFigure> segments)
        {
            foreach (var item in segments)
            {
                if (item.Category != (int)WiringSystem.Model.ItemCategory.Segment)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Example: segments A-B, B-C and C-D give sorted ids A,B,B,C,C,D with two equal pairs,
        /// which matches 3 - 1, so they pass. Two separate segments give no pair against the one
        /// needed, and a closed triangle gives three pairs against two, so both fail.
        /// </summary>
        private bool IsAllSegmentsConnected(IEnumerable<IFigure> segments)
        {
            var nodeUids = new List<string>();

            foreach (var segFigure in segments)
            {
                var segment = m_design.Document.Topologies.FindItem<Segment>(segFigure.UniqueName);
                nodeUids.Add(segment.StartNodeId);
                nodeUids.Add(segment.EndNodeId);
            }

            nodeUids.Sort();

            int count = 0;
            for (int i = 0; i < nodeUids.Count; i++)
            {
                // Only adjacent equal ids count. A node shared by three or more segments is a
                // branch, so the selection is refused.
                if (i < nodeUids.Count - 1)
                {
                    if (i < nodeUids.Count - 2 && nodeUids[i] == nodeUids[i + 2])
                        return false;
                    if (nodeUids[i] == nodeUids[i + 1])
                        count++;
                }
            }

            var segsCount = new List<IFigure>(segments).Count;

            // A chain of n segments shares exactly n - 1 nodes.
            if ((segsCount - 1) != count)
            {
                return false;
            }

            return true;
        }
    }
}

/*
 * Base for path searches between two nodes of a harness design, with shared helpers that resolve
 * segments and neighbour nodes by id through the design's topology collection.
 */
using System.Collections.Generic;
using WiringSystem.Model;
using WiringSystem.Model.Topology;

namespace WiringSystem.Presentor.Bom
{
	public abstract class SubPathAlgorithm
	{
		public abstract List<Node> FindMonoPath(IHarnessDesign design, Node fn, Node tn);
		public abstract List<List<Node>> FindPolyPath(IHarnessDesign design, Node fn, Node tn);

		#region Not Dependent on a concrete algorithm

		/// <summary>
		/// Lazily yields one neighbour per connected segment that resolves, skipping segments that
		/// aren't found.
		/// </summary>
		protected IEnumerable<Node> GetNeighborNodes(IHarnessDesign design, Node currNode)
		{
			foreach (var connSeg in currNode.ConnectedSegments)
			{
				var s = GetEdge(design, connSeg.SegmentId);
				if (s == null) continue; // segment not found - skip and continue
				var n = GetNeighborNode(design, currNode, s);
				yield return n;
			}
		}

		protected Node GetNode(IHarnessDesign design, string id)
		{
			var node = design.Document.Topologies.FindItem<Node>(id);
			return node;
		}

		protected Segment GetEdge(IHarnessDesign design, string id)
		{
			var edge = design.Document.Topologies.FindItem<Segment>(id);
			return edge;
		}

		protected Node GetNeighborNode(IHarnessDesign design, Node currNode, Segment s)
		{
			var nnid = GetNeighborNodeId(currNode, s);
			return GetNode(design, nnid);
		}

		/// <summary>
		/// Returns the segment's other endpoint; if currNode is neither endpoint, StartNodeId is
		/// returned.
		/// </summary>
		protected string GetNeighborNodeId(Node currNode, Segment s)
		{
			var nnid = s.StartNodeId;
			if (nnid.Equals(currNode.Id)) nnid = s.EndNodeId;
			return nnid;
		}

		#endregion
	}
}

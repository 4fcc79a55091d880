/*
 * Searches a harness topology for routes between two nodes. FindMonoPath runs an iterative
 * depth-first search and returns the first route it finds, while FindPolyPath recursively collects
 * every route that repeats no node. The mono search keeps its state in instance fields and clears
 * them on each call. Both searches compare against the target held in _tn.
 */
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using WiringSystem.Model;
using WiringSystem.Model.Topology;

namespace WiringSystem.Presentor.Bom
{
	public class SubDFS : SubPathAlgorithm
	{
		/// <summary>
		/// Current route, with the start node at the bottom and the node being expanded on top;
		/// when it empties, the mono search ends.
		/// </summary>
		private Stack<Node> _resultStack;
		/// <summary>
		/// Nodes with spare segments that the search can return to after a dead end; the most
		/// recently pushed one is tried first.
		/// </summary>
		private Stack<Node> _branchStack;
		/// <summary>
		/// Used as a set, with values always 0; entries survive backtracking, so each node is
		/// entered at most once per mono search.
		/// </summary>
		private Dictionary<string, int> _visitedNodes;
		private Dictionary<string, int> _addedBranchNodes;
		private Node _fn, _tn;

		public SubDFS()
		{
			_resultStack = new Stack<Node>();
			_branchStack = new Stack<Node>();
			_visitedNodes = new Dictionary<string, int>();
			_addedBranchNodes = new Dictionary<string, int>();
		}

		#region SubPathAlgorithm Overrides

		/// <summary>
		/// Each pass peeks the top node and steps to its first unvisited neighbour. Reaching tn
		/// returns the route; a dead end calls BackTrack. Returns an empty list when no branch is
		/// left to retry.
		/// </summary>
		public override List<Node> FindMonoPath(IHarnessDesign design, Node fn, Node tn)
		{
			InitForMonoPath(fn, tn);
			while (_resultStack.Count > 0)
			{
				var node = _resultStack.Peek();
				AddBranchNode(node);

				var researchable = true; //현재 노드에서 재검토 가능하다
				foreach (var conn in node.ConnectedSegments)
				{
					var s = GetEdge(design, conn.SegmentId);
					if (s == null) continue; // segment not found - skip and continue

					var neighborNode = GetNeighborNode(design, node, s); // neighbors of current node

					if (Visited(neighborNode))
						continue;

					if (ReachToDestination(neighborNode))
					{
						AddNode(neighborNode);
						return GetPath();
					}

					AddNode(neighborNode);
					// A terminal that isn't the target ends this route, so the search rewinds
					// before the terminal is ever expanded.
					if (neighborNode.IsTerminal) BackTrack(design); //도착지가 아닌 터미널이라면 백트랙킹한다.
					researchable = false; //현재 노드에서 재검색이 필요하지 않다
					break;
				}

				if (researchable) // 현재 노드에서 재검토 필요
					BackTrack(design);
			}

			return new List<Node>();
		}

		/// <summary>
		/// _tn must be set by InitForPolyPath before the recursion compares against it.
		/// </summary>
		public override List<List<Node>> FindPolyPath(IHarnessDesign design, Node fn, Node tn)
		{
			var paths = new List<List<Node>>();
			var visitedNodes = new Dictionary<string, int>();
			var result = new Stack<Node>();

			visitedNodes.Add(fn.Id, 0);
			result.Push(fn);
			InitForPolyPath(fn, tn);
			FindPolyPathRecursive(design, visitedNodes, result, paths, fn);

			return paths;
		}

		#endregion

		/// <summary>
		/// Each call gets its own copies of the visited set and route, so sibling branches don't
		/// see each other's nodes; each finished route is added in start-to-target order.
		/// </summary>
		private void FindPolyPathRecursive(IHarnessDesign design, Dictionary<string, int> visitedNodes, Stack<Node> result, List<List<Node>> paths, Node currNode)
		{
			if (currNode.Id.Equals(_tn.Id))
			{
				var path = result.ToList();
				path.Reverse();
				paths.Add(path);
				return;
			}

			var neighbors = GetNeighborNodes(design, currNode);
			foreach (var n in neighbors)
			{
				if (visitedNodes.ContainsKey(n.Id)) continue;

				var copyVisitedNodes = new Dictionary<string, int>();
				DictionaryUtil.Copy(visitedNodes, copyVisitedNodes);
				copyVisitedNodes.Add(n.Id, 0);
				// Keeps the order: stack A,B with B on top gives [B,A], reversed to [A,B], and the
				// new Stack pushes A then B, so B is on top again.
				var copyResult = result.ToList();
				copyResult.Reverse();
				var stackResult = new Stack<Node>(copyResult);
				stackResult.Push(n);

				FindPolyPathRecursive(design, copyVisitedNodes, stackResult, paths, n);
			}
		}

		#region Privates

		#region InitFinder

		private void InitForMonoPath(Node fromNode, Node toNode)
		{
			_fn = fromNode;
			_tn = toNode;
			ClearAll();
			AddNode(fromNode);
			AddBranchNodeInit(fromNode);
		}

		private void InitForPolyPath(Node fromNode, Node toNode)
		{
			_fn = fromNode;
			_tn = toNode;
		}

		#endregion

		private void ClearAll()
		{
			_resultStack.Clear();
			_branchStack.Clear();
			_visitedNodes.Clear();
			_addedBranchNodes.Clear();
		}

		private void AddNode(Node n)
		{
			_resultStack.Push(n);
			_visitedNodes.Add(n.Id, 0);
		}

		/// <summary>
		/// The start node needs only two segments to count as a branch, while CanAddBranchNode
		/// requires more than two for nodes reached later, because one of their segments was used
		/// to enter them.
		/// </summary>
		private void AddBranchNodeInit(Node n)
		{
			if(n.ConnectedSegments.Count < 2)
				return;

			_addedBranchNodes.Add(n.Id, 0);
			_branchStack.Push(n);
		}

		private void AddBranchNode(Node n)
		{
			if (CanAddBranchNode(n))
			{
				_addedBranchNodes.Add(n.Id, 0);
				_branchStack.Push(n);
			}
		}

		private bool CanAddBranchNode(Node n)
		{
			if (n.ConnectedSegments.Count > 2 && !_addedBranchNodes.ContainsKey(n.Id))
				return true;

			return false;
		}

		private bool Visited(Node n)
		{
			if (_visitedNodes.ContainsKey(n.Id))
				return true;

			return false;
		}

		private bool ReachToDestination(Node n)
		{
			if (n.Id.Equals(_tn.Id))
				return true;

			return false;
		}

		private List<Node> GetPath()
		{
			var result = _resultStack.ToList();
			result.Reverse();
			return result;
		}

		/// <summary>
		/// Rewinds the route to the nearest branch node that still has an unvisited endpoint and
		/// keeps that node on the branch stack. With none left, it clears the route, which stops
		/// FindMonoPath.
		/// </summary>
		private void BackTrack(IHarnessDesign design)
		{
			var branchNode = FindResearchableBranchNode(design);
			if (branchNode != null)
			{
				_branchStack.Push(branchNode);
				BackPathResult(branchNode);
			}

			else
			{
				_resultStack.Clear();
			}
		}

		private Node FindResearchableBranchNode(IHarnessDesign design)
		{
			if (_branchStack.Count == 0) return null;

			var branchNode = _branchStack.Pop();

			while (branchNode != null)
			{
				var isResearchable = !VisitedAll(design, branchNode);
				if (isResearchable)
				{
					break;
				}

				if (_branchStack.Count > 0)
					branchNode = _branchStack.Pop();
				else
					branchNode = null;
			}

			return branchNode;
		}

		/// <summary>
		/// True when every segment that resolves has both endpoints visited; segments that don't
		/// resolve are ignored.
		/// </summary>
		private bool VisitedAll(IHarnessDesign design, Node n)
		{
			foreach (var conn in n.ConnectedSegments)
			{
				var s = GetEdge(design, conn.SegmentId);
				if (s == null) continue;
				if (!_visitedNodes.ContainsKey(s.StartNodeId)) return false;
				if (!_visitedNodes.ContainsKey(s.EndNodeId)) return false;
			}

			return true;
		}

		/// <summary>
		/// Pops entries until branchNode is on top again; for example, route S,B,X,Y with branch B
		/// becomes S,B.
		/// </summary>
		private void BackPathResult(Node branchNode)
		{
			if (_resultStack.Count > 0 && branchNode != null)
			{
				while (true)
				{
					var res = _resultStack.Pop();
					if (res.Id.Equals(branchNode.Id))
					{
						_resultStack.Push(res);
						break;
					}
				}
			}
		}

		#endregion
	}
}

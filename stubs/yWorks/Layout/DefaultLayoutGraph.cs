// Stand-in for yFiles for .NET (not the real library): the layout graph (node boxes, edge end points and bends, data providers), written from the calls LayoutAlgorithm makes.
using System;
using System.Collections.Generic;
using yWorks.yFiles.Algorithms;
using yWorks.yFiles.Algorithms.Geometry;

namespace yWorks.yFiles.Layout
{
    /// <summary>
    /// A graph whose nodes are boxes (upper-left corner and size) and whose edges are polylines:
    /// an absolute source point, bends, and an absolute target point. Layout algorithms read
    /// extra data (for example port constraints) from the data providers registered by key.
    /// </summary>
    public abstract class LayoutGraph
    {
        private sealed class NodeLayout
        {
            public double X, Y, Width, Height;
        }

        private sealed class EdgeLayout
        {
            public YPoint SourcePoint, TargetPoint;
            public List<YPoint> Bends = new List<YPoint>();
        }

        private readonly List<Node> _nodes = new List<Node>();
        private readonly List<Edge> _edges = new List<Edge>();
        private readonly Dictionary<Node, NodeLayout> _nodeLayouts = new Dictionary<Node, NodeLayout>();
        private readonly Dictionary<Edge, EdgeLayout> _edgeLayouts = new Dictionary<Edge, EdgeLayout>();
        private readonly Dictionary<object, IDataProvider> _dataProviders = new Dictionary<object, IDataProvider>();

        public IList<Node> Nodes { get { return _nodes.AsReadOnly(); } }

        public IList<Edge> Edges { get { return _edges.AsReadOnly(); } }

        /// <summary>Removes every node, edge and data provider.</summary>
        public void Clear()
        {
            _nodes.Clear();
            _edges.Clear();
            _nodeLayouts.Clear();
            _edgeLayouts.Clear();
            _dataProviders.Clear();
        }

        /// <summary>A new node of size 30 x 30 at (0, 0).</summary>
        public Node CreateNode()
        {
            var n = new Node(this, _nodes.Count);
            _nodes.Add(n);
            _nodeLayouts.Add(n, new NodeLayout { Width = 30, Height = 30 });
            return n;
        }

        /// <summary>A new edge whose ends start at the centers of its nodes.</summary>
        public Edge CreateEdge(Node source, Node target)
        {
            CheckNode(source);
            CheckNode(target);
            var e = new Edge(this, _edges.Count, source, target);
            _edges.Add(e);
            _edgeLayouts.Add(e, new EdgeLayout { SourcePoint = GetCenter(source), TargetPoint = GetCenter(target) });
            return e;
        }

        public IEdgeMap CreateEdgeMap()
        {
            return new DictionaryEdgeMap();
        }

        public void AddDataProvider(object providerKey, IDataProvider data)
        {
            if (providerKey == null) throw new ArgumentNullException(nameof(providerKey));
            _dataProviders[providerKey] = data;
        }

        public IDataProvider GetDataProvider(object providerKey)
        {
            IDataProvider dp;
            return providerKey != null && _dataProviders.TryGetValue(providerKey, out dp) ? dp : null;
        }

        public void SetSize(Node node, double width, double height)
        {
            var l = NodeLayoutOf(node);
            l.Width = width;
            l.Height = height;
        }

        /// <summary>Places the upper-left corner of the node.</summary>
        public void SetLocation(Node node, double x, double y)
        {
            var l = NodeLayoutOf(node);
            l.X = x;
            l.Y = y;
        }

        /// <summary>Upper-left corner of the node.</summary>
        public YPoint GetLocation(Node node)
        {
            var l = NodeLayoutOf(node);
            return new YPoint(l.X, l.Y);
        }

        public double GetWidth(Node node) { return NodeLayoutOf(node).Width; }

        public double GetHeight(Node node) { return NodeLayoutOf(node).Height; }

        public YPoint GetCenter(Node node)
        {
            var l = NodeLayoutOf(node);
            return new YPoint(l.X + l.Width / 2, l.Y + l.Height / 2);
        }

        /// <summary>Sets both end points of the edge in absolute coordinates; its bends stay.</summary>
        public void SetEndPointsAbs(Edge edge, YPoint source, YPoint target)
        {
            var l = EdgeLayoutOf(edge);
            l.SourcePoint = source;
            l.TargetPoint = target;
        }

        public YPoint GetSourcePointAbs(Edge edge) { return EdgeLayoutOf(edge).SourcePoint; }

        public YPoint GetTargetPointAbs(Edge edge) { return EdgeLayoutOf(edge).TargetPoint; }

        public IList<YPoint> GetBends(Edge edge) { return EdgeLayoutOf(edge).Bends.AsReadOnly(); }

        public void SetBends(Edge edge, IEnumerable<YPoint> bends)
        {
            var l = EdgeLayoutOf(edge);
            l.Bends = new List<YPoint>(bends);
        }

        /// <summary>Source point, bends, target point.</summary>
        public YPointPath GetPath(Edge edge)
        {
            var l = EdgeLayoutOf(edge);
            var points = new List<YPoint>(l.Bends.Count + 2) { l.SourcePoint };
            points.AddRange(l.Bends);
            points.Add(l.TargetPoint);
            return new YPointPath(points);
        }

        private void CheckNode(Node node)
        {
            if (node == null || !_nodeLayouts.ContainsKey(node))
                throw new ArgumentException("The node does not belong to this graph.");
        }

        private NodeLayout NodeLayoutOf(Node node)
        {
            NodeLayout l;
            if (node == null || !_nodeLayouts.TryGetValue(node, out l))
                throw new ArgumentException("The node does not belong to this graph.");
            return l;
        }

        private EdgeLayout EdgeLayoutOf(Edge edge)
        {
            EdgeLayout l;
            if (edge == null || !_edgeLayouts.TryGetValue(edge, out l))
                throw new ArgumentException("The edge does not belong to this graph.");
            return l;
        }
    }

    /// <summary>The layout graph callers create.</summary>
    public class DefaultLayoutGraph : LayoutGraph
    {
    }
}

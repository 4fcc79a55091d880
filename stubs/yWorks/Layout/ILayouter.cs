// Stand-in for yFiles for .NET (not the real library): the layouter interface and BufferedLayouter, written from the calls LayoutAlgorithm makes.
using System;
using System.Collections.Generic;
using yWorks.yFiles.Algorithms;
using yWorks.yFiles.Algorithms.Geometry;

namespace yWorks.yFiles.Layout
{
    /// <summary>A layout algorithm that works on a layout graph.</summary>
    public interface ILayouter
    {
        bool CanLayout(LayoutGraph graph);

        void DoLayout(LayoutGraph graph);
    }

    /// <summary>
    /// Runs its core layouter so that the graph is changed only when the core finishes: if the
    /// core throws, the node boxes and edge paths are put back as they were before.
    /// </summary>
    public class BufferedLayouter : ILayouter
    {
        public BufferedLayouter(ILayouter coreLayouter)
        {
            CoreLayouter = coreLayouter;
        }

        public ILayouter CoreLayouter { get; set; }

        public bool CanLayout(LayoutGraph graph)
        {
            return CoreLayouter == null || CoreLayouter.CanLayout(graph);
        }

        public void DoLayout(LayoutGraph graph)
        {
            if (CoreLayouter == null) return;

            var locations = new Dictionary<Node, YPoint>();
            foreach (var n in graph.Nodes) locations[n] = graph.GetLocation(n);
            var paths = new Dictionary<Edge, YPoint[]>();
            foreach (var e in graph.Edges) paths[e] = graph.GetPath(e).ToArray();

            try
            {
                CoreLayouter.DoLayout(graph);
            }
            catch
            {
                foreach (var kv in locations) graph.SetLocation(kv.Key, kv.Value.X, kv.Value.Y);
                foreach (var kv in paths)
                {
                    var pts = kv.Value;
                    graph.SetEndPointsAbs(kv.Key, pts[0], pts[pts.Length - 1]);
                    var bends = new List<YPoint>();
                    for (int i = 1; i < pts.Length - 1; i++) bends.Add(pts[i]);
                    graph.SetBends(kv.Key, bends);
                }
                throw;
            }
        }
    }
}

// Stand-in for yFiles for .NET (not the real library): the router stages LayoutAlgorithm wraps around its edge router, written from the calls it makes.
using yWorks.yFiles.Layout;

namespace yWorks.yFiles.Layout.Router
{
    /// <summary>A layouter that prepares the graph for a core layouter and then runs it.</summary>
    public abstract class AbstractLayoutStage : ILayouter
    {
        protected AbstractLayoutStage(ILayouter coreLayouter)
        {
            CoreLayouter = coreLayouter;
        }

        public ILayouter CoreLayouter { get; set; }

        public virtual bool CanLayout(LayoutGraph graph)
        {
            return CoreLayouter == null || CoreLayouter.CanLayout(graph);
        }

        public abstract void DoLayout(LayoutGraph graph);

        protected void DoLayoutCore(LayoutGraph graph)
        {
            if (CoreLayouter != null) CoreLayouter.DoLayout(graph);
        }
    }

    /// <summary>
    /// Lets the core router treat group nodes as obstacles for edges that do not start or end
    /// inside them. The layout graph of this stand-in has no node hierarchy (every node is a
    /// plain node, already an obstacle to the router), so the core runs on the graph as it is.
    /// </summary>
    public class GroupNodeRouterStage : AbstractLayoutStage
    {
        public GroupNodeRouterStage(ILayouter coreLayouter) : base(coreLayouter)
        {
        }

        public override void DoLayout(LayoutGraph graph)
        {
            DoLayoutCore(graph);
        }
    }

    /// <summary>
    /// Keeps routes inside the cells of a partition grid. The layout graph of this stand-in
    /// carries no partition grid (the whole drawing is one cell), so the core runs unrestricted.
    /// </summary>
    public class PartitionGridRouterStage : AbstractLayoutStage
    {
        public PartitionGridRouterStage(ILayouter coreLayouter) : base(coreLayouter)
        {
        }

        public override void DoLayout(LayoutGraph graph)
        {
            DoLayoutCore(graph);
        }
    }

    /// <summary>In which directions an edge path should not turn back.</summary>
    public enum MonotonicPathRestriction
    {
        None,
        Horizontal,
        Vertical,
        Both
    }
}

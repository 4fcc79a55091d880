// Stand-in for yFiles for .NET (not the real library): port sides, port constraints and their data provider keys, written from the calls LayoutAlgorithm makes.
namespace yWorks.yFiles.Layout
{
    /// <summary>Side of a node box where an edge end lies (North is up, toward smaller y).</summary>
    public enum PortSide
    {
        Any,
        North,
        South,
        East,
        West
    }

    /// <summary>Asks a layout algorithm to let an edge end on a given side of its node.</summary>
    public sealed class PortConstraint
    {
        private PortConstraint(PortSide side, bool strong)
        {
            Side = side;
            Strong = strong;
        }

        public PortSide Side { get; }

        /// <summary>A strong constraint also keeps the end point where it is.</summary>
        public bool Strong { get; }

        public static PortConstraint Create(PortSide side)
        {
            return new PortConstraint(side, false);
        }

        public static PortConstraint Create(PortSide side, bool strong)
        {
            return new PortConstraint(side, strong);
        }

        public override string ToString()
        {
            return "PortConstraint(" + Side + (Strong ? ", strong" : "") + ")";
        }
    }

    /// <summary>Keys under which the port constraints of edge ends are registered on the graph.</summary>
    public static class PortConstraintKeys
    {
        public static readonly object SourcePortConstraintDpKey = "yWorks.yFiles.Layout.PortConstraintKeys.SourcePortConstraintDpKey";

        public static readonly object TargetPortConstraintDpKey = "yWorks.yFiles.Layout.PortConstraintKeys.TargetPortConstraintDpKey";
    }
}

// Stand-in for yFiles for .NET (not the real library): Node and Edge of a graph, written from the calls LayoutAlgorithm makes.
namespace yWorks.yFiles.Algorithms
{
    /// <summary>A node of a graph; its box lives in the layout graph that created it.</summary>
    public class Node
    {
        internal Node(object graph, int index)
        {
            Graph = graph;
            Index = index;
        }

        internal object Graph { get; }

        /// <summary>Position of the node in the order of creation.</summary>
        public int Index { get; internal set; }

        public override string ToString()
        {
            return "n" + Index;
        }
    }

    /// <summary>A directed edge between two nodes of a graph.</summary>
    public class Edge
    {
        internal Edge(object graph, int index, Node source, Node target)
        {
            Graph = graph;
            Index = index;
            Source = source;
            Target = target;
        }

        internal object Graph { get; }

        public int Index { get; internal set; }

        public Node Source { get; }

        public Node Target { get; }

        public override string ToString()
        {
            return "e" + Index + "(" + Source + "->" + Target + ")";
        }
    }
}

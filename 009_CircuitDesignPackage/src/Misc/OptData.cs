using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPackage.Misc 
{
    public class OptData
    {
        public string Option;
        public string Id;
        public string ParentId;
        public bool Or;
        public int Level;

        public OptData()
        {
            this.Id = System.Guid.NewGuid().ToString();
            this.ParentId = "";
            this.Option = "";
            this.Or = true;
        }
    }


    /// <summary>
    /// http://stackoverflow.com/questions/5079683/can-someone-explain-about-generating-combinations-with-repetition-in-c
    /// Optional을 위해 재작성
    /// </summary>
#if DUPLICATE_COPY // optNode builds from 052_CircuitDesignPackage/src/Misc/Misc.cs
    public class optNode
    {
        public readonly optNode Parent;
        public readonly int Index; // 0 - next element not included, 1 - next element included

        public optNode(optNode parent, int index)
        {
            Parent = parent;
            Index = index;
        }
    }
#endif

#if DUPLICATE_COPY // Combination builds from 052_CircuitDesignPackage/src/Misc/Misc.cs
    public class Combination 
    {
        private readonly int _depth;
        private readonly string[] _sourceList;
        private List<optNode> _leafNodes = new List<optNode>();

        public Combination(string[] elems)
        {
            // An empty array leaves no leaves, so Combinations yields nothing, not even an empty
            // subset.
            if (elems.Count() == 0) return;

            _sourceList = elems.ToArray();
            _depth = _sourceList.Length;
            Prepare();
        }

        private void Prepare()
        {
            VisitElement(1, new optNode(null, 1));
            VisitElement(1, new optNode(null, 0));
        }

        /// <summary>
        /// Builds a full binary tree with one include/skip choice per element, so there are 2^n
        /// leaves. For example, 3 names give 8 leaves.
        /// </summary>
        private void VisitElement(int depth, optNode node)
        {
            // Depth counts from 1 at the roots, so leaves sit at depth n and each path has exactly
            // n nodes.
            if (depth == _depth)
            {
                _leafNodes.Add(node);
                return;
            }
            VisitElement(depth + 1, new optNode(node, 1));
            VisitElement(depth + 1, new optNode(node, 0));
        }

        public IEnumerable<string[]> Combinations()
        {
            foreach (var leaf in _leafNodes)
            {
                var current = leaf;
                var list = new List<string>();
                int k = 0;
                // Walking upward from the leaf, the leaf's choice applies to element 0. Every
                // subset still appears once, including the empty one. Names within each subset
                // keep their source order.
                while (current != null)
                {
                    if (current.Index == 1)
                    {
                        list.Add(_sourceList[k]);
                    }
                    k++;
                    current = current.Parent;
                }
                yield return list.ToArray(); 
            }
        }

    }
#endif
}

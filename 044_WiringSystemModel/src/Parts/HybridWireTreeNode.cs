/*
 * A tree node that refers to its children only by id string; ChildNodeIds starts empty, so a new
 * node has no children.
 */
using System.Collections.Generic;

namespace WiringSystem.Model.Parts
{
    public class HybridWireTreeNode
    {
        public HybridWireTreeNode()
        {
            ChildNodeIds = new List<string>();
        }

        public List<string> ChildNodeIds;
    }
}

using System.Collections.Generic;
using MongoRepository;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Misc
{
    /// <summary>
    /// CVTreeStructure 의 Root 를 제외한 각각의 노드 정의
    /// </summary>
    public class CVTreeStructure: IEntity
    {
        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public Dictionary<string, CVTreeNode> Nodes { get; set; }

        /// <summary>
        /// Unlike Id and Nodes, this flag has no MessagePackMember attribute.
        /// </summary>
        public bool FirstCreate { get; set; }

        public CVTreeStructure()
        {
            // Id starts empty, not generated; nothing here assigns one.
            Id = string.Empty;
            Nodes = new Dictionary<string, CVTreeNode>();
            FirstCreate = false;
        }

        /// <summary>
        /// CVTreeNode 집합 제거
        /// </summary>
        /// <param name="nodes"> CVTreeNode 집합</param>
        public void RemoveNodes(IEnumerable<CVTreeNode> nodes)
        {
            foreach (CVTreeNode x in nodes)
            {
                // Goes through RemoveNode, so nodes with a null or empty Id are skipped; a null
                // element throws.
                RemoveNode(x.Id);
            }
        }

        /// <summary>
        /// CVTreeNode Id 집합 제거
        /// </summary>
        /// <param name="nodeIds"> CVTreeNode Id 집합 </param>
        public void RemoveNodes(List<string> nodeIds)
        {
            if (nodeIds == null) return;

            foreach (var id in nodeIds)
            {
                // Dictionary.Remove ignores unknown ids instead of throwing; a null id in the list
                // throws.
                Nodes.Remove(id);
            }
        }

        /// <summary>
        /// CVTreeNode NodeId 제거
        /// </summary>
        /// <param name="nodeId"> CVTreeNode Id </param>
        public void RemoveNode(string nodeId)
        {
            if (string.IsNullOrEmpty(nodeId)) return;

            RemoveNodes(new List<string>{nodeId});
        }

        /// <summary>
        /// CVTreeNode 집합 추가
        /// </summary>
        /// <param name="nodes"> CVTreeNode 집합</param>
        public void AddNodes(List<CVTreeNode> nodes)
        {
            if (nodes == null) return;

            foreach (var node in nodes)
            {
                if (node == null)
                {
                    continue;
                }

                // A node with an Id already present replaces the stored one, so the last in the
                // list wins; a null Id throws.
                if (Nodes.ContainsKey(node.Id))
                {
                    //부모가 이미 있어도 Parent정보는 갱신해줘야한다.
                    Nodes[node.Id] = node;
                }
                else
                {
                    Nodes.Add(node.Id, node);
                }
            }
        }

        /// <summary>
        /// CVTreeNode 추가
        /// </summary>
        /// <param name="node"> CVTreeNode </param>
        public void AddNode(CVTreeNode node)
        {
            if (node == null) return;

            AddNodes(new List<CVTreeNode>{node});
        }

        /// <summary>
        /// Id 를 사용하여 해당 CVTreeNode 검색
        /// </summary>
        /// <param name="Id"> CVTreeNode Id</param>
        /// <returns> null: 해당 Id를 가진 CVTreeNode Not Found, CVTreeNode: 해당 Id를 가진 CVTreeNode  </returns>
        public CVTreeNode FindNode(string Id)
        {
            // A missing Id gives null; a null Id throws from ContainsKey.
            if (!Nodes.ContainsKey(Id)) return null;
            return Nodes[Id];
        }
    }
}

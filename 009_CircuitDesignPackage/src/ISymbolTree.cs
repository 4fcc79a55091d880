/*
 * Contract for a symbol tree over DevExpress TreeList nodes. It mirrors the project tree, except
 * that append, remove and rename return bool flags and an extra GetCategory getter reads a node's
 * category. Nodes are identified by string ids, and column values are set by integer index.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using DevExpress.XtraTreeList.Nodes;

namespace CircuitDesignPackage
{
    public interface ISymbolTree
    {
        bool AppendNode(CVTreeNode cvtNode, int imageId);
        bool RemoveNode(string id);
        bool EditNodeName(string id, string name);
        string RootNodeId(string id);

        string SelectedProjectId { get; }
        string SelectedId { get; }
        int SelectedLevel { get; }

        void SetColumnValues(string id, IEnumerable<KeyValuePair<int, object>> colIdxAndValues);
        void SetColumnValue(string id, int columnIdx, object val);
        void SetName(string id, string name);

        TreeListNode GetRootNode(TreeListNode tln);
        TreeListNode GetNodeById(string id);
        string GetId(TreeListNode n);
        string GetName(TreeListNode n);
        int GetLevel(TreeListNode n);
        int GetCategory(TreeListNode n);
        TreeListNode HitNode { get; }

        IApp App { get; set; }
    }
}

/*
 * Declares the symbol tree, shaped like IProjectTree: it appends and removes nodes, reports
 * selection and roots, sets columns and names by id, and reads values from a TreeListNode. Unlike
 * the project tree, its AppendNode returns a bool, and it adds EditNodeName, SetViewType and
 * GetCategory.
 */
using CircuitDesignPackage.Misc;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CircuitDesignPackage.Document {
    public interface ISymbolTree {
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
        void SetViewType(string id, string viewType);

        TreeListNode GetRootNode(TreeListNode tln);
        TreeListNode GetNodeById(string id);
        string GetId(TreeListNode n);
        string GetName(TreeListNode n);
        int GetLevel(TreeListNode n);
        /// <summary>
        /// GetCategory returns an int, the same type ExportSymbolDiagram on IApp takes as its
        /// category.
        /// </summary>
        int GetCategory(TreeListNode n);
        TreeListNode HitNode { get; }

        IApp App { get; set; }
    }
}

/*
 * Contract for a project tree built on DevExpress TreeList nodes. It appends project,
 * design-folder, design and generic nodes, removes and renames them, and reports the current
 * selection. Nodes are addressed by string ids. Getters turn a TreeListNode back into its id,
 * name, revision or level, and ParentNodeId and RootNodeId walk upward from an id. Column values
 * are set by integer column index, either singly or as index-value pairs.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Misc;
using DevExpress.XtraTreeList.Nodes;

namespace CircuitDesignPackage
{
    public interface IProjectTree
    {
        void AppendNode(ProjectDB project);
        void AppendNode(ProjectDB copyProject, IEnumerable<DesignDB> designs);
        void AppendNode(DesignFolderNode fn);
        void AppendNode(CVTreeNode cvtNode, int imageIdx);
        void AppendDesignNode(string parentId, DesignDB design);
        void RefreshProject(string projectId);
        bool RemoveNode(string id);
        Dictionary<string, string> OpenProjects();
        IProject FindProject(string projectId);
        string ProjectName(string projectId);
        string ParentNodeId(string id);
        string RootNodeId(string id);

        string SelectedProjectId { get; }
        string SelectedId { get; }
        int SelectedLevel { get; }

        void SetColumnValues(string id, IEnumerable<KeyValuePair<int, object>> colIdxAndValues);
        void SetColumnValue(string id, int columnIdx, object val);
        void SetName(string id, string name);

        TreeListNode GetRootNode(TreeListNode tln);
        TreeListNode GetNodeById(string id);
        string GetId(TreeListNode node);
        string GetName(TreeListNode node);
        string GetRevision(TreeListNode node);
        int GetLevel(TreeListNode node);
        TreeListNode HitNode { get; }

        IApp App { get; set; }
    }
}

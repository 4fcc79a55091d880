/*
 * Declares the project tree. It appends project, folder, design and generic nodes, refreshes or
 * removes them, and lists the open projects. It reports the current selection and root and parent
 * ids, sets column values, names and images by id, and reads id, name, revision and level from a
 * DevExpress TreeListNode.
 */
using CircuitDesignPackage.Entity;
using DevExpress.XtraTreeList.Nodes;
using NLog;
using System.Collections.Generic;
using System.Windows.Forms;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Foundation;
using CommPackage;

namespace CircuitDesignPackage.Document {
    public interface IProjectTree {
        /// <summary>
        /// Overloads append a whole project, a copied project with its designs, a folder node, or a
        /// CVTreeNode with an image index.
        /// </summary>
        void AppendNode(ProjectDB project);
        void AppendNode(ProjectDB copyProject, IEnumerable<DesignDB> designs);
        void AppendNode(DesignFolderNode fn);
        void AppendNode(CVTreeNode cvtNode, int imageIdx);
        void AppendDesignNode(string parentId, DesignDB design);
        void RefreshProject(string projectId);
        bool RemoveNode(string id);
        Dictionary<string, string> OpenProjects();
        Dictionary<string, ProjectDB> OpenProjectMap();
        IProject FindProject(string projectId);
        string ProjectName(string projectId);

        string SelectedProjectId { get; }
        string SelectedId { get; }
        string ParentNodeId(string id);
        int SelectedLevel { get; }
        string RootNodeId(string id);

        void SetColumnValues(string id, IEnumerable<KeyValuePair<int, object>> colIdxAndValues);
        void SetColumnValue(string id, int columnIdx, object val);
        void SetName(string id, string name);
        void SetNodeImage(string id, int imageIdx);

        /// <summary>
        /// These readers take the DevExpress node itself, while the setters above take an id.
        /// </summary>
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

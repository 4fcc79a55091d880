/*
 * Fills a DevExpress tree list with projects and, under each, its folders and diagrams. `Do` uses
 * the projects passed to the constructor or reads them from the module's database, then appends a
 * project node and its folder tree for each sorted project. `AppendDesignNodesByFolder` loads the
 * project's diagrams and folder manager, walks each root folder recursively to place diagrams and
 * subfolders, and then appends any diagram not placed directly under the project. Every node
 * carries six values in the order id, sequence number, code, name, version and image index.
 * Project nodes are tagged with a `Project` object, and diagram and folder nodes with their id
 * string.
 */
using System;
using System.Collections.Generic;
using System.Text;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor.Util;
using CircuitDesignPackage.Misc;
using NetDataPkg;
using CircuitDesignPresentor.Network;
using AccessConfigService;

namespace ProjectSystem
{
    public class ProjectTreeBuilder : IProjectAction
    {
        private readonly TreeList _tree;
        private readonly IApp _app;
        /// <summary>
        /// This stays null unless the three-argument constructor supplied it, in which case `Do`
        /// skips the database read.
        /// </summary>
        private Dictionary<string, ProjectDB> _projects;

        public ProjectTreeBuilder(IApp app, TreeList tree)
        {
            _app = app;
            _tree = tree;
        }

        public ProjectTreeBuilder(IApp app, TreeList tree, Dictionary<string, ProjectDB> projects)
            : this(app, tree)
        {
            _projects = projects;
        }

        public bool Do()
        {
            // All appends happen between `BeginUpdate` and `EndUpdate`, so the tree redraws once
            // after the full build.
            _tree.BeginUpdate();

            //DB
            var appId = AccessConfiguration.ActiveModule;
            var projs = _projects;
            if (projs == null)
            {
                var prjDBName = DatabaseNames.GetName(AccessConfiguration.Domain, appId);
                projs = NetObjGetter.FindDocuments<ProjectDB>(prjDBName, CollectionNames.core_Diagram, string.Empty, "ProjectDB");
            }

            AppendProjectNodes(projs.Values);

            // Column widths are fitted only after every node exists, so they match the final
            // contents.
            _tree.ForceInitialize();
            _tree.BestFitColumns();
            _tree.EndUpdate();

            return true;
        }

        /// <summary>
        /// 図面ツリーにプロジェクトを渡して追加する
        /// </summary>
        /// <param name="prjs"></param>
        private void AppendProjectNodes(IEnumerable<ProjectDB> prjs)
        {
            var prjsSorted = ProjectManagerUtil.ProjectSort(prjs);

            //図面ノードが積み重なるのを防ぐために登録済み図面を記憶する
            Dictionary<string, int> designMap = new Dictionary<string, int>();     //key=designId

            //Node登録
            foreach (ProjectDB pdb in prjsSorted)
            {
                var prjNode = AppendProjectNode(pdb);
                AppendDesignNodesByFolder(pdb, prjNode, designMap);
            }
        }

        /// <summary>
        /// 図面ツリーにプロジェクトを追加する
        /// </summary>
        /// <param name="prj"></param>
        /// <returns></returns>
        public TreeListNode AppendProjectNode(ProjectDB prj)
        {
            object[] orgNodeVals = CreateProjectNode(prj);
            // A null parent makes the project a top-level node.
            TreeListNode project = _tree.AppendNode(orgNodeVals, null);
            project.StateImageIndex = (int)DesignTreeViewImageIndex.Project;
            project.Tag = new Project(_app, prj);
            return project;
        }

        /// <summary>
        /// Builds a flat diagram list with no folders, and a read error adds nothing.
        /// </summary>
        public void AppendDesignNodes(string projectId, TreeListNode parentProjectNode, Dictionary<string, int> skipDiagramIds)
        {
            var hasError = false;
            var appId = AccessConfiguration.ActiveModule;
            var domDBName = DatabaseNames.GetName(AccessConfiguration.Domain, appId);
            Dictionary<string, DesignDB> designs
                = NetObjGetter.FindDocuments<DesignDB>(domDBName, CollectionNames.Project, projectId, "DesignDB", out hasError);
            if (hasError) return;

            //Node登録
            AppendDesignNodes(designs.Values, parentProjectNode, skipDiagramIds);
        }

        public void AppendDesignNodes(ProjectDB project, TreeListNode parentProjectNode, Dictionary<string, int> skipDiagramIds)
        {
            AppendDesignNodes(project.Id, parentProjectNode, skipDiagramIds);
        }

        /// <summary>
        /// Every node here gets the plain diagram image, unlike `AppendDesignNode`, which switches
        /// to the check image when an item code is set.
        /// </summary>
        public void AppendDesignNodes(IEnumerable<DesignDB> designs, TreeListNode parentProjectNode, Dictionary<string, int> skipDiagramIds)
        {
            var designsSorted = ProjectManagerUtil.SortDiagram(designs);

            foreach (DesignDB design in designsSorted)
            {
                object[] diagramNodeval = CreateDesignNode(design);
                TreeListNode diagramNode = _tree.AppendNode(diagramNodeval, parentProjectNode);
                diagramNode.StateImageIndex = (int)DesignTreeViewImageIndex.Diagram;
                diagramNode.Tag = design.Id;
            }
        }

        /// <summary>
        /// フォルダ管理情報に番号順にフォルダを達を設定
        /// 何もないところには図面を設定
        /// </summary>
        /// <param name="dfn"></param>
        /// <param name="parentNode"></param>
        /// <param name="designMap"></param>
        private void AppendDesignNodes(DesignFolderNode dfn, TreeListNode parentNode, EntityManager folderMgr,
            Dictionary<string, DesignDB> designMap, Dictionary<string, int> addedDesignMap)
        {
            // Walks the child ids in stored order, depth first. An id found in the diagram map
            // becomes a diagram node, and otherwise it is looked up as a folder and recursed into.
            // Ids that are neither are skipped. A diagram listed in two folders appears only under
            // the first one visited.
            foreach (string nodeid in dfn.ChildNodeIds)
            {
                //図面を含まなければフォルダがある
                if (designMap.ContainsKey(nodeid))
                {
                    DesignDB design = designMap[nodeid];

                    //管理からすでに設定済みの図面はスルーする。
                    if (addedDesignMap.ContainsKey(design.Id)) continue;
                    AppendDesignNode(design, parentNode);
                    addedDesignMap.Add(design.Id, 0);
                }
                else
                {
                    DesignFolderNode foldernode = folderMgr.Find<DesignFolderNode>(nodeid);
                    if (foldernode == null)
                    {
                        //あり得ない
                        continue;
                    }

                    TreeListNode newnode = AppendFolderNode(foldernode, parentNode);
                    // Subfolders are never checked against the expanded keys, so only root folders
                    // can start expanded.
                    AppendDesignNodes(foldernode, newnode, folderMgr, designMap, addedDesignMap);
                }
            }
        }
        
        /// <summary>
        /// 図面ツリーにフォルダに格納された図面を渡して追加する
        /// </summary>
        /// <param name="prj"></param>
        /// <param name="parentProjectNode"></param>
        /// <param name="expandedNodeKeys"></param>
        public void AppendDesignNodesByFolder(ProjectDB prj, TreeListNode parentProjectNode, Dictionary<string, int> expandedNodeKeys, IList<DesignDB> designs=null)
        {
            //DB
            var appId = AccessConfiguration.ActiveModule;
            var domDBName = DatabaseNames.GetName(AccessConfiguration.Domain, appId);

            //designs = null(default)の場合はprjに紐付く全ての図面を対象とする。そのほかの場合は大元の処理から渡されたdesigns（Top〜Signedの範囲）を対象にする。
            if (designs == null)
            {
                var designMap
                    = NetObjGetter.FindDocuments<DesignDB>(domDBName, CollectionNames.Project, prj.Id, "DesignDB");
                designs = new List<DesignDB>(designMap.Values);
            }
            if (designs.Count == 0) return;

            //dbから作るとここでしか図面にprojectidを設定しないので必要
            foreach (DesignDB design in designs)
            {
                // When the caller passes `designs`, the caller's own objects get their `ProjectId`
                // overwritten here.
                design.ProjectId = prj.Id;
            }

            //図面n番で並び替えを行う
            var designsSorted = ProjectManagerUtil.SortDiagram(designs);

            // The id map decides, during the folder walk, whether a child id is a diagram or a
            // folder.
            Dictionary<string, DesignDB> designMap2 = ToRefinementDesigns(designsSorted);

            //全てのFolder格納場所情報を開く
            //全フォルダーを取得して、目的のフォルダのみに絞り込ませている(わかりにくい)
            EntityManager folderMgr
                = NetObjGetter.FindDocument<EntityManager>(domDBName, CollectionNames.EntityManager, prj.FolderMgrId);
            // Root folders are those whose parent id equals the project id, and a missing folder
            // manager yields none.
            List<DesignFolderNode> rootFolderNodes = FindRootFolderNodes(folderMgr, prj.Id);

            //Node登録
            Dictionary<string, int> addedDesignMap = new Dictionary<string, int>();   //重複を防止するため管理

            foreach (DesignFolderNode rootnode in rootFolderNodes)
            {
                //ツリーにフォルダを追加して、all.において、残った図面を追加することにより、ツリー構造を作成する
                TreeListNode treenode = AppendFolderNode(rootnode, parentProjectNode);
                // Only root folders whose id is in `expandedNodeKeys` are expanded.
                if (expandedNodeKeys.ContainsKey(rootnode.Id)) treenode.Expanded = true;
                //設定した図面の除く。
                AppendDesignNodes(rootnode, treenode, folderMgr, designMap2, addedDesignMap);
            }

            //不整合に備えて残りの図面すべてを追加する
            foreach (DesignDB design in designsSorted)
            {
                // Example: for diagrams A, B and C where a folder holds only B, B goes under the
                // folder and A and C go directly under the project after the folders, in sorted
                // order.
                if (addedDesignMap.ContainsKey(design.Id)) continue;
                AppendDesignNode(design, parentProjectNode);
            }
        }
        private TreeListNode AppendDesignNode(DesignDB dgn, TreeListNode parentNode)
        {
            //Node
            object[] diagramNodeVals = CreateDesignNode(dgn);
            TreeListNode diagramNode = _tree.AppendNode(diagramNodeVals, parentNode);
            diagramNode.Tag = dgn.Id;
            diagramNode.StateImageIndex = (int)DesignTreeViewImageIndex.Diagram;
            // A diagram with an item code shows the check image instead of the plain diagram
            // image.
            if (!string.IsNullOrEmpty(dgn.ItemCode)) diagramNode.StateImageIndex = (int)DesignTreeViewImageIndex.Check;
            return diagramNode;
        }

        private TreeListNode AppendFolderNode(DesignFolderNode dfn, TreeListNode parentNode)
        {
            object[] folderNodeVals = CreateFolderNode(dfn);
            TreeListNode folderNode = _tree.AppendNode(folderNodeVals, parentNode);
            // Folder nodes always start with the closed-folder image, even when expanded.
            folderNode.StateImageIndex = (int)DesignTreeViewImageIndex.Folder_NotOpen;
            folderNode.Tag = dfn.Id;
            return folderNode;
        }

        /// <summary>
        /// プロジェクトのTreeNodeを作成する
        /// </summary>
        /// <param name="prj"></param>
        /// <returns></returns>
        private object[] CreateProjectNode(ProjectDB prj)
        {
            return new object[]{ prj.Id,
                                 string.Empty,              //SequenceNumber
                                 string.Empty,              //Code
                                 prj.Name,
                                 prj.Revision,              //Version
                                 (int)DesignTreeViewImageIndex.Project};
        }

        /// <summary>
        /// 図面のTreeNodeを作成する
        /// </summary>
        /// <param name="dgn"></param>
        /// <returns></returns>
        private object[] CreateDesignNode(DesignDB dgn)
        {
            string showcode = dgn.Code;
            //CHG startcode は入力しているので表示する
            if (!string.IsNullOrEmpty(showcode)) showcode += dgn.StartCode.ToString();

            return new object[]{dgn.Id,
                                dgn.SequenceNumber,
                                showcode,
                                dgn.Name,
                                string.Empty,               //Version
                                (int)DesignTreeViewImageIndex.Diagram};
        }

        /// <summary>
        /// フォルダのTreeNodeを作成する
        /// </summary>
        /// <param name="dfn"></param>
        /// <returns></returns>
        private object[] CreateFolderNode(DesignFolderNode dfn)
        {
            return new object[]{dfn.Id,
                                string.Empty,               //SequenceNumber
                                string.Empty,               //Code
                                dfn.Name,
                                string.Empty,               //Version
                                (int)DesignTreeViewImageIndex.Folder_NotOpen};
        }

        private List<DesignFolderNode> FindRootFolderNodes(EntityManager folderMgr, string projectId)
        {
            // A missing folder manager adds no folders, so all diagrams go in the fallback loop.
            if (folderMgr == null) return new List<DesignFolderNode>();

            List<DesignFolderNode> folderNodes = folderMgr.Convert<DesignFolderNode>();
            // Folders whose parent is another folder are left out here and reached only through
            // the recursive walk.
            List<DesignFolderNode> roots = folderNodes.FindAll(f => f.ParentNodeId.Equals(projectId));
            return roots;
        }

        private Dictionary<string, DesignDB> ToRefinementDesigns(IEnumerable<DesignDB> designs)
        {
            Dictionary<string, DesignDB> retry = new Dictionary<string, DesignDB>();
            foreach (DesignDB design in designs)
            {
                // `Dictionary.Add` throws on a repeated id, so two diagrams with the same id stop
                // the build.
                retry.Add(design.Id, design);
            }

            return retry;
        }

    }
}

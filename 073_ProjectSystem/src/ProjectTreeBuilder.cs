using System;
using System.Collections.Generic;
using System.Text;

using Lemonade;
// using Lemonade.Utility; (no file declares this namespace)

using System.Windows.Forms;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using LocalizationPackage;
using AccessConfigService;
using NetDataPkg;

using CircuitDesignPackage;
// using CircuitDesignPackage.Basic; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;

using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;

// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace ProjectSystem
{
    /// <summary>
    /// 프로젝트 트리 생성
    /// </summary>
    public class ProjectTreeBuilder: IProjectAction
    {
        private readonly TreeList _tree;
        private readonly IApp _app;
        private Dictionary<string, ProjectDB> _projects;

        /// <summary>
        /// 생성자.
        /// </summary>
        /// <param name="app">대상이 되는 설계 객체.</param>
        /// <param name="tree">TreeList 컨트롤.</param>
        public ProjectTreeBuilder(IApp app, TreeList tree)
        {
            _app = app;
            _tree = tree;
        }

        public ProjectTreeBuilder(IApp app, TreeList tree, Dictionary<string, ProjectDB> projects):this(app, tree)
        {
            _projects = projects;
        }

        /// <summary>
        /// 동작함수.
        /// </summary>
        public bool Do()
        {
            // Every return after BeginUpdate must call EndUpdate, or the tree stays frozen.
            _tree.BeginUpdate();
            string ActivedMst = AccessConfigService.AccessConfiguration.ActiveModule;
            Dictionary<string, ProjectDB> projs = _projects;

            // Projects passed to the constructor take precedence; otherwise they are loaded for
            // the active module.
            if (projs == null)
                projs = NetObjGetter.FindCategoryDocuments<ProjectDB>(Tables.Design, "ProjectDB", ActivedMst);

            if (projs == null)
            {
                _tree.EndUpdate();
                _app.AppendOutputTxt(MenuStrings.NoDocument);

                return false;
            }

            AppendProjectNodes(projs.Values);

            _tree.ForceInitialize();
            _tree.BestFitColumns();
            _tree.EndUpdate();

            return true;
        }

        /// <summary>
        ///     프로젝트들을 정렬하여 각 프로젝트 노드와 그 아래 폴더, 설계 노드들을 추가한다.
        /// </summary>
        /// <param name="prjs"></param>
        private void AppendProjectNodes(IEnumerable<ProjectDB> prjs)
        {
            var sortedPrjs = ProjectManagerUtil.ProjectSort(prjs);
            // Passed in empty, so no folder starts expanded on a first build.
            var preExpandNodes = new Dictionary<string, int>();
            foreach (var prj in sortedPrjs)
            {
                var parTln = AppendProjectNode(prj);
                AppendDesignNodesByFolder(prj, parTln, preExpandNodes);      // Node를 추가한다.        
            }
        }

        /// <summary>
        /// 현재 문서 기반으로 프로젝트 트리뷰 상단에 프로젝트 항목 하나를 말단 위치에 삽입.
        /// </summary>
        /// <param name="prj">추가하려는 프로젝트 항목</param>
        /// <returns>생성된 TreeListNode. 추가한 노드 위치 바로 아래 위치에 서브 목록 노드를 추가할 때는 이 반환값을 사용.</returns>
        public TreeListNode AppendProjectNode(ProjectDB prj)
        {
            var parNodeData = CreateProjectNode(prj);
            var item = _tree.AppendNode(parNodeData, null);
            item.StateImageIndex = (int) ProjectTreeIconIndex.Project;
            item.Tag = new Project(_app, prj);
            return item;
        }

        /// <summary>
        /// parentProjectNode의 말단이 아닌 바로 아래의 서브 노드로 추가.
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="parentProjectNode">추가할 서브 노드가 속할 부모 프로젝트 아이템</param>
        public void AppendDesignNodes(string projectId, TreeListNode parentProjectNode, Dictionary<string, int> skipDiagramIds)
        {
            string ActivedMst = AccessConfigService.AccessConfiguration.ActiveModule;
            var designs = NetObjGetter.FindRelationDocuments<DesignDB>(
                Tables.Design,
                projectId,
                "DesignDB",
                ActivedMst);

            if (designs == null)
            {
                return;
            }
            // Designs are placed flat under the project node with no folder structure.
            AppendDesignNodes(designs.Values, parentProjectNode, skipDiagramIds);
        }

        /// <summary>
        /// 프로젝트의 설계 문서들을 parentProjectNode의 말단이 아닌 바로 아래의 서브 노드로 추가.
        /// </summary>
        /// <param name="project">추가할 서브 노드가 속할 부모 프로젝트 아이템</param>
        public void AppendDesignNodes(ProjectDB project, TreeListNode parentProjectNode, Dictionary<string, int> skipDiagramIds)
        {
            AppendDesignNodes(project.Id, parentProjectNode, skipDiagramIds);
        }

        public void AppendDesignNodes(IEnumerable<DesignDB> designs, TreeListNode parentProjectNode, Dictionary<string, int> skipDiagramIds)
        {
            var sortedDesigns = ProjectManagerUtil.SortDiagram(designs);
            foreach (var dgn in sortedDesigns)
            {
                var nodeData = CreateDesignNode(dgn);
                var item = _tree.AppendNode(nodeData, parentProjectNode);
                item.StateImageIndex = (int)ProjectTreeIconIndex.Design1;
                // Design nodes store the design id as Tag, while project nodes store a Project
                // object.
                item.Tag = dgn.Id;
            }
        }

        #region Helper

        /// <summary>
        /// 특정 폴더의 Child Node로 부터 DesignDB 노드와 서브 폴더 노드들을 생성해 나간다.
        /// </summary>
        private void AppendDesignNodes(DesignFolderNode dfn,
                                       TreeListNode parentNode,
                                       EntityManager folderMgr,
                                       Dictionary<string, DesignDB> designMap,
                                       Dictionary<string, int> addedDesignMap
            )
        {
            // A child id is taken as a design when designMap has it; otherwise it is looked up as
            // a subfolder and recursed into. Unknown ids are skipped.
            foreach (var childNodeId in dfn.ChildNodeIds)
            {
                if (designMap.ContainsKey(childNodeId))
                {
                    var refDesign = designMap[childNodeId];

                    // A design reachable from more than one folder is added only under the first.
                    if (!addedDesignMap.ContainsKey(refDesign.Id))
                    {
                        AppendDesignNode(refDesign, parentNode);
                        addedDesignMap.Add(refDesign.Id, 0);
                    }
                }
                else
                {
                    var childNode = folderMgr.Find<DesignFolderNode>(childNodeId);
                    if (childNode == null) continue;
                    var node = AppendFolderNode(childNode, parentNode);
                    AppendDesignNodes(childNode, node, folderMgr, designMap, addedDesignMap);
                }
            }
        }

        /// <summary>
        /// Builds the folder hierarchy and then puts designs not placed in any folder directly
        /// under the project node.
        /// </summary>
        public void AppendDesignNodesByFolder(ProjectDB prj,
                                               TreeListNode parentProjectNode,
                                               Dictionary<string, int> expandedNodeKeys,
                                               IList<DesignDB> designs = null)
        {
            string ActivedMst = AccessConfigService.AccessConfiguration.ActiveModule;

            if (designs == null)
            {
                var refDesignDic = NetObjGetter.FindRelationDocuments<DesignDB>(Tables.Design, prj.Id, "DesignDB", ActivedMst);

                if (refDesignDic != null)
                    designs = new List<DesignDB>(refDesignDic.Values);
            }

            if (designs == null) return;

            foreach (var design in designs)
            {
                // Tags each design with its project so later code can resolve the owner.
                design.ProjectId = prj.Id;
            }

            var refDesigns = ProjectManagerUtil.SortDiagram(designs);
            // Throws ArgumentException when two designs share an id.
            var designMap = ToRefinementDesigns(refDesigns);

            var folderMgr = NetObjGetter.FindOneDocument<EntityManager>(Tables.DesignAttDB, prj.FolderMgrId, ActivedMst);

            var rootFolders = FindRootFolderNodes(folderMgr, prj.Id);

            var addedDesigns = new Dictionary<string, int>(); // 폴더에 넣은 DesignDB 확인용

            foreach (var rootFolder in rootFolders)
            {
                var rootTln = AppendFolderNode(rootFolder, parentProjectNode);

                // Restores the expanded state only for root folders named in expandedNodeKeys.
                if (expandedNodeKeys.ContainsKey(rootFolder.Id)) rootTln.Expanded = true;

                AppendDesignNodes(rootFolder, rootTln, folderMgr, designMap, addedDesigns); // 하위 폴더들 트리뷰에 추가
            }

            foreach (var design in refDesigns)
            {
                if (addedDesigns.ContainsKey(design.Id)) continue;

                AppendDesignNode(design, parentProjectNode);
            }
        }

        /// <summary>
        /// DesignDB 노드를 생성한다.
        /// </summary>
        private TreeListNode AppendDesignNode(DesignDB dgn, TreeListNode parentNode)
        {
            var nodeData = CreateDesignNode(dgn);
            var item = _tree.AppendNode(nodeData, parentNode);
            item.Tag = dgn.Id;
            item.StateImageIndex = (int)ProjectTreeIconIndex.Design1;
            // A non-empty item code switches the icon to the second design state.
            if (!string.IsNullOrEmpty(dgn.ItemCode)) item.StateImageIndex = (int)ProjectTreeIconIndex.Design2;
            return item;
        }

        /// <summary>
        /// 폴더 노드를 생성한다.
        /// </summary>
        private TreeListNode AppendFolderNode(DesignFolderNode dfn, TreeListNode parentNode)
        {
            var nodeData = CreateFolderNode(dfn);
            var item = _tree.AppendNode(nodeData, parentNode);
            item.StateImageIndex = (int)ProjectTreeIconIndex.Folder;
            item.Tag = dfn.Id;
            return item;
        }

        /// <summary>
        /// ProjectDB의 속성을 배열로 만들어 리턴한다. ProjectDB의 속성에 트리뷰 컬럼 숫자를 추가로 배열에 넣는다
        /// </summary>
        private object[] CreateProjectNode(ProjectDB prj)
        {
            // Column order is id, sequence, code, name, revision, icon index; the design and
            // folder rows follow the same layout.
            return new object[]
                       {
                           prj.Id,
                           string.Empty,
                           string.Empty,
                           prj.Name,
                           prj.Revision,
                           (int)ProjectTreeIconIndex.Project 
                       };
        }

        /// <summary>
        /// DesignDB의 속성을 배열로 만들어 리턴한다. DesignDB의 속성에 트리뷰 컬럼 숫자를 추가로 배열에 넣는다
        /// </summary>
        private object[] CreateDesignNode(DesignDB dgn)
        {
            string itemCode = dgn.Code;
            
            // The start code is appended only when a code exists, so code "A" with start code 3
            // shows as "A3".
            if (!string.IsNullOrEmpty(itemCode)) itemCode += dgn.StartCode.ToString();
            return new object[]
                       {
                           dgn.Id,
                           dgn.SequenceNumber,
                           itemCode,
                           dgn.Name,
                           string.Empty,
                           (int)ProjectTreeIconIndex.Design1
                       };
        }

        /// <summary>
        /// DesignFolderNode의 속성을 배열로 만들어 리턴한다. DesignFolderNode의 속성에 트리뷰 컬럼 숫자를 추가로 배열에 넣는다
        /// </summary>
        private object[] CreateFolderNode(DesignFolderNode dfn)
        {
            return new object[]
                       {
                           dfn.Id,
                           string.Empty,
                           string.Empty,
                           dfn.Name,
                           string.Empty,
                           (int)ProjectTreeIconIndex.Folder
                       };
        }

        private List<DesignFolderNode> FindRootFolderNodes(EntityManager folderMgr, string projectId)
        {
            // With no folder manager no folders are added, so all designs go in the loop below.
            if (folderMgr == null) return new List<DesignFolderNode>();

            var dfns = folderMgr.Convert<DesignFolderNode>();
            // Root folders are those whose parent id is the project id itself.
            var rvls = dfns.FindAll(f => f.ParentNodeId.Equals(projectId));

            return rvls;
        }

        private Dictionary<string, DesignDB> ToRefinementDesigns(IEnumerable<DesignDB> designs)
        {
            var designMap = new Dictionary<string, DesignDB>();

            foreach (var design in designs)
            {
                designMap.Add(design.Id, design);
            }

            return designMap;
        }

        #endregion
    }
}

/*
 * Fills a DevExpress tree with a symbol library's project folders, their direct subfolders and
 * symbol documents. It also mirrors the same hierarchy into a CVTreeStructure, which is then
 * posted as a create message. Do loads the folder manager once and opens a batch update on the
 * tree. It then walks each root project folder, sends the structure, closes the batch update and
 * raises BuildEnd. Rows are added through AddN, which moves the work onto the control's UI thread
 * when called from another thread; levels 0, 1 and 2 mark project, folder and document.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraTreeList.Nodes;
using Localization;
using MongoRepository;
using NetDataPkg;
using ProjectSystem;
using ProjectSystem.Util;

namespace ProjectSystem.Action
{
    public partial class SymbolProjectTreeBuilder : IProjectAction
    {
        DevExpress.XtraTreeList.TreeList _tl;
        IApp _app;

        /// <summary>
        /// Folder manager found on the first successful Do and reused by later calls; subfolders
        /// are also read from it.
        /// </summary>
        EntityManager _em;
        /// <summary>
        /// Rebuilt at the start of each Do and keyed by entity id, so a folder or document appears
        /// once, the first entry for an id being kept.
        /// </summary>
        CVTreeStructure _symbolTree = null;

        public delegate void EndWorks();
        /// <summary>
        /// Raised on the thread that ran Do, after the batch update has been closed.
        /// </summary>
        public event EndWorks BuildEnd;

        private delegate void EndTreeBuildCallback();

        public SymbolProjectTreeBuilder(IApp app, DevExpress.XtraTreeList.TreeList tree)
        {
            _app = app;
            _tl = tree;
        }

        public bool Do()
        {

            // FirstCreate starts true and is cleared just before the structure is serialized in
            // CreateSymbolTreeStructure.
            _symbolTree = new CVTreeStructure { Id = "SymbolTree" ,FirstCreate = true};
            
            if (_em == null)
                _em = NetObjGetter.FindOneDocument<EntityManager>(NetDataPkg.Tables.SYSTEM, "SymbolFolderMgrId", Apps.PID.ToString());

            // This return comes before BeginUpdate, so the tree is left untouched when no folder
            // manager exists for the current PID.
            if (_em == null) { return false; }
            
            // Paired with the EndUpdate in EndTreeBuildWorks; rows added in between are not
            // repainted one by one.
            _tl.BeginUpdate();
            AppendProjectNodes(_em);
            CreateSymbolTreeStructure();
            EndTreeBuildWorks();
            
            if (BuildEnd != null)
                BuildEnd();

            return true;
        }
        private void EndTreeBuildWorks()
        {
            // Re-enters itself through Invoke so the final layout and EndUpdate run on the thread
            // that owns the control.
            if (_tl.InvokeRequired)
            {
                EndTreeBuildCallback e = new EndTreeBuildCallback(EndTreeBuildWorks);
                _tl.Invoke(e);
            }
            else
            {               
                // Scrolls back to the first row, then lays out and sizes the columns to the new
                // rows before redrawing is released.
                _tl.TopVisibleNodeIndex = 0;
                _tl.ForceInitialize();
                _tl.BestFitColumns();
                _tl.EndUpdate();
            }
        }
        private void AppendProjectNodes(EntityManager em)
        {
            List<DesignFolderNode> rootFolders = ProjectUtil.RootExtraction(em);

            // A null result leaves the tree empty, but Do still posts the (empty) structure.
            if (rootFolders == null) return;

            MenuLocalizer menuTextConvert = LocalizerUtil.GetMenuLocalizer();

            foreach (DesignFolderNode ef in rootFolders)
            {
                TreeListNode parentProjectNode = AppendProjectNode(ef);
                // Project folders are recorded at level 0 with an empty parent id.
                if (!_symbolTree.Nodes.ContainsKey(ef.Id))
                {
                    CVTreeNode node = new CVTreeNode(ef.Id, "", ef.Name, 0);
                    _symbolTree.Nodes.Add(ef.Id, node);
                }
                AppendDesignNodesByFolder<SymbolDocument>(ef, parentProjectNode);
            }
        }

        private void CreateSymbolTreeStructure()
        {
            if (_symbolTree == null) return;
            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User, Apps.PID.ToString());
            NetQuery q = new NetQuery(Operations.CREATE);
            _symbolTree.FirstCreate = false;
            // Cleared before adding, so the copy that is sent carries FirstCreate false.
            NetObjAdder.AddCreateLargeDoc(_symbolTree, "CVTreeStructure", "", q);
            msg.Queries.Add(q);

            MessageSender _sender = new MessageSender(msg);
            NetMessage rMsg = _sender.Send(true);
        }

        private delegate TreeListNode AddNodeCallback(object[] node, TreeListNode parentNode, int idx);
        /// <summary>
        /// Adds one row and returns it. idx becomes the Tag and all three image indices, e.g.
        /// AppendFolderNode passes 1, so a folder row gets image 1 and Tag 1. Each new row is
        /// expanded and selected, so the last row added ends up selected.
        /// </summary>
        private TreeListNode AddN(object[] node, TreeListNode parentNode, int idx)
        {
            if (_tl.InvokeRequired)
            {
                AddNodeCallback n = new AddNodeCallback(AddN);
                // Invoke runs this same method on the UI thread, which does the full row setup
                // there and returns the node.
                object ev = _tl.Invoke(n, new object[] { node, parentNode, idx });
                TreeListNode newNode = ev as TreeListNode;
                if (newNode != null)
                {
                    newNode.StateImageIndex = idx;
                    newNode.SelectImageIndex = idx;
                    newNode.ImageIndex = idx;
                    newNode.Expanded = true;
                    newNode.Selected = true;

                }
                return newNode;
            }
            else
            {
                TreeListNode newNode = _tl.AppendNode(node, parentNode);
                newNode.Tag = idx;
                newNode.StateImageIndex = idx;
                newNode.SelectImageIndex = idx;
                newNode.ImageIndex = idx;
                newNode.Expanded = true;
                newNode.Selected = true;

                return newNode;
            }       
        }

        /// <summary>
        /// Lists one project folder: its direct subfolders get folder rows, and related symbol
        /// documents not recorded while handling those subfolders are attached straight under the
        /// project row. Nothing is added when the folder has no name.
        /// </summary>
        public void AppendDesignNodesByFolder<T>(DesignFolderNode dfn, TreeListNode parentProjectNode) where T : class, IEntity, ISymbolNode
        {
            if (string.IsNullOrEmpty(dfn.Name))
            {
                return;
            }

            string connectorsName = "SymbolDocument";

            // Documents linked to the project folder through the SymbolDocument relation, keyed by
            // id.
            Dictionary<string, T> projectDesigns =
                NetObjGetter.FindRelationDocuments<T>(NetDataPkg.Tables.DESIGN, dfn.Id, connectorsName, Apps.PID.ToString(), "symbol");

            List<DesignFolderNode> rootFolders = FindRootFolderNodes(_em, dfn.Id);

            // Ids recorded here while the subfolders are handled are skipped by the loop below.
            Dictionary<string, int> assignedData = new Dictionary<string, int>();

            foreach (DesignFolderNode ef in rootFolders)
            {
                TreeListNode fTn = AppendFolderNode(ef, parentProjectNode);
                if (!_symbolTree.Nodes.ContainsKey(ef.Id))
                {
                    // Level 1 marks a folder; its parent is the project folder id.
                    CVTreeNode node = new CVTreeNode(ef.Id, dfn.Id, ef.Name, 1);
                    _symbolTree.Nodes.Add(ef.Id, node);
                }
                AppendDesignNodes<T>(ef, fTn, _em, projectDesigns, assignedData);

            }

            // Leftover documents are recorded at level 2 with the project folder as parent.
            foreach (KeyValuePair<string, T> kv in projectDesigns)
            {
                if (!assignedData.ContainsKey(kv.Key))
                {
                    if (!_symbolTree.Nodes.ContainsKey(kv.Key))
                    {
                        CVTreeNode node = new CVTreeNode(kv.Key, dfn.Id, kv.Value.Name, 2);
                        _symbolTree.Nodes.Add(kv.Key, node);
                    }
                    AppendDesignNode<T>(kv.Value, parentProjectNode);
                }
                
            }
        }

        /// <summary>
        /// Orders symbols by name with string.CompareTo, which is culture-sensitive and needs a
        /// non-null Name on bs1.
        /// </summary>
        private int CmpBsDiagram(ISymbolNode bs1, ISymbolNode bs2)
        {
            return bs1.Name.CompareTo(bs2.Name);
        }

        /// <summary>
        /// Returns only direct children, folders whose ParentNodeId equals the given id; deeper
        /// levels are excluded.
        /// </summary>
        private List<DesignFolderNode> FindRootFolderNodes
            (EntityManager folderMgr, string projectId)
        {
            List<DesignFolderNode> allFolders = folderMgr.Convert<CircuitDesignPackage.Foundation.DesignFolderNode>();
            
            List<DesignFolderNode> rootFolders = allFolders.FindAll(f => f.ParentNodeId.Equals(projectId));
            return rootFolders;
        }

        public TreeListNode AppendProjectNode(DesignFolderNode prj)
        {
            // Row values are id, name and level 0; a null parent makes it a top-level row.
            object[] node = new object[] { prj.Id, prj.Name, 0 };
            TreeListNode newNode = AddN(node, null, 0);
            return newNode;
        }

        private TreeListNode AppendFolderNode(DesignFolderNode dfn, TreeListNode parentNode)
        {
            object[] node = new object[] { dfn.Id, dfn.Name, 1 };
            TreeListNode newNode = AddN(node, parentNode, 1);
            return newNode;
        }

        /// <summary>
        /// Keys designs by Id; Dictionary.Add throws ArgumentException when two designs share an
        /// Id.
        /// </summary>
        private Dictionary<string, SymbolDocument>
            ToConnDic(IEnumerable<SymbolDocument> designs)
        {
            Dictionary<string, SymbolDocument> fileDic = new Dictionary<string, SymbolDocument>();
            foreach (SymbolDocument dd in designs)
            {
                fileDic.Add(dd.Id, dd);
            }
            return fileDic;
        }
    }
}

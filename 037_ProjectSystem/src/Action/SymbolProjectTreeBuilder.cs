/*
 * Fills a DevExpress TreeList with symbol projects, their nested folders and symbol documents, and
 * records the same hierarchy as CVTreeNode entries in a CVTreeStructure that is then saved to the
 * symbol database. Do loads the folder EntityManager once, suspends tree updates, walks each root
 * project, sends the structure, restores the tree and raises BuildEnd. Documents found under a
 * folder are added with that folder; the project's remaining documents go straight under the
 * project node. Tree calls are marshalled to the TreeList's thread when InvokeRequired is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using CommPackage;
using MongoRepository;
using NetDataAccess;
using NetDataPkg;
using Localization;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor;

namespace ProjectSystem.Action
{
	public class SymbolProjectTreeBuilder : IProjectAction
	{
		public delegate void EndWorks();
		public event EndWorks BuildEnd;

		private readonly IApp _app;
		private readonly TreeList _tl;

        /// <summary>
        /// Folder manager found by "SymbolFolderMgrId"; it is kept after the first successful
        /// lookup and reused by later Do calls.
        /// </summary>
        private EntityManager _em;
        /// <summary>
        /// Flat map of id to CVTreeNode that is rebuilt on every Do. Each entry keeps its parent
        /// id, and an id already present keeps its first entry.
        /// </summary>
        private CVTreeStructure _symbolTree;

		public SymbolProjectTreeBuilder(IApp app, TreeList tree)
		{
			this._app = app;
			this._tl = tree;
		}

		public bool Do()
		{
            // FirstCreate starts true and is set false just before the structure is sent.
            _symbolTree = new CVTreeStructure() { Id = "SymbolTree", FirstCreate = true };

			if (this._em == null)
			{
                string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
                _em = NetObjGetter.FindDocument<EntityManager>(dbName, CollectionNames.Manager, "SymbolFolderMgrId");
			}

			// This return comes before BeginUpdate, so no EndUpdate is owed and BuildEnd is not
			// raised.
			if (this._em == null)
				return false;

			// BeginUpdate is matched by EndUpdate in EndTreeBuildWorks. AppendProjectNodes must
			// finish before the structure is sent so that the structure holds every node.
			_tl.BeginUpdate();
			this.AppendProjectNodes(this._em);
            CreateSymbolTreeStructure();
			this.EndTreeBuildWorks();

			if (this.BuildEnd != null)
				this.BuildEnd();
			return true;
		}

		#region -- Function --

		private delegate void EndTreeBuildCallback();
		private void EndTreeBuildWorks()
		{
			// Runs itself again on the tree's thread through Invoke, which waits for the call, so
			// EndUpdate finishes before BuildEnd is raised.
			if (this._tl.InvokeRequired)
			{
				var cb = new EndTreeBuildCallback(this.EndTreeBuildWorks);
				this._tl.Invoke(cb);
			}
			else
			{
				_tl.TopVisibleNodeIndex = 0;
				this._tl.ForceInitialize();
				this._tl.BestFitColumns();
				this._tl.EndUpdate();
			}
		}

		private void AppendProjectNodes(EntityManager em)
		{
			// A null result leaves the tree empty, but Do still completes and raises BuildEnd.
			var result = Util.ProjectUtil.RootExtraction(em);
            
			if (result == null)
				return;
            var lc = LocalizerUtil.GetMenuLocalizer();

			foreach (var prj in result)
			{
				TreeListNode parentProjectNode = this.AppendProjectNode(prj);

				// Project entries have an empty parent id.
				if (!_symbolTree.Nodes.ContainsKey(prj.Id))
				{
                    CVTreeNode node = new CVTreeNode(prj.Id, "", prj.Name, (int)CVImageIndex.Project);
                    _symbolTree.Nodes.Add(prj.Id, node);
				}
				
				// Append Folders and Connectors
				this.AppendDesignNodesByFolder<SymbolDocument>(prj, parentProjectNode);
			}
		}
		
        private void CreateSymbolTreeStructure()
        {
            if (_symbolTree == null)
                return;

            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            _symbolTree.FirstCreate = false;
            // The whole structure is serialized into one save request under the name
            // "CVTreeStructure".
            NetObjAdder.AddSaveSzDoc<CVTreeStructure>(msg, dbName, CollectionNames.CVTreeStructure, _symbolTree, "CVTreeStructure", string.Empty);

            MessageSender sender = new MessageSender(msg);
            NetMessage rcvMsg = sender.Send(true);
        }

		#region -- Append Logics --
		
		private delegate TreeListNode AddNodeCallback(object[] node, TreeListNode parentNode, int idx);
		private TreeListNode AddN(object[] node, TreeListNode parentNode, int idx)
		{
			// Off the tree's thread, the call runs AddN again through Invoke and returns the node
			// created there.
			if (this._tl.InvokeRequired)
			{
				var cb = new AddNodeCallback(this.AddN);
				var rt = this._tl.Invoke(cb, node, parentNode, idx);
				var n = rt as TreeListNode;
				if (n != null)
				{
					n.StateImageIndex = idx;
					n.SelectImageIndex = idx;
					n.ImageIndex = idx;
					n.Expanded = true;
					n.Selected = true;
				}
				return n;
			}
			else
			{
				TreeListNode n = this._tl.AppendNode(node, parentNode);
				// The image index also serves as all three icons, so every project, folder or
				// design shows its kind's icon.
				n.Tag = idx; // For Sorting
				n.StateImageIndex = idx;
				n.SelectImageIndex = idx;
				n.ImageIndex = idx;
				n.Expanded = true;
				n.Selected = true;
				return n;
			}
		}

		public void AppendDesignNodesByFolder<T>(DesignFolderNode dfn, TreeListNode parentProjectNode) where T : class, IEntity, ISymbolNode
		{
			if (string.IsNullOrEmpty(dfn.Name))
				return;

			string name = "SymbolDocument";
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            // Fetches the project's symbol documents keyed by id, with a progress bar; these are
            // the candidates for folderless placement.
            Dictionary<string, T> m = NetObjGetter.FindDocumentsWithProgressbar<T>(dbName, CollectionNames.CadSymbol, dfn.Id, name, "Building symbol tree");
            
			// project 폴더 밑에 모든 폴더를 얻는다.
            List<DesignFolderNode> rootFolders = this.FindRootFolderNodes(_em, dfn.Id);

			// Ids placed under any folder are recorded here so the folderless pass skips them; Add
			// throws if two folders return the same document id.
			Dictionary<string, int> addedDesignMap = new Dictionary<string, int>();
			foreach (var f in rootFolders)
			{
				// Append folder node
				TreeListNode folderNode = this.AppendFolderNode(f, parentProjectNode);
				if (!_symbolTree.Nodes.ContainsKey(f.Id))
				{
					CVTreeNode node = new CVTreeNode(f.Id, dfn.Id, f.Name, (int)CVImageIndex.Folder);
					_symbolTree.Nodes.Add(f.Id, node);
				}
				this.AppendDesignNodes<T>(f, folderNode, this._em, m, addedDesignMap);
			}

			// Append Folderless Diagrams
			foreach (var keyValue in m)
            {
                // A document not found under any folder is attached directly to the project node;
                // for example, if only folder F holds document A, document B of the same project
                // goes under the project.
                if (addedDesignMap.ContainsKey(keyValue.Key))
                    continue;

                if (!_symbolTree.Nodes.ContainsKey(keyValue.Key))
				{
                    CVTreeNode node = new CVTreeNode(keyValue.Key, dfn.Id, keyValue.Value.Name, (int)CVImageIndex.Design);
                    _symbolTree.Nodes.Add(keyValue.Key, node);
                }
				this.AppendDesignNode<T>(keyValue.Value, parentProjectNode);
            }
		}

		private void AppendDesignNodes<T>(DesignFolderNode dfn, TreeListNode parentNode, EntityManager folderMgr, Dictionary<string, T> designMap, Dictionary<string, int> addedDesignMap) where T : class, IEntity, ISymbolNode
		{
            string name = "SymbolDocument";
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            // Each folder queries its own documents by folder id, and its designs come from this
            // query.
            Dictionary<string, T> m = NetObjGetter.FindDocumentsWithProgressbar<T>(dbName, CollectionNames.CadSymbol, dfn.Id, name, "Building symbol tree"); 
            designMap = m;

			// Append diagram
			List<T> designs = new List<T>(m.Values);
			// Designs are added in name order through CmpBsDiagram.
			designs.Sort(this.CmpBsDiagram);
			foreach (T t in designs)
			{
                if (!_symbolTree.Nodes.ContainsKey(t.Id))
                {
                    CVTreeNode node = new CVTreeNode(t.Id, dfn.Id, t.Name, (int)CVImageIndex.Design);
                    _symbolTree.Nodes.Add(t.Id, node);
                }
                this.AppendDesignNode<T>(t, parentNode);
				addedDesignMap.Add(t.Id, 0);
			}

			// Append folder
			foreach (string childId in dfn.ChildNodeIds)
			{
				// Child ids with no matching folder are skipped. Found children recurse
				// depth-first, so a folder's designs come before its subfolders.
				DesignFolderNode childF = folderMgr.Find<DesignFolderNode>(childId);
				if (childF == null)
					continue;

				TreeListNode childFNode = this.AppendFolderNode(childF, parentNode);

                if (!_symbolTree.Nodes.ContainsKey(childId))
                {
                    CVTreeNode node = new CVTreeNode(childId, dfn.Id, childF.Name, (int)CVImageIndex.Folder);
                    _symbolTree.Nodes.Add(childId, node);
                }
				this.AppendDesignNodes<T>(childF, childFNode, folderMgr, designMap, addedDesignMap);
			}
		}

        /// <summary>
        /// Culture-sensitive comparison of names; a null Name on bs1 throws.
        /// </summary>
        private int CmpBsDiagram(ISymbolNode bs1, ISymbolNode bs2)
        {
            return bs1.Name.CompareTo(bs2.Name);
        }
		
		private List<DesignFolderNode> FindRootFolderNodes(EntityManager folderMgr, string projectId)
		{
			List<DesignFolderNode> all = folderMgr.Convert<DesignFolderNode>();
            // Root folders are those whose parent is the project itself; every folder needs a
            // non-null ParentNodeId, or Equals throws.
            List<DesignFolderNode> results = all.FindAll(f => f.ParentNodeId.Equals(projectId));
			return results;
		}

		#endregion -- append logics --

		#region -- append dn to nodes --

		public TreeListNode AppendProjectNode(DesignFolderNode prj)
		{
			// Row columns are id, name and image index, and project nodes are added without a
			// parent row.
			object[] node = { prj.Id, prj.Name, (int)CVImageIndex.Project };
			TreeListNode parentNode = this.AddN(node, null, (int)CVImageIndex.Project);
			return parentNode;
		}

		private TreeListNode AppendFolderNode(DesignFolderNode dfn, TreeListNode parentNode)
		{
			object[] node = { dfn.Id, dfn.Name, (int)CVImageIndex.Folder };
			TreeListNode currNode = this.AddN(node, parentNode, (int)CVImageIndex.Folder);
			return currNode;
		}

        private TreeListNode AppendDesignNode<T>(T t, TreeListNode parentNode) where T : class, IEntity, ISymbolNode
        {
            object[] node = { t.Id, t.Name, (int)CVImageIndex.Design };
            TreeListNode currNode = this.AddN(node, parentNode, (int)CVImageIndex.Design);
			return currNode;
		}

        /// <summary>
        /// Add throws on a repeated id, so the input must hold each id once.
        /// </summary>
        private Dictionary<string, SymbolDocument> ToConnDic(IEnumerable<SymbolDocument> designs)
		{
            Dictionary<string, SymbolDocument> conns = new Dictionary<string, SymbolDocument>();
			foreach (var t in designs)
			{
				conns.Add(t.Id, t);
			}
			return conns;
		}

		#endregion
		#endregion
	}
}

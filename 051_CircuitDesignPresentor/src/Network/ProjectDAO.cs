/*
 * Builds network messages for loading, copying and creating projects. Each creator reads the
 * database name from the active module and domain, queues its document reads or saves on one
 * NetMessage, and returns null from Reverse. Copying loads every design of the source project,
 * asks the project memory to assign new ids, and saves the project, its managers, its build lists,
 * its pin managers and each design under those new ids. The wiring-harness module also copies
 * report managers and the project's branch of the CV tree. Creating queues the tree node, the
 * project metadata, empty managers, a default object-creation manager and an empty open-diagram
 * list.
 */
using NetDataPkg;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Network
{
    /// <summary>
    /// Queues reads for three of a project's managers, all from the EntityManager collection.
    /// </summary>
    public class NMCProjectCacheMgrsLoad : INetMessageCreator
    {
        private readonly CircuitDesignPackage.Document.ProjectDB _project;

        public NMCProjectCacheMgrsLoad(CircuitDesignPackage.Document.ProjectDB project)
        {
            _project = project;
        }
        public NetDataAccess.NetMessage Create()
        {
            string appId = AccessConfigService.AccessConfiguration.ActiveModule;
            NetDataAccess.NetMessage nm = new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User);

            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);

            NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.EntityManager, _project.EntityMgrId);
            NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.EntityManager, _project.ShareConnMgrId);
            NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.EntityManager, _project.ObjectCreationMgrId);

            return nm;
        }
        public NetDataAccess.NetMessage Reverse()
        {
            return null;
        }
    }

    /// <summary>
    /// Create must run before Diagrams and ReplacedProjectID are read. Until then they are null and
    /// an empty string.
    /// </summary>
    public class NMCProjectCopy : INetMessageCreator
    {
        private readonly CircuitDesignPackage.Document.ProjectDB _uptProjectMeta;
        private readonly string _projectId;
        private readonly bool _canRevision;
        /// <summary>
        /// The module is captured at construction, and Create uses it for the database name and for
        /// the module checks.
        /// </summary>
        private readonly string _appId;
        private List<CircuitDesignPackage.Document.DesignDB> _diagrams;
        private string _repProjectId = "";
        private CircuitDesignPackage.Misc.CVTreeStructure _cvt;

        public NMCProjectCopy(CircuitDesignPackage.Document.ProjectDB uptProjectMeta, string projectId, bool canRevision, CircuitDesignPackage.Misc.CVTreeStructure cvt)
        {
            _uptProjectMeta = uptProjectMeta;
            _projectId = projectId;
            _canRevision = canRevision;
            _appId = AccessConfigService.AccessConfiguration.ActiveModule;
            _cvt = cvt;
        }
        public NetDataAccess.NetMessage Create()
        {
            bool anyLocked = false;
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, _appId);
            // anyLocked reports whether any design document under the project is locked. If so,
            // nothing is queued.
            Dictionary<string, CircuitDesignPackage.Document.DesignDB> diagrams =
                NetObjGetter.FindDocuments<CircuitDesignPackage.Document.DesignDB>(
                dbName, CollectionNames.Project, _projectId, "DesignDB", out anyLocked);

            if (anyLocked) return null;

            // When the number of stored designs differs from the metadata's list, each stored
            // design id is passed to AddDesign. That happens before the memory copy is built from
            // the metadata.
            if (diagrams.Count != _uptProjectMeta.DesignIds.Count)
            {
                foreach (CircuitDesignPackage.Document.DesignDB diagram in diagrams.Values)
                {
                    _uptProjectMeta.AddDesign(diagram.Id);
                }
            }
            _diagrams = new List<CircuitDesignPackage.Document.DesignDB>(diagrams.Values);

            CircuitDesignPackage.Data.FileProjectMem projectMem = NetObjGetter.GetProjectMem(_uptProjectMeta, _projectId, false, false);
            // ReplaceIds returns two old-to-new id maps: FirstItem for project-level ids and
            // SecondItem for design-level ids. Both are used to rewrite each design below.
            Lemonade.Pair<Dictionary<string, string>, Dictionary<string, string>> result = projectMem.ReplaceIds(_canRevision);
            Dictionary<string, string> projectReplacedIdMap = result.FirstItem;
            Dictionary<string, string> diagramReplacedIdMap = result.SecondItem;

            NetDataAccess.NetMessage nm = new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User);

            string emType_PROJECT = "EntityManager";
            string bondedId_PROJECT = projectMem.MetaData.Id;
            // The new project records the source project as its parent only when it is a revision;
            // otherwise the parent id is empty.
            string pid_PROJECT = "";
            if (_canRevision) pid_PROJECT = _projectId;

            // The new project id, which becomes the bonded id for the project-level documents
            // below.
            _repProjectId = bondedId_PROJECT;

            NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Document.ProjectDB>(nm, dbName, CollectionNames.Project, projectMem.MetaData, "ProjectDB", pid_PROJECT);
            // The copy starts with an empty open-diagram list of its own.
            NetObjAdder.AddSaveDoc<OpenDiagramList>(nm, dbName, CollectionNames.OpenDiagramList, new OpenDiagramList(projectMem.MetaData.Id));

            UpdateCVTreeStructure(nm, projectMem, projectReplacedIdMap);

            List<CircuitDesignPackage.Document.EntityManager> emsPROJECT = projectMem.EntityManagers(AccessConfigService.AccessConfiguration.ActiveModule);
            foreach (CircuitDesignPackage.Document.EntityManager em in emsPROJECT)
            {
                NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Document.EntityManager>(nm, dbName, CollectionNames.EntityManager, em, emType_PROJECT, bondedId_PROJECT);
            }
            NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Document.ObjectCreationManager>(nm, dbName, CollectionNames.EntityManager, projectMem.ObjCreationMgr, "ObjectCreationManager", bondedId_PROJECT);
            foreach (CircuitDesignPackage.Document.BuildListDB buildList in projectMem.BuildLists)
            {
                NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Document.BuildListDB>(nm, dbName, CollectionNames.Project, buildList, "BuildListDB", bondedId_PROJECT);
            }

            foreach (CircuitDesignPackage.Document.ICircuitEntity pair in projectMem.PinNumberMgr.Entities.Values)
            {
                CircuitDesignPackage.Manager.PinManager pm = pair as CircuitDesignPackage.Manager.PinManager;
                if (pm == null) continue;

                NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Manager.PinManager>(nm, dbName, CollectionNames.PinMgr, pm, "PinManager", bondedId_PROJECT);
            }

            // Every design is rewritten with both id maps and bonded to the new project. When a
            // revision is made, the new design keeps the old design id as DerivedId.
            foreach (CircuitDesignPackage.Document.DesignDB diagram in diagrams.Values)
            {
                CircuitDesignPackage.Document.Design diagramInDB = null;
                CircuitDesignPackage.Data.FileDiagramMem diagramMem = NetObjGetter.GetDiagramMem(diagram, false, true, out diagramInDB);
                // A design whose memory cannot be loaded drops the whole message. By then
                // _diagrams and the project metadata have already been changed.
                if (diagramMem == null) return null;

                string oldDiagramId = ((CircuitDesignPackage.Document.CircuitDocument)diagram).Id;
                diagramMem.ReplaceIds(projectReplacedIdMap, diagramReplacedIdMap);

                if (_canRevision) ((CircuitDesignPackage.Document.CircuitDocument)diagramMem.MetaData).DerivedId = oldDiagramId;
                string bondedId_DIAGRAM = ((CircuitDesignPackage.Document.CircuitDocument)diagramMem.MetaData).Id;

                // Points the design at the new project, not the source project.
                diagramMem.MetaData.ProjectId = bondedId_PROJECT;

                NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Document.DesignDB>(nm, dbName, CollectionNames.Project, diagramMem.MetaData, "DesignDB", bondedId_PROJECT);

                List<CircuitDesignPackage.Document.EntityManager> ems = diagramMem.EntityManagers;
                foreach (CircuitDesignPackage.Document.EntityManager em in ems)
                {
                    NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Document.EntityManager>(nm, dbName, CollectionNames.EntityManager, em, emType_PROJECT, bondedId_DIAGRAM);
                }

                NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Document.CircuitSheet>(nm, dbName, CollectionNames.Project, diagramMem.Sheet, "CircuitSheet", bondedId_DIAGRAM);
                NetObjAdder.AddSaveSzDrawingDoc(nm, dbName, CollectionNames.Drawing, diagramMem.PackedGeometry, bondedId_DIAGRAM, _appId);

                // Only the wiring-harness module saves the four report managers and the symbol
                // figure report.
                if (_appId == CommPackage.Apps.WiringHarness.ToString())
                {
                    NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Report.ReportManager>(nm, dbName, CollectionNames.Report, diagramMem.WireListMgr, CircuitDesignPackage.Report.ReportType.Wire.ToString(), bondedId_DIAGRAM);
                    NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Report.ReportManager>(nm, dbName, CollectionNames.Report, diagramMem.ConnectorListMgr, CircuitDesignPackage.Report.ReportType.Connector.ToString(), bondedId_DIAGRAM);
                    NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Report.ReportManager>(nm, dbName, CollectionNames.Report, diagramMem.OptionListMgr, CircuitDesignPackage.Report.ReportType.Option.ToString(), bondedId_DIAGRAM);
                    NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Report.ReportManager>(nm, dbName, CollectionNames.Report, diagramMem.PartnumberListMgr, CircuitDesignPackage.Report.ReportType.Partnumber.ToString(), bondedId_DIAGRAM);

                    NetObjAdder.AddSaveSzReportFigureDoc(nm, dbName, CollectionNames.Report, diagramMem.SymbolListMgr, CircuitDesignPackage.Report.ReportType.Figure.ToString(), bondedId_DIAGRAM);
                }
            }


            return nm;
        }

        /// <summary>
        /// For the wiring-harness module, copies the source project's node and its child nodes into
        /// the CV tree under new ids. Children take the id assigned by ReplaceIds when there is
        /// one, and a freshly generated id otherwise.
        /// </summary>
        private void UpdateCVTreeStructure(NetDataAccess.NetMessage nm, CircuitDesignPackage.Data.FileProjectMem projectMem, Dictionary<string, string> cacheOldIdToNewIds)
        {
            if (_appId != CommPackage.Apps.WiringHarness.ToString()) return;
            if (_cvt == null) return;

            if (String.IsNullOrEmpty(_projectId)) return;
            if (projectMem == null) return;

            List<CircuitDesignPackage.Misc.CVTreeNode> cvtreeForCopy = new List<CircuitDesignPackage.Misc.CVTreeNode>();
            // Nothing is queued when the tree has no node for the source project.
            if (!_cvt.Nodes.ContainsKey(_projectId)) return;

            CircuitDesignPackage.Misc.CVTreeNode projectNode = _cvt.Nodes[_projectId];

            CircuitDesignPackage.Misc.CVTreeNode copy = projectNode.Copy();
            // The copied node takes the new project's id and name; its other fields come from
            // Copy.
            copy.Id = projectMem.MetaData.Id;
            copy.Name = projectMem.MetaData.Name;
            cvtreeForCopy.Add(copy);

            Dictionary<string, string> oldIdToNewIds = new Dictionary<string, string>();
            oldIdToNewIds.Add(_projectId, copy.Id);

            List<CircuitDesignPackage.Misc.CVTreeNode> children = CircuitDesignPackage.FindTreeNodes.ChildNodes(_cvt, _projectId);
            // All new ids are mapped first, so the second loop can rewrite ParentId even when a
            // child's parent comes later in the list. A duplicate child id makes Add throw.
            foreach (CircuitDesignPackage.Misc.CVTreeNode ch in children)
            {
                if (cacheOldIdToNewIds.ContainsKey(ch.Id)) oldIdToNewIds.Add(ch.Id, cacheOldIdToNewIds[ch.Id]);
                else oldIdToNewIds.Add(ch.Id, CircuitDesignPackage.Generator.NewId());
            }
            foreach (CircuitDesignPackage.Misc.CVTreeNode ch in children)
            {
                CircuitDesignPackage.Misc.CVTreeNode newCopy = ch.Copy();
                cvtreeForCopy.Add(newCopy);

                // For example, if P becomes P2 and child C (parent P) maps to C2, the copy gets Id
                // C2 and ParentId P2. A parent id missing from the map is kept as it was.
                if (oldIdToNewIds.ContainsKey(ch.Id)) newCopy.Id = oldIdToNewIds[ch.Id];
                if (oldIdToNewIds.ContainsKey(ch.ParentId)) newCopy.ParentId = oldIdToNewIds[ch.ParentId];
            }

            CVTreeStructureUpdate update = new CVTreeStructureUpdate(nm, _cvt, cvtreeForCopy, "");
            update.Add();
        }

        public NetDataAccess.NetMessage Reverse()
        {
            return null;
        }

        public IEnumerable<CircuitDesignPackage.Document.DesignDB> Diagrams
        {
            get { return _diagrams; }
        }
        public string ReplacedProjectID
        {
            get { return _repProjectId; }
        }
    }
    
	/// <summary>
	/// Queues everything a new project needs: its metadata, empty managers under the ids held in
	/// the metadata, a default object-creation manager and an empty open-diagram list. Each of them
	/// is bonded to the project id.
	/// </summary>
	public class NMCProjectCreate : INetMessageCreator
    {
        private readonly CircuitDesignPackage.Document.ProjectDB _projectMeta;
        private readonly string _appId;
        private CircuitDesignPackage.Misc.CVTreeStructure _cvt;

        public NMCProjectCreate(CircuitDesignPackage.Document.ProjectDB projectMeta, CircuitDesignPackage.Misc.CVTreeStructure cvt)
        {
            _projectMeta = projectMeta;

            _appId = AccessConfigService.AccessConfiguration.ActiveModule;
            _cvt = cvt;
        }
        public NetDataAccess.NetMessage Create()
        {
            NetDataAccess.NetMessage nm = new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User);

            // The tree entry is queued before the records. This only happens for the
            // MFG module when a tree is given.
            AddCVTreeStructure(nm);

            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, _appId);

            // A new project has no parent, so the parent id is empty.
            NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Document.ProjectDB>(nm, dbName, CollectionNames.Project, _projectMeta, "ProjectDB", String.Empty);

            CircuitDesignPackage.Document.EntityManager scm = new CircuitDesignPackage.Document.EntityManager() { Id = _projectMeta.ShareConnMgrId };
            NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Document.EntityManager>(nm, dbName, CollectionNames.EntityManager, scm, "EntityManager", _projectMeta.Id);

            CircuitDesignPackage.Document.EntityManager em1 = new CircuitDesignPackage.Document.EntityManager() { Id = _projectMeta.EntityMgrId };
            NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Document.EntityManager>(nm, dbName, CollectionNames.EntityManager, em1, "EntityManager", _projectMeta.Id);

            CircuitDesignPackage.Document.EntityManager em2 = new CircuitDesignPackage.Document.EntityManager() { Id = _projectMeta.OptionMgrId };
            NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Document.EntityManager>(nm, dbName, CollectionNames.EntityManager, em2, "EntityManager", _projectMeta.Id);


            // Unlike the other managers, the object-creation manager starts from DefaultManager,
            // not empty.
            CircuitDesignPackage.Document.ObjectCreationManager ocm = CircuitDesignPackage.Document.ObjectCreationManager.DefaultManager(_projectMeta.ObjectCreationMgrId);
            NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Document.ObjectCreationManager>(nm, dbName, CollectionNames.EntityManager, ocm, "ObjectCreationManager", _projectMeta.Id);

            CircuitDesignPackage.Document.EntityManager em3 = new CircuitDesignPackage.Document.EntityManager() { Id = _projectMeta.HarnessCodeMgrId };
            NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Document.EntityManager>(nm, dbName, CollectionNames.EntityManager, em3, "EntityManager", _projectMeta.Id);

            CircuitDesignPackage.Document.EntityManager em4 = new CircuitDesignPackage.Document.EntityManager() { Id = _projectMeta.FolderMgrId };
            NetObjAdder.AddSaveSzDoc<CircuitDesignPackage.Document.EntityManager>(nm, dbName, CollectionNames.EntityManager, em4, "EntityManager", _projectMeta.Id);

            OpenDiagramList odl = new OpenDiagramList(_projectMeta.Id);
            NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.OpenDiagramList, odl);

            return nm;
        }
        /// <summary>
        /// Adds a root node at level 0 that carries the project's id and name.
        /// </summary>
        private void AddCVTreeStructure(NetDataAccess.NetMessage nm)
        {
            if (_appId != CommPackage.Apps.Mfg.ToString()) return;
            if (_cvt == null) return;

            string id = _projectMeta.Id;
            string name = _projectMeta.Name;

            CircuitDesignPackage.Misc.CVTreeNode node = new CircuitDesignPackage.Misc.CVTreeNode() { Id = id, Name = name, Level = 0 };

            CVTreeStructureUpdate update = new CVTreeStructureUpdate(nm, _cvt, node, "");
            update.Add();
        }
        public NetDataAccess.NetMessage Reverse()
        {
            return null;
        }
    }
}

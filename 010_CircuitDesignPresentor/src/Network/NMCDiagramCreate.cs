/*
 * Builds the network message that registers a newly created diagram on the server, and updates the
 * in-memory project, folder and open-diagram objects along the way. Create appends queries to one
 * NetMessage in a fixed order: the folder update, the project update, the tree-structure update
 * (KDS only), one create query holding all of the diagram's documents, the open-diagram-list
 * update, and the lock. The extra documents depend on the active module: CLD adds a unit request
 * manager and a raw drawing image, and KDS adds report managers and a KDS drawing image. The lock
 * request also controls the open-list and lock queries.
 */
using System;
using CircuitDesignPackage.Document;
using NetDataPkg;
using NetDataAccess;
using AccessConfigService;
using CommPackage;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using ZenbeNex;
using CircuitDesignPackage.Report;

namespace CircuitDesignPresentor.Network
{
    /// <summary>
    /// Message creator for a brand-new diagram; the constructor only stores its arguments, and all
    /// lookups and mutations happen inside Create.
    /// </summary>
    public class NMCDiagramCreate : INetMessageCreator
    {
        private readonly ProjectDB _project;
        private readonly ICircuitDesign _diagram;
        /// <summary>
        /// Either the project id, meaning the diagram sits at the project root with no folder
        /// update, or the id of a DesignFolderNode in the project's folder manager.
        /// </summary>
        private readonly string _parentNodeId;
        /// <summary>
        /// When true, Create also records the diagram in the open-diagram list and adds a lock
        /// query, and it returns null if no list is found.
        /// </summary>
        private readonly bool _requestLock;
        /// <summary>
        /// Consulted only under the KDS module, and skipped there when null.
        /// </summary>
        private readonly CVTreeStructure _cvt;

        public NMCDiagramCreate(ProjectDB project, ICircuitDesign diagram, string parentNodeId, bool requestLock, CVTreeStructure cvt)
        {
            _project = project;
            _diagram = diagram;
            _parentNodeId = parentNodeId;
            _requestLock = requestLock;
            _cvt = cvt;
        }

        public NetMessage Create()
        {
            NetMessage nm = new NetMessage(AccessConfiguration.User, AccessConfiguration.ActiveModule);
            // When a lock is requested but no open-diagram list exists, the whole message is
            // dropped by returning null, before the project and folder objects are changed in
            // memory.
            OpenDiagramList openList = _requestLock ? NetObjGetter.FindOpenDiagramList(_project.Id, AccessConfiguration.ActiveModule) : null;
            if (_requestLock && openList == null) return null;

            // These helpers put their queries into nm ahead of the create query, so folder,
            // project and tree updates come first in nm.Queries.
            UpdateFolderHierarchy(_diagram.CDocument.FromDB, nm);
            UpdateProject(_diagram.CDocument.FromDB, nm);
            UpdateCVTreeStructure(nm);

            NetQuery diagQuery = new NetQuery(Operations.Create);
            Design cDocument = _diagram.CDocument;
            string id = _diagram.Id;

            // All four entity managers use the same type name "EntityManager" and are keyed by the
            // diagram id.
            NetObjAdder.AddCreateLargeDoc<EntityManager>(cDocument.EntityMgr, "EntityManager", id, diagQuery);
            NetObjAdder.AddCreateLargeDoc<EntityManager>(cDocument.EntityConnMgr, "EntityManager", id, diagQuery);
            NetObjAdder.AddCreateLargeDoc<EntityManager>(cDocument.SchematicConnMgr, "EntityManager", id, diagQuery);
            NetObjAdder.AddCreateLargeDoc<EntityManager>(cDocument.UsageMgr, "EntityManager", id, diagQuery);
            NetObjAdder.AddCreateSmallDoc<CircuitSheet>(cDocument.Sheet, "CircuitSheet", id, diagQuery);
            // The design record gets the project id and its link ids before it is serialized, and
            // unlike the managers above it is keyed by the project id.
            DesignDB dgnDB = cDocument.FromDB;
            dgnDB.ProjectId = _project.Id;
            dgnDB.SetLinkIds(_diagram);
            NetObjAdder.AddCreateSmallDoc(dgnDB, "DesignDB", _project.Id, diagQuery);
            // Only the id taken from the design record is set on this history manager.
            HistoryManager histMgr = new HistoryManager() { Id = dgnDB.HistoryMgrId };
            NetObjAdder.AddCreateMicroDoc(histMgr, "HistoryManager", _project.Id, diagQuery);

            // Null when the figure container is not a BasicFigureContainer; it is passed on to
            // AddCreateDrawingDoc unchanged.
            BasicFigureContainer container = _diagram.Presentor.FigureContainer as BasicFigureContainer;
            // The module is compared with the enum member's name, so CLD and KDS each add only
            // their own documents.
            if (AccessConfiguration.ActiveModule == Apps.CLD.ToString())
            {
                NetObjAdder.AddCreateLargeDoc<EntityManager>(cDocument.UnitRequestMgr, "EntityManager", id, diagQuery);
                NetObjAdder.AddCreateDrawingDoc(container, dgnDB.Id, AppDrawingCatgs.RawImage, diagQuery);
            }

            if (AccessConfiguration.ActiveModule == Apps.KDS.ToString())
            {
                NetObjAdder.AddCreateReportMgr<ReportManager>(cDocument.WireListMgr, ReportType.WireList.ToString(), id, diagQuery);
                NetObjAdder.AddCreateReportMgr<ReportManager>(cDocument.ConnectorListMgr, ReportType.ConnectorList.ToString(), id, diagQuery);
                NetObjAdder.AddCreateReportMgr<ReportManager>(cDocument.OptionListMgr, ReportType.OptionList.ToString(), id, diagQuery);
                NetObjAdder.AddCreateReportMgr<ReportManager>(cDocument.PartnumberListMgr, ReportType.PartnumberList.ToString(), id, diagQuery);
                NetObjAdder.AddCreateReportFigureMgr(cDocument.SymbolListMgr, ReportType.SymbolList.ToString(), id, diagQuery);
                NetObjAdder.AddCreateDrawingDoc(container, dgnDB.Id, AppDrawingCatgs.KDSImage, diagQuery);
            }
            nm.Queries.Add(diagQuery);

            // Runs after the create query is added; with no lock requested it adds nothing and
            // openList stays null.
            UpdateOpenDiagramList(nm, openList);
            
            if (_requestLock)
            {
                // A separate create query on the Lock table, keyed by the diagram id and tagged
                // with the current user and module.
                NetQuery queryLock = new NetQuery(Operations.Create) { TableType = (int)Tables.Lock };
                queryLock.Locks.Add(new SzLock()
                {
                    Id = _diagram.Id, User = AccessConfiguration.User, Tag = AccessConfiguration.ActiveModule
                });
                nm.Queries.Add(queryLock);
            }
            return nm;
        }

        /// <summary>
        /// Produces no reverse message.
        /// </summary>
        public NetMessage Reverse()
        {
            return null;
        }

        /// <summary>
        /// Returns true without adding a query when the parent is the project root, and returns
        /// false with no query when the folder manager or the parent node cannot be found.
        /// </summary>
        private bool UpdateFolderHierarchy(DesignDB dgnDB, NetMessage nm)
        {
            if (_project.Id.Equals(_parentNodeId)) return true;

            EntityManager em = NetObjGetter.FindOneDocument<EntityManager>(Tables.Folder, _project.FolderMgrId, AccessConfiguration.ActiveModule);
            if (em == null) return false;

            DesignFolderNode dfn = em.Find<DesignFolderNode>(_parentNodeId);
            if (dfn == null) return false;

            // The parent node gains the new design id, and the whole folder manager is then sent
            // back as an update.
            dfn.ChildNodeIds.Add(dgnDB.Id);
            NetQuery query = new NetQuery(Operations.Update);
            NetObjAdder.AddUpdate(em, Tables.Folder, query);

            nm.Queries.Add(query);

            return true;
        }

        /// <summary>
        /// Adds the design id to the project, with the id as both key and value, then sends the
        /// whole project as an update.
        /// </summary>
        private void UpdateProject(DesignDB dgnDB, NetMessage nm)
        {
            _project.DesignIds.Add(dgnDB.Id, dgnDB.Id);

            // A naming code is registered only the first time it is seen, so a later diagram with
            // the same code keeps the start number already stored.
            if (!string.IsNullOrEmpty(dgnDB.Code) && !_project.WireNamingCodes.ContainsKey(dgnDB.Code))
                _project.WireNamingCodes.Add(dgnDB.Code, new NamingCode() { StartNumber = dgnDB.StartCode });

            NetQuery query = new NetQuery(Operations.Update);
            NetObjAdder.AddUpdate(_project, Tables.Project, query);

            nm.Queries.Add(query);
        }

        private void UpdateCVTreeStructure(NetMessage nm)
        {
            if (AccessConfiguration.ActiveModule != Apps.KDS.ToString()) return;
            if (_cvt == null) return;

            // Revision and drawing attributes fall back to empty strings when the document or its
            // DB record is missing.
            string rev = "";
            string drw = "";
            if (_diagram.CDocument != null)
            {
                if (_diagram.CDocument.FromDB != null)
                {
                    rev = _diagram.CDocument.FromDB.Revision;
                    drw = _diagram.CDocument.FromDB.ItemCode;
                }
            }

            // The tree node is placed under _parentNodeId with the Diagram node type, and
            // CVTreeStructureUpdate receives the message, the tree and the node.
            CVTreeNode nd = new CVTreeNode(_diagram.Id, _parentNodeId, _diagram.Name, (int)CVTreeNodeType.Diagram);
            nd.Attrs.Add(CVTreeAttr.Rev.ToString(), rev);
            nd.Attrs.Add(CVTreeAttr.Drawing.ToString(), drw);
            CVTreeStructureUpdate cvtUpdate = new CVTreeStructureUpdate(nm, _cvt, nd);
            cvtUpdate.Add();
        }

        /// <summary>
        /// list is non-null whenever _requestLock is true, because Create returns early otherwise.
        /// </summary>
        private void UpdateOpenDiagramList(NetMessage nm, OpenDiagramList list)
        {
            if (!_requestLock) return;

            NetQuery query = NetQuery.UpdateQuery();

            string diagramId = _diagram.Id;
            string name = _diagram.Name;
            // An existing entry for this diagram is overwritten with the current user, so each
            // diagram id holds one entry.
            if (list.DiagramIDs.ContainsKey(diagramId))
            {
                list.DiagramIDs[diagramId] = new OpenedDiagramInfo()
                {
                    Name = name, User = AccessConfiguration.User
                };
            }
            else
            {
                list.DiagramIDs.Add(diagramId, new OpenedDiagramInfo()
                {
                    Name = name, User = AccessConfiguration.User
                });
            }
            // The entire list object is sent in the update query.
            query.OpenDiagramLists.Add(list);
            nm.Queries.Add(query);
        }
    }
}

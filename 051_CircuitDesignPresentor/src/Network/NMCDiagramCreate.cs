/*
 * Builds one NetMessage that records a newly created circuit diagram, with each document write and
 * update added to that message. Create first adds the folder, project and tree updates through the
 * private helpers. It then adds saves for the design's managers, sheet, DesignDB and a new history
 * manager, followed by the report and drawing documents that belong to the active module. Every
 * step reads the module, domain and user from AccessConfiguration, so those must be set before
 * Create runs. When a lock is requested, Create also rewrites the open diagram list and adds a
 * lock record, and returns null if that list cannot be read.
 */
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CommPackage;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
using NetDataAccess;
using NetDataPkg;
using System;

namespace CircuitDesignPresentor.Network
{
    public class NMCDiagramCreate : INetMessageCreator
    {
        readonly ProjectDB _project;
        readonly ICircuitDesign _diagram;
        readonly string _parentNodeId;
        readonly bool _requestLock;
        readonly CVTreeStructure _cvt;
        /// <summary>
        /// Only stores the arguments; nothing is read or sent until Create. parentNodeId is either
        /// a folder node id or the project id itself, and cvt may be null outside the Mfg module.
        /// </summary>
        public NMCDiagramCreate(ProjectDB project, ICircuitDesign diagram, string parentNodeId, bool requestLock, CVTreeStructure cvt)
        {
            _project = project;
            _diagram = diagram;
            _parentNodeId = parentNodeId;
            _requestLock = requestLock;
            _cvt = cvt;
        }

        #region INetMessageCreator implements
        /// <summary>
        /// Returns the filled message, or null when a lock is requested and the open diagram list
        /// cannot be found. The project, folder and tree updates are added before the diagram's own
        /// documents.
        /// </summary>
        public NetMessage Create()
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            // The boolean result is not checked, so a missing folder manager or folder node leaves
            // the message without a folder update but does not stop it.
            UpdateFolderHierarchy(nm, _diagram.CDocument.FromDB);
            UpdateProject(nm, _diagram.CDocument.FromDB);
            UpdateCVTreeStructure(nm);

            CircuitDesignPackage.Document.Design dgn = _diagram.CDocument;
            string id = _diagram.Id;
            string tag = AccessConfigService.AccessConfiguration.ActiveModule;
            string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, tag);

            // The four managers and the sheet are keyed to the diagram id, while DesignDB and the
            // history manager below are keyed to the project id.
            NetObjAdder.AddSaveSzDoc(nm, domain, CollectionNames.EntityManager, dgn.EntityMgr, "EntityManager", id);
            NetObjAdder.AddSaveSzDoc(nm, domain, CollectionNames.EntityManager, dgn.EntityConnMgr, "EntityManager", id);
            NetObjAdder.AddSaveSzDoc(nm, domain, CollectionNames.EntityManager, dgn.SchematicConnMgr, "EntityManager", id);
            NetObjAdder.AddSaveSzDoc(nm, domain, CollectionNames.EntityManager, dgn.UsageMgr, "EntityManager", id);
            NetObjAdder.AddSaveSzDoc(nm, domain, CollectionNames.Project, dgn.Sheet, "CircuitSheet", id);

            CircuitDesignPackage.Document.DesignDB dgnDB = dgn.FromDB;
            // ProjectId and the link ids must be written into the DesignDB before it is added, so
            // the saved record points back to its project and managers.
            dgnDB.ProjectId = _project.Id;
            dgnDB.SetLinkIds(_diagram);
            NetObjAdder.AddSaveSzDoc(nm, domain, CollectionNames.Project, dgnDB, "DesignDB", _project.Id);
            // A new HistoryManager with only its Id set is stored under the id the DesignDB
            // already refers to.
            CircuitDesignPackage.Manager.HistoryManager historyMgr = new CircuitDesignPackage.Manager.HistoryManager() { Id = dgnDB.HistoryMgrId };
            NetObjAdder.AddSaveSzDoc(nm, domain, CollectionNames.CacheDocFolder, historyMgr, "HistoryManager", _project.Id);

            // The cast yields null when the figure container is not a BasicFigureContainer, and
            // that null is then passed to the drawing save.
            ZenbeNex.BasicFigureContainer bfc = _diagram.Presentor.FigureContainer as ZenbeNex.BasicFigureContainer;
            // CableLink and Mfg each add their own extra documents plus a drawing; in any other
            // module no drawing is saved.
            if (tag == Apps.CableLink.ToString())
            {
                NetObjAdder.AddSaveSzDoc(nm, domain, CollectionNames.EntityManager, dgn.UnitRequestMgr, "EntityManager", id);
                NetObjAdder.AddSaveSzDrawingDoc(nm, domain, CollectionNames.Drawing, bfc, dgnDB.Id, tag);
            }

            if (tag == Apps.Mfg.ToString())
            {
                NetObjAdder.AddSaveSzDoc(nm, domain, CollectionNames.Report, dgn.WireListMgr, ReportType.Wire.ToString(), id);
                NetObjAdder.AddSaveSzDoc(nm, domain, CollectionNames.Report, dgn.ConnectorListMgr, ReportType.Connector.ToString(), id);
                NetObjAdder.AddSaveSzDoc(nm, domain, CollectionNames.Report, dgn.OptionListMgr, ReportType.Option.ToString(), id);
                NetObjAdder.AddSaveSzDoc(nm, domain, CollectionNames.Report, dgn.PartnumberListMgr, ReportType.Partnumber.ToString(), id);
                NetObjAdder.AddSaveSzReportFigureDoc(nm, domain, CollectionNames.Report, dgn.SymbolListMgr, ReportType.Figure.ToString(), id);

                NetObjAdder.AddSaveSzDrawingDoc(nm, domain, CollectionNames.Drawing, bfc, dgnDB.Id, tag);
            }

            // Runs after all saves are added; a failure here discards the whole message instead of
            // returning it without the open-list entry.
            if (!UpdateOpenDiagramList(nm))
            { return null; }
            if (_requestLock)
            {
                // The lock is keyed to the diagram id and tagged with the module, and it is saved
                // in the "auth" domain rather than the module domain.
                SzLock szLock = new SzLock() { Id = _diagram.Id, User = AccessConfigService.AccessConfiguration.User, Tag = tag };
                NetObjAdder.AddSaveDoc(nm, "auth", CollectionNames.SzLock, szLock);
            }

            return nm;
        }

        /// <summary>
        /// No reverse message exists for a creation; callers always get null.
        /// </summary>
        public NetMessage Reverse()
        {
            return null;
        }
        #endregion

        #region private functions
        /// <summary>
        /// Adds the new DesignDB id to the child list of the parent folder node and queues the
        /// folder manager for update. A parent id equal to the project id means the diagram sits at
        /// the project root, so no folder changes and true is returned. It returns false when the
        /// folder manager or the node cannot be found.
        /// </summary>
        private bool UpdateFolderHierarchy(NetMessage nm, DesignDB dgnDB)
        {
            if (_project.Id.Equals(_parentNodeId))
            { return true; }

            string tag = AccessConfigService.AccessConfiguration.ActiveModule;
            string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, tag);
            CircuitDesignPackage.Document.EntityManager entyXMgr = NetObjGetter.FindDocument<CircuitDesignPackage.Document.EntityManager>(domain, CollectionNames.EntityManager, _project.FolderMgrId);
            if (entyXMgr == null)
            { return false; }

            CircuitDesignPackage.Foundation.DesignFolderNode dfn = entyXMgr.Find< CircuitDesignPackage.Foundation.DesignFolderNode>(_parentNodeId);
            if (dfn == null)
            { return false; }

            dfn.ChildNodeIds.Add(dgnDB.Id);
            NetObjAdder.AddUpdateContent(nm, domain, CollectionNames.EntityManager, entyXMgr);
            return true;
        }

        private void UpdateProject(NetMessage nm, DesignDB dgnDB)
        {
            // Adds the design id as both key and value.
            _project.DesignIds.Add(dgnDB.Id, dgnDB.Id);
            // A naming code is added only when the design has a non-empty code the project does
            // not yet hold. For example, code "W" with StartCode 100 adds an entry "W" with
            // StartNumber 100, and a second design using "W" adds nothing.
            if (!string.IsNullOrEmpty(dgnDB.Code) && !_project.WireNamingCodes.ContainsKey(dgnDB.Code))
            {
                _project.WireNamingCodes.Add(dgnDB.Code, new NamingCode() { StartNumber = dgnDB.StartCode });
            }
            string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            NetObjAdder.AddUpdateContent(nm, domain, CollectionNames.Project, _project);
        }

        /// <summary>
        /// Adds a diagram-level node under the parent to the manufacturing tree. Only the Mfg
        /// module with a supplied tree does this; in every other case it returns without touching
        /// nm.
        /// </summary>
        private void UpdateCVTreeStructure(NetMessage nm)
        {
            string tag = AccessConfigService.AccessConfiguration.ActiveModule;
            if (tag != Apps.Mfg.ToString())
            { return; }
            if (_cvt == null)
            { return; }

            // Revision and item code stay empty strings when the design or its DesignDB is null.
            string revision = "";
            string itemCode = "";
            if (_diagram.CDocument != null)
            {
                if (_diagram.CDocument.FromDB != null)
                {
                    revision = _diagram.CDocument.FromDB.Revision;
                    itemCode = _diagram.CDocument.FromDB.ItemCode;
                }
            }

            CVTreeNode cvtn = new CVTreeNode(_diagram.Id, _parentNodeId, _diagram.Name, (int)LocationLevel.Diagram);
            cvtn.Attrs.Add(CVTreeAttr.Rev.ToString(), revision);
            cvtn.Attrs.Add(CVTreeAttr.ItemCode.ToString(), itemCode);
            CVTreeStructureUpdate cvts = new CVTreeStructureUpdate(nm, _cvt, cvtn);
            cvts.Add();
        }

        /// <summary>
        /// Records the current user as the one holding the diagram and adds a save of the whole
        /// list. Without a lock request the list is left alone and true is returned; false means
        /// the list could not be read.
        /// </summary>
        private bool UpdateOpenDiagramList(NetMessage nm)
        {
            if (!_requestLock)
            { return true; }

            var odl = NetObjGetter.GetOpenDiagramList(_project.Id, AccessConfigService.AccessConfiguration.ActiveModule);
            if (odl == null)
            { return false; }

            string diagramId = _diagram.Id;
            string diagramName = _diagram.Name;
            // An existing entry is overwritten, so reopening the same diagram id replaces its name
            // and user instead of failing on a duplicate key.
            if (odl.DiagramIDs.ContainsKey(diagramId))
            {
                odl.DiagramIDs[diagramId] = new OpenedDiagramInfo() { Name = diagramName, User = AccessConfigService.AccessConfiguration.User };
            }
            else
            {
                odl.DiagramIDs.Add(diagramId, new OpenedDiagramInfo() { Name = diagramName, User = AccessConfigService.AccessConfiguration.User });
            }
            string domain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);
            NetObjAdder.AddSaveDoc(nm, domain, CollectionNames.OpenDiagramList, odl);
            return true;
        }
        #endregion
    }
}

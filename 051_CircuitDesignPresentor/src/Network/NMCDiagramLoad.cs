/*
 * Builds the message that opens a stored diagram for the active module. It can also lock the
 * diagram for the current user and optionally fetch its drawing geometry. Create needs the design
 * record and the project's open-diagram list. With a lock request, it saves a lock document and
 * the updated open list before queuing any reads. It then queues reads for the diagram's managers
 * and sheet info, and for extra documents chosen by the module.
 */
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CommPackage;
using LicensePackage;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network
{
    public class NMCDiagramLoad : INetMessageCreator
    {
        private readonly string _diagramId;
        private readonly bool _requestLock;
        private readonly bool _loadGeometry;
        private DesignDB _dgn;

        public NMCDiagramLoad(DesignDB dgn, bool requestLock, bool loadGeometry)
        {
            _dgn = dgn;
            // The id is read from dgn here, so dgn must not be null when this object is built.
            _diagramId = dgn.Id;
            _requestLock = requestLock;
            _loadGeometry = loadGeometry;
        }

        public NetMessage Create()
        {
            var actMod = AccessConfiguration.ActiveModule;
            var dbName = DatabaseNames.GetName(AccessConfiguration.Domain, actMod);
            if(_dgn == null)  _dgn = NetObjGetter.FindDocument<DesignDB>(dbName, CollectionNames.Project, _diagramId);
            if (_dgn == null) return null;
            
            // This is the open-diagram list for the design's project in the active module. If it
            // cannot be obtained, Create returns null and no message is produced.
            var openedDiaLdList = NetObjGetter.GetOpenDiagramList(_dgn.ProjectId, actMod);
            if (openedDiaLdList == null) return null;

            var nm = new NetMessage(AccessConfiguration.User);//  전달용
            if (_requestLock)
            {
                // The lock is keyed by the diagram id and records the user, with the module as its
                // tag. It is saved to the auth database, not the module database.
                var lc = new SzLock {Id = _dgn.Id, User = AccessConfiguration.User, Tag = actMod};
                NetObjAdder.AddSaveDoc(nm, "auth", CollectionNames.SzLock, lc);
                // The entry for this diagram is replaced or added, so reopening a diagram records
                // the current user. The whole list is then saved back.
                if (openedDiaLdList.DiagramIDs.ContainsKey(_dgn.Id))
                {
                    openedDiaLdList.DiagramIDs[_dgn.Id] = new OpenedDiagramInfo
                    {
                        Name = _dgn.Name,
                        User = AccessConfiguration.User
                    };
                }
                else
                {
                    openedDiaLdList.DiagramIDs.Add(_dgn.Id, new OpenedDiagramInfo
                    {
                        Name = _dgn.Name,
                        User = AccessConfiguration.User
                    });
                }
                NetObjAdder.AddSaveDoc(nm, dbName, CollectionNames.OpenDiagramList, openedDiaLdList);
            }

            // The four entity managers and the sheet info are read in every module. These reads
            // come after any lock saves in the message.
            NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.EntityManager, _dgn.EntityMgrId);
            NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.EntityManager, _dgn.EntityConnMgrId);
            NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.EntityManager, _dgn.SchematicConnMgrId);
            NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.EntityManager, _dgn.DesignUsageMgrId);
            NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.Project, _dgn.SheetInfoId);
            // The unit request manager exists only for the HarnessDesignEditor; the report lists
            // are read only by the MFG and Work modules.
            if (actMod == Apps.HarnessDesignEditor.ToString())
            {
                NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.EntityManager, _dgn.UnitRequestMgrId);
            }
            if (actMod == Apps.Mfg.ToString() || actMod == Apps.Sub.ToString())
            {
                // The five report list managers are read by the ids stored on the design, only in
                // the Mfg and Sub modules.
                NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.Report, _dgn.WireListMgrId);
                NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.Report, _dgn.ConnectorListMgrId);
                NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.Report, _dgn.OptionListMgrId);
                NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.Report, _dgn.PartnumberListMgrId);
                NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.Report, _dgn.SymbolListMgrId);
            }
            // The drawing document shares the diagram id, so the geometry is read by _dgn.Id.
            if (_loadGeometry)
            {
                NetObjAdder.AddReadDoc(nm, dbName, CollectionNames.Drawing, _dgn.Id);
            }

            return nm;
        }

        /// <summary>
        /// Loading has no undo message, so Reverse returns null.
        /// </summary>
        public NetMessage Reverse()
        {
            return null;
        }
    }
}

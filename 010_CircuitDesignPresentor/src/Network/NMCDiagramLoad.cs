/*
 * Builds the network message that opens a diagram. When no diagram is held, Create first looks it
 * up again by id. It can then add a lock plus an update that records the current user in the
 * project's open-diagram list. Next it adds find-one queries for the diagram's manager documents
 * and its module-specific lists, and for its geometry if requested. Reverse returns null.
 */
using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CommPackage;
using NetDataPkg;
using NetDataAccess;
namespace CircuitDesignPresentor.Network
{
  public class NMCDiagramLoad : INetMessageCreator
  {
    /// <summary>
    /// The id is kept apart from _dgn so that Create can look the diagram up again when _dgn is
    /// null.
    /// </summary>
    readonly string _diagramId;
    readonly bool _requestLock;
    readonly bool _loadGeometry;
    DesignDB _dgn;

    public NMCDiagramLoad(DesignDB dgn, bool requestLock, bool loadGeometry)
    {
      _dgn = dgn;
      _diagramId = dgn.Id;
      _requestLock = requestLock;
      _loadGeometry = loadGeometry;
    }
    
    public NetMessage Create()
    {
      string activeModule = AccessConfiguration.ActiveModule;
      if (_dgn == null)
        _dgn = NetObjGetter.FindOneDocument<DesignDB>(Tables.BuildListArray, _diagramId, activeModule);
      // Null, not an empty message, signals that the diagram or its project's open-diagram list
      // could not be found.
      if (_dgn == null) return null;

      OpenDiagramList odl = NetObjGetter.FindOpenDiagramList(_dgn.ProjectId, activeModule);
      if (odl == null) return null;
      NetMessage nm = new NetMessage(AccessConfiguration.User, activeModule);
      if (_requestLock)
      {
        NetQuery nqr = new NetQuery(Operations.Lock) { TableType = (int)Tables.LockTable };
        nqr.Locks.Add(new SzLock { Id = _dgn.Id, User = AccessConfiguration.User, Tag = activeModule });
        nm.Queries.Add(nqr);
        NetQuery nqor = NetQuery.UpdateQuery();
        // An existing entry for this diagram is overwritten, so the entry names the current user
        // as the opener.
        if (odl.DiagramIDs.ContainsKey(_dgn.Id))
        {
          odl.DiagramIDs[_dgn.Id] = new OpenedDiagramInfo() { Name = _dgn.Name, User = AccessConfiguration.User };
        }
        else
        {
          odl.DiagramIDs.Add(_dgn.Id, new OpenedDiagramInfo() { Name = _dgn.Name, User = AccessConfiguration.User });
        }
        // The whole open-diagram list is sent back as one update, in the same message as the lock.
        nqor.OpenDiagramLists.Add(odl);


        nm.Queries.Add(nqor);
      }

      // These five lookups are added for every module. The next blocks add more only when the
      // active module string equals the schematic or manufacturing enum name.
      nm.Queries.Add(new NetQuery(Operations.FindOne) { RecordId = _dgn.EntityMgrId, TableType = (int)Tables.Document });
      nm.Queries.Add(new NetQuery(Operations.FindOne) { RecordId = _dgn.EntityConnMgrId, TableType = (int)Tables.Document });
      nm.Queries.Add(new NetQuery(Operations.FindOne) { RecordId = _dgn.SchematicConnMgrId, TableType = (int)Tables.Document });
      nm.Queries.Add(new NetQuery(Operations.FindOne) { RecordId = _dgn.DesignUsageMgrId, TableType = (int)Tables.Document });
      nm.Queries.Add(new NetQuery(Operations.FindOne) { RecordId = _dgn.SheetInfoId, TableType = (int)Tables.BuildListArray });

      if (activeModule == Apps.SchematicDesignPresentor.ToString())
      {
        nm.Queries.Add(new NetQuery(Operations.FindOne) { RecordId = _dgn.UnitRequestMgrId, TableType = (int)Tables.Document });
      }

      if (activeModule == Apps.MfgDesignPresentor.ToString())
      {
        // All five manufacturing lists are read from the LbdWireList table, unlike the
        // Document-table managers above.
        nm.Queries.Add(new NetQuery(Operations.FindOne) { RecordId = _dgn.WireListMgrId, TableType = (int)Tables.LbdWireList });
        nm.Queries.Add(new NetQuery(Operations.FindOne) { RecordId = _dgn.ConnectorListMgrId, TableType = (int)Tables.LbdWireList });
        nm.Queries.Add(new NetQuery(Operations.FindOne) { RecordId = _dgn.OptionListMgrId, TableType = (int)Tables.LbdWireList });
        nm.Queries.Add(new NetQuery(Operations.FindOne) { RecordId = _dgn.PartnumberListMgrId, TableType = (int)Tables.LbdWireList });
        nm.Queries.Add(new NetQuery(Operations.FindOne) { RecordId = _dgn.SymbolListMgrId, TableType = (int)Tables.LbdWireList });
      }

      if (_loadGeometry)
      {
        // Geometry is looked up by the diagram id itself rather than by a separate manager id.
        nm.Queries.Add(new NetQuery(Operations.FindOne) { RecordId = _dgn.Id, TableType = (int)Tables.Geometry });
      }

      return nm;
    }

    public NetMessage Reverse()
    {
      return null;
    }
  }
}

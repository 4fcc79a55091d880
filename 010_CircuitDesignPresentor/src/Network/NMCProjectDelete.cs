/*
 * Builds one network message that deletes a project and what it owns. Create first updates the
 * module's own index: the schematic project cache or the manufacturing tree. It then locks the
 * project's designs and deletes the manager documents, the pin-container entities, the build lists
 * and the project record. It adds a delete query built from 30 and the project id, merges in each
 * diagram's delete queries and finally releases the locks. Reverse returns null.
 */
using System;
using System.Collections.Generic;
using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Misc;
using CommPackage;
using NetDataPkg;
using NetDataAccess;

namespace CircuitDesignPresentor.Network
{
  public class NMCProjectDelete : INetMessageCreator
  {
    readonly ProjectDB _project;
    readonly EntityManager _sem;
    readonly List<DesignDB> _diagrams;
    readonly string _am;

    public NMCProjectDelete(ProjectDB project, EntityManager _shareEntMgr, List<DesignDB> diagrams)
    {
      _project = project;
      _sem = _shareEntMgr;
      _diagrams = diagrams;
      // The active module is read once here, so the whole message is built for the module that was
      // active when the object was made.
      _am = AccessConfiguration.ActiveModule;
    }

    public NetMessage Create()
    {
      NetMessage nm = new NetMessage(AccessConfiguration.User, _am);
      UpdateProjectTableCache(nm);
      CVTreeStructure cvt = UpdateCVTreeStructure(nm);
      List<string> ruIds = new List<string>(_project.DesignIds.Keys);
      // The locks taken here and the releases added last enclose all the delete queries of this
      // message, in order.
      NetObjUtil.AddLocks(ruIds, nm, _am);
      List<string> otherIds = new List<string>() { _project.EntityMgrId, 
        _project.ShareConnMgrId, _project.OptionMgrId, _project.HarnessCodeMgrId, _project.FolderMgrId, _project.ObjectCreationMgrId};
      foreach (string oId in otherIds)
      {
        nm.Queries.Add(new NetQuery(Operations.Delete)
        {
          RecordId = oId,
          TableType = (int)Tables.Document
        });
      }
      // Only entities in the shared manager that are pin containers get their entity records
      // deleted; the others are left alone.
      foreach (ICircuitEntity se in _sem.Entities.Values)
      {
        if (se is IPinContainer)
        {
          nm.Queries.Add(new NetQuery(Operations.Delete)
          {
            RecordId = se.Id,
            TableType = (int)Tables.EntityDB
          });
        }
      }
      foreach (string bid in _project.BuildListMap)
      {
        nm.Queries.Add(new NetQuery(Operations.Delete)
        {
          RecordId = bid,
          TableType = (int)Tables.BuildListArray
        });
      }
      nm.Queries.Add(new NetQuery(Operations.Delete)
      {
        RecordId = _project.Id,
        TableType = (int)Tables.BuildListArray
      });
      nm.Queries.Add(NetQuery.DeleteQuery(30, _project.Id));
      NMCDiagramDelete nmcDD;
      NetMessage nmDd;
      foreach (DesignDB dgn in _diagrams)
      {
        // Each diagram is deleted through NMCDiagramDelete's own Create. Its queries are merged
        // in, so the whole project deletion travels as one message.
        nmcDD = new NMCDiagramDelete(null, dgn, null, "", true);
        nmDd = nmcDD.Create();
        nm.Queries.AddRange(nmDd.Queries);
        if (cvt != null && cvt.Nodes.ContainsKey(dgn.Id))
          cvt.Nodes.Remove(dgn.Id);
      }
      NetObjUtil.AddReleaseLocks(ruIds, nm); 
      return nm;
    }

    void UpdateProjectTableCache(NetMessage nm)
    {
      // Only the schematic module keeps a project cache; for any other module this method adds
      // nothing.
      if (!_am.Equals(Apps.SchematicDesignPresentor.ToString())) return;
      Dictionary<string, ProjectDB> dhp = new Dictionary<string, ProjectDB>();
      AttrTable projCache = NetObjGetter.GetProjectCacheTable(out dhp, _am, AttrTableKeys.ProjectCache);
      if (projCache == null) return;
      projCache.Records.Remove(_project.Id);
      NetQuery nq = NetQuery.UpdateQuery();
      NetObjAdder.AddUpdate<AttrTable>(projCache, Tables.Document, nq);
      nm.Queries.Add(nq);
    }

    CVTreeStructure UpdateCVTreeStructure(NetMessage nm)
    {
      if (!_am.Equals(Apps.MfgDesignPresentor.ToString())) return null;
      bool error;
      CVTreeStructure cvt = NetObjGetter.FindOneDocumentWithError<CVTreeStructure>(Tables.Document, "MfgTree"
        , Apps.MfgDesignPresentor.ToString(), out error);
      // A missing tree or a lookup error skips the tree update, and Create then receives null and
      // skips removing diagram nodes.
      if (cvt == null || error) return null;
      List<CVTreeNode> cLvl = FindTreeNodes.ChildNodes(cvt, _project.Id);
      foreach (CVTreeNode cvn in cLvl)
      {
        // Only child nodes at levels 1 and 3 are removed here. The project node follows next, and
        // Create removes the diagram nodes later.
        if (cvn.Level == 1 || cvn.Level == 3)
        {
          cvt.Nodes.Remove(cvn.Id);
        }
      }
      cvt.Nodes.Remove(_project.Id);
      NetQuery nq = NetQuery.UpdateQuery();
      NetObjAdder.AddUpdate<CVTreeStructure>(cvt, Tables.Document, nq);
      nm.Queries.Add(nq);
      return cvt;
    }

    public NetMessage Reverse()
    {
      return null;
    }
  }
}

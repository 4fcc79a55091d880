/*
 * Appends Sync queries against the EntityMgr table to a NetMessage, one query per manager record
 * id. The ids come from a project, from every design in a map, or from a plain id list. Messages
 * whose AppId equals Apps.DWPM get extra manager ids.
 */
using System.Collections.Generic;
using CommPackage;
using LiteNetLib;
using MsgPack.Serialization;
using CircuitDesignPackage.Document;
using NetDataPkg;
using NetDataAccess;

namespace CircuitDesignPresentor.Network
{
    public class NetMsgSetter
    {
        public static void SetNetMsgForProjectMgrEntities(ProjectDB project, NetMessage nm)
        {
            // Only project is null-checked; nm is used directly. A DWPM message gets four queries
            // appended in the order shown, and any other message gets two.
            if (project == null) return;

            if (nm.AppId == Apps.DWPM.ToString())
            {
                nm.Queries.Add(new NetQuery(Operations.Sync) { RecordId = project.EntityMgrId, TableType = Tables.EntityMgr });    //歷縮所需

                nm.Queries.Add(new NetQuery(Operations.Sync) { RecordId = project.ShareConnMgrId, TableType = Tables.EntityMgr });  //檢視設定所需
            }

            nm.Queries.Add(new NetQuery(Operations.Sync) { RecordId = project.OptionMgrId, TableType = Tables.EntityMgr });  //檢視設定所需

            nm.Queries.Add(new NetQuery(Operations.Sync) { RecordId = project.HarnessCodeMgrId, TableType = Tables.EntityMgr });  //檢查所需
        }

        public static void SetNetMsgForAllDesignMgrEntities(Dictionary<string, DesignDB> designMap, NetMessage nm)
        {
            if (designMap == null) return;

            // Each design adds four queries for DWPM and two otherwise, so three designs add
            // twelve or six; the AppId check repeats per design but always gives the same answer.
            foreach (var deisgn in designMap.Values)
            {
                if (nm.AppId == Apps.DWPM.ToString())
                {
                    nm.Queries.Add(new NetQuery(Operations.Sync) { RecordId = deisgn.DesignUsageMgrId, TableType = Tables.EntityMgr });    //歷縮所需

                    nm.Queries.Add(new NetQuery(Operations.Sync) { RecordId = deisgn.EntityConnMgrId, TableType = Tables.EntityMgr });            //歷縮所需
                }

                nm.Queries.Add(new NetQuery(Operations.Sync) { RecordId = deisgn.SchematicConnMgrId, TableType = Tables.EntityMgr });  //檢查所需

                nm.Queries.Add(new NetQuery(Operations.Sync) { RecordId = deisgn.EntityMgrId, TableType = Tables.EntityMgr });                  //後續設定所需
            }
        }

        public static void SetNetMsgForMgrIds(List<string> mgrIds, NetMessage nm)
        {
            // Nothing is appended for a null message, a null list or an empty list; duplicate ids
            // each get their own query.
            if (nm == null) return;
            if (mgrIds == null) return;
            if (mgrIds.Count == 0) return;

            NetQuery q;
            foreach (string id in mgrIds)
            {
                q = new NetQuery(Operations.Sync) { RecordId = id, TableType = Tables.EntityMgr };
                nm.Queries.Add(q);
            }
        }
    }
}

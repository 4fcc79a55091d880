/*
 * Loads a logic project, its designs and the entity managers they point to from a networked
 * document store. GetLogicProject and GetLogicDesigns fetch by project id. GetLogicEntityManager
 * takes both results, gathers the manager ids of the project and of each design, and requests them
 * all in one message. It then unpacks each returned document into a dictionary keyed by document
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using NetDataPkg;
using AccessConfigService;
using CircuitDesignPresentor.IO;

namespace Simulation.Function
{
    public static class DBFunction
    {
        public static ProjectDB GetLogicProject(string projectId)
        {
            var project = NetObjGetter.FindOneDocument<ProjectDB>(Tables.ProjectDB, projectId, "logic");
            if (project == null) return null;
            return project;
        }
        public static Dictionary<string, DesignDB> GetLogicDesigns(string projectId)
        {
            var designs = NetObjGetter.FindRelationDocuments<DesignDB>(Tables.ProjectDB, projectId, "DesignDB", "logic");
            if (designs == null) return null;
            return designs;
        }
        public static Dictionary<string, EntityManager> GetLogicEntityManager(ProjectDB project, Dictionary<string, DesignDB> Designs)
        {
            var entityMgr = new Dictionary<string, EntityManager>();
            List<string> mgrIds = new List<string>();
            // Returns null, not an empty dictionary, when the project is missing, when there are
            // no designs, or when no reply comes back.
            if (project == null) return null;
            if (Designs == null || Designs.Count() == 0) return null;
            //------load project manager------
            mgrIds.Add(project.EntityMgrId);
            mgrIds.Add(project.ShareConnMgrId);
            mgrIds.Add(project.HarnessCodeMgrId);
            mgrIds.Add(project.OptionMgrId);
            //------load design manager------
            foreach (DesignDB dsgDB in Designs.Values)
            {
                mgrIds.Add(dsgDB.EntityConnMgrId);
                mgrIds.Add(dsgDB.EntityMgrId);
                mgrIds.Add(dsgDB.SchematicConnMgrId);
                mgrIds.Add(dsgDB.DesignUsageMgrId);
            }
            NetMessage mgrAckMsg = new NetMessage(AccessConfiguration.User, "logic");
            NetMsgSetter.SetNetMsgForMgrIds(mgrIds, mgrAckMsg);
            MessageSender mgrAckAdapter = new MessageSender(mgrAckMsg);
            //------get response------
            NetMessage mgrRes = mgrAckAdapter.Send(true);
            if (mgrRes == null) return null;
            //------parse response------
            foreach (NetQuery query in mgrRes.Queries)
            {
                // A null query in the reply is skipped, so that reply contributes no managers.
                if (query == null)
                    continue;
                foreach (var szDoc in query.LargeDocs)
                {
                    var mgr = MsgPackSzrUtil.Unpack<EntityManager>(szDoc.Content);
                    // When the reply holds the same document id more than once, only the first
                    // unpacked manager is kept and the others are dropped.
                    if (!entityMgr.ContainsKey(szDoc.Id)) entityMgr.Add(szDoc.Id, mgr);
                }
            }
            return entityMgr;
        }
    }
}

/*
 * Queues read queries for the entity managers that a project or its designs refer to, choosing the
 * database by module. In CablePlanner it reads managers that the other modules do not read.
 */
using CircuitDesignPackage.Document;
using CommPackage;
using NetDataAccess;
using NetDataPkg;
using System.Collections.Generic;


namespace CircuitDesignPresentor.Network
{
    public class NetMsgSetter
    {
        public static void SetNetMsgForProjectMgrEntities(NetMessage nm, ProjectDB project, string appId)
        {
            if (project == null)
                return;
            var dn = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);
            // CablePlanner reads four project managers, entity and shared-connection first; other
            // modules read only the option and harness-code managers. A null project adds nothing.
            if (appId == Apps.CablePlanner.ToString())
            {
                NetObjAdder.AddReadDoc(nm, dn, CollectionNames.EntityManager, project.EntityMgrId);
                NetObjAdder.AddReadDoc(nm, dn, CollectionNames.EntityManager, project.ShareConnMgrId);
            }
            NetObjAdder.AddReadDoc(nm, dn, CollectionNames.EntityManager, project.OptionMgrId);
            NetObjAdder.AddReadDoc(nm, dn, CollectionNames.EntityManager, project.HarnessCodeMgrId);
        }

        public static void SetNetMsgForAllDesignMgrEntities(NetMessage nm, Dictionary<string, DesignDB> designMap, string appId)
        {
            if (designMap == null)
                return;
            var dn = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);
            // Each design adds four reads in CablePlanner and two elsewhere; for example, three
            // designs in CablePlanner give twelve queries. A null map adds nothing.
            foreach (var d in designMap.Values)
            {
                if (appId == Apps.CablePlanner.ToString())
                {
                    NetObjAdder.AddReadDoc(nm, dn, CollectionNames.EntityManager, d.DesignUsageMgrId);
                    NetObjAdder.AddReadDoc(nm, dn, CollectionNames.EntityManager, d.EntityConnMgrId);
                }
                NetObjAdder.AddReadDoc(nm, dn, CollectionNames.EntityManager, d.SchematicConnMgrId);
                NetObjAdder.AddReadDoc(nm, dn, CollectionNames.EntityManager, d.EntityMgrId);
            }
        }
    }
}

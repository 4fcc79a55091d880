/*
 * Static helpers that build or fetch the updated copies of shared connections and pin managers
 * kept on a CacheProjectManager, so repeated changes to one entity id go to a single cached
 * instance.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using Lemonade;
using System.Collections.Generic;

namespace CircuitDesignPackage.Document
{
    public static class ManagerFactory
    {
        /// <summary>
        /// Ignores design and always returns a new empty manager paired with an empty list.
        /// </summary>
        public static Pair<EntityManager, List<EntityPack>> UptShareConnMgr(ICircuitDesign design)
        {
            EntityManager mgr = new EntityManager();
            
            return new Pair<EntityManager, List<EntityPack>>(mgr, new List<EntityPack>());
        }
        
        /// <summary>
        /// Returns the cached pin manager for entityId, or fetches it from the project and caches
        /// it. A null result is not cached, so the next call asks the project again.
        /// </summary>
        public static PinManager FindUpdatedSharePinMgr(ICircuitDesign design, CacheProjectManager cpm, string entityId)
        {
            if (cpm.ExistPinMgr(entityId))
                return cpm.UpdatedSharePinMgrMap[entityId];

            PinManager sharePinMgr = design.Project.FindPinManager(entityId, true);
            cpm.SetPinMgr(sharePinMgr);
            return sharePinMgr;
        }

        
        /// <summary>
        /// Reuses the updated connection if one exists. Otherwise it clones the original from
        /// ShareConnMgr, or creates a blank one when there is no original, and registers it so
        /// later calls return the same instance.
        /// </summary>
        public static ShareConn FindUpdatedShareConn(CacheProjectManager cpm, string entityId)
        {
            if(cpm.UpdatedShareConnMgr.Contains(entityId))
                return cpm.UpdatedShareConnMgr.Find<ShareConn>(entityId);

            ShareConn updatedShareConn = cpm.ShareConnMgr.Find<ShareConn>(entityId);
            ShareConn newShareConn = null;
            if (updatedShareConn == null)
            {
                newShareConn = new ShareConn(entityId);
            }
            else
            {
                newShareConn = new ShareConn(updatedShareConn);
            }

            cpm.UpdatedShareConnMgr.Add(newShareConn);
            return newShareConn;
        }

        
        /// <summary>
        /// Unlike the overload above, this one never consults an original, so a missing id always
        /// yields a new blank connection.
        /// </summary>
        public static ShareConn FindUpdatedShareConn(EntityManager updatedShareConnMgr, string entityId)
        {
            if (updatedShareConnMgr.Contains(entityId))
                return updatedShareConnMgr.Find<ShareConn>(entityId);

            ShareConn newShareConn = new ShareConn(entityId);
            updatedShareConnMgr.Add(newShareConn);

            return newShareConn;
        }
    }
}

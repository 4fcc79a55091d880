/*
 * Static lookups that pull schematic connections, entity connections, entities, shared connections
 * and usages out of a dictionary of EntityManagers keyed by the manager ids held on a DesignDB or
 * ProjectDB. Each lookup first picks the manager through the id stored on the design. It then
 * either indexes Entities directly by id, or scans Entities.Values and casts each entry to the
 * expected type. GetEntity chains these calls: schematic connection, then its parent when it has
 * no entity connection of its own, then entity connection, then entity. An empty string means an
 * id was not given, and most methods return null when the manager or the id is absent.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;

namespace Simulation.Function
{
    public static class EntityGetFunction
    {
        /// <summary>
        /// A non-empty scmid wins and is looked up directly. If scmid is empty, the method scans
        /// for an EntityConnId equal to ecid, and if both are empty it returns null. The "as" cast
        /// yields null for an entity that is not a SchmConn.
        /// </summary>
        public static SchmConn GetSchmConn(string scmid, string ecid, DesignDB sdes, Dictionary<string, EntityManager> ems)
        {
            if (!ems.ContainsKey(sdes.SchematicConnMgrId)) return null;
            if (scmid != "")
            {
                if (!ems[sdes.SchematicConnMgrId].Entities.ContainsKey(scmid)) return null;
                return ems[sdes.SchematicConnMgrId].Entities[scmid] as SchmConn;
            }
            else if (ecid != "")
            {
                // The scan does not break, so when several schematic connections share the same
                // EntityConnId, the last one in enumeration order is returned. The direct cast
                // requires every entity in this manager to be a SchmConn.
                SchmConn scm = null;
                foreach (var iec in ems[sdes.SchematicConnMgrId].Entities.Values)
                {
                    SchmConn ec = (SchmConn)iec;
                    if (ecid == ec.EntityConnId)
                    {
                        scm = ec;
                    }
                }

                return scm;
            }

            return null;
        }

        /// <summary>
        /// The first design in list order whose loaded schematic manager contains scmid supplies
        /// the result, and designs whose manager is not in ems are skipped.
        /// </summary>
        public static SchmConn GetSchmConn(string scmid, List<DesignDB> sdes, Dictionary<string, EntityManager> ems)
        {

            foreach (var design in sdes)
            {
                if (!ems.ContainsKey(design.SchematicConnMgrId)) continue;
                EntityManager sem = ems[design.SchematicConnMgrId];
                if (sem.Entities.ContainsKey(scmid))
                {
                    return sem.Entities[scmid] as SchmConn;
                }
            }
            return null;
        }


        /// <summary>
        /// Collects children whose ParentId equals pid and whose Type lies in the inclusive range
        /// 4000 to 4002; for example Type 4001 is kept and 4003 is not. It returns null when the
        /// manager is missing, but an empty list when pid is empty.
        /// </summary>
        public static List<SchmConn> GetParentSplicechmConn(string pid, DesignDB sdes, Dictionary<string, EntityManager> ems)
        {
            List<SchmConn> schms = new List<SchmConn>();
            if (!ems.ContainsKey(sdes.SchematicConnMgrId)) return null;
            if (pid != "")
            {
                foreach (var iec in ems[sdes.SchematicConnMgrId].Entities.Values)
                {
                    SchmConn scm = (SchmConn)iec;
                    if (scm.ParentId == pid)
                    {
                        if (4000 <= scm.Type && scm.Type <= 4002)
                            schms.Add(scm);
                    }
                }
            }

            return schms;
        }


        /// <summary>
        /// Same id-first-then-scan shape as GetSchmConn, except that the scan on EntityId stops at
        /// the first match.
        /// </summary>
        public static EntityConn GetEntityConn(string ecid, string etid, DesignDB sdes, Dictionary<string, EntityManager> ems)
        {
            if (!ems.ContainsKey(sdes.EntityConnMgrId)) return null;
            if (ecid != "")
            {
                if (!ems[sdes.EntityConnMgrId].Entities.ContainsKey(ecid)) return null;
                return ems[sdes.EntityConnMgrId].Entities[ecid] as EntityConn;
            }
            else if (etid != "")
            {
                EntityConn enc = null;
                foreach (var iec in ems[sdes.EntityConnMgrId].Entities.Values)
                {
                    EntityConn ec = (EntityConn)iec;
                    if (etid == ec.EntityId)
                    {
                        enc = ec;
                        break;
                    }
                }

                return enc;
            }
            return null;
        }

        public static ICircuitEntity GetEntity(string schmid, string entityid, ProjectDB project, DesignDB sdes, Dictionary<string, EntityManager> ems)
        {
            if (schmid != "")
            {


                // The result is used without a check, so schmid must name an existing schematic
                // connection in this design.
                SchmConn scm = GetSchmConn(schmid, "", sdes, ems);
                EntityConn ec = new EntityConn();
                // A schematic connection without its own entity connection borrows its parent's,
                // and only one level up is tried.
                if (scm.EntityConnId == "")
                {
                    SchmConn pscm = GetSchmConn(scm.ParentId, "", sdes, ems);
                    ec = GetEntityConn(pscm.EntityConnId, "", sdes, ems);
                }
                else
                    ec = GetEntityConn(scm.EntityConnId, "", sdes, ems);

                // Entities of shared connections live in the project's entity manager, and all
                // others in the design's.
                if (ec.EntityChar == EntityCharacter.ShareConnection)
                {
                    if (!ems.ContainsKey(project.EntityMgrId)) return null;
                    if (!ems[project.EntityMgrId].Entities.ContainsKey(ec.EntityId)) return null;
                    return ems[project.EntityMgrId].Entities[ec.EntityId];
                }
                else
                {
                    if (!ems.ContainsKey(sdes.EntityMgrId)) return null;
                    if (!ems[sdes.EntityMgrId].Entities.ContainsKey(ec.EntityId)) return null;
                    return ems[sdes.EntityMgrId].Entities[ec.EntityId];
                }

            }
            else if (entityid != "")
            {
                // Both managers are read with the indexer, so both ids must be present in ems. The
                // project manager is checked first, so an id present in both resolves to the
                // project entity.
                EntityManager pems = ems[project.EntityMgrId];
                EntityManager sdesem = ems[sdes.EntityMgrId];
                if (pems.Entities.ContainsKey(entityid))
                {
                    return pems.Entities[entityid];
                }
                else if (sdesem.Entities.ContainsKey(entityid))
                {
                    return sdesem.Entities[entityid];
                }
                else
                {
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves schmid to its entity connection, then uses that connection's EntityId as the
        /// key into the project's share-connection manager. Like GetEntity, it needs schmid to
        /// exist in the design.
        /// </summary>
        public static ShareConn GetShareCon(string schmid, ProjectDB project, DesignDB sdes, Dictionary<string, EntityManager> ems)
        {
            ShareConn shcon = new ShareConn();
            if (!ems.ContainsKey(project.ShareConnMgrId)) return null;


            SchmConn scm = GetSchmConn(schmid, "", sdes, ems);
            EntityConn ec = GetEntityConn(scm.EntityConnId, "", sdes, ems);
            if (!ems[project.ShareConnMgrId].Entities.ContainsKey(ec.EntityId)) return null;
            return ems[project.ShareConnMgrId].Entities[ec.EntityId] as ShareConn;

        }

        /// <summary>
        /// Linear scan returning the first Usage whose Id equals etid, or null if none matches.
        /// </summary>
        public static Usage GetWireUsage(string etid, DesignDB sdes, Dictionary<string, EntityManager> ems)
        {
            if (!ems.ContainsKey(sdes.DesignUsageMgrId)) return null;

            Usage use = null;
            foreach (var iu in ems[sdes.DesignUsageMgrId].Entities.Values)
            {
                Usage u = (Usage)iu;
                if (etid == u.Id)
                {
                    use = u;
                    break;
                }
            }

            return use;
        }

        /// <summary>
        /// Returns the ids of all schematic connections whose MatchIds has matchid as a key, in
        /// enumeration order. The schematic manager must be present in ems because it is read with
        /// the indexer.
        /// </summary>
        public static List<string> GetMatchSchm(string matchid, DesignDB sdes, Dictionary<string, EntityManager> ems)
        {
            List<string> schmids = new List<string>();
            foreach (var iec in ems[sdes.SchematicConnMgrId].Entities.Values)
            {
                SchmConn scm = (SchmConn)iec;
                if (scm.MatchIds.ContainsKey(matchid))
                {
                    schmids.Add(scm.Id);
                }
            }
            return schmids;
        }

        
    }

}

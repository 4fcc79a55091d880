/*
 * Static lookups that resolve schematic connections, entity connections, entities and shared
 * connections from a dictionary of entity managers keyed by manager id, with the DesignDB and
 * ProjectDB supplying which manager ids to use. GetEntity and GetShareCon chain the lower-level
 * calls: a schematic connection id leads to its SchmConn, that leads to an EntityConn, and the
 * EntityConn's EntityId leads to the final object. Most lookups return null when a manager is
 * absent or a key is not found, and they treat an empty string id as "not given".
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
// using LemonUtil; (no file declares this namespace)
using CircuitDesignPackage.Calc;

namespace Simulation.Function
{
    public static class EntityGetFunction
    {
         #region SchmConn
        /// <summary>
        /// Looks up by scmid when it is non-empty, which is a direct dictionary hit, and otherwise
        /// falls back to a linear scan matching ecid against EntityConnId. When both ids are empty,
        /// or the schematic connection manager is missing, the result is null.
        /// </summary>
        public static SchmConn GetSchmConn(string scmid,string ecid,DesignDB sdes,Dictionary<string,EntityManager>ems)
        {
            if (!ems.ContainsKey(sdes.SchematicConnMgrId))
                return null;

            if(scmid!="")
            {
                if (!ems[sdes.SchematicConnMgrId].Entities.ContainsKey(scmid))
                    return null;

                else
                    return ems[sdes.SchematicConnMgrId].Entities[scmid] as SchmConn;
            }
            else if(ecid!="")
            {
                SchmConn scm = null;

                // The scan does not stop at the first match, so if several connections share the
                // same EntityConnId, the last one enumerated is returned.
                foreach (SchmConn sdptl in ems[sdes.SchematicConnMgrId].Entities.Values)
                {
                    if (ecid == sdptl.EntityConnId)
                    {
                        scm = sdptl;
                    }

                }

                return scm;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Collects the connections whose ParentId equals pid and whose Type lies in 4000 through
        /// 4002 inclusive. It returns null only when the schematic connection manager is missing;
        /// an empty pid or no matches gives an empty list.
        /// </summary>
        public static List<SchmConn> GetParentSplicechmConn(string pid, DesignDB sdes, Dictionary<string, EntityManager> ems)
        {
            List<SchmConn> ljunc = new List<SchmConn>();

            if (!ems.ContainsKey(sdes.SchematicConnMgrId))
                return null;

            if(pid!="")
            {
                foreach (SchmConn scm in ems[sdes.SchematicConnMgrId].Entities.Values)
                {
                    if (scm.ParentId == pid)
                    {
                        if (4000 <= scm.Type && scm.Type <= 4002)
                            ljunc.Add(scm);
                    }
                }
            }

            

            return ljunc;
        }
         #endregion

        #region EntityConn

        /// <summary>
        /// Works like GetSchmConn's two-way lookup, but the fallback matches etid against EntityId
        /// and stops at the first match.
        /// </summary>
        public static EntityConn GetEntityConn(string ecid, string etid, DesignDB sdes, Dictionary<string, EntityManager> ems)
        {
            if (!ems.ContainsKey(sdes.EntityConnMgrId))
                return null;

            if (ecid != "")
            {
                if (!ems[sdes.EntityConnMgrId].Entities.ContainsKey(ecid))
                    return null;

                else
                    return ems[sdes.EntityConnMgrId].Entities[ecid] as EntityConn;
            }
            else if (etid != "")
            {
                EntityConn ecm = null;

                foreach (EntityConn ec in ems[sdes.EntityConnMgrId].Entities.Values)
                {
                    if (etid == ec.EntityId)
                    {
                        ecm = ec;
                        break;
                    }
                }

                return ecm;
            }
            else
            {
                return null;
            }

        }

        #endregion

        #region Entity

        /// <summary>
        /// With a schmid, the entity is reached through its schematic connection. When that
        /// connection has no EntityConnId, its parent's EntityConnId is used instead, so the parent
        /// connection must exist and carry one.
        /// </summary>
        public static ICircuitEntity GetEntity(string schmid, string entityid, ProjectDB project, DesignDB sdes, Dictionary<string, EntityManager> ems)
        {
            if (schmid != "")
            {
                SchmConn scm = GetSchmConn(schmid, "", sdes, ems);
                EntityConn ec = new EntityConn();
                
                //splice 및 분기 등은 entityconn이 없으므로 scm 상위것을 받는다.
                if (scm.EntityConnId == "")
                {
                    SchmConn parentscm = GetSchmConn(scm.ParentId, "", sdes, ems);
                    ec = GetEntityConn(parentscm.EntityConnId, "", sdes, ems);
                }
                else
                    ec = GetEntityConn(scm.EntityConnId, "", sdes, ems);

                // Device entities are looked up in the project-level entity manager and all others
                // in the design-level one, so the connection's EntityChar decides which manager is
                // searched.
                if (ec.EntityChar == EntityCharacter.Device)
                {
                    if (!ems.ContainsKey(project.EntityMgrId))
                        return null;

                    if (!ems[project.EntityMgrId].Entities.ContainsKey(ec.EntityId))
                        return null;

                    return ems[project.EntityMgrId].Entities[ec.EntityId];
                    
                }
                else
                {
                    if (!ems.ContainsKey(sdes.EntityMgrId))
                        return null;

                    if (!ems[sdes.EntityMgrId].Entities.ContainsKey(ec.EntityId))
                        return null;

                    return ems[sdes.EntityMgrId].Entities[ec.EntityId];
                }

            }
            else if(entityid!="")
            {
                // Both managers are indexed directly, so both must be present in ems. If the id
                // exists in both, the project entry is returned because it is checked first.
                EntityManager emProject = ems[project.EntityMgrId];
                EntityManager emSheet = ems[sdes.EntityMgrId];

                if (emProject.Entities.ContainsKey(entityid))
                {
                    return emProject.Entities[entityid];
                }
                else if (emSheet.Entities.ContainsKey(entityid))
                {
                    return emSheet.Entities[entityid];
                }
                else
                {
                    return null;
                }
            
            
            }
            else
                return null;
          

        }

       

        #endregion
        /// <summary>
        /// Resolves schmid to its EntityConn and then uses that connection's EntityId as the key
        /// into the project's shared-connection manager. It returns null when that manager or key
        /// is missing.
        /// </summary>
        public static ShareConn GetShareCon(string schmid, ProjectDB project, DesignDB sdes, Dictionary<string, EntityManager> ems)
        {
            ShareConn shc = new ShareConn();

            if (!ems.ContainsKey(project.ShareConnMgrId))
                return null;

            SchmConn scm = GetSchmConn(schmid, "", sdes, ems);
            EntityConn ec = GetEntityConn(scm.EntityConnId, "", sdes, ems);



            if (!ems[project.ShareConnMgrId].Entities.ContainsKey(ec.EntityId))
                return null;

            else
                return ems[project.ShareConnMgrId].Entities[ec.EntityId] as ShareConn;
           
        }
        #region Match

        /// <summary>
        /// Returns the ids of every schematic connection whose MatchIds contains matchid, in
        /// enumeration order; an empty list means none matched. The schematic connection manager is
        /// indexed without a presence check.
        /// </summary>
        public static List<string> GetMatchSchm(string matchid, DesignDB sdes, Dictionary<string, EntityManager> ems)
        {
            List<string> Pdblist = new List<string>();

            foreach (SchmConn scm in ems[sdes.SchematicConnMgrId].Entities.Values)
            {
                if (scm.MatchIds.ContainsKey(matchid))
                {
                    Pdblist.Add(scm.Id);
                }
            }

            return Pdblist;
        }

        
        #endregion

    }

    
   
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lemonade;
using ZenbeNex;
using LocalizationPackage;
using Cad = ZenbeNex;
using Mathmatics = Lemonade.Mathmatics;

namespace CircuitDesignPackage
{
    // Query helper class provides the wrapper functions for query the data.
    // Should not write the single operation code here, should be a combination function or 
    // Query Helper is a single logic functional class, can use on more method.
    public static class FindQueries
    {
        #region Parent

        public static String ParentEntityId(Document.ICircuitDesign icd, Entity.EntityPack ce)
        {
            if (icd == null) return "";
            if (ce == null) return "";

#if !PUBLIC
            // For the share settings.
            Document.EntityManager sharedConnMgr = icd.Project.ShareConnMgrFromMemory;
            if (sharedConnMgr.Contains(ce.Id))
            {
                Connectivity.ShareConn sc = sharedConnMgr.Find<Connectivity.ShareConn>(ce.Id);
                if (sc == null) return "";

                if (ce.Type != (int)EntityType.GeneralPin)
                {
                    return sc.ParentId;
                }
                if (!string.IsNullOrEmpty(sc.ParentId))
                {
                    return sc.ParentId;
                }
            }
#endif

            Manager.Usage ecUsg = icd.CDocument.UsageMgr.Find<Manager.Usage>(ce.Id);
            if (ecUsg == null) return "";

            Document.EntityManager ecMgr = icd.CDocument.EntityConnMgr;
            Document.EntityManager ecUsgMgr = icd.CDocument.UsageMgr;

            string cvtyId = ecUsg.EntityConnectivityId;
            Connectivity.EntityConn cvty = ecMgr.Find<Connectivity.EntityConn>(cvtyId);
            string pcvtyId = cvty.ParentId;

            if (string.IsNullOrEmpty(pcvtyId)) return "";

            Connectivity.EntityConn pcvty = ecMgr.Find<Connectivity.EntityConn>(pcvtyId);
            if (pcvty == null) return "";

            return pcvty.EntityId;
        }

        public static String ParentEntityId(Document.EntityManager cvtyMgr, Document.EntityManager usgMgr, Entity.EntityPack ce)
        {
            Manager.Usage ecUsg = usgMgr.Find<Manager.Usage>(ce.Id);
            if (ecUsg == null) return "";

            string cvtyId = ecUsg.EntityConnectivityId;
            Connectivity.EntityConn cvty = cvtyMgr.Find<Connectivity.EntityConn>(cvtyId);
            if (cvty == null) return "";

            string pcvtyId = cvty.ParentId;
            if (string.IsNullOrEmpty(pcvtyId)) return "";

            Connectivity.EntityConn pcvty = cvtyMgr.Find<Connectivity.EntityConn>(pcvtyId);
            if (pcvty == null) return "";

            return pcvty.EntityId;
        }

        public static String ParentEntityId(Document.ICircuitDesign icd, Connectivity.EntityConn cvty)
        {
            if (!cvty.ExistParent) return "";

            Connectivity.EntityConn pcvty = Cvty(icd, cvty.ParentId);
            if (pcvty == null) return "";

            return pcvty.EntityId;
        }

        public static String ParentSchmId(Document.ICircuitDesign icd, String schmId)
        {
            if (icd == null) return "";

            if (string.IsNullOrEmpty(schmId)) return "";
            Connectivity.SchmConn schm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(schmId);
            if (schm == null) return "";

            return schm.ParentId;
        }

        public static String ParentSchmId(Document.ICircuitDesign icd, Cad.IFigure f)
        {
            if (f == null) return "";

            Connectivity.SchmConn schm = Schm(icd, f.UniqueName);
            if (schm == null)
            {
                string str = f.Tag as string;
                if (!string.IsNullOrEmpty(str) && (f.Category == (int)FigureCategory.Text))
                {
                    string[] ss = str.Split(new string[] { "[/]" }, StringSplitOptions.None);
                    if (ss.Length > 0)
                    {
                        return ss[0];
                    }
                }
                return "";
            }

            return schm.ParentId;
        }

        #endregion

        #region Child - Schm

        public static String OneMatchSchmId(Document.ICircuitDesign icd, String schmId)
        {
            if (icd == null) return "";
            if (string.IsNullOrEmpty(schmId)) return "";

            Connectivity.SchmConn schm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(schmId);
            if (schm == null) return "";
            if (schm.MatchIds.Count != 1) return "";

            return new List<string>(schm.MatchIds.Values)[0];
        }

        #endregion

        #region Child - Cvty

        public static Connectivity.EntityConn EntCvtyBySchmId(Document.ICircuitDesign icd, String schemId)
        {
            Connectivity.SchmConn schm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(schemId);
            if (schm == null) return null;

            string cvtyId = schm.EntityConnId;
            Connectivity.EntityConn cvty = icd.CDocument.EntityConnMgr.Find<Connectivity.EntityConn>(cvtyId);
            return cvty;
        }

        public static List<Connectivity.EntityConn> EntCvtiesBySchmIds(Document.ICircuitDesign icd, List<String> schemIds)
        {
            List<Connectivity.EntityConn> ecs = new List<Connectivity.EntityConn>();
            foreach (string sid in schemIds)
            {
                Connectivity.SchmConn schm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(sid);
                if (schm == null) continue;

                string cvtyId = schm.EntityConnId;
                Connectivity.EntityConn cvty = icd.CDocument.EntityConnMgr.Find<Connectivity.EntityConn>(cvtyId);
                if (cvty == null) continue;

                ecs.Add(cvty);
            }
            return ecs;
        }

        #endregion

        #region Segment-Schms

        public static List<Connectivity.SchmConn> SegmentConnectPinSchms(Document.ICircuitDesign icd, string segmentSchmId)
        {
            List<Connectivity.SchmConn> ret = new List<Connectivity.SchmConn>();
            Connectivity.SchmConn segmentSchm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(segmentSchmId);
            if (segmentSchm == null) return ret;

            foreach (string matchId in segmentSchm.MatchIds.Keys)
            {
                Connectivity.SchmConn schm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(matchId);
                if (schm == null) continue;
                if (schm.GluePoints.Count > 0)
                {
                    Schematic.GluePoint glueP = schm.GluePoints[0];
                    foreach (Schematic.GlueElement glue in glueP.Glueiers)
                    {
                        if (glue.Match(segmentSchmId))
                            ret.Add(schm);
                    }
                }
            }
            return ret;
        }

        #endregion

        #region Match and Child Schms

        public static List<Connectivity.SchmConn> MatchSchms(Document.ICircuitDesign icd, string entityId)
        {
            List<Connectivity.SchmConn> ret = new List<Connectivity.SchmConn>();
            if (icd == null) return ret;

            if (string.IsNullOrEmpty(entityId)) return ret;

            Manager.Usage usg = icd.CDocument.UsageMgr.Find<Manager.Usage>(entityId);
            if (usg == null) return ret;

            foreach (Manager.SchemUsageItem item in usg.SchemUsageItems)
            {
                string schmId = item.Id;
                Connectivity.SchmConn schm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(schmId);
                if (schm == null) continue;
                foreach (string matchId in schm.MatchIds.Keys)
                {
                    Connectivity.SchmConn matchschm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(matchId);
                    if (matchschm == null) continue;

                    ret.Add(matchschm);
                }
            }
            return ret;
        }

        public static List<Connectivity.SchmConn> ChildSchmsByEntityId(Document.ICircuitDesign icd, String parentEntityId)
        {
            List<Connectivity.SchmConn> ret = new List<Connectivity.SchmConn>();
            if (icd == null) return ret;

            if (string.IsNullOrEmpty(parentEntityId)) return ret;

            Manager.Usage usg = icd.CDocument.UsageMgr.Find<Manager.Usage>(parentEntityId);
            if (usg == null)
            {
                icd.App.AppendOutputTxt(MenuStrings.id_EntityUsageIsNull);
                return ret;
            }

            foreach (Manager.SchemUsageItem item in usg.SchemUsageItems)
            {
                string schmId = item.Id;
                ret.AddRange(ChildSchmsBySchmId(icd, schmId));
            }
            return ret;
        }

        public static List<Connectivity.SchmConn> ChildSchmsBySchmId(Document.ICircuitDesign icd, String parentSchmId)
        {
            List<Connectivity.SchmConn> ret = new List<Connectivity.SchmConn>();

            Connectivity.SchmConn pschm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(parentSchmId);
            if (pschm == null) return ret;

            foreach (string childId in pschm.ChildIds.Keys)
            {
                Connectivity.SchmConn schm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(childId);
                if (schm == null) continue;

                ret.Add(schm);
            }
            return ret;
        }

        #endregion

        #region Schms by EntId

        public static Connectivity.SchmConn Schm(this Document.ICircuitDesign icd, string id)
        {
            if (icd == null) return null;
            if (icd.CDocument == null) return null;
            if (icd.CDocument.SchematicConnMgr == null) return null;

            return icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(id);
        }

        public static Connectivity.SchmConn Schm(this Document.ICircuitDesign icd, Cad.IFigure f)
        {
            if (icd == null || f == null) return null;
            return Schm(icd, f.UniqueName);
        }

        public static List<Connectivity.SchmConn> Schms(Document.ICircuitDesign icd, String entityId)
        {
            List<Connectivity.SchmConn> ret = new List<Connectivity.SchmConn>();
            if (icd == null || string.IsNullOrEmpty(entityId)) return ret;

            Manager.Usage usg = icd.CDocument.UsageMgr.Find<Manager.Usage>(entityId);
            if (usg == null) return ret;

            foreach (Manager.SchemUsageItem item in usg.SchemUsageItems)
            {
                string itemId = item.Id;
                Connectivity.SchmConn schm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(itemId);
                if (schm == null) continue;

                ret.Add(schm);
            }
            return ret;
        }

        public static List<Connectivity.SchmConn> Schms(Document.ICircuitDesign icd, IEnumerable<String> schmIds)
        {
            List<Connectivity.SchmConn> ret = new List<Connectivity.SchmConn>();

            foreach (string schmId in schmIds)
            {
                Connectivity.SchmConn schm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(schmId);
                if (schm == null) continue;

                ret.Add(schm);
            }
            return ret;
        }

        #endregion

        #region Connectivity by EntId

        public static Connectivity.EntityConn Cvty(this Document.ICircuitDesign icd, String id)
        {
            if (icd.CDocument == null) return null;
            if (icd.CDocument.EntityConnMgr == null) return null;
            return icd.CDocument.EntityConnMgr.Find<Connectivity.EntityConn>(id);
        }

        public static Connectivity.EntityConn Cvty(this Document.ICircuitDesign icd, Manager.Usage u)
        {
            if (icd.CDocument == null) return null;
            if (u == null) return null;

            return Cvty(icd, u.EntityConnectivityId);
        }

        public static Connectivity.EntityConn Cvty(this Document.ICircuitDesign icd, Connectivity.SchmConn schm)
        {
            if (icd.CDocument == null) return null;
            if (icd.CDocument.EntityConnMgr == null) return null;
            if (schm == null) return null;

            return icd.CDocument.EntityConnMgr.Find<Connectivity.EntityConn>(schm.EntityConnId);
        }

        public static List<Connectivity.EntityConn> Cvties(Document.ICircuitDesign icd, IEnumerable<String> cvtyIds)
        {
            List<Connectivity.EntityConn> ret = new List<Connectivity.EntityConn>();

            foreach (string cvtyId in cvtyIds)
            {
                Connectivity.EntityConn cvty = icd.CDocument.EntityConnMgr.Find<Connectivity.EntityConn>(cvtyId);
                if (cvty == null) continue;

                ret.Add(cvty);
            }
            return ret;
        }

        public static List<Connectivity.EntityConn> Cvties(Document.ICircuitDesign icd, String Parentid)
        {
            List<Connectivity.EntityConn> cvtys = new List<Connectivity.EntityConn>();

            foreach (Document.ICircuitEntity cEntity in icd.CDocument.EntityConnMgr.Entities.Values)
            {
                Connectivity.EntityConn c = cEntity as Connectivity.EntityConn;
                if (c == null) continue;
                if (Parentid != c.ParentId) continue;

                cvtys.Add(c);
            }
            return cvtys;
        }

        #endregion

        #region Usage by EntId

        public static Manager.Usage Usage(Document.CircuitDesign icd, Connectivity.SchmConn schm)
        {
            Document.ICircuitDesign icd_ = icd as Document.ICircuitDesign;
            if (!schm.ExistConnectivity) return null;

            Connectivity.EntityConn cvty = Cvty(icd_, schm);
            return Usage(icd_, cvty);
        }

        public static Manager.Usage Usage(Document.ICircuitDesign icd, String entityId)
        {
            if (icd.CDocument == null) return null;
            if (icd.CDocument.UsageMgr == null) return null;

            return icd.CDocument.UsageMgr.Find<Manager.Usage>(entityId);
        }

        public static Manager.Usage Usage(Document.ICircuitDesign icd, Connectivity.EntityConn cvty)
        {
            if (icd.CDocument == null) return null;
            if (icd.CDocument.UsageMgr == null) return null;
            if (cvty == null) return null;

            return icd.CDocument.UsageMgr.Find<Manager.Usage>(cvty.EntityId);
        }

        public static Manager.Usage Usage(Document.ICircuitDesign icd, Document.ICircuitEntity entity)
        {
            if (icd.CDocument == null) return null;
            if (icd.CDocument.UsageMgr == null) return null;
            if (entity == null) return null;

            return icd.CDocument.UsageMgr.Find<Manager.Usage>(entity.Id);
        }

        #endregion

        #region Parent schm/cvty

        public static List<Pair<Document.ICircuitEntity, Document.ICircuitEntity>> UpdateParentSchmPairs(IEnumerable<Connectivity.SchmConn> schms, string parentSchmId)
        {
            List<Pair<Document.ICircuitEntity, Document.ICircuitEntity>> pairs = new List<Pair<Document.ICircuitEntity, Document.ICircuitEntity>>();
            foreach (Connectivity.SchmConn schm in schms)
            {
                Connectivity.SchmConn dupSchm = new Connectivity.SchmConn(schm);
                dupSchm.ParentId = parentSchmId;

                pairs.Add(new Pair<Document.ICircuitEntity, Document.ICircuitEntity>(schm, dupSchm));
            }
            return pairs;
        }

        public static List<Pair<Document.ICircuitEntity, Document.ICircuitEntity>> UpdateParentCvtyPairs(IEnumerable<Connectivity.EntityConn> cvties, string parentCvtyId)
        {
            List<Pair<Document.ICircuitEntity, Document.ICircuitEntity>> pairs = new List<Pair<Document.ICircuitEntity, Document.ICircuitEntity>>();
            foreach (Connectivity.EntityConn cvty in cvties)
            {
                Connectivity.EntityConn dupCvty = new Connectivity.EntityConn(cvty);
                dupCvty.ParentId = parentCvtyId;

                pairs.Add(new Pair<Document.ICircuitEntity, Document.ICircuitEntity>(cvty, dupCvty));
            }
            return pairs;
        }

        #endregion

        #region Entities in Project by Schm/Cvty ID

        public static T EntityBySchmId<T>(Document.ICircuitDesign icd, String schmId, EntityType schmType) where T : Entity.EntityPack
        {
            Connectivity.SchmConn schm = Schm(icd, schmId);
            if (schm == null) return null;
            if (schm.Type != (int)schmType) return null;

            Connectivity.EntityConn cvty = Cvty(icd, schm);
            if (cvty == null) return null;

            return EntityByCvty<T>(icd, cvty);
        }

        public static T EntityBySchmId<T>(Document.ICircuitDesign icd, String schmId) where T : Entity.EntityPack
        {
            Connectivity.SchmConn schm = Schm(icd, schmId);
            if (schm == null) return null;

            Connectivity.EntityConn cvty = Cvty(icd, schm);
            if (cvty == null) return null;

            return EntityByCvty<T>(icd, cvty);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="icd"></param>
        /// <param name="projectEntityMgr"></param>
        /// <param name="segmentSchmId"> the multicore branchs segement schm Id</param>
        /// <returns></returns>
        public static T WireEntityBySchmId<T>(Document.ICircuitDesign icd, Document.EntityManager projectEntityMgr, string segmentSchmId) where T : Entity.EntityPack
        {
            // multicore seg schm -> multicore schm
            Connectivity.SchmConn schm = Schm(icd, segmentSchmId);
            if (schm == null) return null;

            //multicore branch Id
            Connectivity.SchmConn pschm = Schm(icd, schm.ParentId);
            if (pschm == null) return null;

            Connectivity.EntityConn cvty = Cvty(icd, pschm.EntityConnId);
            if (cvty == null) return null;

            T entity = EntityByCvty<T>(icd, projectEntityMgr, cvty);
            return entity;
        }

        public static Connectivity.EntityConn EntityByCvtyId(Document.ICircuitDesign icd, String cvtyId)
        {
            Connectivity.EntityConn cvty = icd.CDocument.EntityConnMgr.Find<Connectivity.EntityConn>(cvtyId);
            return cvty;
        }

        public static List<T> EntitiesByCvtyIds<T>(Document.ICircuitDesign icd, IEnumerable<String> cvtyIds) where T : Entity.EntityPack
        {
            List<Connectivity.EntityConn> cvties = new List<Connectivity.EntityConn>();
            foreach (string cvtyId in cvtyIds)
            {
                Connectivity.EntityConn cvty = icd.CDocument.EntityConnMgr.Find<Connectivity.EntityConn>(cvtyId);
                if (cvty == null) continue;

                cvties.Add(cvty);
            }
            return EntitiesByCvties<T>(icd, cvties);
        }

        public static T EntityByCvty<T>(this Document.ICircuitDesign icd, Connectivity.EntityConn ec) where T : Entity.EntityPack
        {
            return EntityByCvty<T>(icd, null, ec);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="icd"></param>
        /// <param name="projectEntityMgr"> For the connector, the share entity should be found in cache not in design</param>
        /// <param name="ec"></param>
        /// <returns></returns>
        public static T EntityByCvty<T>(this Document.ICircuitDesign icd, Document.EntityManager projectEntityMgr, Connectivity.EntityConn ec) where T : Entity.EntityPack
        {
            if (ec == null) return null;

            string entId = ec.EntityId;
            if (ec.EntityChar != EntityCharacter.Share)
            {
                T entity = icd.CDocument.EntityMgr.Find<T>(entId);
                return entity;
            }

            Document.EntityManager entMgr = projectEntityMgr;
            if (entMgr == null)
                entMgr = icd.Project.ShareEntityMgrFromMemory;

            return entMgr.Find<T>(entId);
        }

        public static Entity.EntityPack Entity(Document.EntityManager em, String name, String opt, int category)
        {
            foreach (Document.ICircuitEntity ce in em.Entities.Values)
            {
                Entity.EntityPack ep = ce as Entity.EntityPack;
                if (ep == null) continue;
                if (ep.Type != category) continue;
                if (ep.Name.Equals(name) && ep.OptionExpression.Equals(opt)) return ep;
            }
            return null;
        }

        public static List<Entity.EntityPack> Entitys(Document.EntityManager em, String name, int category)
        {
            List<Entity.EntityPack> eps = new List<Entity.EntityPack>();
            foreach (Document.ICircuitEntity ce in em.Entities.Values)
            {
                Entity.EntityPack ep = ce as Entity.EntityPack;
                if (ep == null) continue;

                if (ep.Type != category) continue;

                if (ep.Name.Equals(name))
                    eps.Add(ep);
            }
            return eps;
        }

        /// <summary>
        /// Find the entity in design or from the project level cache in memory
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="icd"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static T EntityGeneral<T>(Document.ICircuitDesign icd, String id) where T : Entity.EntityPack
        {
            T entity = icd.CDocument.EntityMgr.Find<T>(id);
            return entity;
        }

        /// <summary>
        ///  Find the entities in several design or from the project level cache in memory
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="icd"></param>
        /// <param name="ecs"></param>
        /// <returns></returns>
        public static List<T> EntitiesByCvties<T>(Document.ICircuitDesign icd, IEnumerable<Connectivity.EntityConn> ecs) where T : Entity.EntityPack
        {
            return EntitiesByCvties<T>(icd, null, ecs);
        }

        public static List<T> EntitiesByCvties<T>(Document.ICircuitDesign icd, Document.EntityManager cachePrjEntityMgr, IEnumerable<Connectivity.EntityConn> ecs) where T : Entity.EntityPack
        {
            List<Connectivity.EntityConn> shareEcs = ecs.Where(ec => (ec.EntityChar == EntityCharacter.Share)).ToList();
            List<Connectivity.EntityConn> normalEcs = ecs.Where(ec => !(ec.EntityChar == EntityCharacter.Share)).ToList();

            List<T> ts = new List<T>();
            if (shareEcs.Count > 0)
            {
                Document.EntityManager mgr = cachePrjEntityMgr;
                if (mgr == null)
                    mgr = icd.Project.ShareEntityMgrFromMemory;

                foreach (Connectivity.EntityConn ec in shareEcs)
                {
                    T t = mgr.Find<T>(ec.EntityId);
                    if (t == null) continue;

                    ts.Add(t);
                }
            }

            foreach (Connectivity.EntityConn ec in normalEcs)
            {
                T t = icd.CDocument.EntityMgr.Find<T>(ec.EntityId);
                if (t == null) continue;
                ts.Add(t);
            }
            return ts;
        }

        public static T EntityById<T>(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, string id) where T : Entity.EntityPack
        {
            T entity = icd.CDocument.EntityMgr.Find<T>(id);
            if (entity != null) return entity;
            Document.EntityManager mgr = hintPrjEntityMgr;
            if (mgr == null)
                mgr = icd.Project.ShareEntityMgrFromMemory;
            return mgr.Find<T>(id);
        }

        public static T EntityById<T>(Document.ICircuitDesign icd, string id) where T : Entity.EntityPack
        {
            if (string.IsNullOrEmpty(id)) return null;
            T entity = icd.CDocument.EntityMgr.Find<T>(id);
            if (entity != null) return entity;

            return icd.Project.ShareEntityMgrFromMemory.Find<T>(id);
        }

        public static T EntityById<T>(Document.ICircuitDesign icd, string id, ref bool shareHint) where T : Entity.EntityPack
        {
            shareHint = false;
            if (string.IsNullOrEmpty(id)) return null;
            T entity = icd.CDocument.EntityMgr.Find<T>(id);
            if (entity != null) return entity;

            shareHint = true;
            return icd.Project.ShareEntityMgrFromMemory.Find<T>(id);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="icd"></param>
        /// <param name="id"></param>
        /// <param name="isLogic">true, the entity is a logic entity; otherewise it is a normal entity.</param>
        /// <returns></returns>
        public static T EntityById<T>(Document.ICircuitDesign icd, string id, bool isLogic) where T : Entity.EntityPack
        {
            if (string.IsNullOrEmpty(id)) return null;

            T entity = icd.CDocument.EntityMgr.Find<T>(id);
            if (entity != null) return entity;

            if (isLogic)
                return icd.Project.ShareEntityMgrFromMemory.Find<T>(id);

            return null;
        }

        public static string EntityIdBySchmId(Document.ICircuitDesign icd, string schmId)
        {
            Connectivity.SchmConn schm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(schmId);
            if (schm == null) return "";
            Connectivity.EntityConn cvty = icd.CDocument.EntityConnMgr.Find<Connectivity.EntityConn>(schm.EntityConnId);

            if (cvty == null) return "";
            return cvty.EntityId;
        }

        public static string EntityIdBySchm(Document.ICircuitDesign icd, Connectivity.SchmConn schm)
        {
            Connectivity.EntityConn cvty = icd.CDocument.EntityConnMgr.Find<Connectivity.EntityConn>(schm.EntityConnId);
            if (cvty == null) return String.Empty;
            return cvty.EntityId;
        }

        #endregion

        #region Share Settings

        // Usually, hintShareConnMgr should be NULL (from the cache of project in memory), just leave it here to compat to other cases; such as read json file.
        public static Connectivity.ShareConn ShareConnectivity(Document.ICircuitDesign icd, string entityId)
        {
            return ShareConnectivity(icd, icd.Project.ShareConnMgrFromMemory, entityId);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="hintShareConnMgr">if NULL, it's from the cache of project in memory</param>
        /// <param name="entityId"></param>
        /// <returns></returns>
        public static Connectivity.ShareConn ShareConnectivity(Document.ICircuitDesign icd, Document.EntityManager hintShareConnMgr, string entityId)
        {
            if (hintShareConnMgr != null)
                return hintShareConnMgr.Find<Connectivity.ShareConn>(entityId);

            Document.EntityManager entMgr = icd.Project.ShareConnMgrFromMemory;

            return entMgr.Find<Connectivity.ShareConn>(entityId);
        }

        public static Connectivity.ShareConn ShareConnectivityBySchmId(Document.ICircuitDesign icd, string schmId)
        {
            Connectivity.SchmConn schm = Schm(icd, schmId);
            if (schm == null) return null;

            Connectivity.EntityConn cvty = Cvty(icd, schm);
            if (cvty == null) return null;

            return ShareConnectivity(icd, cvty.EntityId);
        }

        public static Connectivity.ShareConn ShareConnectivityByCvtyId(Document.ICircuitDesign icd, string cvtyId)
        {
            Connectivity.EntityConn cvty = Cvty(icd, cvtyId);
            if (cvty == null) return null;

            return ShareConnectivity(icd, cvty.EntityId);
        }

        // Find design child pin schm from the share pin entity
        // Should not use the SchematicConnMgr.Entities for if the design is not opend from DB; the connectivity could not be created.
        // 2019-03-09 If this design is not opened (caching its connectivity infomation), we could find its connector pin schm from the ExistUsage pin

        public static List<T> InDesignChildPinEntitiesPerSchm<T>(Document.ICircuitDesign icd, Connectivity.SchmConn parentSchm) where T : Entity.EntityPack
        {
            List<T> ret = new List<T>();
            foreach (string childId in parentSchm.ChildIds.Keys)
            {
                Connectivity.SchmConn childSchm = Schm(icd, childId);
                if (childSchm == null) continue;

                Connectivity.EntityConn childCvty = Cvty(icd, childSchm);
                if (childCvty == null) continue;

                T e = EntityByCvty<T>(icd, childCvty);
                if (e == null) continue;

                EntityType childType = (EntityType)e.Type;
                if (childType != EntityType.GeneralPin) continue;

                ret.Add(e);
            }
            return ret;
        }

        // Find design child pin cvty from the share pin cvty
        // Should not use the SchematicConnMgr.Entities for if the design is not opend from DB; the connectivity could not be created.
        // 2019-03-09 If this design is not opened (caching its connectivity infomation), we could find its connector pin cvty from the ExistUsage pin
        // For the MFG file, the pin is not the general pin.
        public static List<T> InDesignChildPinEntities<T>(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, Connectivity.EntityConn parentEc) where T : Entity.EntityPack
        {
            List<T> ret = new List<T>();

            if (parentEc == null) return ret;
            foreach (string childId in parentEc.ChildIds.Keys)
            {
                Connectivity.EntityConn ec = Cvty(icd, childId);
                if (ec == null) continue;

                T e = EntityByCvty<T>(icd, hintPrjEntityMgr, ec);
                if (e == null) continue;
                if (e.Type != (int)EntityType.GeneralPin) continue;

                ret.Add(e);
            }
            return ret;
        }

        public static List<T> InDesignChildEntities<T>(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, Connectivity.EntityConn parentEc) where T : Entity.EntityPack
        {
            List<T> ret = new List<T>();

            if (parentEc == null) return ret;
            foreach (string childId in parentEc.ChildIds.Keys)
            {
                Connectivity.EntityConn ec = icd.CDocument.EntityConnMgr.Find<Connectivity.EntityConn>(childId);
                if (ec == null) continue;

                T e = EntityByCvty<T>(icd, hintPrjEntityMgr, ec);
                if (e == null) continue;

                ret.Add(e);
            }
            return ret;
        }

        /// <summary>
        /// Should not use the SchematicConnMgr.Entities for if the design is not opend from DB; the connectivity could not be created.
        /// 2019-03-09 If this design is not opened (caching its connectivity infomation), we could find its connector pin cvty from the ExistUsage pin
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="icd"></param>
        /// <param name="hintPrjEntityMgr"></param>
        /// <param name="pinEntityId"></param>
        /// <returns></returns>
        public static List<T> AllDesignChildPinEntitiesByPinId<T>(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, string pinEntityId) where T : Entity.EntityPack
        {
            List<T> ret = new List<T>();
            Manager.Usage ecCvty = icd.CDocument.UsageMgr.Find<Manager.Usage>(pinEntityId);
            if (ecCvty == null) return ret;

            foreach (string schmId in ecCvty.SchmIds)
            {
                Connectivity.SchmConn schm = Schm(icd, schmId);
                if (schm == null) continue;
                Connectivity.SchmConn parentSchm = Schm(icd, schm.ParentId);
                if (parentSchm == null) continue;
                Connectivity.EntityConn ecConn = Cvty(icd, parentSchm);
                if (ecConn == null) continue;
                List<T> pins = AllDesignChildPinEntities<T>(icd, hintPrjEntityMgr, ecConn);
                if (pins == null) continue;
                ret.AddRange(pins);
            }
            return ret;
        }

        // 2019-03-09 If this design is not opened (caching its connectivity infomation), we could find its connector pin cvty by the existed ExistUsage pin
        public static List<T> AllDesignChildPinEntitiesByOwnerId<T>(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, string ownerEntityId) where T : Entity.EntityPack
        {
            List<T> ret = new List<T>();

            Document.EntityManager cacheShareConnMgr = icd.Project.ShareConnMgrFromMemory;
            if (cacheShareConnMgr == null) return ret;

            Connectivity.ShareConn sconn = cacheShareConnMgr.Find<Connectivity.ShareConn>(ownerEntityId);
            if (sconn == null || sconn.EmptyUsage)
            {
                // Possiable in one design, a connecotr has been placed more than 1 time.
                Manager.Usage ecCvty = Usage(icd, ownerEntityId);

                Connectivity.EntityConn parentCvty = Cvty(icd, ecCvty);

                return InDesignChildPinEntities<T>(icd, hintPrjEntityMgr, parentCvty);
            }
            else
            {
                Dictionary<string, int> schmRefdDesignIds = icd.App.UnOpenedDiagramIds(sconn.UsedSchemCountPerDesignMap.Keys);
                Dictionary<string, Pair<Document.EntityManager, Document.EntityManager>> designPairs = icd.Project.FindEntityConnAndUsageMgrPairs(schmRefdDesignIds.Keys);

                foreach (string designId in sconn.UsedSchemCountPerDesignMap.Keys)
                {
                    Document.EntityManager ecmgr = null;
                    Document.EntityManager ecUsgMgr = null;
                    if (icd.App.LiveDesigns.ContainsKey(designId))
                    {
                        Document.ICircuitDesign design = icd.App.LiveDesigns[designId];
                        ecmgr = design.CDocument.EntityConnMgr;
                        ecUsgMgr = design.CDocument.UsageMgr;
                    }
                    else
                    {
                        if (designPairs == null) continue;

                        if (designPairs.ContainsKey(designId))
                        {
                            ecmgr = designPairs[designId].FirstItem;
                            ecUsgMgr = designPairs[designId].SecondItem;
                        }
                    }

                    if (ecmgr == null || ecUsgMgr == null) continue;

                    Manager.Usage ownerEcUsg = ecUsgMgr.Find<Manager.Usage>(ownerEntityId);
                    if (ownerEcUsg == null)
                    {
                        icd.App.AppendOutputTxt(MenuStrings.id_ConnectorUsageIsNull);
                        return ret;
                    }
                    Connectivity.EntityConn ownerCvty = ecmgr.Find<Connectivity.EntityConn>(ownerEcUsg.EntityConnectivityId);
                    if (ownerCvty == null) return ret;

                    foreach (string cvtyId in ownerCvty.ChildIds.Keys)
                    {
                        Connectivity.EntityConn cvty = ecmgr.Find<Connectivity.EntityConn>(cvtyId);
                        if (cvty == null) continue;

                        T pinEntity = EntityById<T>(icd, hintPrjEntityMgr, cvty.EntityId);
                        if (pinEntity == null) continue;

                        ret.Add(pinEntity);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// For normal pin and connector pin
        /// The connector pin should find its counterpart inner pin.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="icd"></param>
        /// <param name="hintPrjEntityMgr"></param>
        /// <param name="parentEc"></param>
        /// <returns></returns>
        public static List<T> AllDesignChildPinEntities<T>(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, Connectivity.EntityConn parentEc) where T : Entity.EntityPack
        {
            List<T> ret = new List<T>();

            if (parentEc == null) return ret;

            if (parentEc.EntityChar == EntityCharacter.Normal)
                return InDesignChildPinEntities<T>(icd, hintPrjEntityMgr, parentEc);

            return AllDesignChildPinEntitiesByOwnerId<T>(icd, hintPrjEntityMgr, parentEc.EntityId);
        }

        public static List<T> AllDesignChildPinCacheEntities<T>(Document.IApp app, Document.EntityManager hintPrjEntityMgr, Connectivity.ShareConn parentSc) where T : Entity.EntityPack
        {
            List<T> ret = new List<T>();

            if (parentSc == null || parentSc.EmptyUsage) return ret;

            Document.EntityManager cacheMgr = hintPrjEntityMgr;
            if (cacheMgr == null)
            {
                if (app.Project.ShareEntityMgrFromMemory == null) return ret;
                cacheMgr = app.Project.ShareEntityMgrFromMemory;
            }

            Dictionary<string, int> schmRefdDesignIds = app.UnOpenedDiagramIds(parentSc.UsedSchemCountPerDesignMap.Keys);
            Dictionary<string, Pair<Document.EntityManager, Document.EntityManager>> designPairs = app.Project.FindEntityConnAndUsageMgrPairsCached(schmRefdDesignIds.Keys);

            foreach (string designId in parentSc.UsedSchemCountPerDesignMap.Keys)
            {
                Document.EntityManager ecmgr = null;
                Document.EntityManager ecUsgMgr = null;
                if (app.LiveDesigns.ContainsKey(designId))
                {
                    Document.ICircuitDesign design = app.LiveDesigns[designId];
                    ecmgr = design.CDocument.EntityConnMgr;
                    ecUsgMgr = design.CDocument.UsageMgr;
                }
                else
                {
                    if (designPairs == null) continue;

                    if (designPairs.ContainsKey(designId))
                    {
                        ecmgr = designPairs[designId].FirstItem;
                        ecUsgMgr = designPairs[designId].SecondItem;
                    }
                }

                if (ecmgr == null || ecUsgMgr == null) continue;

                Manager.Usage ownerEcUsg = ecUsgMgr.Find<Manager.Usage>(parentSc.Id);
                if (ownerEcUsg == null)
                {
                    app.AppendOutputTxt(MenuStrings.id_ConnectorUsageIsNull);
                    return ret;
                }
                Connectivity.EntityConn ownerCvty = ecmgr.Find<Connectivity.EntityConn>(ownerEcUsg.EntityConnectivityId);
                if (ownerCvty == null) return ret;

                foreach (string cvtyId in ownerCvty.ChildIds.Keys)
                {
                    Connectivity.EntityConn cvty = ecmgr.Find<Connectivity.EntityConn>(cvtyId);
                    if (cvty == null) continue;

                    T pinEntity = cacheMgr.Find<T>(cvty.EntityId);
                    if (pinEntity == null) continue;

                    ret.Add(pinEntity);
                }
            }
            return ret;
        }

        /// <summary>
        /// 2019-03-09 If this design is not opened (caching its connectivity infomation), we could find its connector pin cvty by the existed ExistUsage pin
        /// </summary>
        public static List<Pair<T, T>> AllDesignChildPinPairEntities<T>(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, string ownerEntityId) where T : Entity.EntityPack
        {
            List<Pair<T, T>> ret = new List<Pair<T, T>>();

            Document.EntityManager cacheShareConnMgr = icd.Project.ShareConnMgrFromMemory;
            if (cacheShareConnMgr == null) return ret;

            Connectivity.ShareConn sconn = cacheShareConnMgr.Find<Connectivity.ShareConn>(ownerEntityId);
            if (sconn == null || sconn.EmptyUsage)
            {
                // Possiable in one design, a connecotr has been placed more than 1 time.
                Manager.Usage ecCvty = Usage(icd, ownerEntityId);

                Connectivity.EntityConn parentCvty = Cvty(icd, ecCvty);
                if (parentCvty == null) return ret;

                foreach (string cvtyId in parentCvty.ChildIds.Keys)
                {
                    Pair<T, T> refPair = new Pair<T, T>();
                    Connectivity.EntityConn ec = Cvty(icd, cvtyId);
                    refPair.FirstItem = EntityByCvty<T>(icd, hintPrjEntityMgr, ec);

                    // inner-match, so the ec parent id is empty, so use ec.InnerMatchIds
                    if (ec != null && ec.ExistInnerMatchs)
                    {
                        Connectivity.EntityConn innerEc = Cvty(icd, ec.InnerMatchIds.Keys.First());
                        refPair.SecondItem = EntityByCvty<T>(icd, hintPrjEntityMgr, innerEc);
                    }
                    ret.Add(refPair);
                }
                return ret;
            }
            else
            {
                Dictionary<string, int> schmRefdDesignIds = icd.App.UnOpenedDiagramIds(sconn.UsedSchemCountPerDesignMap.Keys);
                Dictionary<string, Pair<Document.EntityManager, Document.EntityManager>> designPairs = icd.Project.FindEntityConnAndUsageMgrPairs(schmRefdDesignIds.Keys);

                foreach (string designId in sconn.UsedSchemCountPerDesignMap.Keys)
                {
                    Document.EntityManager ecmgr = null;
                    Document.EntityManager ecUsgMgr = null;
                    if (icd.App.LiveDesigns.ContainsKey(designId))
                    {
                        Document.ICircuitDesign design = icd.App.LiveDesigns[designId];
                        ecmgr = design.CDocument.EntityConnMgr;
                        ecUsgMgr = design.CDocument.UsageMgr;
                    }
                    else
                    {
                        if (designPairs == null) continue;

                        if (designPairs.ContainsKey(designId))
                        {
                            ecmgr = designPairs[designId].FirstItem;
                            ecUsgMgr = designPairs[designId].SecondItem;
                        }
                    }

                    if (ecmgr == null || ecUsgMgr == null) continue;

                    Manager.Usage ownerEcUsg = ecUsgMgr.Find<Manager.Usage>(ownerEntityId);
                    if (ownerEcUsg == null)
                    {
                        icd.App.AppendOutputTxt(MenuStrings.id_ConnectorUsageIsNull);
                        return ret;
                    }
                    Connectivity.EntityConn ownerCvty = ecmgr.Find<Connectivity.EntityConn>(ownerEcUsg.EntityConnectivityId);
                    if (ownerCvty == null) return ret;

                    foreach (string cvtyId in ownerCvty.ChildIds.Keys)
                    {
                        Pair<T, T> refPair = new Pair<T, T>();

                        Connectivity.EntityConn connectorChildCvty = ecmgr.Find<Connectivity.EntityConn>(cvtyId);
                        if (connectorChildCvty == null) continue;

                        refPair.FirstItem = EntityByCvty<T>(icd, hintPrjEntityMgr, connectorChildCvty);

                        // inner-match, so the ec parent id is empty, so use ec.InnerMatchIds
                        if (connectorChildCvty != null && connectorChildCvty.ExistInnerMatchs)
                        {
                            Connectivity.EntityConn innerCvty = ecmgr.Find<Connectivity.EntityConn>(connectorChildCvty.InnerMatchIds.Keys.First());
                            refPair.SecondItem = EntityByCvty<T>(icd, hintPrjEntityMgr, innerCvty);
                        }

                        ret.Add(refPair);
                    }
                }
                return ret;
            }
        }

        public static List<Data.PinMappingInfo> AllDesignChildPinMapInfos(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, Connectivity.EntityConn parentEc)
        {
            List<Data.PinMappingInfo> ms = new List<Data.PinMappingInfo>();
            if (parentEc == null) return ms;

            List<Entity.PinEntity> pins = new List<Entity.PinEntity>();

            if (parentEc.EntityChar == EntityCharacter.Normal)
            {
                pins = InDesignChildPinEntities<Entity.PinEntity>(icd, hintPrjEntityMgr, parentEc);
                ms = InDesignPinMapInfos(pins, icd.Name);
                return ms;
            }

            string shareEntId = parentEc.EntityId;
            Document.EntityManager cacheShareConnMgr = icd.Project.ShareConnMgrFromMemory;

            Connectivity.ShareConn sconn = cacheShareConnMgr.Find<Connectivity.ShareConn>(shareEntId);
            if (sconn == null || sconn.EmptyUsage) return ms;

            if ((sconn.UsedSchemCountPerDesignMap.Count == 1) && sconn.ExistUsage(icd.Id))
            {
                pins = InDesignChildPinEntities<Entity.PinEntity>(icd, hintPrjEntityMgr, parentEc);
                ms = InDesignPinMapInfos(pins, icd.Name);
                return ms;
            }

            Dictionary<string, int> schmRefdDesignIds = icd.App.UnOpenedDiagramIds(sconn.UsedSchemCountPerDesignMap.Keys);
            Dictionary<string, Document.DesignDB> designs = icd.Project.FindDesigns(schmRefdDesignIds.Keys);
            Dictionary<string, Pair<Document.EntityManager, Document.EntityManager>> designPairs = icd.Project.FindEntityConnAndUsageMgrPairs(designs, schmRefdDesignIds.Keys);

            foreach (string designId in sconn.UsedSchemCountPerDesignMap.Keys)
            {
                Document.EntityManager ecmgr = null;
                Document.EntityManager ecUsgMgr = null;
                string name = string.Empty;
                if (icd.App.LiveDesigns.ContainsKey(designId))
                {
                    Document.ICircuitDesign design = icd.App.LiveDesigns[designId];
                    ecmgr = design.CDocument.EntityConnMgr;
                    ecUsgMgr = design.CDocument.UsageMgr;
                    name = design.Name;
                }
                else
                {
                    if (designPairs == null) continue;
                    if (designPairs.ContainsKey(designId))
                    {
                        ecmgr = designPairs[designId].FirstItem;
                        ecUsgMgr = designPairs[designId].SecondItem;
                    }
                }

                if (ecmgr == null || ecUsgMgr == null) continue;

                Manager.Usage ownerEcUsg = ecUsgMgr.Find<Manager.Usage>(shareEntId);
                if (ownerEcUsg == null)
                {
                    icd.App.AppendOutputTxt(MenuStrings.id_ConnectorUsageIsNull);
                    return ms;
                }
                Connectivity.EntityConn ownerCvty = ecmgr.Find<Connectivity.EntityConn>(ownerEcUsg.EntityConnectivityId);
                if (ownerCvty == null) return ms;

                if (string.IsNullOrEmpty(name) && designs.ContainsKey(designId))
                    name = designs[designId].Name;

                foreach (string cvtyId in ownerCvty.ChildIds.Keys)
                {
                    Connectivity.EntityConn cvty = ecmgr.Find<Connectivity.EntityConn>(cvtyId);
                    if (cvty == null) continue;

                    Entity.PinEntity pin = EntityById<Entity.PinEntity>(icd, hintPrjEntityMgr, cvty.EntityId);
                    if (pin == null) continue;

                    Data.PinMappingInfo pinMap = new Data.PinMappingInfo(pin, name);
                    ms.Add(pinMap);
                }
            }
            return ms;
        }


        private static List<Data.PinMappingInfo> InDesignPinMapInfos(List<Entity.PinEntity> pins, string designName)
        {
            List<Data.PinMappingInfo> ms = new List<Data.PinMappingInfo>();
            foreach (Entity.PinEntity pin in pins)
            {
                if (pin == null) continue;
                Data.PinMappingInfo pinMap = new Data.PinMappingInfo(pin, designName);
                ms.Add(pinMap);
            }
            return ms;
        }

        public static Pair<C, P> PinContainerAndPinPair<C, P>(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, string pinSchmId) where C : Entity.EntityPack where P : Entity.EntityPack
        {
            Connectivity.SchmConn pinSchm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(pinSchmId);
            if (pinSchm == null) return null;

            string parentWireSchmId = pinSchm.ParentId;
            Connectivity.SchmConn segmentSchm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(parentWireSchmId);
            if (segmentSchm == null) return null;

            Connectivity.EntityConn pinCvty = icd.CDocument.EntityConnMgr.Find<Connectivity.EntityConn>(pinSchm.EntityConnId);
            if (pinCvty == null) return null;

            Connectivity.EntityConn segmentCvty = icd.CDocument.EntityConnMgr.Find<Connectivity.EntityConn>(segmentSchm.EntityConnId);

            if (hintPrjEntityMgr != null)
                return new Pair<C, P>(EntityByCvty<C>(icd, hintPrjEntityMgr, segmentCvty), EntityByCvty<P>(icd, hintPrjEntityMgr, pinCvty));

            return new Pair<C, P>(EntityByCvty<C>(icd, segmentCvty), EntityByCvty<P>(icd, pinCvty));
        }

        public static List<Pair<C, P>> PinContainerAndPinPairs<C, P>(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, Entity.EntityPack wire) where C : Entity.EntityPack where P : Entity.EntityPack
        {
            Manager.Usage wireUsg = icd.CDocument.UsageMgr.Find<Manager.Usage>(wire.Id);
            List<Connectivity.SchmConn> segmentSchms = new List<Connectivity.SchmConn>();
            List<Pair<C, P>> ens = new List<Pair<C, P>>();
            if (wireUsg == null) return ens;

            foreach (Manager.SchemUsageItem item in wireUsg.SchemUsageItems)
            {
                Connectivity.SchmConn segmentSchm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(item.Id);
                if (segmentSchm == null) continue;

                segmentSchms.Add(segmentSchm);
            }

            foreach (Connectivity.SchmConn schm in segmentSchms)
            {
                foreach (string matchId in schm.MatchIds.Keys)
                {
                    Pair<C, P> pair = PinContainerAndPinPair<C, P>(icd, hintPrjEntityMgr, matchId);
                    if (pair == null) continue;
                    ens.Add(pair);
                }
            }
            return ens;
        }

        /// <summary>
        /// Connect the pin and wire such as Plug <-> Plug
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="wireSchm"></param>
        /// <param name="wireSegmentSchm"></param>
        public static Connectivity.SchmConn ConnectPinSchm(Document.ICircuitDesign icd, Connectivity.SchmConn wireSchm, Connectivity.SchmConn wireSegmentSchm)
        {
            if (wireSchm == null || wireSegmentSchm == null) return null;

            string wireSegmentSchmId = wireSegmentSchm.Id;
            foreach (string matchId in wireSchm.MatchIds.Keys)
            {
                Connectivity.SchmConn matchSchm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(matchId);
                System.Diagnostics.Debug.Assert(matchSchm != null);

                if (matchSchm.GluePoints.Count > 0)
                {
                    Schematic.GluePoint glueP = matchSchm.GluePoints[0];
                    foreach (Schematic.GlueElement glue in glueP.Glueiers)
                    {
                        if (glue.Match(wireSegmentSchmId))
                            return matchSchm;
                    }
                }
            }

            return null;
        }

        // See the doc <How to trace the connectivity of the wire and the pin—0709>
        // If the pin is in the top layer, we should add the pinContainerCvty; such as the plug in cable; 
        // if the pin is in the bottom layer,we should not add the pinContainerCvty; the pinContainerCvty includes the inner cvty element; such as splice in the multicore;
        // segId, <oldConnectionInfo, newConnectionInfo>
        public static Dictionary<string, Pair<string, string>> WireConnectionInfoStringPairByPinContainer(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, Connectivity.SchmConn pinContainerSchm, Entity.EntityPack oldPinContainerEnty, Entity.EntityPack repPinContainerEnty, Dictionary<string, int> applySegmentSchmIds)
        {
            Dictionary<string, Pair<string, string>> ret = new Dictionary<string, Pair<string, string>>();
            foreach (string ssId in applySegmentSchmIds.Keys)
            {
                // Find the pin of the pinp container
                foreach (string sid in pinContainerSchm.ChildIds.Keys)
                {
                    Connectivity.SchmConn pinSchm = Schm(icd, sid);
                    if (!pinSchm.ExistGlueSegment(ssId)) continue;

                    Connectivity.EntityConn pinCvty = Cvty(icd, pinSchm);
                    if (pinCvty == null) continue;

                    Entity.EntityPack pinEnty = EntityByCvty<Entity.EntityPack>(icd, hintPrjEntityMgr, pinCvty);
                    if (pinEnty == null) continue;

                    EntityType et = (EntityType)pinEnty.Type;

                    // Now only handle the pin - splice/plug
                    if (et != EntityType.GeneralPin) continue;

                    List<Entity.EntityPack> oldEntities = new List<Entity.EntityPack>();
                    List<Entity.EntityPack> replaceEntities = new List<Entity.EntityPack>();
                    if (Setting.FindSettings.OffpageOrderNumber(icd, (int)EntityType.GeneralPin) == 0)
                    {
                        oldEntities.Add(pinEnty);
                        oldEntities.Add(oldPinContainerEnty);

                        replaceEntities.Add(pinEnty);
                        replaceEntities.Add(repPinContainerEnty);
                    }
                    else
                    {
                        oldEntities.Add(oldPinContainerEnty);
                        oldEntities.Add(pinEnty);

                        replaceEntities.Add(repPinContainerEnty);
                        replaceEntities.Add(pinEnty);
                    }

                    string oldInfo = WireConnectionInfoString(icd, oldEntities);
                    string newInfo = WireConnectionInfoString(icd, replaceEntities);

                    ret.Add(ssId, new Pair<string, string>(oldInfo, newInfo));

                }
            }
            return ret;
        }

        // Don't use an physcial pin to find the parent container cvty. Just use the bom->schm->cvty to find the cvty. 
        // Before, we use the cvty.ParentId to find the parentCvty; This method doesn't work for the muticore, we replaced the mutlticore cvty's ChildCvtyIds with the inner segment.
        public static Pair<string, string> WireConnectionInfoStringPairByPin(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, Connectivity.SchmConn pinSchm, Entity.EntityPack oldPinEntity, Entity.EntityPack repPinEntity)
        {
            List<Entity.EntityPack> oldEntities = new List<Entity.EntityPack>();
            List<Entity.EntityPack> replaceEntities = new List<Entity.EntityPack>();

            string parentPinContainerSchmId = pinSchm.ParentId;
            Connectivity.SchmConn parentPinContainerSchm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(parentPinContainerSchmId);
            if (parentPinContainerSchm == null) return null;

            Connectivity.EntityConn parentPinContainerCvty = icd.CDocument.EntityConnMgr.Find<Connectivity.EntityConn>(parentPinContainerSchm.EntityConnId);
            if (parentPinContainerCvty == null) return null;

            Entity.EntityPack parentPinCOntainerEnty = EntityByCvty<Entity.EntityPack>(icd, hintPrjEntityMgr, parentPinContainerCvty);
            if (parentPinCOntainerEnty == null) return null;

            if (Setting.FindSettings.OffpageOrderNumber(icd, (int)EntityType.GeneralPin) == 0)
            {
                oldEntities.Add(oldPinEntity);
                oldEntities.Add(parentPinCOntainerEnty);

                replaceEntities.Add(repPinEntity);
                replaceEntities.Add(parentPinCOntainerEnty);
            }
            else
            {
                oldEntities.Add(parentPinCOntainerEnty);
                oldEntities.Add(oldPinEntity);

                replaceEntities.Add(parentPinCOntainerEnty);
                replaceEntities.Add(repPinEntity);
            }

            string oldInfo = WireConnectionInfoString(icd, oldEntities);
            string newInfo = WireConnectionInfoString(icd, replaceEntities);

            return new Pair<string, string>(oldInfo, newInfo);
        }

        /// <summary>
        /// Connection info:
        /// 
        /// For the wire - 
        /// Example: diagram1#/#wire#/#wire100%%#/#plugB-001
        /// diagram1 has a plugB-001; connects to wire 100 on the view;
        /// 
        /// For the multicore - 
        /// diagram1#/#wire#/#multicore2%%L2A%%-001
        /// diagram1 has a L2A-001 of multicore multicore2 connects to wire;
        /// 
        /// </summary>
        public static string WireConnectionInfoString(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, String pinSchmId)
        {
            Connectivity.SchmConn pinSchm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(pinSchmId);
            if (pinSchm == null) return null;
            return WireConnectionInfoString(icd, hintPrjEntityMgr, pinSchm);
        }

        public static string WireConnectionInfoString(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, Connectivity.SchmConn pinSchm)
        {
            string parentSchmId = pinSchm.ParentId; // segment Schm
            Connectivity.SchmConn parentSchm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(parentSchmId);
            if (parentSchm == null) return string.Empty;
            Connectivity.EntityConn pinCvty = icd.CDocument.EntityConnMgr.Find<Connectivity.EntityConn>(pinSchm.EntityConnId);
            if (pinCvty == null) return string.Empty;
            Connectivity.EntityConn segmentCvty = icd.CDocument.EntityConnMgr.Find<Connectivity.EntityConn>(parentSchm.EntityConnId);
            if (segmentCvty == null) return string.Empty;

            List<Entity.EntityPack> eps = new List<Entity.EntityPack>();
            if (Setting.FindSettings.OffpageOrderNumber(icd, (int)EntityType.GeneralPin) == 0)
            {
                eps.Add(EntityByCvty<Entity.EntityPack>(icd, hintPrjEntityMgr, pinCvty));
                eps.Add(EntityByCvty<Entity.EntityPack>(icd, hintPrjEntityMgr, segmentCvty));
            }
            else
            {
                eps.Add(EntityByCvty<Entity.EntityPack>(icd, hintPrjEntityMgr, segmentCvty));
                eps.Add(EntityByCvty<Entity.EntityPack>(icd, hintPrjEntityMgr, pinCvty));
            }

            return WireConnectionInfoString(icd, eps);
        }

        public static string WireConnectionInfoString(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, Entity.EntityPack pinEntity, Entity.EntityPack pinParentEntity, Connectivity.EntityConn pinParentCvty = null)
        {
            List<Entity.EntityPack> eps = new List<Entity.EntityPack>();
            if (Setting.FindSettings.OffpageOrderNumber(icd, (int)EntityType.GeneralPin) == 0)
            {
                eps.Add(pinEntity);
                eps.Add(pinParentEntity);
            }
            else
            {
                eps.Add(pinParentEntity);
                eps.Add(pinEntity);
            }

            return WireConnectionInfoString(icd, eps);
        }

        public static string WireConnectionInfoString(Document.ICircuitDesign icd, List<Entity.EntityPack> ces)
        {
            if (icd.Project == null) return string.Empty;
            Setting.ProjectSetting projSetting = icd.Project.Setting;
            if (projSetting == null) return string.Empty;
            int count = ces.Count;
            int lastIndx = count - 1;

            StringBuilder sb = new StringBuilder();
            sb.Append(icd.Name);
            sb.Append(projSetting.OffpageSeparatorChar);

            for (int i = 0; i < count; i++)
            {
                Entity.EntityPack ce = ces[i];
                if (ce == null) continue;
                sb.Append(ce.Name);
                if (i < lastIndx)
                    sb.Append(projSetting.OffpageObjectSeparatorChar);
            }
            return sb.ToString();
        }

        #endregion

        #region Align the path

        public static List<Connectivity.SchmConn> NearbySelectedPath(Document.ICircuitDesign icd, Connectivity.SchmConn pivotSchm)
        {
            if (!BoolQueries.FigureSelected(icd, pivotSchm.Id)) return new List<Connectivity.SchmConn>();

            Dictionary<string, Connectivity.SchmConn> completeFind = new Dictionary<string, Connectivity.SchmConn>();
            if (!completeFind.ContainsKey(pivotSchm.Id))
                completeFind.Add(pivotSchm.Id, pivotSchm);

            foreach (Schematic.GluePoint gp in pivotSchm.GluePoints)
            {
                foreach (Schematic.GlueElement glueE in gp.Glueiers)
                {
                    Connectivity.SchmConn nSchm = Schm(icd, glueE.SchemSegmentId);
                    if (nSchm == null) continue;
                    NearbySelectedPathRecursive(icd, nSchm, completeFind);
                }
            }
            return new List<Connectivity.SchmConn>(completeFind.Values);

        }

        private static void NearbySelectedPathRecursive(Document.ICircuitDesign icd, Connectivity.SchmConn pivotSchm, Dictionary<string, Connectivity.SchmConn> completeFind)
        {
            if (!BoolQueries.FigureSelected(icd, pivotSchm.Id)) return;
            if (completeFind.ContainsKey(pivotSchm.Id)) return;
            else
            {
                completeFind.Add(pivotSchm.Id, pivotSchm);
                foreach (Schematic.GluePoint gp in pivotSchm.GluePoints)
                {
                    foreach (Schematic.GlueElement glueE in gp.Glueiers)
                    {
                        Connectivity.SchmConn nSchm = Schm(icd, glueE.SchemSegmentId);
                        if (nSchm == null) continue;
                        NearbySelectedPathRecursive(icd, nSchm, completeFind);
                    }
                }
            }
        }

        public static int PathIndex(List<Connectivity.SchmConn> path, string segmentSchmId)
        {
            int cnt = path.Count;
            for (int i = 0; i < cnt; i++)
            {
                if (path[i].Id.Equals(segmentSchmId))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// 2016-12-26 Method alignment of plugs
        /// To align the path of the wire
        /// see the doc: How to trace and order the wire segment schems
        /// </summary>
        /// <param name="wireSchm"></param>
        /// <returns></returns>
        public static List<Connectivity.SchmConn> AlignPath(Document.ICircuitDesign design, Connectivity.SchmConn wireSchm)
        {
            Dictionary<string, Connectivity.SchmConn> allSchms = new Dictionary<string, Connectivity.SchmConn>();

            Connectivity.SchmConn startEndSchm = null;
            bool end1 = false;
            foreach (string schmId in wireSchm.ChildIds.Keys)
            {
                Connectivity.SchmConn c = Schm(design, schmId);
                if (c == null) continue;

                allSchms.Add(c.Id, c);

                bool ge0 = c.ExistGluierAt(cInt.z0);
                bool ge1 = c.ExistGluierAt(cInt.z1);

                if (ge0 & ge1) continue;

                if (startEndSchm == null)
                {
                    if (ge0)
                    {
                        end1 = true;
                        startEndSchm = c;
                    }
                    if (ge1)
                    {
                        startEndSchm = c;
                    }
                }
            }

            if (allSchms.Count == cInt.c1)
                return new List<Connectivity.SchmConn>(allSchms.Values);

            List<Connectivity.SchmConn> route = Path(allSchms, startEndSchm, end1);
            if (startEndSchm != null) route.Insert(0, startEndSchm);

            return route;
        }

        public static List<Connectivity.SchmConn> Path(Dictionary<string, Connectivity.SchmConn> schms, Connectivity.SchmConn pivotSchm, bool p1)
        {
            bool insert = (pivotSchm == null);

            Connectivity.SchmConn spivotSchm = pivotSchm;
            if (spivotSchm == null)
            {
                // exist start or end open point
                foreach (Connectivity.SchmConn c in schms.Values)
                {
                    if (c == null) continue;

                    if (c.GluePoints.Count != cInt.c2) continue;
                    int gc0 = c.GluePoints[cInt.z0].Glueiers.Count;
                    int gc1 = c.GluePoints[cInt.c1].Glueiers.Count;

                    if (gc0 == cInt.z0 && gc1 > cInt.z0)
                    {
                        spivotSchm = c;
                        break;
                    }

                    if (gc0 == cInt.z0 && gc1 == cInt.z0)
                    {
                        spivotSchm = c;
                        break;
                    }
                }
            }

            if (spivotSchm == null) return new List<Connectivity.SchmConn>();

            Schematic.GluePoint gp = spivotSchm.GluePoints[cInt.z0];
            if (!p1)
                gp = spivotSchm.GluePoints[cInt.c1];

            List<Connectivity.SchmConn> route = new List<Connectivity.SchmConn>();
            Dictionary<string, int> completeFind = new Dictionary<string, int>();
            if (!completeFind.ContainsKey(spivotSchm.Id)) completeFind.Add(spivotSchm.Id, cInt.z0);
            if (insert) route.Add(spivotSchm);

            foreach (Schematic.GlueElement glue in gp.Glueiers)
            {
                if (!schms.ContainsKey(glue.SchemSegmentId)) continue;

                FindPathRecursive(schms[glue.SchemSegmentId], schms, completeFind, route);
            }

            return route;
        }

        private static void FindPathRecursive(Connectivity.SchmConn schm, Dictionary<string, Connectivity.SchmConn> schms, Dictionary<string, int> completeFind, List<Connectivity.SchmConn> path)
        {
            if (completeFind.ContainsKey(schm.Id)) return;

            path.Add(schm);
            completeFind.Add(schm.Id, cInt.z0);

            Schematic.GluePoint gp0 = schm.GluePoints[cInt.z0];

            foreach (Schematic.GlueElement glue0 in gp0.Glueiers)
            {
                string scheId0 = glue0.SchemSegmentId;
                if (!schms.ContainsKey(scheId0)) continue;
                Connectivity.SchmConn schm0 = schms[scheId0];
                FindPathRecursive(schm0, schms, completeFind, path);
            }

            Schematic.GluePoint gp1 = schm.GluePoints[cInt.c1];

            foreach (Schematic.GlueElement glue1 in gp1.Glueiers)
            {
                string scheId1 = glue1.SchemSegmentId;
                if (!schms.ContainsKey(scheId1)) continue;

                Connectivity.SchmConn schm1 = schms[scheId1];
                FindPathRecursive(schm1, schms, completeFind, path);
            }
        }

        // The start node of the segment is are always X1,Y1;
        // But the wire in cable, say MC21, thier start endpoint of seg1 is Y1; the start endpoint of seg2 is X1!!!
        // Example:
        /*
          * 
          *     x2                  x2        1         2        3
          *     ^                   ^         ^         ^        ^
          *      \y1                 \y1      \y1      \y1       \y1
          *        \+-------+         \+-------+        +---------+
          *        |seg1    |         /       /         |         |
          *      x1v        |        / y2    / y2       || |     ||
          *        y2       |       /       /            |         |
          *        /        |      /       /             |seg2     |
          *       /         |      v      /              |         |
          *      /          +<----x1    /               +---------+
          *     /                     /                         ^
          *    /y2                   /y2                         \ 
          *   x2--4                  x2---------5                 x1
          */
        public static Connectivity.SchmConn OppositeSegmentSchm(Connectivity.SchmConn pivotSegment, List<Connectivity.SchmConn> segmentSchms, PointType searchDir)
        {
            if (segmentSchms.Count == cInt.c1)
                return pivotSegment;

            Dictionary<string, Connectivity.SchmConn> allSchms = new Dictionary<string, Connectivity.SchmConn>();
            foreach (Connectivity.SchmConn schm in segmentSchms)
            {
                allSchms.Add(schm.Id, schm);
            }

            List<Connectivity.SchmConn> route = Path(allSchms, pivotSegment, (searchDir == PointType.Start));

            int index = route.Count - cInt.c1;
            if (index < cInt.z0) return pivotSegment;

            return route[index];
        }

        public static List<Connectivity.SchmConn> LinkedSegmentSchmsFromPinContainer(Document.ICircuitDesign icd, Connectivity.SchmConn pinContainerSchm)
        {
            List<Connectivity.SchmConn> segs = new List<Connectivity.SchmConn>();

            foreach (string pinSchmId in pinContainerSchm.ChildIds.Keys)
            {
                Connectivity.SchmConn pinSchm = Schm(icd, pinSchmId);
                if (pinSchm == null) continue;

                List<Connectivity.SchmConn> sts = LinkedSegmentSchmsFromPin(icd, pinSchm);
                segs.AddRange(sts);
            }
            return segs;
        }

        public static List<Connectivity.SchmConn> LinkedSegmentSchmsFromPin(Document.ICircuitDesign icd, Connectivity.SchmConn pinSchm)
        {
            List<Connectivity.SchmConn> segs = new List<Connectivity.SchmConn>();

            foreach (Schematic.GluePoint gluep in pinSchm.GluePoints)
            {
                foreach (Schematic.GlueElement glue in gluep.Glueiers)
                {
                    Connectivity.SchmConn segmentSchm = Schm(icd, glue.SchemSegmentId);
                    if (segmentSchm == null) continue;

                    segs.Add(segmentSchm);
                }
            }
            return segs;
        }

        public static Connectivity.SchmConn LinkedPinFromWireSchm(Document.ICircuitDesign icd, string segmentSchmId, PointType pt)
        {
            Connectivity.SchmConn segmentSchm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(segmentSchmId);
            System.Diagnostics.Debug.Assert(segmentSchm != null);

            string parentWireSchmId = segmentSchm.ParentId;
            Connectivity.SchmConn parentWireSchm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(parentWireSchmId);
            System.Diagnostics.Debug.Assert(parentWireSchm != null);

            foreach (string matchId in parentWireSchm.MatchIds.Keys)
            {
                Connectivity.SchmConn matchSchm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(matchId);
                System.Diagnostics.Debug.Assert(matchSchm != null);

                if (matchSchm.GluePoints.Count > 0)
                {
                    Schematic.GluePoint glueP = matchSchm.GluePoints[0];
                    foreach (Schematic.GlueElement glue in glueP.Glueiers)
                    {
                        if (glue.Match(segmentSchmId, pt))
                            return matchSchm;
                    }
                }
            }

            return null;
        }

        public static Connectivity.SchmConn LinkedPinFromSegSchm(Document.ICircuitDesign icd, string segmentSchmId, PointType pt)
        {
            Connectivity.SchmConn segmentSchm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(segmentSchmId);
            System.Diagnostics.Debug.Assert(segmentSchm != null);

            foreach (string matchId in segmentSchm.MatchIds.Keys)
            {
                Connectivity.SchmConn matchSchm = icd.CDocument.SchematicConnMgr.Find<Connectivity.SchmConn>(matchId);
                if (matchSchm == null) continue;

                if (matchSchm.GluePoints.Count > 0)
                {
                    Schematic.GluePoint glueP = matchSchm.GluePoints[0];
                    foreach (Schematic.GlueElement glue in glueP.Glueiers)
                    {
                        if (glue.Match(segmentSchmId, pt))
                            return matchSchm;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Collect the child schms of the given device, ignoring the general pin schms.
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="hintPrjEntityMgr"></param>
        /// <param name="deviceSchmId"></param>
        /// <returns></returns>
        public static List<Connectivity.SchmConn> OnlyPlugSchmsOnDevice(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, string deviceSchmId)
        {
            Connectivity.SchmConn deviceSchm = Schm(icd, deviceSchmId);
            List<Connectivity.SchmConn> back = new List<Connectivity.SchmConn>();

            foreach (String childCntrId in deviceSchm.ChildIds.Keys)
            {
                Connectivity.SchmConn childCntrSchm = Schm(icd, childCntrId);
                if (childCntrSchm == null) continue;

                Connectivity.EntityConn childCntrCvty = Cvty(icd, childCntrSchm);
                if (childCntrCvty == null) continue;

                Entity.EntityPack childCtrEnty = EntityByCvty<Entity.EntityPack>(icd, hintPrjEntityMgr, childCntrCvty);
                EntityType et = (EntityType)childCtrEnty.Type;
                if (et == EntityType.GeneralPin) continue;

                back.Add(childCntrSchm);
            }
            return back;
        }

        public static List<String> SegmentSchmIds(Document.ICircuitDesign icd, Connectivity.SchmConn multicoreSchm)
        {
            List<Connectivity.SchmConn> schms = Schms(icd, multicoreSchm.ChildIds.Keys);
            List<String> ids = new List<String>();
            foreach (Connectivity.SchmConn schm in schms)
            {
                if (!schm.ExistChilds) continue;
                ids.AddRange(new List<String>(schm.ChildIds.Keys));
            }
            return ids;
        }
        #endregion

        #region Wire Separator Text
        // Usually, one wire has one '%%' and two '-%%-'; 
        // How to cross reference the wire segment which is pointed by the OffpageChars.OffpageSeparatorChars?
        // Is the wire attached the offpage text; Is the connected pin attached the offpage text;
        // For the connected pin attached text:
        //  <diagram>-%%$-##^%%-12^%%-Pin1-%%+-['#'^'-'^'+'^'*'^...pats]<-text>-%%%%-OffPage2<-colorA8FF00, attribute name>
        // For the wire attached text:
        //  <diagram>-%%$-##^%%-12^%%-Pin2-%%+-['#'^'-'^'+'^'*'^...8pats]<-text>-%%%%-OffPage2<-colorA8FF00, attribute name>
        // 2016-12-29; we consider the segment texts
        public static List<Pair<Connectivity.SchmConn, String>> CrossRefTxtAttachedSegments(Document.ICircuitDesign icd, Connectivity.SchmConn wireSchm)
        {
            List<Pair<Connectivity.SchmConn, String>> ret = new List<Pair<Connectivity.SchmConn, string>>();

            foreach (string ssId in wireSchm.ChildIds.Keys)
            {
                Connectivity.SchmConn ssSchm = Schm(icd, ssId);
                if (ssSchm == null) continue;

                if (ssSchm.FollowTexts.ContainsKey("OffPage1"))
                    ret.Add(new Pair<Connectivity.SchmConn, string>(ssSchm, ssSchm.FollowTexts["OffPage1"]));

                if (ssSchm.FollowTexts.ContainsKey("OffPage2"))
                    ret.Add(new Pair<Connectivity.SchmConn, string>(ssSchm, ssSchm.FollowTexts["OffPage2"]));
            }
            return ret;
        }
        #endregion

        #region A Splice on center strip

        // find all the segment schms have matched spice schms
        /*
         *                     \
         *                      \
         *                        \
         *                        |\
         *                        | \
         * +-----------------S1---+--+S2--------------------------------+
         * |                      |  |                                  |
         * |                      |  |                                  |
         * |                      \  |                                  |
         *  \                      \ |                                  |
         *   \                      \|                                  |
         *    \               +-----o-----+ +-----+                      |
         *     \              |segP1      |/       \                     |
         *      \    S5       |           +         \     ...            |
         *       \             \         /           \                   |
         *        \             \-------                \                |
         *         \                     \this schm      |               |
         *          \                                    |               |
         *           \                                    \              |
         *            \                                    \   -------- \
         *             \                                    tb1/          \
         *              \                                      /            \
         *              |\                                    /              \
         *              | \                                  /                \
         *              |  \                                /                  \
         *              |   \                              /                    \
         *              +----------------S3-----------------+----------S4---------+
         */

        public static List<Pair<Connectivity.SchmConn, Connectivity.SchmConn>> CenterStripSplicesOnWire(Document.ICircuitDesign icd, String wireSchmId)
        {
            List<Pair<Connectivity.SchmConn, Connectivity.SchmConn>> spliceSchms = new List<Pair<Connectivity.SchmConn, Connectivity.SchmConn>>();

            Connectivity.SchmConn wireSchm = Schm(icd, wireSchmId);
            if (wireSchm == null) return null;

            Dictionary<string, int> spSchmIds = new Dictionary<string, int>();

            // find the SL1
            foreach (string wireChdId in wireSchm.ChildIds.Keys)
            {
                Connectivity.SchmConn ssSchm = Schm(icd, wireChdId);
                if (ssSchm == null) continue;

                Pair<Connectivity.SchmConn, Connectivity.SchmConn> spliceSchm = CenterStripSchmsOnWireSegment(icd, wireSchm, ssSchm);
                if (spliceSchm != null)
                {
                    if (!spSchmIds.ContainsKey(spliceSchm.FirstItem.Id))
                    {
                        spliceSchms.Add(spliceSchm);
                        spSchmIds.Add(spliceSchm.FirstItem.Id, cInt.z0);
                    }
                }
            }
            return spliceSchms;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="wireSchm"></param>
        /// <param name="segmentSchm"></param>
        /// <returns>Item1 is the splice schm; Item2 either the segP1 or the segP2</returns>
        public static Pair<Connectivity.SchmConn, Connectivity.SchmConn> CenterStripSchmsOnWireSegment(Document.ICircuitDesign icd, Connectivity.SchmConn wireSchm, Connectivity.SchmConn segmentSchm)
        {
            List<String> ems = new List<string>();
            // remove the splice schm if they are removed from design;
            foreach (String spId in segmentSchm.MatchIds.Keys)
            {
                Connectivity.SchmConn spSchm = Schm(icd, spId);
                if (spSchm == null)
                {
                    ems.Add(spId);
                    continue;
                }// maybe remove in design
            }
            foreach (String eid in ems)
            {
                segmentSchm.RmvMatchId(eid);
            }

            // the segment with splice schm maybe the SL1 on the segP1, SL2 on the segP2
            foreach (String spId in segmentSchm.MatchIds.Keys)
            {
                Connectivity.SchmConn spSchm = Schm(icd, spId);
                if (spSchm == null) continue;

                Connectivity.SchmConn segSchm = Schm(icd, spSchm.ParentId);
                if (!segSchm.ExistParent) continue;

                if (segSchm.ParentId.Equals(wireSchm.Id))
                    return new Pair<Connectivity.SchmConn, Connectivity.SchmConn>(segSchm, spSchm);
            }
            return null;
        }

        #endregion

        #region Multicore Child Wire

        /// <summary>
        ///  Find wire entities inside multicore
        /// </summary>
        /// <typeparam name="W"></typeparam>
        /// <param name="icd">for other design</param>
        /// <param name="cacheMgr"></param>
        /// <param name="mcEc"></param>
        /// <param name="mcSc"></param>
        /// <returns></returns>
        public static List<W> ChildWireEntitiesInMultiCore<W>(Document.ICircuitDesign icd, Document.CacheProjectManager cacheMgr, Connectivity.EntityConn mcEc, Connectivity.SchmConn mcSc) where W : Entity.EntityPack
        {
            if (mcEc == null) return new List<W>();

            if (mcEc.EntityChar == EntityCharacter.Normal)
                return ChildWireEntitiesInDesign<W>(icd, cacheMgr, mcEc, mcSc);

            string id = mcEc.EntityId;

            Entity.EntityPack mc = EntityById<Entity.EntityPack>(icd, id);
            if (mc == null) return new List<W>();

            Connectivity.ShareConn mcsc = cacheMgr.ShareConnMgr.Find<Connectivity.ShareConn>(id);
            if (mcsc.UsedSchemCountPerDesignMap.Count == 1)
                return ChildWireEntitiesInDesign<W>(icd, cacheMgr, mcEc, mcSc);

            // the multicore is a shared entity
            List<W> ws = ChildWireEntitiesInDesign<W>(icd, cacheMgr, mcEc, mcSc);

            Document.EntityManager cvtMgr = null;
            Document.EntityManager usgMgr = null;
            Dictionary<string, int> mcSchmRefdDesignIds = icd.App.UnOpenedDiagramIds(mcsc.UsedSchemCountPerDesignMap.Keys);
            Dictionary<string, Pair<Document.EntityManager, Document.EntityManager>> designPairs = icd.Project.FindEntityConnAndUsageMgrPairs(mcSchmRefdDesignIds.Keys);
            if (designPairs == null) return null;
            mcSchmRefdDesignIds.Remove(icd.Id);

            foreach (string did in mcsc.UsedSchemCountPerDesignMap.Keys)
            {
                if (did.Equals(icd.Id)) continue;

                if (icd.App.LiveDesigns.ContainsKey(did))
                {
                    Document.ICircuitDesign otherIcd = icd.App.LiveDesigns[did];
                    cvtMgr = otherIcd.CDocument.EntityConnMgr;
                    usgMgr = otherIcd.CDocument.UsageMgr;
                }
                else
                {
                    Document.DesignDB db = icd.Project.FindDesignMetaFromDB(did);
                    cvtMgr = designPairs[did].FirstItem;
                    usgMgr = designPairs[did].SecondItem;
                }

                Manager.Usage u = usgMgr.Find<Manager.Usage>(id);
                if (u == null) continue;
                Connectivity.EntityConn cvty = cvtMgr.Find<Connectivity.EntityConn>(u.EntityConnectivityId);
                if (cvty == null) continue;

                List<string> fromDesignProcessedWIds = new List<string>();

                foreach (string cid in cvty.ChildIds.Keys)
                {
                    Connectivity.EntityConn cvt = cvtMgr.Find<Connectivity.EntityConn>(cid);
                    if (cvt == null) continue;
                    W w = cacheMgr.EntityMgr.Find<W>(cvt.EntityId);
                    if (w == null) continue;

                    if (fromDesignProcessedWIds.Contains(w.Id)) continue;

                    ws.Add(w);
                    fromDesignProcessedWIds.Add(w.Id);
                }
            }
            if (ws.Count() == (int)cInt.c0)
                return new List<W>();

            return ws.Distinct().ToList();
        }

        // Used in the multicore; should not concern the other live designs, only the current design.
        public static List<W> ChildWireEntitiesInDesign<W>(Document.ICircuitDesign icd, Document.CacheProjectManager cacheMgr, Connectivity.EntityConn mcEc, Connectivity.SchmConn mcSc) where W : Entity.EntityPack
        {
            if (mcEc == null) return new List<W>();

            List<string> chdWireSchmIds = GetChildSchmIdsInDesign(icd, mcEc, mcSc);
            List<W> ws = new List<W>();
            List<string> accWids = new List<string>();

            foreach (string wireSchmId in chdWireSchmIds)
            {
                Connectivity.SchmConn wireSchm = Schm(icd, wireSchmId);
                if (wireSchm == null) continue;

                Connectivity.EntityConn wireCvty = Cvty(icd, wireSchm);
                if (wireCvty == null) continue;

                W w = EntityByCvty<W>(icd, cacheMgr.EntityMgr, wireCvty);
                // w == null when the wire cvty is in the mcEc
                if (w == null) continue;

                EntityType et = (EntityType)w.Type;
                if (et != EntityType.Wire) continue;

                if (accWids.Contains(w.Id)) continue;
                ws.Add(w);
                accWids.Add(w.Id);
            }
            return ws;
        }

        public static List<Pair<P, List<W>>> ChildPinAndWireEntitiesInDesign<P, W>(Document.ICircuitDesign icd, Document.EntityManager cacheEntMgr, Connectivity.EntityConn parentEc, Connectivity.SchmConn parentSc, Dictionary<string, Pair<string, EntityType>> mis = null) where P : Entity.EntityPack where W : Entity.EntityPack
        {
            if (parentEc == null) return new List<Pair<P, List<W>>>();

            List<string> chdSchmsIds = GetChildSchmIdsInDesign(icd, parentEc, parentSc);
            List<Pair<P, List<W>>> ret = new List<Pair<P, List<W>>>();
            foreach (string pinSchmId in chdSchmsIds)
            {
                Connectivity.SchmConn pinSchm = Schm(icd, pinSchmId);
                if (pinSchm == null) continue;

                Connectivity.EntityConn pinCvty = Cvty(icd, pinSchm);
                if (pinCvty == null) continue;

                P pin = EntityByCvty<P>(icd, cacheEntMgr, pinCvty);
                if (pin == null) continue;

                EntityType et = (EntityType)pin.Type;
                if (et != EntityType.GeneralPin) continue;

                Pair<P, List<W>> pair = new Pair<P, List<W>>();
                pair.FirstItem = pin;
                List<W> wres = GetWireEntities<W>(icd, cacheEntMgr, pinSchm); //the pinSchm contain wire schm, may be cached in cacheMgr
                if (wres != null)
                    pair.SecondItem = wres;

                if (mis != null)
                {
                    Dictionary<string, Pair<string, EntityType>> onemis = MulticoreInfos(icd, cacheEntMgr, pinSchm);
                    DictionaryUtil.Copy(onemis, mis);
                }

                ret.Add(pair);
            }
            return ret;
        }

        public static List<String> GetChildSchmIdsInDesign(Document.ICircuitDesign icd, Connectivity.EntityConn parentEc, Connectivity.SchmConn parentSc)
        {
            List<String> ret = new List<string>();
            if (parentEc.EntityChar == EntityCharacter.Share)
            {
                var d = icd.CDocument.SchematicConnMgr.Entities.Where(s => (((s.Value as Connectivity.SchmConn).EntityConnId == parentEc.Id)));

                foreach (KeyValuePair<string, Document.ICircuitEntity> kvp in d)
                {
                    Connectivity.SchmConn s = kvp.Value as Connectivity.SchmConn;
                    if (s == null) continue;
                    ret.AddRange(s.ChildIds.Keys);
                }
            }
            else
                ret.AddRange(parentSc.ChildIds.Keys);
            return ret;
        }

        public static Dictionary<string, Pair<string, EntityType>> MulticoreInfos(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, Connectivity.SchmConn pinSc)
        {
            Dictionary<string, Pair<string, EntityType>> mis = new Dictionary<string, Pair<string, EntityType>>();
            if (!pinSc.ExistGluier) return mis;
            if (pinSc.GluePoints.Count == cInt.z0) return mis;

            foreach (Schematic.GluePoint gp in pinSc.GluePoints)
            {
                if (gp.Glueiers.Count == cInt.z0) continue;

                foreach (Schematic.GlueElement glueE in gp.Glueiers)
                {
                    Connectivity.SchmConn segSchm = Schm(icd, glueE.SchemSegmentId);
                    if (segSchm == null) continue;

                    Connectivity.SchmConn mcSchm = Schm(icd, segSchm.ParentId);
                    if (mcSchm == null) continue;
                    if (!mcSchm.ExistParent) continue;//parent exist

                    Connectivity.EntityConn segCvty = Cvty(icd, mcSchm.EntityConnId);
                    if (segCvty == null) continue;

                    Connectivity.SchmConn bsfSchm = Schm(icd, mcSchm.ParentId);
                    Connectivity.EntityConn mcCvty = Cvty(icd, bsfSchm.EntityConnId);
                    if (mcCvty == null) continue;

                    EntityType et = (EntityType)bsfSchm.Type;

                    string pid = mcCvty.EntityId;
                    string sid = segCvty.EntityId;

                    // For the ChildMulticore in ChildMulticore
                    if (mis.ContainsKey(sid)) continue;

                    mis.Add(sid, new Pair<string, EntityType>(pid, et));
                }
            }
            return mis;
        }

        public static List<W> GetWireEntities<W>(Document.ICircuitDesign icd, Document.EntityManager hintPrjEntityMgr, Connectivity.SchmConn pinSc) where W : Entity.EntityPack
        {
            if (!pinSc.ExistGluier) return null;
            if (pinSc.GluePoints.Count == cInt.z0) return null;

            List<W> wres = new List<W>();
            foreach (Schematic.GluePoint gp in pinSc.GluePoints)
            {
                if (gp.Glueiers.Count == cInt.z0) continue;
                foreach (Schematic.GlueElement glueE in gp.Glueiers)
                {
                    Connectivity.SchmConn wireSegmentSchm = Schm(icd, glueE.SchemSegmentId);
                    if (wireSegmentSchm == null) continue;

                    Connectivity.SchmConn wireSchm = Schm(icd, wireSegmentSchm.ParentId);
                    if (wireSchm == null) continue;

                    Connectivity.EntityConn wireCvty = Cvty(icd, wireSchm.EntityConnId);
                    if (wireCvty == null) continue;

                    W w = EntityByCvty<W>(icd, hintPrjEntityMgr, wireCvty);
                    if (w == null) continue;

                    wres.Add(w);
                }
            }
            return wres;
        }
        #endregion

        #region Offpage symbol

        public static List<Connectivity.SchmConn> OffPageSegmentSchms(Document.ICircuitDesign design, Connectivity.SchmConn wireSchm, Dictionary<string, int> exceptSegmentIds = null)
        {
            List<Connectivity.SchmConn> segs = new List<Connectivity.SchmConn>();

            foreach (string ssId in wireSchm.ChildIds.Keys)
            {
                if ((exceptSegmentIds != null) && (exceptSegmentIds.ContainsKey(ssId)))
                    continue;

                Connectivity.SchmConn ss = Schm(design, ssId);
                int offpageCnt = ss.OffPageSchmCount;

                if (offpageCnt == cInt.c1)
                {
                    segs.Add(ss);
                }
                if (offpageCnt == cInt.c2)
                {
                    segs.Add(ss);
                    break;
                }
            }
            return segs;
        }

        public static Pair<Lemonade.Mathmatics.PointD, Direction> OffpageLocationWithDir(Cad.ILayer symbolLayer, Connectivity.SchmConn segSchm, string attrName)
        {
            if (!segSchm.FollowSchms.ContainsKey(attrName)) return null;

            string opspfigId = segSchm.FollowSchms[attrName];
            Cad.CompoundFigure opFig = symbolLayer.FindFigure(opspfigId) as Cad.CompoundFigure;
            if (opFig == null) return null;

            Cad.Kernel.ILineSegment seg1 = opFig.Figures[0] as Cad.Kernel.ILineSegment;
            Cad.Kernel.ILineSegment seg2 = opFig.Figures[cInt.c2] as Cad.Kernel.ILineSegment;

            Lemonade.Mathmatics.PointD pos1 = new Mathmatics.PointD(seg1.X1, seg1.Y1);
            Lemonade.Mathmatics.PointD pos2 = new Mathmatics.PointD(seg2.X1, seg2.Y1);

            // 'ọ-------------+--o-\
            // |l1         l2 |   b \
            // 'ọ--------+     |      \
            //         l4|     |      ọ'
            //           |    b|     /
            //           o'----+ l3 ọp
            double dx = Math.Abs(pos2.X - pos1.X);
            double dy = Math.Abs(pos2.Y - pos1.Y);
            bool xBigger = dx > dy;

            if (xBigger)
            {
                if (pos2.X > pos1.X) return new Pair<Mathmatics.PointD, Direction>(pos2, Direction.East);
                else return new Pair<Mathmatics.PointD, Direction>(pos2, Direction.West);
            }
            else
            {
                if (pos2.Y > pos1.Y) return new Pair<Mathmatics.PointD, Direction>(pos2, Direction.North);
                else return new Pair<Mathmatics.PointD, Direction>(pos2, Direction.South);
            }
        }

        public static Pair<Cad.Kernel.IRectangle2D, Direction> OffpageFitBoxWithDir(Cad.ILayer symbolLayer, Connectivity.SchmConn segSchm, string attrName)
        {
            if (!segSchm.FollowSchms.ContainsKey(attrName)) return null;

            string opspfigId = segSchm.FollowSchms[attrName];
            Cad.CompoundFigure opFig = symbolLayer.FindFigure(opspfigId) as Cad.CompoundFigure;
            if (opFig == null) return null;

            Cad.Kernel.ILineSegment seg1 = opFig.Figures[0] as Cad.Kernel.ILineSegment;
            Cad.Kernel.ILineSegment seg2 = opFig.Figures[cInt.c2] as Cad.Kernel.ILineSegment;

            Lemonade.Mathmatics.PointD pos1 = new Mathmatics.PointD(seg1.X1, seg1.Y1);
            Lemonade.Mathmatics.PointD pos2 = new Mathmatics.PointD(seg2.X1, seg2.Y1);

            // 'ọ-------------+--o-\
            // |l1         l2 |   b \
            // 'ọ--------+     |      \
            //         l4|     |      ọ'
            //           |    b|     /
            //           o'----+ l3 ọp
            double dx = Math.Abs(pos2.X - pos1.X);
            double dy = Math.Abs(pos2.Y - pos1.Y);
            bool xBigger = dx > dy;

            if (xBigger)
            {
                if (pos2.X > pos1.X) return new Pair<Cad.Kernel.IRectangle2D, Direction>(opFig.FitBox, Direction.East);
                else return new Pair<Cad.Kernel.IRectangle2D, Direction>(opFig.FitBox, Direction.West);
            }
            else
            {
                if (pos2.Y > pos1.Y) return new Pair<Cad.Kernel.IRectangle2D, Direction>(opFig.FitBox, Direction.North);
                else return new Pair<Cad.Kernel.IRectangle2D, Direction>(opFig.FitBox, Direction.South);
            }
        }

        /*
         * l1 = seq1
         *   'b\
         *     |\ ps2
         * ps1 o0\
         *  l2 \  |
         *      \ | '
         *       \\l2
         *        \|
         */
        private static Direction OffPageSymbolDir(Cad.Kernel.ILineSegment seg1, Cad.Kernel.ILineSegment seg2)
        {
            double angle = Cad.Util.GeometryUtil.GetAngle(seg1.X1, seg1.Y1, seg1.X2, seg1.Y2);
            Direction dir = unchecked((Direction)(-1));
            if (angle > 90d && angle < 180d) // the quantrant ll
            {
                double angl2 = Cad.Util.GeometryUtil.GetAngle(seg2.X1, seg2.Y1, seg2.X2, seg2.Y2);
                if (angl2 > 180d && angl2 < 270d) dir = Direction.East;
                else dir = Direction.South;
            }
            else if (angle > 0d && angle < 90d)
            {
                dir = Direction.West;
            }
            else
            {
                dir = Direction.North;
            }
            return dir;
        }

        /// <summary>
        /// According to the reference point of the source line, reset the direction
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="pivotPntType"></param>
        /// <returns></returns>
        public static Direction ReDirection(Direction dir, PointType pivotPntType)
        {
            Direction ret = dir;

            if (pivotPntType == PointType.Start)
            {
                switch (dir)
                {
                    case Direction.East:
                        ret = Direction.West;
                        break;
                    case Direction.West:
                        ret = Direction.East;
                        break;
                    case Direction.North:
                        ret = Direction.South;
                        break;
                    case Direction.South:
                        ret = Direction.North;
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 
        /// </summary> 
        /// Method 1:
        /// Use the point 1 of the pivot source line index 1 and the point 1 of the opposite symobl line index 1
        /// Compare the two points, precisely with a double tor
        /// 
        /// Method 2:
        /// The distance between can't be larger than the double.epsion
        /// Length = gDist(ps2->p1, os1->p1)
        /// 
        /// Method 3:
        /// If the distance is less the 3 mills, the accuracyPrecision is larger than the 1e9
        /// 
        /// Method 3 is better than the method 1 and the method 2
        /// 
        /// The segment points come from the project file, not caculate from the pure double
        /// 
        /// <param name="pivotS"></param>
        /// <param name="sampleSymbolS"></param>
        /// <param name="tor"></param>
        /// <returns></returns>
        private static PointType OffPageSymbolAttachmentPointType(Cad.Kernel.ILineSegment pivotS, Cad.Kernel.ILineSegment sampleSymbolS, double tor)
        {
            // Method 3:
            if (Cad.Util.GeometryUtil.AreEqual(pivotS.X1, sampleSymbolS.X1, tor) && Cad.Util.GeometryUtil.AreEqual(pivotS.Y1, sampleSymbolS.Y1, tor))
                return PointType.Start;

            return PointType.End;
        }
        #endregion

        #region Segments

        // Connect Segment
        public static int MostLongSegmentIdx(List<Cad.IFigure> segments)
        {
            int cnt = segments.Count;
            if (cnt == cInt.c1) return cInt.z0;

            double longLen = double.MinValue;
            int idx = -cInt.c1;
            for (int i = cInt.z0; i < cnt; i++)
            {
                Cad.Kernel.ILineSegment seg = segments[i] as Cad.Kernel.ILineSegment;
                if (seg == null) continue;

                double len = seg.Length;
                if (len > longLen)
                {
                    longLen = len;
                    idx = i;
                }
            }
            return idx;
        }

        #endregion

        #region Live Designs - Should not use it in anywhere; like paste case in slice. 2019-11-03
        public static Dictionary<String, Document.ICircuitDesign> UsedLiveDesigns(Document.ICircuitDesign icd, String entityId)
        {
            List<String> entityIds = new List<string>() { entityId };
            return UsedLiveDesigns(icd, entityIds);
        }

        public static Dictionary<string, Document.ICircuitDesign> UsedLiveDesigns(Document.ICircuitDesign icd, List<string> entityIds)
        {
            Dictionary<String, Document.ICircuitDesign> ret = new Dictionary<string, Document.ICircuitDesign>();
            ret.Add(icd.Id, icd);

            Document.EntityManager shareConnMgr = icd.Project.ShareConnMgrFromMemory;

            foreach (string entId in entityIds)
            {
                Manager.Usage usg = Usage(icd, entId);
                if (usg == null) continue;

                Connectivity.EntityConn cvty = Cvty(icd, usg);
                if (cvty == null) continue;

                if (!cvty.Shared) continue;

                Connectivity.ShareConn sc = shareConnMgr.Find<Connectivity.ShareConn>(entId);
                if (sc == null) continue;

                foreach (string schId in sc.UsedSchemCountPerDesignMap.Keys)
                {
                    Document.ICircuitDesign icd_ = icd.Project.FindLiveDesign(schId);
                    if (icd_ == null) continue;
                    if (ret.ContainsKey(schId)) continue;

                    ret.Add(schId, icd_);
                }
            }
            return ret;
        }

        public static Dictionary<String, Document.ICircuitDesign> UsedLiveDesigns(Document.ICircuitDesign icd, List<Entity.EntityPack> entities)
        {
            Dictionary<String, Document.ICircuitDesign> ret = new Dictionary<string, Document.ICircuitDesign>();
            ret.Add(icd.Id, icd);

            if (icd.Project == null) return ret;
            Document.EntityManager shareConnMgr = icd.Project.ShareConnMgrFromMemory;

            foreach (Entity.EntityPack e in entities)
            {
                Connectivity.ShareConn sc = shareConnMgr.Find<Connectivity.ShareConn>(e.Id);
                if (sc == null) continue;

                foreach (string schId in sc.UsedSchemCountPerDesignMap.Keys)
                {
                    Document.ICircuitDesign icd_ = icd.Project.FindLiveDesign(schId);
                    if (icd_ == null) continue;
                    if (ret.ContainsKey(schId)) continue;

                    ret.Add(schId, icd_);
                }
            }
            return ret;
        }
        #endregion

        public static List<Data.RemoveNameInfo> RemoveNameInfos(IEnumerable<Entity.EntityPack> ets)
        {
            List<Data.RemoveNameInfo> rs = new List<Data.RemoveNameInfo>();
            foreach (Entity.EntityPack e in ets)
            {
                rs.Add(new Data.RemoveNameInfo(e));
            }
            return rs;
        }

        #region Connecivity Extract

        /// <summary>
        /// A wire may cross multi pin patch cords; use the nearest inter cvty
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="parentConductorSchm"></param>
        /// <returns></returns>
        public static String NearestAnnotationConductorSchmId(Document.ICircuitDesign icd, Connectivity.SchmConn parentConductorSchm)
        {
            string attachedTextId = parentConductorSchm.FollowTexts.Values.First();

            Cad.ILayer conductorSymbolLayer = AppHelper.GetLayer(icd, CircuitLayerCategory.Conductor.ToString());
            Cad.ILayer annotationLayer = AppHelper.GetLayer(icd, CircuitLayerCategory.Annotation.ToString());
            Cad.IFigure annotationTextFig = annotationLayer.FindFigure(attachedTextId);
            if (annotationTextFig == null) return "";

            double minDistance = double.MaxValue;
            string ret = "";
            foreach (string subSchmId in parentConductorSchm.ChildIds.Keys)
            {
                Cad.Kernel.ILineSegment internConductorSegment = conductorSymbolLayer.FindFigure(subSchmId) as Cad.Kernel.ILineSegment;
                if (internConductorSegment == null) continue;

                double distance = Cad.Util.GeometryUtil.GetDistance(internConductorSegment.CenterX, internConductorSegment.CenterY, annotationTextFig.FitBox.CenterX, annotationTextFig.FitBox.CenterY);

                if (distance < minDistance)
                {
                    minDistance = distance;
                    ret = subSchmId;
                }
            }
            return ret;
        }
        #endregion
        public static List<Cad.IFigure> GetSelects(IDictionary<string, Cad.IFigure> sels, IEnumerable<string> ids)
        {
            List<Cad.IFigure> fs = new List<Cad.IFigure>();
            foreach (string id in ids)
            {
                if (sels.ContainsKey(id))
                    fs.Add(sels[id]);
            }
            return fs;
        }

        public static List<Connectivity.SchmConn> GetSelectSchms(Document.ICircuitDesign d, Connectivity.SchmConn schmWire, IDictionary<string, Cad.IFigure> sels)
        {
            List<Connectivity.SchmConn> ss = new List<Connectivity.SchmConn>();
            foreach (string childId in schmWire.ChildIds.Keys)
            {
                Connectivity.SchmConn childSchm = Schm(d, childId);
                if (childSchm == null) continue;

                if (sels.ContainsKey(childId))
                    ss.Add(childSchm);
            }
            return ss;
        }

        public static Cad.Kernel.ILineSegment GetNearestSegment(double cx, double cy, IEnumerable<Cad.IFigure> fs)
        {
            double minDist = double.MaxValue;
            Cad.Kernel.ILineSegment ret = null;
            foreach (Cad.IFigure f in fs)
            {
                Cad.Kernel.ILineSegment ls = f as Cad.Kernel.ILineSegment;
                if (ls == null) continue;

                double dist = Cad.Util.GeometryUtil.GetDistance(cx, cy, ls.CenterX, ls.CenterY);
                if (dist < minDist)
                {
                    minDist = dist;
                    ret = ls;
                }
            }
            return ret;
        }

        public static Cad.Kernel.ILineSegment GetLongSegment(IEnumerable<Cad.IFigure> fs)
        {
            double longLen = double.MinValue;
            Cad.Kernel.ILineSegment ret = null;
            foreach (Cad.IFigure f in fs)
            {
                Cad.Kernel.ILineSegment ls = f as Cad.Kernel.ILineSegment;
                if (ls == null) continue;

                double len = ls.Length;
                if (len > longLen)
                {
                    longLen = len;
                    ret = ls;
                }
            }
            return ret;
        }

        public static List<String> GetSelectionOptionUnfilteredSchmIds(Document.ICircuitDesign icd, IEnumerable<String> filteredOptions)
        {
            if (icd.CDocument == null) return null;
            if (icd.CDocument.UsageMgr == null) return null;
            if (icd.CDocument.UsageMgr.Entities == null) return null;
            var usages = icd.CDocument.UsageMgr.Entities.Values;
            List<String> schmIds = new List<string>();
            foreach (Document.ICircuitEntity ce in usages)
            {
                Manager.Usage u = ce as Manager.Usage;
                if (u == null) continue;

                Entity.EntityPack e = EntityById<Entity.EntityPack>(icd, u.Id);
                if (e == null) continue;

                string opt = e.OptionExpression;
                if (string.IsNullOrEmpty(opt)) continue;

                bool filter = false;
                foreach (string filteredOption in filteredOptions)
                {
                    if (opt.Contains(filteredOption))
                    {
                        filter = true;
                        break;
                    }
                }
                if (filter) continue;

                EntityType et = (EntityType)e.Type;
                switch (et)
                {
                    case EntityType.MConnector:
                    case EntityType.Device:
                    case EntityType.Connector:
                    case EntityType.InlineConnector:
                    case EntityType.Plug:
                    case EntityType.Jack:
                    case EntityType.Splice:
                    case EntityType.CenterStripSplice:
                    case EntityType.SplitSplice:
                        AddPinInterfaceComponetUnfilteredSchmIds(icd, schmIds, u);
                        break;
                    case EntityType.Wire:
                        AddWireUnfilteredSchmIds(icd, schmIds, u);
                        break;
                    case EntityType.Multicore:
                        break;
                }
            }
            return schmIds;
        }

        public static List<String> GetSelectionHarnessCodeUsefilteredSchmIds(Document.ICircuitDesign icd, IEnumerable<String> filteredHarnessCode)
        {
            if (icd.CDocument == null) return null;
            if (icd.CDocument.UsageMgr == null) return null;
            if (icd.CDocument.UsageMgr.Entities == null) return null;
            var usages = icd.CDocument.UsageMgr.Entities.Values;
            List<String> unfilteredIds = new List<string>();
            foreach (Document.ICircuitEntity ce in usages)
            {
                Manager.Usage u = ce as Manager.Usage;
                if (u == null) continue;

                Entity.EntityPack e = EntityById<Entity.EntityPack>(icd, u.Id);
                if (e == null) continue;

                string code = e.HarnessCode;
                bool iscluded = false;
                if (!string.IsNullOrEmpty(code))
                {
                    foreach (string hc in filteredHarnessCode)
                    {
                        if (code.Contains(hc))
                        {
                            iscluded = true;
                            break;
                        }
                    }
                }
                if (iscluded) continue;

                EntityType et = (EntityType)e.Type;
                switch (et)
                {
                    case EntityType.MConnector:
                    case EntityType.Connector:
                    case EntityType.InlineConnector:
                    case EntityType.Plug:
                    case EntityType.Jack:
                    case EntityType.SplitSplice:
                        AddPinInterfaceComponetUnfilteredSchmIds(icd, unfilteredIds, u);
                        break;
                    case EntityType.Wire:
                        AddWireUnfilteredSchmIds(icd, unfilteredIds, u);
                        break;
                    case EntityType.Device:
                    case EntityType.Multicore:
                    case EntityType.Splice:
                    case EntityType.CenterStripSplice:
                        break;
                }
            }
            return unfilteredIds;
        }

        public static List<String> GetInputOptionUnfilteredSchmIds(Document.ICircuitDesign icd, String option)
        {
            if (icd.CDocument == null) return null;
            if (icd.CDocument.UsageMgr == null) return null;
            if (icd.CDocument.UsageMgr.Entities == null) return null;
            bool isFilterNone = string.IsNullOrEmpty(option);
            var usages = icd.CDocument.UsageMgr.Entities.Values;
            List<String> schmIds = new List<string>();
            foreach (Document.ICircuitEntity ce in usages)
            {
                Manager.Usage u = ce as Manager.Usage;
                if (u == null) continue;

                Entity.EntityPack e = EntityById<Entity.EntityPack>(icd, u.Id);
                if (e == null) continue;

                string opt = e.OptionExpression;
                if (string.IsNullOrEmpty(opt)) continue;

                if (!isFilterNone)
                {
                    if (Misc.OptHelper.IsSubset(option, opt)) continue;
                }

                EntityType et = (EntityType)e.Type;
                switch (et)
                {
                    case EntityType.MConnector:
                    case EntityType.Device:
                    case EntityType.Connector:
                    case EntityType.InlineConnector:
                    case EntityType.Plug:
                    case EntityType.Jack:
                    case EntityType.Splice:
                    case EntityType.CenterStripSplice:
                    case EntityType.SplitSplice:
                        AddPinInterfaceComponetUnfilteredSchmIds(icd, schmIds, u);
                        break;
                    case EntityType.Wire:
                        AddWireUnfilteredSchmIds(icd, schmIds, u);
                        break;
                    case EntityType.Multicore:
                        break;
                }
            }
            return schmIds;
        }

        private static void AddPinInterfaceComponetUnfilteredSchmIds(Document.ICircuitDesign icd, List<String> schmIds, Manager.Usage u)
        {
            foreach (Manager.SchemUsageItem item in u.SchemUsageItems)
            {
                string schmId = item.Id;
                Connectivity.SchmConn schm = Schm(icd, schmId);
                if (schm == null) continue;

                AddDefaultUnfilteredSchmIds(icd, schmIds, schm, true);

                foreach (string childId in schm.ChildIds.Keys)
                {
                    Connectivity.SchmConn childSchm = Schm(icd, childId);
                    if (childSchm == null) continue;

                    AddDefaultUnfilteredSchmIds(icd, schmIds, childSchm, true);
                }
            }
        }

        private static void AddWireUnfilteredSchmIds(Document.ICircuitDesign icd, List<String> schmIds, Manager.Usage u)
        {
            foreach (Manager.SchemUsageItem item in u.SchemUsageItems)
            {
                string schmId = item.Id;
                Connectivity.SchmConn schm = Schm(icd, schmId);
                if (schm == null) continue;

                AddDefaultUnfilteredSchmIds(icd, schmIds, schm, false);

                foreach (string childId in schm.ChildIds.Keys)
                {
                    Connectivity.SchmConn childSchm = Schm(icd, childId);
                    if (childSchm == null) continue;

                    AddDefaultUnfilteredSchmIds(icd, schmIds, childSchm, true);
                }
            }
        }

        private static void AddMulticoreUnfilteredSchmIds(Document.ICircuitDesign icd, List<String> schmIds, Manager.Usage u)
        {
            foreach (Manager.SchemUsageItem item in u.SchemUsageItems)
            {
                string schmId = item.Id;
                Connectivity.SchmConn schm = Schm(icd, schmId);
                if (schm == null) continue;

                foreach (string matchId in schm.MatchIds.Keys)
                {
                    Connectivity.SchmConn childSchm = Schm(icd, matchId);
                    if (childSchm == null) continue;

                    AddDefaultUnfilteredSchmIds(icd, schmIds, childSchm, true);
                }
            }
        }

        private static void AddDefaultUnfilteredSchmIds(Document.ICircuitDesign icd, List<String> schmIds, Connectivity.SchmConn schm, bool addSelf)
        {
            if (schm == null) return;
            if (addSelf) schmIds.Add(schm.Id);

            foreach (string followTextId in schm.FollowTexts.Values)
            {
                schmIds.Add(followTextId);
            }

            foreach (string followSchmId in schm.FollowSchms.Values)
            {
                schmIds.Add(followSchmId);
            }
        }

        #region Inline Components
        /// <summary>
        /// 
        /// </summary>
        /// <param name="design"></param>
        /// <param name="srcSchm">inline schm</param>
        /// <param name="parentSchms">paired pin schms</param>
        /// <param name="srcPinPairs">inner pin pairs in inline schm</param>
        /// <returns></returns>
        public static List<Pair<Entity.EntityPack, Entity.EntityPack>> GetInlinePinPairs(Document.ICircuitDesign design, Connectivity.SchmConn srcSchm, List<Connectivity.SchmConn> parentSchms, List<Pair<Entity.EntityPack, Entity.EntityPack>> srcPinPairs)
        {
            List<Pair<Entity.EntityPack, Entity.EntityPack>> pins = new List<Pair<Entity.EntityPack, Entity.EntityPack>>();
            // Get matchs
            if (srcSchm.ExistChilds)
            {
                foreach (String childId in srcSchm.ChildIds.Keys)
                {
                    Connectivity.SchmConn childSchm = Schm(design, childId);
                    if (childSchm == null) continue;

                    Connectivity.EntityConn childCvty = Cvty(design, childSchm);
                    if (childCvty == null) continue;

                    Entity.EntityPack chdPinEnty = EntityByCvty<Entity.EntityPack>(design, childCvty);
                    if (chdPinEnty == null) continue;
                    Pair<Entity.EntityPack, Entity.EntityPack> pinPair = srcPinPairs.Find((Pair<Entity.EntityPack, Entity.EntityPack> p) => { return p.FirstItem.Id == chdPinEnty.Id; });
                    if (pinPair == null) continue;

                    if (!childCvty.ExistInnerMatchs) continue; // should have one inner match; in the user wizard process(design.AddConnectorFromProject), the reverse inner pin cvty do not exist

                    string innerCvtyId = childCvty.InnerMatchIds.Keys.First();
                    Connectivity.EntityConn innerCvty = Cvty(design, innerCvtyId);
                    if (innerCvty == null) continue;
                    Entity.EntityPack innerEnty = EntityByCvty<Entity.EntityPack>(design, innerCvty); //should replace the inner pin
                    if (innerEnty == null) continue;
                    Entity.PinEntity pin = innerEnty as Entity.PinEntity;
                    if (pin == null) continue;

                    Entity.PinEntity rpin = new Entity.PinEntity(pin); //outter pin
                    rpin.Name = pinPair.SecondItem.Name;
                    rpin.Number = (pinPair.SecondItem as Entity.PinEntity).Number;

                    pins.Add(new Pair<Entity.EntityPack, Entity.EntityPack>() { FirstItem = pin, SecondItem = rpin });
                }
            }

            // Get parent
            if (srcSchm.ExistMatchs)
            {
                string parentId = srcSchm.MatchIds.First().Key;
                Connectivity.SchmConn parentSchm = Schm(design, parentId);
                if (parentSchm != null)
                    parentSchms.Add(parentSchm);
            }
            return pins;
        }
        #endregion

        #region Shortest Distance by OneGlueNode
        public static Dictionary<String, Lemonade.Mathmatics.PointD> GetOneGlueNode(Document.ICircuitDesign design, List<Cad.IFigure> figs)
        {
            Dictionary<String, Lemonade.Mathmatics.PointD> nps = new Dictionary<string, Lemonade.Mathmatics.PointD>();
            Cad.ILayer nodeLayer = AppHelper.GetLayer(design, MfgLayerCategory.Node.ToString());
            foreach (Cad.IFigure fig in figs)
            {
                Connectivity.SchmConn nodeSchm = Schm(design, fig);
                if (nodeSchm == null) continue;
                if (nodeSchm.ExistChilds) continue;

                if (nodeSchm.GluePoints.Count == cInt.c1)
                {
                    Cad.IFigure nodeFig = nodeLayer.FindFigure(nodeSchm.Id);
                    if (nodeFig == null) continue;
                    Cad.Kernel.ICircle nodeCircle = nodeFig as Cad.Kernel.ICircle;
                    if (nodeCircle == null) continue;

                    if (nps.ContainsKey(nodeSchm.Id)) continue;
                    nps.Add(nodeSchm.Id, new Mathmatics.PointD(nodeCircle.CenterX, nodeCircle.CenterY));
                }
            }
            return nps;
        }
        #endregion

        #region Routing Segments

        /// <summary>
        /// Find segments which connects the given node, exclude given route segments set 
        /// </summary>
        /// <param name="design"></param>
        /// <param name="nodeSchm"></param>
        /// <param name="routingSegmentSchm"></param>
        /// <returns>Found node schm ids, Found spliced segment ids</returns>
        public static Pair<List<String>, List<String>> Branch(Document.ICircuitDesign design, Connectivity.SchmConn nodeSchm, Connectivity.SchmConn routingSegmentSchm)
        {
            Dictionary<String, int> routingSegmentSchmIds = new Dictionary<string, int>();
            routingSegmentSchmIds.Add(routingSegmentSchm.Id, cInt.z0);

            return Branch(design, nodeSchm, routingSegmentSchmIds);
        }

        /// <summary>
        /// Find segments which connects the given node, exclude given route segments set 
        /// </summary>
        /// <param name="design"></param>
        /// <param name="nodeSchm"></param>
        /// <param name="routingSegments">Recursive Length</param>
        /// <returns>Found node schm ids, Found spliced segment ids</returns>
        public static Pair<List<String>, List<String>> Branch(Document.ICircuitDesign design, Connectivity.SchmConn nodeSchm, Dictionary<String, int> routingSegments)
        {
            Dictionary<String, int> findNodeSchmIds = new Dictionary<string, int>();
            // Do not process the routingSegmentSchms from the circuit pixel vector level.
            Dictionary<String, int> findSegmentSchmIds = new Dictionary<string, int>();

            List<String> firstPreventFindSegmentSchmIds = new List<string>();
            foreach (Schematic.GluePoint gp in nodeSchm.GluePoints)
            {
                foreach (Schematic.GlueElement glue in gp.Glueiers)
                {
                    if (!routingSegments.ContainsKey(glue.SchemSegmentId))
                    {
                        firstPreventFindSegmentSchmIds.Add(glue.SchemSegmentId);
                        findSegmentSchmIds.Add(glue.SchemSegmentId, cInt.z0);
                    }
                }
            }

            BranchRecursive(design, nodeSchm, findNodeSchmIds, findSegmentSchmIds);

            foreach (String firstSegmentId in firstPreventFindSegmentSchmIds)
            {
                findSegmentSchmIds.Remove(firstSegmentId);
            }
            return new Pair<List<String>, List<String>>(new List<string>(findNodeSchmIds.Keys), new List<string>(findSegmentSchmIds.Keys));
        }

        /// <summary>
        /// Find segments which connects the given node, exclude given route segments set 
        /// </summary>
        /// <param name="design"></param>
        /// <param name="nodeSchm"></param>
        /// <param name="firstPreventRoutingSegmentId"></param>
        /// <returns>Found node schm ids, Found spliced segment ids</returns>
        public static Pair<List<String>, List<String>> Branch(Document.ICircuitDesign design, Connectivity.SchmConn nodeSchm, String firstPreventRoutingSegmentId)
        {
            Dictionary<String, int> findNodeSchmIds = new Dictionary<string, int>();
            // Do not process the routingSegmentSchms from the circuit pixel vector level.
            Dictionary<String, int> findSegmentSchmIds = new Dictionary<string, int>();

            findSegmentSchmIds.Add(firstPreventRoutingSegmentId, cInt.z0);

            BranchRecursive(design, nodeSchm, findNodeSchmIds, findSegmentSchmIds);

            findSegmentSchmIds.Remove(firstPreventRoutingSegmentId);
            return new Pair<List<String>, List<String>>(new List<string>(findNodeSchmIds.Keys), new List<string>(findSegmentSchmIds.Keys));
        }

        private static void BranchRecursive(Document.ICircuitDesign design, Connectivity.SchmConn nodeSchm, Dictionary<String, int> findNodes, Dictionary<String, int> findSegments)
        {
            if (findNodes.ContainsKey(nodeSchm.Id)) return;

            findNodes.Add(nodeSchm.Id, cInt.z0);

            foreach (Schematic.GluePoint gp in nodeSchm.GluePoints)
            {
                foreach (Schematic.GlueElement glue in gp.Glueiers)
                {
                    string findSegId = glue.SchemSegmentId;
                    if (findSegments.ContainsKey(findSegId)) continue;

                    findSegments.Add(findSegId, cInt.z0);
                    Connectivity.SchmConn findSegSchm = Schm(design, findSegId);
                    foreach (string matchSchmId in findSegSchm.MatchIds.Keys)
                    {
                        if (findNodes.ContainsKey(matchSchmId)) continue;
                        Connectivity.SchmConn findNodeSchm = Schm(design, matchSchmId);

                        if (findNodeSchm.Type != (int)EntityType.RoutingNode) continue;

                        BranchRecursive(design, findNodeSchm, findNodes, findSegments);
                    }
                }
            }
        }
        #endregion

        #region Route
        public static string FindConnectorName(Document.ICircuitDesign design, Connectivity.SchmConn contact) // start/end point
        {
            System.Diagnostics.Debug.Assert(contact != null && !string.IsNullOrEmpty(contact.ParentId));
            Connectivity.SchmConn pinContainerSchm = Schm(design, contact.ParentId);
            System.Diagnostics.Debug.Assert(pinContainerSchm != null && !string.IsNullOrEmpty(pinContainerSchm.ParentId));
            Connectivity.SchmConn bomSchm = Schm(design, pinContainerSchm.ParentId);
            System.Diagnostics.Debug.Assert(bomSchm != null && !string.IsNullOrEmpty(bomSchm.Id));
            Entity.EntityPack e = EntityById<Entity.EntityPack>(design, bomSchm.Id);
            if (e == null) return design.App.Localizer.GetCaption(MenuStrings.id_Harness);
            return e.Name;
        }

        public static Double RouteLength(Document.ICircuitDesign design, String fromSchmId, String toSchmId)
        {
            Connectivity.SchmConn fromSchm = Schm(design, fromSchmId);
            Connectivity.SchmConn toSchm = Schm(design, toSchmId);
            if (fromSchm == null || toSchm == null) return cDbl.c0;

            return RouteLength(design, fromSchm, toSchm);
        }

        public static Double RouteLength(Document.ICircuitDesign design, Connectivity.SchmConn contact1, Connectivity.SchmConn contact2)
        {
            if (contact1.Id == contact2.Id) return cDbl.c0;

            // Point schm -> pincontainer schm(segment for plugA-001 in cable) schm
            Connectivity.SchmConn node1Schm = FindNodeSchm(design, contact1);
            System.Diagnostics.Debug.Assert(node1Schm != null && node1Schm.Type == (int)EntityType.RoutingNode);
            Connectivity.SchmConn node2Schm = FindNodeSchm(design, contact2);
            System.Diagnostics.Debug.Assert(node2Schm != null && node2Schm.Type == (int)EntityType.RoutingNode);

            Algorithm.BFSRoute route = new Algorithm.BFSRoute();
            List<Connectivity.SchmConn> path = route.FindPathNodes(design, node1Schm, node2Schm, true, false);

            int cnt = path.Count - (int)cInt.c1;
            Double length = cDbl.c0;
            for (int i = cInt.z0; i < cnt; i++)
            {
                Connectivity.SchmConn s1 = path[i];
                Connectivity.SchmConn s2 = path[i + (int)cInt.c1];

                string comSegmentId = CommonSegmentId(s1, s2);
                System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(comSegmentId));
                Entity.MFG.WhtBundle cb = design.CDocument.EntityMgr.Find<Entity.MFG.WhtBundle>(comSegmentId);
                System.Diagnostics.Debug.Assert(cb != null);

                length = length + cb.Length;
            }
            return length;
        }

        public static Double RouteLength(Document.ICircuitDesign design, Pair<List<String>, List<String>> pairs, Connectivity.SchmConn contact1, Connectivity.SchmConn contact2)
        {
            pairs.FirstItem = new List<string>();
            pairs.SecondItem = new List<string>();

            Connectivity.SchmConn node1Schm = FindNodeSchm(design, contact1);
            System.Diagnostics.Debug.Assert(node1Schm != null && node1Schm.Type == (int)EntityType.RoutingNode);
            Connectivity.SchmConn node2Schm = FindNodeSchm(design, contact2);
            System.Diagnostics.Debug.Assert(node2Schm != null && node2Schm.Type == (int)EntityType.RoutingNode);

            Dictionary<string, string> counts = new Dictionary<string, string>();
            Algorithm.BFSRoute route = new Algorithm.BFSRoute();
            List<Connectivity.SchmConn> path = route.FindPathNodes(design, node1Schm, node2Schm, true, false);

            int cnt = path.Count - (int)cInt.c1;
            Double length = cDbl.c0;
            for (int i = cInt.z0; i < cnt; i++)
            {
                Connectivity.SchmConn s1 = path[i];
                Connectivity.SchmConn s2 = path[i + (int)cInt.c1];

                string comSegmentId = CommonSegmentId(s1, s2);
                System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(comSegmentId));
                if (!counts.ContainsKey(s1.Id))
                {
                    pairs.FirstItem.Add(s1.Id);
                    counts.Add(s1.Id, s1.Id);
                }
                if (!counts.ContainsKey(s2.Id))
                {
                    pairs.FirstItem.Add(s2.Id);
                    counts.Add(s2.Id, s2.Id);
                }
                pairs.SecondItem.Add(comSegmentId);

                Entity.MFG.WhtBundle cb = design.CDocument.EntityMgr.Find<Entity.MFG.WhtBundle>(comSegmentId);
                System.Diagnostics.Debug.Assert(cb != null);

                length = length + cb.Length;
            }
            return length;
        }

        public static List<String> RouteSegments(Document.ICircuitDesign design, Connectivity.SchmConn schm1, Connectivity.SchmConn schm2)
        {
            // Point schm -> pincontainer schm(segment for plugA-001 in cable) schm
            Connectivity.SchmConn node1Schm = FindNodeSchm(design, schm1);
            System.Diagnostics.Debug.Assert(node1Schm != null && node1Schm.Type == (int)EntityType.RoutingNode);
            Connectivity.SchmConn node2Schm = FindNodeSchm(design, schm2);
            System.Diagnostics.Debug.Assert(node2Schm != null && node2Schm.Type == (int)EntityType.RoutingNode);

            Algorithm.BFSRoute route = new Algorithm.BFSRoute();
            List<Connectivity.SchmConn> path = route.FindPathNodes(design, node1Schm, node2Schm, true, false);
            List<String> sids = new List<string>();

            int cnt = path.Count - (int)cInt.c1;
            for (int i = cInt.z0; i < cnt; i++)
            {
                Connectivity.SchmConn s1 = path[i];
                Connectivity.SchmConn s2 = path[i + (int)cInt.c1];

                string sid = CommonSegmentId(s1, s2);

                sids.Add(sid);
            }
            return sids;
        }

        public static List<List<String>> RouteSegments_Muliti(Document.ICircuitDesign design, Connectivity.SchmConn schm1, Connectivity.SchmConn schm2)
        {

            // Point schm -> pincontainer schm(segment for plugA-001 in cable) schm
            Pair<List<List<String>>, List<List<String>>> pair = Algorithm.DFSRoute.FindPath_Multi(design, schm1.Id, schm2.Id, false);

            return pair.SecondItem;
        }

        public static Pair<List<String>, List<String>> RouteNodeAndSegment(Document.ICircuitDesign design, Connectivity.SchmConn schm1, Connectivity.SchmConn schm2)
        {
            Connectivity.SchmConn node1Schm = FindNodeSchm(design, schm1);// Point schm -> pincontainer schm(segment for plugA-001 in cable) schm
            Connectivity.SchmConn node2Schm = FindNodeSchm(design, schm2);
            Algorithm.BFSRoute route = new Algorithm.BFSRoute();
            List<Connectivity.SchmConn> path = route.FindPathNodes(design, node1Schm, node2Schm, true, false);

            Pair<List<String>, List<String>> pair = new Pair<List<string>, List<string>>();

            int cnt = path.Count - (int)cInt.c1;

            pair.FirstItem = new List<string>();
            pair.SecondItem = new List<string>();
            if (path.Count == 0) return pair;

            pair.FirstItem.Add(path[0].Id);

            for (int i = cInt.z0; i < cnt; i++)
            {
                Connectivity.SchmConn s1 = path[i];
                Connectivity.SchmConn s2 = path[i + (int)cInt.c1];

                string sid = CommonSegmentId(s1, s2);

                pair.FirstItem.Add(s2.Id);
                pair.SecondItem.Add(sid);
            }
            return pair;
        }

        public static String CommonSegmentId(Connectivity.SchmConn ns1, Connectivity.SchmConn ns2)
        {
            foreach (Schematic.GluePoint gp in ns1.GluePoints)
            {
                foreach (Schematic.GlueElement glue in gp.Glueiers)
                {
                    if (ns2.ExistGlueSegment(glue.SchemSegmentId))
                        return glue.SchemSegmentId;
                }
            }
            return "";
        }

        // Schm -> parent schm -> node schm
        private static Connectivity.SchmConn FindNodeSchm(Document.ICircuitDesign design, Connectivity.SchmConn schm)
        {
            if (schm.Type == (int)EntityType.RoutingNode)
            {
                return schm;
            }
            else if (schm.Type == (int)EntityType.PinPoint)
            {
                Connectivity.SchmConn pinschm = Schm(design, schm.ParentId);
                if (pinschm == null) return null;

                Connectivity.SchmConn cableSchm = Schm(design, pinschm.ParentId);
                if (cableSchm == null) return null;
                return cableSchm;
            }
            else if (schm.Type == (int)EntityType.Connector)
            {
                Connectivity.SchmConn pinSchm = Schm(design, schm.ParentId);
                if (pinSchm == null) return null;
                return pinSchm;
            }
            return null;
        }

        public static Connectivity.SchmConn FindConnSchm(Document.ICircuitDesign design, Connectivity.SchmConn contactSchm)
        {
            Connectivity.SchmConn pinSchm = Schm(design, contactSchm.ParentId);
            if (pinSchm == null) return null;

            Connectivity.SchmConn cableSchm = Schm(design, pinSchm.ParentId);
            if (cableSchm == null) return null;

            return cableSchm;
        }

        public static int GetNumberOfConnector(Document.ICircuitDesign design)
        {
            if (design == null)
                return -1;
            if (design.CDocument == null)
                return -1;
            if (design.CDocument.SchematicConnMgr.Entities.Count == 0)
                return -1;
            int count = design.CDocument.SchematicConnMgr.Entities.Count((s) => { return (s.Value as Connectivity.SchmConn).Type == (int)EntityType.MConnector; });
            return count;
        }

        public static bool ExistSameNumber(Document.ICircuitDesign design, string order)
        {
            if (design == null)
                return false;
            if (design.CDocument == null)
                return false;
            if (design.CDocument.EntityMgr.Entities.Count == 0)
                return false;
            var wires = design.CDocument.EntityMgr.Entities.Where((e) => { return e.Value is Entity.MFG.WhpaNodeAttachment; });
            if (wires == null)
                return false;
            if (wires.Count() == 0)
                return false;
            if (wires.Any((w) => { return (w.Value as Entity.MFG.WhpaNodeAttachment).Order == order; }))
                return true;
            return false;
        }
        #endregion

        #region Current options in the project
        public static List<String> CurrentUsageOptions(Document.ICircuitDesign d, List<Foundation.Option> allOptions)
        {
            Dictionary<string, int> options = new Dictionary<string, int>();

            foreach (Foundation.Option o in allOptions)
            {
                if (!options.ContainsKey(o.Id))
                    options.Add(o.Id, cInt.z0);
            }

            Dictionary<string, Entity.EntityPack> ses = d.Project.ShareEntityMgrFromMemory.Convert<Entity.EntityPack>().ToDictionary(se => se.Id, se => se);

            Dictionary<string, Entity.EntityPack> es = d.CDocument.EntityMgr.Convert<Entity.EntityPack>().ToDictionary(e => e.Id, e => e);

            List<Manager.Usage> us = d.CDocument.UsageMgr.Convert<Manager.Usage>();
            Dictionary<string, int> currOptions = new Dictionary<string, int>();

            foreach (Manager.Usage u in us)
            {
                Entity.EntityPack e = null;
                if (es.ContainsKey(u.Id)) e = es[u.Id];
                if (e == null && ses.ContainsKey(u.Id)) e = ses[u.Id];
                if (e != null)
                {
                    // use the OptionExpression
                    string optExp = e.OptionExpression;
                    if (string.IsNullOrEmpty(optExp)) continue;

                    List<String> oes = ExtractOptions(optExp);
                    foreach (string oe in oes)
                    {
                        if (options.ContainsKey(oe) && !currOptions.ContainsKey(oe)) currOptions.Add(oe, cInt.z0);
                    }
                }
            }

            return currOptions.Keys.ToList();
        }

        /// <summary>
        /// Extract the options from the expression, the expression contains only and all of '^' and '*'
        /// </summary>
        /// <param name="optionExpression"></param>
        /// <returns></returns>
        public static List<String> ExtractOptions(string optionExpression)
        {
            if (string.IsNullOrEmpty(optionExpression)) return new List<string>();

            string optExp = optionExpression.Trim();
            char[] cs = optExp.ToCharArray();
            int len = cs.Length;
            List<Char> oss = new List<char>(); // Current option length
            List<String> os = new List<string>(); // Result options
            List<Char> checkSigns = new List<char>() { '+', '*', '^', '(', ')' };
            int signCnt = checkSigns.Count;
            for (int i = cInt.z0; i < len; i++)
            {
                Char c = cs[i];

                bool isSign = false;
                foreach (Char signC in checkSigns)
                {
                    if (c.Equals(signC))
                    {
                        isSign = true;
                        break;
                    }
                }

                if (isSign)
                {
                    // End of option, save it
                    if (oss.Count > cInt.z0)
                    {
                        string op = new string(oss.ToArray());
                        os.Add(op);
                        oss.Clear();
                    }
                }
                else
                {
                    oss.Add(c);

                    if (i == len - cInt.c1)
                    {
                        string op = new string(oss.ToArray());
                        os.Add(op);
                    }
                }
            }
            return os;
        }

        #endregion
    }
}

/*
 * Resolves links between the records of a circuit design: schematic connectivity records
 * (SchmConn), entity connectivity records (EntityConn), usages, and entities. An entity is stored
 * either in the design document's EntityMgr or, for shared entities, in a project-level shared
 * manager. Most lookups chain Find calls across the document's schematic, entity-connectivity and
 * usage managers, and return "", null or an empty list as soon as one link in the chain is
 * missing. For shared entities, several methods visit every design named in a ShareConn's
 * per-design usage map. They take managers from live designs, or from manager pairs the project
 * loads for unopened designs, and they resolve each child entity per design. Path methods walk
 * glue points between segment schematics depth-first, keeping a dictionary of visited ids so that
 * cycles end. They also build offpage label strings from a design name plus pin and container
 * names, in an order chosen by a setting.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System;
using System.Diagnostics;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using LocalizationPackage;
using CircuitDesignPackage.Algorithm;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Entity.MFG;
using ZenbeNex.Kernel;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Schematic;

namespace CircuitDesignPackage
{
   /// <summary>
   /// Stateless query helpers. Every method reads the managers reachable from the design, app or
   /// project it is given, and the only writes are to the lists, dictionaries and copies that it
   /// returns.
   /// </summary>
   public static class FindQueries
    {
      #region
        private static BFSRoute _bfsR = new BFSRoute();

        private const int NodeSchmType = -7000;
        private const int ConnectorSchmType = -8000;
        private const int ContactSchmType = -9999;
        private const int AttachmentSchmType = 3000;
        #endregion

      #region collect parent entity in Usage.

        /// <summary>
        /// this is accessed after entity is paste from clipboard.
        /// check for paste(!major) from cache
        /// check for paste from other document
        /// </summary>
        /// <returns></returns>
        public static string ParentEntityId(ICircuitDesign icd, EntityPack ce)
        {
            // Both guards return "" rather than null, so callers can test every outcome of this
            // method with string.IsNullOrEmpty.
            if (icd == null) return "";
            if (ce == null) return "";

            // The project's shared connectivity manager is checked first. It holds ShareConn
            // records keyed by entity id, so a shared entity's parent can be answered without any
            // usage in this document.
            var procEM = icd.Project.ShareConnMgrFromMemory; //cache;
            if (procEM.Contains(ce.Id))  //check cache
            {
                var shareEC = procEM.Find<ShareConn>(ce.Id);
                if (shareEC == null) return "";
                // Any type other than MConnector returns the cached ParentId as it stands, even
                // when that value is empty. An MConnector with an empty cached parent falls
                // through to the document usage lookup below.
                if (ce.Type != (int)(EntityType.MConnector)) return shareEC.ParentId;
                if (!string.IsNullOrEmpty(shareEC.ParentId)) return shareEC.ParentId; //check for paste from cache(major) b/c pasted mcon is not being dropped in canvas so that not having wires.
            }

            //pasted stuff via keyboard or proxy is from checked by clipboard
            var usage = icd.CDocument.UsageMgr.Find<Usage>(ce.Id);
            if (usage == null) return "";

            var eCvtyMgr = icd.CDocument.EntityConnMgr;
            var usgMgr = icd.CDocument.UsageMgr;

            // The chain runs usage → EntityConnectivityId → EntityConn → ParentId → parent
            // EntityConn → EntityId. For example, if entity E's usage points to connectivity C1,
            // C1.ParentId is C0 and C0.EntityId is P, the result is "P".
            var ecId = usage.EntityConnectivityId;
            var parentEnClass = eCvtyMgr.Find<EntityConn>(ecId);
            var parentId = parentEnClass.ParentId;
            if (string.IsNullOrEmpty(parentId)) return "";
            var parentEntitiy = eCvtyMgr.Find<EntityConn>(parentId);
            if (parentEntitiy == null) return "";
            return parentEntitiy.EntityId;
        }

        /// <summary>
        /// Runs the same usage-to-parent chain as the overload above, against any pair of
        /// connectivity and usage managers supplied by the caller. It does not consult the shared
        /// cache, and it also returns "" when the intermediate EntityConn is missing.
        /// </summary>
        public static string ParentEntityId(EntityManager cvtyMgr, EntityManager usgMgr, EntityPack ce)
        {
            var usage = usgMgr.Find<Usage>(ce.Id);
            if (usage == null) return "";
            var ecId = usage.EntityConnectivityId;
            var parentEnClass = cvtyMgr.Find<EntityConn>(ecId);
            if (parentEnClass == null) return "";
            var parentId = parentEnClass.ParentId;
            if (string.IsNullOrEmpty(parentId)) return "";
            var parentEntitiy = cvtyMgr.Find<EntityConn>(parentId);
            if (parentEntitiy == null) return "";
            return parentEntitiy.EntityId;
        }


        /// <summary>
        /// Starts from an EntityConn already in hand. The parent is resolved through Cvty, so a
        /// design without a document or connectivity manager also yields "".
        /// </summary>
        public static string ParentEntityId(ICircuitDesign icd, EntityConn cvty)
        {
            if (!cvty.ExistParent) return "";
            var parentCvty = Cvty(icd, cvty.ParentId);
            if (parentCvty == null) return "";
            return parentCvty.EntityId;
        }

      #endregion

      #region collect parent schematic.

        /// <summary>
        /// Returns the schematic's ParentId, which may itself be empty. An empty result therefore
        /// means either no parent or no record, and callers cannot tell the two apart.
        /// </summary>
        public static string ParentSchmId(ICircuitDesign icd, string schmId)
        {
            if (icd == null) return "";
            if (string.IsNullOrEmpty(schmId)) return "";

            var schm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(schmId);
            if (schm == null) return "";
            return schm.ParentId;

        }

        /// <summary>
        /// A figure's UniqueName serves as its schematic id, so the lookup by figure goes through
        /// the string overload of Schm.
        /// </summary>
        public static string ParentSchmId(ICircuitDesign icd, IFigure f)
        {
            if (f == null) return "";

            var schm = Schm(icd, f.UniqueName);
            if (schm == null)
            {
                // When no schematic record exists for the figure, an annotation figure can still
                // carry its parent id in a string Tag. Other figure categories, and non-string or
                // empty tags, yield "".
                var tag = f.Tag as string;
                if (!string.IsNullOrEmpty(tag))
                {
                    if (f.Category == (int)CircuitLayerCategory.Annotation)
                    {
                        // String.Split always returns at least one element, so any non-empty tag
                        // yields its text before the first "[/]". For example, the tag
                        // "S12[/]note" yields "S12", and a tag without the separator is returned
                        // whole.
                        string[] strs = tag.Split(new string[] { "[/]" }, StringSplitOptions.None);
                        if (strs.Length > 0) return strs[0];
                    }
                }
                return "";
            }
            return schm.ParentId;
        }

        #endregion

      #region Match  

        /// <summary>
        /// connectivity은 기본적으로 하나의 match를 갖는다. 그러나 만일 SetCompoundEntityConnectivity 과정중에
        /// 실패하여 2개가 만들어진 경우에 정확한 값을 얻어내는 것의 실패가 발생하게 되므로 이를 검사한다.
        /// </summary>
        /// <returns></returns>
        public static string OneMatchSchmId(ICircuitDesign icd, string schmId)
        {
            // Returns the single matched value only when exactly one match exists. An empty match
            // set and a set of two or more both give "", so the caller never receives an arbitrary
            // pick from duplicated matches.
            if (icd == null) return "";
            if (string.IsNullOrEmpty(schmId)) return "";

            var schm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(schmId);
            if (schm == null) return "";
            if (schm.MatchIds.Count != 1) return "";

            // The dictionary's values are copied into a list only so that the single entry can be
            // indexed. The value is returned, not the key.
            return new List<string>(schm.MatchIds.Values)[0];

        }

        #endregion

      #region find entity by schema.

        /// <summary>
        /// Two hops: the schematic record names its EntityConn id, and that id is resolved in the
        /// document's entity connectivity manager. A missing schematic returns null before the
        /// second lookup.
        /// </summary>
        public static EntityConn EntCvtyBySchmId(ICircuitDesign icd, string schemId)
        {
            var schm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(schemId);
            if (schm == null) return null;

            var ecId = schm.EntityConnId;

            EntityConn connectivity = icd.CDocument.EntityConnMgr.Find<EntityConn>(ecId);

            return connectivity;
        }

      #endregion

      #region find entitiescvty by schemaids.

        /// <summary>
        /// Batch form of EntCvtyBySchmId. Ids whose schematic or connectivity cannot be found are
        /// skipped, so the result can be shorter than the input. It keeps input order, and a
        /// repeated id yields a repeated entry.
        /// </summary>
        public static List<EntityConn> EntCvtiesBySchmIds(ICircuitDesign icd, List<string> schemIds)
        {
            var connectivities = new List<EntityConn>();
            foreach (var schemId in schemIds)
            {
                
                var schm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(schemId);
                if (schm == null)
                {
                    continue;
                }
                var ecId = schm.EntityConnId;

                var connectivity = icd.CDocument.EntityConnMgr.Find<EntityConn>(ecId);
                if (connectivity == null)
                {
                    continue;
                }
                connectivities.Add(connectivity);
            }

            return connectivities;
        }
        #endregion

      #region find schemas ond device by pin insertion

        /// <summary>
        /// 붙이고자하는 와이어가 맞았다면 대응되는 핀을 scm에서 꺼내오고
        /// Pin의 ParentId를 이용하여 device도 찾아내어 Pin.
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="segmentSchmId"></param>
        /// <returns></returns>
        public static List<SchmConn> SegmentConnectPinSchms(ICircuitDesign icd, string segmentSchmId)
        {
            // Keeps, among the schematics matched to a segment, those whose first glue point lists
            // a gluer for that segment. These are the pins the segment is attached to.
            var schms = new List<SchmConn>();
            //#가능한 Matched schem(pair)는 2개이다.
            var segmentSc = icd.CDocument.SchematicConnMgr.Find<SchmConn>(segmentSchmId);
            if (segmentSc == null) return schms;

            foreach(var id in segmentSc.MatchIds.Keys)
            {
                var sc = icd.CDocument.SchematicConnMgr.Find<SchmConn>(id);
                if (sc == null)
                {
                    continue;
                }

                // Only GluePoints[0] is inspected. A matched schematic is added once for each
                // gluer on that point that matches the segment id, so two matching gluers would
                // add it twice.
                if (sc.GluePoints.Count > 0)
                {
                    var gp = sc.GluePoints[0];
                    foreach (var ge in gp.Glueiers) //The segment never have 2 gluepoints.
                    {
                        if (ge.Match(segmentSchmId)) schms.Add(sc);
                    }
                }
            }

            return schms;
        }

      #endregion

      #region fetch schm instance by entity Id.
        /// <summary>
        /// connectivity based.
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="entityId"></param>
        /// <returns></returns>
        public static List<SchmConn> MatchSchms(ICircuitDesign icd, string entityId)
        {
            // The result is not the entity's own schematics (Schms returns those) but, for each of
            // its schematic usages, every schematic listed in that usage's MatchIds keys. A
            // schematic matched from two usages appears twice.
            var schms = new List<SchmConn>();
            if (icd == null) return schms;
            if (string.IsNullOrEmpty(entityId)) return schms;

            var usg = icd.CDocument.UsageMgr.Find<Usage>(entityId);
            if (usg == null) return schms;

            foreach (var schemUsageItem in usg.SchemUsageItems)
            {
                var sid = schemUsageItem.Id;
                var schm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(sid);

                if (schm == null) continue;

                foreach (var mkey in schm.MatchIds.Keys)
                {
                    var msch = icd.CDocument.SchematicConnMgr.Find<SchmConn>(mkey);
                    if (msch == null) continue;

                    schms.Add(msch);
                }
            }

            return schms;
        }

        /// <summary>
        /// Unions the direct children of every schematic the entity is used in. A missing usage
        /// writes a MenuStrings message to the application's output before the empty list is
        /// returned.
        /// </summary>
        public static List<SchmConn> ChildSchmsByEntityId(ICircuitDesign icd, string parentEntityId)
        {
            var schms = new List<SchmConn>();
            if (icd == null) return schms;
            if (string.IsNullOrEmpty(parentEntityId)) return schms;

            var usg = icd.CDocument.UsageMgr.Find<Usage>(parentEntityId);
            if (usg == null)
            {
                icd.App.AppendOutputTxt((MenuStrings)1231);
                return schms;
            }


            foreach (var schemUsageItem in usg.SchemUsageItems)
            {
                var sid = schemUsageItem.Id;
                // Each usage item contributes the result of ChildSchmsBySchmId, so the children of
                // several schematics are concatenated without removing duplicates.
                schms.AddRange(ChildSchmsBySchmId(icd, sid));
            }

            return schms;
        }

        /// <summary>
        /// 특정 schem(주로 와이어) id 를 기반으로 child schm( 끊어진 와이어) 를 찾는다.
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="parentSchmId"></param>
        /// <returns></returns>
        public static List<SchmConn> ChildSchmsBySchmId(ICircuitDesign icd, string parentSchmId)
        {
            // Returns only direct children listed in ChildIds. Grandchildren are not followed, and
            // child ids with no record are skipped.
            var schms = new List<SchmConn>();

            var parentSchm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(parentSchmId);
            if (parentSchm == null) return schms;

            foreach (var chdkey in parentSchm.ChildIds.Keys)
            {
                var chdsch = icd.CDocument.SchematicConnMgr.Find<SchmConn>(chdkey);
                if (chdsch == null) continue;

                schms.Add(chdsch);
            }

            return schms;
        }

        public static SchmConn Schm(ICircuitDesign icd, string id)
        {
            // Each level of the design → document → schematic manager chain is guarded, so a
            // design that is only partly set up returns null instead of failing.
            if (icd == null) return null;
            if (icd.CDocument == null) return null;
            if (icd.CDocument.SchematicConnMgr == null) return null;

            return icd.CDocument.SchematicConnMgr.Find<SchmConn>(id);
        }

        public static SchmConn Schm(ICircuitDesign icd, IFigure f)
        {
            if (icd == null) return null;
            if (f == null) return null;
            // The figure's UniqueName is used as the schematic id, the same convention
            // ParentSchmId relies on.
            return Schm(icd, f.UniqueName);
        }

        /// <summary>
        /// Returns the entity's own schematics: one per usage item whose schematic record still
        /// exists, in usage order.
        /// </summary>
        public static List<SchmConn> Schms(ICircuitDesign icd, string entityId)
        {
            var schms = new List<SchmConn>();
            if (icd == null) return schms;
            if (string.IsNullOrEmpty(entityId)) return schms;

            var usg = icd.CDocument.UsageMgr.Find<Usage>(entityId);
            if (usg == null) return schms;

            foreach (var schemUsageItem in usg.SchemUsageItems)
            {
                var sid = schemUsageItem.Id;
                var schm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(sid);

                if (schm == null) continue;
                schms.Add(schm);
            }

            return schms;
        }

        /// <summary>
        /// Unlike the entity-id overload, this one starts from raw schematic ids and does not guard
        /// the design or document. Missing records are skipped.
        /// </summary>
        public static List<SchmConn> Schms(ICircuitDesign icd, IEnumerable<string> schmIds)
        {
            var schms = new List<SchmConn>();
       
            foreach (var schmId in schmIds)
            {
                var schm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(schmId);
                if (schm == null) continue;

                schms.Add(schm);
            }

            return schms;
        }
      #endregion

      #region query cvty(EntityConn)

        public static EntityConn Cvty(ICircuitDesign icd, string id)
        {
            // Guards the document and the connectivity manager but not the design itself, so
            // callers must pass a non-null design.
            if (icd.CDocument == null) return null;
            if (icd.CDocument.EntityConnMgr == null) return null;

            return icd.CDocument.EntityConnMgr.Find<EntityConn>(id);
        }

        public static EntityConn Cvty(ICircuitDesign icd, Usage u)
        {
            if (icd.CDocument == null) return null;
            if (u == null) return null;
            // A usage points to its EntityConn through EntityConnectivityId, so this is one extra
            // hop on top of the string overload.
            return Cvty(icd, u.EntityConnectivityId);
        }

        public static EntityConn Cvty(ICircuitDesign icd, SchmConn schm)
        {
            if (icd.CDocument == null) return null;
            if (icd.CDocument.EntityConnMgr == null) return null;
            if (schm == null) return null;

            // Resolves the EntityConn named by the schematic record. This is the schematic →
            // connectivity step that most of the entity lookups below are built on.
            return icd.CDocument.EntityConnMgr.Find<EntityConn>(schm.EntityConnId);
        }

        /// <summary>
        /// Skips ids with no EntityConn in this document and keeps input order for the rest.
        /// </summary>
        public static List<EntityConn> Cvties(ICircuitDesign icd, IEnumerable<string> cvtyIds)
        {
            var cvties = new List<EntityConn>();

            foreach (var cvtyId in cvtyIds)
            {
                var cvty = icd.CDocument.EntityConnMgr.Find<EntityConn>(cvtyId);
                if (cvty == null) continue;

                cvties.Add(cvty);
            }

            return cvties;
        }


      #endregion

        #region query usage

        /// <summary>
        /// Two hops: schematic → EntityConn → usage. A schematic without connectivity is rejected
        /// up front. Because Usage(icd, EntityConn) checks for null, a missing EntityConn also ends
        /// in null.
        /// </summary>
        public static Usage Usage(CircuitDesign icd, SchmConn schm)
        {
            if (!schm.ExistConnectivity) return null;

            var cvty = Cvty(icd, schm);

            return Usage(icd, cvty);  
        }

        public static Usage Usage(ICircuitDesign icd, string entityId)
        {
            if (icd.CDocument == null) return null;
            if (icd.CDocument.UsageMgr == null) return null;

            // Usages are keyed by entity id, which is why the overloads below pass EntityId or Id
            // rather than a connectivity id.
            return icd.CDocument.UsageMgr.Find<Usage>(entityId);
        }

        public static Usage Usage(ICircuitDesign icd, EntityConn cvty)
        {
            if (icd.CDocument == null) return null;
            if (icd.CDocument.UsageMgr == null) return null;
            if (cvty == null) return null;

            // The EntityConn's EntityId is the key into the usage manager, not the connectivity
            // record's own id.
            return icd.CDocument.UsageMgr.Find<Usage>(cvty.EntityId);
        }

        public static Usage Usage(ICircuitDesign icd, ICircuitEntity entity)
        {
            if (icd.CDocument == null) return null;
            if (icd.CDocument.UsageMgr == null) return null;
            if (entity == null) return null;

            // Same lookup as the string overload, keyed by the entity's Id.
            return icd.CDocument.UsageMgr.Find<Usage>(entity.Id);
        }
        #endregion

        #region parent of schm, cvty

        /// <summary>
        /// Builds (original, updated) pairs without touching the inputs. Each second item is a new
        /// SchmConn constructed from the original, with ParentId replaced by parentSchmId.
        /// </summary>
        public static List<Pair<ICircuitEntity, ICircuitEntity>> UpdateParentSchmPairs(IEnumerable<SchmConn> schms, string parentSchmId)
        {
            var pairs = new List<Pair<ICircuitEntity, ICircuitEntity>>();

            foreach (var schm in schms)
            {
                var after = new SchmConn(schm);
                after.ParentId = parentSchmId;

                pairs.Add(new Pair<ICircuitEntity, ICircuitEntity>(schm, after));
            }
            return pairs;
        }

        /// <summary>
        /// Connectivity counterpart of UpdateParentSchmPairs: each pair holds the original
        /// EntityConn and a new one built from it with the new ParentId.
        /// </summary>
        public static List<Pair<ICircuitEntity, ICircuitEntity>> UpdateParentCvtyPairs(IEnumerable<EntityConn> cvties, string parentCvtyId)
        {
            var pairs = new List<Pair<ICircuitEntity, ICircuitEntity>>();

            foreach (var cvty in cvties)
            {
                var after = new EntityConn(cvty);
                after.ParentId = parentCvtyId;

                pairs.Add(new Pair<ICircuitEntity, ICircuitEntity>(cvty, after));
            }
            return pairs;
        }
        #endregion

        #region EntityById

        /// <summary>
        /// Resolves schematic → EntityConn → entity, but first rejects schematics whose integer
        /// Type differs from the requested EntityType. A wrong kind of record yields null rather
        /// than a mistyped entity.
        /// </summary>
        public static T EntityBySchmId<T>(ICircuitDesign icd, string schmId, EntityType schmType)
            where T : EntityPack
        {
            var schm = Schm(icd, schmId);
            if (schm == null) return null;
            if (schm.Type != (int)schmType) return null;
            var cvty = Cvty(icd, schm);
            if (cvty == null) return null;
            return EntityByCvty<T>(icd, cvty);
        }

        /// <summary>
        /// Same chain as above with no type filter on the schematic. The generic argument still
        /// governs the entity lookup.
        /// </summary>
        public static T EntityBySchmId<T>(ICircuitDesign icd, string schmId)
          where T : EntityPack
        {
            var schm = Schm(icd, schmId);
            if (schm == null) return null;
            var cvty = Cvty(icd, schm);
            if (cvty == null) return null;
            return EntityByCvty<T>(icd, cvty);
        }

        /// <summary>
        /// Goes from a segment up to its parent wire schematic, then to the wire's EntityConn and
        /// entity. The caller's entity manager is passed through, so a shared wire is searched in
        /// that manager.
        /// </summary>
        public static T WireEntityBySchmId<T>(ICircuitDesign icd, EntityManager projectEntityMgr, string segmentSchmId)
            where T : EntityPack
        {
            var segSchm = Schm(icd, segmentSchmId);
            if (segSchm == null) return null;

            var wireSchm = Schm(icd, segSchm.ParentId);
            if (wireSchm == null) return null;

            //#whpaCvty의 경우 proxy cache 서 있기 때문에 project전체의 
            //cach를 찾아보아야 한다. 그러므로 instance를 넘겨줌.
            var wireCvty = Cvty(icd, wireSchm.EntityConnId);
            if (wireCvty == null) return null;

            var wire = EntityByCvty<T>(icd, projectEntityMgr, wireCvty);
            return wire;
        }
        public static T EntityByCvtyId<T>(ICircuitDesign icd, string cvtyId)
            where T : EntityPack
        {
            // No null check is done here. A missing EntityConn reaches EntityByCvty, which returns
            // null for a null connectivity.
            var cvty = icd.CDocument.EntityConnMgr.Find<EntityConn>(cvtyId);
            return EntityByCvty<T>(icd, cvty); 
        }

        /// <summary>
        /// Collects the EntityConns that exist, then lets EntitiesByCvties split them into shared
        /// and document entities. Note that the result order follows that method's grouping, not
        /// the id order.
        /// </summary>
        public static List<T> EntitiesByCvtyIds<T>(ICircuitDesign icd, IEnumerable<string> cvtyIds)
            where T : EntityPack
        {
            var cvties = new List<EntityConn>();

            foreach (var cvtyId in cvtyIds)
            {
                var cvty = icd.CDocument.EntityConnMgr.Find<EntityConn>(cvtyId);
                if (cvty == null) continue;

                cvties.Add(cvty);
            }

            return EntitiesByCvties<T>(icd, cvties);
        }


        public static T EntityByCvty<T>(ICircuitDesign icd, EntityConn ec) where T : EntityPack
        {
            // Passing null as the manager makes shared entities resolve from the project's
            // ShareEntityMgrFromMemory.
            return EntityByCvty<T>(icd, null, ec);
        }

        /// <summary>
        /// Central dispatch rule: an EntityConn of any character other than Share resolves in the
        /// document's EntityMgr. A Share one resolves in the supplied manager, or in the project's
        /// shared cache when none is given.
        /// </summary>
        public static T EntityByCvty<T>(ICircuitDesign icd, EntityManager projectEntityMgr, EntityConn ec) where T : EntityPack
        {
            if (ec == null) return null;
            var eid = ec.EntityId;

            if (ec.EntityChar != EntityCharacter.Share)
                return icd.CDocument.EntityMgr.Find<T>(eid);

            var procEM = projectEntityMgr; //for proxy

            if (procEM == null) procEM = icd.Project.ShareEntityMgrFromMemory; //for cache.

            return procEM.Find<T>(eid);
        }

        /// <summary>
        /// Linear scan of every entity in the manager. It returns the first entity whose Type
        /// equals category and whose Name and OptionExpression both equal the arguments under
        /// ordinal, case-sensitive string equality; with duplicates, enumeration order decides
        /// which one. It returns null when nothing matches.
        /// </summary>
        public static EntityPack Entity(EntityManager em, string name, string opt, int category)
        {
            foreach (var e in em.Entities.Values)
            {
                var enty = e as EntityPack;
                if (enty == null) continue;
                if (enty.Type == category)
                {
                    if (enty.Name.Equals(name) && enty.OptionExpression.Equals(opt)) return enty;
                }
            }

            return null;
        }

        /// <summary>
        /// Like Entity, but ignores OptionExpression and returns every entity with that Type and
        /// Name.
        /// </summary>
        public static List<EntityPack> Entitys(EntityManager em, string name, int category)
        {
            var ret = new List<EntityPack>();

            foreach (var e in em.Entities.Values)
            {
                var enty = e as EntityPack;
                if (enty == null) continue;
                if (enty.Type == category)
                {
                    if (enty.Name.Equals(name)) ret.Add(enty);
                }
            }

            return ret;
        }

        /// <summary>
        /// Searches only the current document's EntityMgr. A shared entity held only in the project
        /// cache yields null here.
        /// </summary>
        public static T EntityGeneral<T>(ICircuitDesign icd, string id) where T : EntityPack
        {
            T enty = icd.CDocument.EntityMgr.Find<T>(id);
            return enty; 
        }
        
        public static List<T> EntitiesByCvties<T>(ICircuitDesign icd, IEnumerable<EntityConn> ecs)
            where T : EntityPack
        {
            // Null means shared entities come from the project's ShareEntityMgrFromMemory.
            return EntitiesByCvties<T>(icd, null, ecs);
        }

        /// <summary>
        /// projectEntityMgr를 이용하는 방식은 program cache에서 가져오는 것이다.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="icd"></param>
        /// <param name="cachePrjEntityMgr"></param>
        /// <param name="ecs"></param>
        /// <returns></returns>
        public static List<T> EntitiesByCvties<T>(ICircuitDesign icd, EntityManager cachePrjEntityMgr, IEnumerable<EntityConn> ecs)
            where T : EntityPack
        {
            // The input is split by EntityChar, and shared entities are appended before document
            // ones, so mixed input is reordered. For example, [N1, S1, N2] becomes [S1, N1, N2].
            // Connectivities whose entity cannot be found are dropped.
            var shareCvties = ecs.Where(ec => ec.EntityChar == EntityCharacter.Share).ToList();
            var normalCvties = ecs.Where(ec => ec.EntityChar != EntityCharacter.Share).ToList();

            var es = new List<T>();

            // The shared manager is only resolved when at least one shared connectivity exists, so
            // a design with no shared entities never touches the project cache.
            if (shareCvties.Count > 0)
            {
                var projEntityMgr = cachePrjEntityMgr;
                if (projEntityMgr == null) projEntityMgr = icd.Project.ShareEntityMgrFromMemory;
                
                foreach (var sc in shareCvties)
                {
                    var e = projEntityMgr.Find<T>(sc.EntityId);
                    if (e == null)
                    {
                        continue;
                    }

                    es.Add(e);
                }
            }
         
            foreach (var nc in normalCvties)
            {
                var e = icd.CDocument.EntityMgr.Find<T>(nc.EntityId);
                if (e == null)
                {
                    continue;
                }

                es.Add(e);
            }
           
            return es;
        }

        /// <summary>
        /// The lookup order is fixed: the document's EntityMgr first, then the hint manager, or the
        /// project's shared cache when the hint is null. Unlike EntityByCvty, the source is not
        /// chosen by the entity's character; the first manager that holds the id wins.
        /// </summary>
        public static T EntityById<T>(ICircuitDesign icd, EntityManager hintPrjEntityMgr, string id) where T : EntityPack
        {
            T enty = icd.CDocument.EntityMgr.Find<T>(id);
            if (enty != null) return enty;  //ec on the left needs special treatment within procEntityMgr.

            //right - normal
            var procEM = hintPrjEntityMgr;

            if (procEM == null) procEM = icd.Project.ShareEntityMgrFromMemory;

            return procEM.Find<T>(id);
        }

        public static T EntityById<T>(ICircuitDesign icd, string id) where T : EntityPack
        {
            // An empty id returns null before either manager is queried.
            if (string.IsNullOrEmpty(id)) return null;

            T enty = icd.CDocument.EntityMgr.Find<T>(id);
            if (enty != null) return enty;  //ec on the left needs special treatment within procEntityMgr.

            //right - normal
            return icd.Project.ShareEntityMgrFromMemory.Find<T>(id);
        }

        public static T EntityById<T>(ICircuitDesign icd, string id, ref bool shareHint) where T : EntityPack
        {
            // shareHint is reset first. It turns true whenever the document lookup misses, even if
            // the shared lookup then also returns null, so a true hint does not mean an entity was
            // found.
            shareHint = false;
            if (string.IsNullOrEmpty(id)) return null;

            T enty = icd.CDocument.EntityMgr.Find<T>(id);
            if (enty != null) return enty;  //ec on the left needs special treatment within procEntityMgr.

            //right - normal
            shareHint = true; //shareMgr에서 왔다는 의미 shareEntity

            return icd.Project.ShareEntityMgrFromMemory.Find<T>(id);
        }

        /// <summary>
        /// With isLogic false, only the document is searched, and a miss returns null instead of
        /// falling back to the shared cache.
        /// </summary>
        public static T EntityById<T>(ICircuitDesign icd, string id, bool isLogic) where T : EntityPack
        {
            if (string.IsNullOrEmpty(id)) return null;

            T enty = icd.CDocument.EntityMgr.Find<T>(id);
            if (enty != null) return enty;  //ec on the left needs special treatment within procEntityMgr.

            //right - normal
            if (isLogic)
                return icd.Project.ShareEntityMgrFromMemory.Find<T>(id);
            else
                return null;
        }

        #endregion


        #region EntityId
        /// <summary>
        /// Resolves schematic → EntityConn → EntityId, returning "" when either record is missing.
        /// </summary>
        public static string EntityIdBySchmId(ICircuitDesign icd, string schmId)
        {
            SchmConn schmClass = icd.CDocument.SchematicConnMgr.Find<SchmConn>(schmId);
            if (schmClass == null) return "";

            var ecClass = icd.CDocument.EntityConnMgr.Find<EntityConn>(schmClass.EntityConnId);

            if (ecClass == null) return "";

            return ecClass.EntityId;
        }

        /// <summary>
        /// Starts from a schematic record already in hand. Only a missing EntityConn can produce
        /// the empty result.
        /// </summary>
        public static string EntityIdBySchm(ICircuitDesign icd, SchmConn schm)
        {
            EntityConn ecClass = icd.CDocument.EntityConnMgr.Find<EntityConn>(schm.EntityConnId);
            if (ecClass == null) return string.Empty;
            return ecClass.EntityId;
        }
        #endregion
        #region EntityId(EntityConn)

        public static ShareConn ShareConnectivity(ICircuitDesign icd, string entityId)
        {
            // Always passes the project's shared connectivity manager as the hint, so the fallback
            // branch of the other overload never runs for this call.
            return ShareConnectivity(icd, icd.Project.ShareConnMgrFromMemory, entityId);
        }
        public static ShareConn ShareConnectivity(ICircuitDesign icd, EntityManager hintShareConnMgr, string entityId)
        {
            // A non-null hint manager is used exclusively. The project cache is consulted only
            // when no hint is given.
            if (hintShareConnMgr != null) return hintShareConnMgr.Find<ShareConn>(entityId);

            var procEM = icd.Project.ShareConnMgrFromMemory;
            return procEM.Find<ShareConn>(entityId);
        }

        /// <summary>
        /// Resolves schematic → EntityConn → EntityId, then finds the ShareConn under that entity
        /// id. A non-shared entity normally has no ShareConn, so it yields null.
        /// </summary>
        public static ShareConn ShareConnectivityBySchmId(ICircuitDesign icd, string schmId)
        {
            SchmConn schmClass = Schm(icd, schmId);
            if (schmClass == null) return null;

            var ecClass = Cvty(icd, schmClass);

            if (ecClass == null) return null;

            return ShareConnectivity(icd, ecClass.EntityId);
        }

        /// <summary>
        /// Same as above, starting from a connectivity id instead of a schematic id.
        /// </summary>
        public static ShareConn ShareConnectivityByCvtyId(ICircuitDesign icd, string cvtyId)
        {
            var cvty = Cvty(icd, cvtyId);

            if (cvty == null) return null;

            return ShareConnectivity(icd, cvty.EntityId);
        }


        #endregion
        #region EntityId(EntityConn)- special handling for child pin with caution.

        /// <summary>
        /// Walks the schematic children of a container and keeps only entities whose Type is
        /// GeneralPin. Other child kinds are excluded, and shared children resolve through the
        /// project cache.
        /// </summary>
        public static List<T> InDesignChildPinEntitiesPerSchm<T>(ICircuitDesign icd, SchmConn parentSchm) 
            where T : EntityPack
        {
            var ents = new List<T>();

            foreach (var chdk in parentSchm.ChildIds.Keys)
            {
                var chds = Schm(icd, chdk);
                if (chds == null) continue;
                var chde = Cvty(icd, chds);
                if (chde == null) continue;

                var enty = EntityByCvty<T>(icd, chde);
                if (enty != null)
                {
                    EntityType et = (EntityType)enty.Type;
                    if (et == EntityType.GeneralPin)
                        ents.Add(enty);
                }
            }

            return ents;
        }
        /// <summary>
        /// Walks EntityConn children rather than schematic children; ChildIds keys here are
        /// connectivity ids. Shared children resolve in the hint manager, or in the project cache
        /// when the hint is null.
        /// </summary>
        public static List<T> InDesignChildPinEntities<T>(ICircuitDesign icd, EntityManager hintPrjEntityMgr, EntityConn parentEc) where T : EntityPack
        {
            var ents = new List<T>();

            if (parentEc == null) return ents;

            foreach (var chdk in parentEc.ChildIds.Keys)
            {
                var chde = Cvty(icd, chdk);
                if (chde == null) continue;

                var enty = EntityByCvty<T>(icd, hintPrjEntityMgr, chde);
                if (enty == null) continue;

                //for checking only pin but not invisible wires.
                if (enty.Type == (int)EntityType.GeneralPin) ents.Add(enty);
            }

            return ents;
        }

        /// <summary>
        /// Same walk as InDesignChildPinEntities without the GeneralPin filter, so every resolvable
        /// child entity is returned.
        /// </summary>
        public static List<T> InDesignChildEntities<T>(ICircuitDesign icd, EntityManager hintPrjEntityMgr, EntityConn parentEc) where T : EntityPack
        {
            var ents = new List<T>();

            if (parentEc == null) return ents;

            foreach (var chdk in parentEc.ChildIds.Keys)
            {
                var chde = icd.CDocument.EntityConnMgr.Find<EntityConn>(chdk);
                if (chde == null) continue;

                var enty = EntityByCvty<T>(icd, hintPrjEntityMgr, chde);
                if (enty == null) continue;

                ents.Add(enty);
            }

            return ents;
        }

        /// <summary>
        /// For each schematic the pin is used in, moves up to the pin's container and gathers all
        /// of that container's pins, including the starting pin. A container reached from two
        /// usages contributes its pins twice.
        /// </summary>
        public static List<T> AllDesignChildPinEntitiesByPinId<T>(ICircuitDesign icd, EntityManager hintPrjEntityMgr, string pinEntityId) where T : EntityPack
        {
            var ents = new List<T>();

            var usg = icd.CDocument.UsageMgr.Find<Usage>(pinEntityId);
            if (usg == null) return ents;

            foreach (var schmId in usg.SchmIds)
            {
                var pinSchm = Schm(icd, schmId);
                if (pinSchm == null) continue;

                var parentSchm = Schm(icd, pinSchm.ParentId);
                if (parentSchm == null) continue;

                var parentCvty = Cvty(icd, parentSchm);
                if (parentCvty == null) continue;

                // AllDesignChildPinEntities chooses between the current design and every design
                // the container is shared into, based on the container's character.
                var pins = AllDesignChildPinEntities<T>(icd, hintPrjEntityMgr, parentCvty);
                if (pins == null) continue;

                ents.AddRange(pins);
            }

            return ents;
        }

        public static List<T> AllDesignChildPinEntitiesByOwnerId<T>(ICircuitDesign icd, EntityManager hintPrjEntityMgr, string ownerEntityId) where T : EntityPack
        {
            var ents = new List<T>();

            // A ShareConn with usages marks the owner as shared. A missing ShareConn, or one with
            // EmptyUsage, sends the owner down the single-design path.
            var projShrCvtyMgr = icd.Project.ShareConnMgrFromMemory;
            if (projShrCvtyMgr == null) return ents;

            var shc = projShrCvtyMgr.Find<ShareConn>(ownerEntityId);
            if (shc == null || shc.EmptyUsage) //normal enty.
            {
                var usg = Usage(icd, ownerEntityId);
                var cvty = Cvty(icd, usg);
                // hintPrjEntityMgr is passed as the entity hint, so shared children are looked up in
                // the project entity manager.
                return InDesignChildPinEntities<T>(icd, hintPrjEntityMgr, cvty);
            }

            // Ids of designs that are not open are collected first, so their connectivity and
            // usage managers can be loaded in one call before the loop.
            var diagMap = icd.App.UnOpenedDiagramIds(shc.UsedSchemCountPerDesignMap.Keys);
            var findECUSGMgrs = icd.Project.FindEntityConnAndUsageMgrPairs(diagMap.Keys);

            // Each design in the owner's per-design usage map is visited. Live designs use their
            // open document's managers, the others use the loaded pair, and a design with neither
            // is skipped.
            foreach (var diagramKey in shc.UsedSchemCountPerDesignMap.Keys)
            {
                EntityManager cvtyMgr = null; EntityManager usgMgr = null;
                if (icd.App.LiveDesigns.ContainsKey(diagramKey))
                {
                    var iICD = icd.App.LiveDesigns[diagramKey];
                    cvtyMgr = iICD.CDocument.EntityConnMgr;
                    usgMgr = iICD.CDocument.UsageMgr;
                }
                else
                {
                    if (findECUSGMgrs == null) continue;
                    if (findECUSGMgrs.ContainsKey(diagramKey))
                    {
                        cvtyMgr = findECUSGMgrs[diagramKey].FirstItem; //오픈했다가 닫은 케이스.
                        usgMgr = findECUSGMgrs[diagramKey].SecondItem;
                    }
                }

                if (cvtyMgr == null || usgMgr == null) continue;
                var usg = usgMgr.Find<Usage>(ownerEntityId);
                // A design that lacks a usage for the owner ends the whole collection: a message
                // is written and the pins gathered from earlier designs are returned. A missing
                // EntityConn at the next step ends it the same way, without a message.
                if (usg == null)
                {
                    icd.App.AppendOutputTxt(MenuStrings.ENT_NOT_USED_IN_CURR_DWC);
                    return ents;
                }

                var cvty = cvtyMgr.Find<EntityConn>(usg.EntityConnectivityId);
                if (cvty == null) return ents;

                foreach (var chdk in cvty.ChildIds.Keys)
                {
                    // The child connectivity comes from that design's own manager, but the entity
                    // is resolved with EntityById. That method tries the current document first
                    // and then the hint manager or the shared cache.
                    var chde = cvtyMgr.Find<EntityConn>(chdk);
                    if (chde == null) continue;

                    var chdEnty = EntityById<T>(icd, hintPrjEntityMgr, chde.EntityId);
                    if (chdEnty == null) continue;

                    // No GeneralPin filter is applied on this path, so every resolvable child of
                    // the owner is added.
                    ents.Add(chdEnty);
                }
            }

            return ents;
        }

        public static List<T> AllDesignChildPinEntities<T>(ICircuitDesign icd, EntityManager hintPrjEntityMgr, EntityConn parentEc) where T : EntityPack
        {
            var ents = new List<T>();

            if (parentEc == null) return ents;

            // Only Normal entities stay within this design. Every other character goes through the
            // owner-id lookup, which itself falls back to this design when no shared usage exists.
            if (parentEc.EntityChar == EntityCharacter.Normal)
                return InDesignChildPinEntities<T>(icd, hintPrjEntityMgr, parentEc);

            return AllDesignChildPinEntitiesByOwnerId<T>(icd, hintPrjEntityMgr, parentEc.EntityId);
        }

        /// <summary>
        /// Works from the application and a ShareConn with no current design. Entities resolve only
        /// in the shared manager, never in a document EntityMgr, and unopened designs' managers
        /// come from the cached loader.
        /// </summary>
        public static List<T> AllDesignChildPinCacheEntities<T>(IApp app, EntityManager hintPrjEntityMgr, ShareConn parentSc) where T : EntityPack
        {
            var ents = new List<T>();

            // An empty usage map means the shared entity is placed in no design, so there are no
            // pins to find.
            if (parentSc == null || parentSc.EmptyUsage) return ents;

            var procEM = hintPrjEntityMgr;
            if (procEM == null)
            {
                if (app.Project.ShareEntityMgrFromMemory == null) return ents;
                procEM = app.Project.ShareEntityMgrFromMemory;    //Cache.
            }

            var diagMap = app.UnOpenedDiagramIds(parentSc.UsedSchemCountPerDesignMap.Keys);
            var findECUSGMgrs = app.Project.FindEntityConnAndUsageMgrPairsCached(diagMap.Keys);

            //parentSc is cached one physically in memory. should be used neither in live design nor in unopened design.
            //it means pivotSc is from prg usage. this situation need to use design usages to find every pin enties.
            foreach (var diagramKey in parentSc.UsedSchemCountPerDesignMap.Keys) //share한 itr은 design id가 달라질수 있으칸.
            {
                EntityManager cvtyMgr = null; EntityManager usgMgr = null;
                if (app.LiveDesigns.ContainsKey(diagramKey))
                {
                    var icd = app.LiveDesigns[diagramKey];
                    cvtyMgr = icd.CDocument.EntityConnMgr;
                    usgMgr = icd.CDocument.UsageMgr;
                }
                else
                {
                    if (findECUSGMgrs == null) continue;
                    if (findECUSGMgrs.ContainsKey(diagramKey))
                    {
                        cvtyMgr = findECUSGMgrs[diagramKey].FirstItem; //오픈했다가 닫은 케이스.
                        usgMgr = findECUSGMgrs[diagramKey].SecondItem;
                    }
                }

                if (cvtyMgr == null || usgMgr == null)
                {
                    continue;
                }

                // The usage is looked up under the ShareConn's Id. ParentEntityId finds ShareConn
                // records by entity id, so this is the shared entity's id in each design.
                var usg = usgMgr.Find<Usage>(parentSc.Id); //share했다면 share연결을 통해 diagID가 달라질 수 있기 때문임.
                if (usg == null)
                {
                    app.AppendOutputTxt(MenuStrings.ENT_NOT_USED_IN_CURR_DWC);
                    // As in the other cross-design walks, the first design without a usage stops
                    // the loop, after reporting through the application's output.
                    return ents;
                }

                var ecId = usg.EntityConnectivityId;

                var cvty = cvtyMgr.Find<EntityConn>(ecId);
                if (cvty == null) return ents;

                foreach (var chdk in cvty.ChildIds.Keys)
                {
                    var chdEntC = cvtyMgr.Find<EntityConn>(chdk);
                    if (chdEntC == null) continue;

                    // Children resolve only in procEM. A child entity that exists only in a design
                    // document is skipped.
                    var chdEntE = procEM.Find<T>(chdEntC.EntityId);
                    if (chdEntE == null) continue;

                    ents.Add(chdEntE);
                }
            }

            return ents;
        }

        /// <summary>
        /// Returns (child entity, entity of that child's first inner match) pairs. SecondItem stays
        /// at its default when a child has no inner match.
        /// </summary>
        public static List<Pair<T, T>> AllDesignChildPinPairEntities<T>(ICircuitDesign icd, EntityManager hintPrjEntityMgr, string ownerEntityId) where T : EntityPack
        {
            var ents = new List<Pair<T, T>>();

            //#normally works but shared ones. need to gather from session.
            var projShrCvtyMgr = icd.Project.ShareConnMgrFromMemory;
            // A null project shared-connectivity manager returns an empty list before any lookup
            // is made.
            if (projShrCvtyMgr == null) return ents; //also no caching.

            var shc = projShrCvtyMgr.Find<ShareConn>(ownerEntityId);
            if (shc == null || shc.EmptyUsage) //normal enty.
            {
                var usg = Usage(icd, ownerEntityId);
                var cvty = Cvty(icd, usg);
                if (cvty == null) return ents;

                // In the single-design branch, a pair is added for every child id even if its
                // EntityConn is missing; FirstItem is then null. The shared branch below skips
                // such children instead.
                foreach (var chdk in cvty.ChildIds.Keys)
                {
                    var chdc = chdk;//chdk is an entityConnId. for deleted and then undo/redo.
                    var pair = new Pair<T, T>();

                    var chde = Cvty(icd, chdc);
                    pair.FirstItem = EntityByCvty<T>(icd, hintPrjEntityMgr, chde);

                    if (chde != null && chde.ExistInnerMatchs)
                    {
                        // Only the first key of InnerMatchIds is used, in the dictionary's
                        // enumeration order.
                        var chdRef = Cvty(icd, chde.InnerMatchIds.Keys.First());
                        pair.SecondItem = EntityByCvty<T>(icd, hintPrjEntityMgr, chdRef);
                    }

                    ents.Add(pair);
                }

                return ents;
            }
            else
            {
                // The cross-design branch loads managers for unopened designs, then walks every
                // design in the usage map. It stops early on a missing usage or EntityConn, as
                // AllDesignChildPinEntitiesByOwnerId does.
                var diagMap = icd.App.UnOpenedDiagramIds(shc.UsedSchemCountPerDesignMap.Keys);
                var findECUSGMgrs = icd.Project.FindEntityConnAndUsageMgrPairs(diagMap.Keys);

                //parentCvty has no usages if it is from a cache.
                //sharing itr analysis
                foreach (var diagramKey in shc.UsedSchemCountPerDesignMap.Keys)
                {
                    EntityManager cvtyMgr = null; EntityManager usgMgr = null;
                    if (icd.App.LiveDesigns.ContainsKey(diagramKey))
                    {
                        var iICD = icd.App.LiveDesigns[diagramKey];
                        cvtyMgr = iICD.CDocument.EntityConnMgr;
                        usgMgr = iICD.CDocument.UsageMgr;
                    }
                    else
                    {
                        if (findECUSGMgrs == null) continue;
                        if (findECUSGMgrs.ContainsKey(diagramKey))
                        {
                            cvtyMgr = findECUSGMgrs[diagramKey].FirstItem; //오픈했다가 닫은 케이스.
                            usgMgr = findECUSGMgrs[diagramKey].SecondItem;
                        }
                    }

                    if (cvtyMgr == null || usgMgr == null) continue;
                    var usg = usgMgr.Find<Usage>(ownerEntityId);
                    if (usg == null)
                    {
                        icd.App.AppendOutputTxt(MenuStrings.ENT_NOT_USED_IN_CURR_DWC);
                        return ents;
                    }

                    var cvty = cvtyMgr.Find<EntityConn>(usg.EntityConnectivityId);
                    if (cvty == null) return ents;

                    foreach (var chdk in cvty.ChildIds.Keys)
                    {
                        /*following operation is needed 1. delete andUndo and 2. copy and paste.*/
                        var pair = new Pair<T, T>();

                        var chde = cvtyMgr.Find<EntityConn>(chdk);
                        if (chde == null) continue;

                        pair.FirstItem = EntityByCvty<T>(icd, hintPrjEntityMgr, chde);

                        if (chde.ExistInnerMatchs)
                        {
                            // The inner-match connectivity is resolved in that design's manager,
                            // while the entities themselves go through EntityByCvty against the
                            // current document or the shared cache.
                            var chdRef = cvtyMgr.Find<EntityConn>(chde.InnerMatchIds.Keys.First());
                            pair.SecondItem = EntityByCvty<T>(icd, hintPrjEntityMgr, chdRef);
                        }

                        ents.Add(pair);
                    }
                }

                return ents;
            }

        }

        /// <summary>
        /// 아래의 ents에서 디바이스 Id를 들고 있지 특정 필드가 아이디일때
        /// 이것으로 Linq To Object 쿼리시 문제가 발생 할 수 있어 string으로 통일함.
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="hintPrjEntityMgr"></param>
        /// <param name="parentEc"></param>
        /// <returns></returns>
        public static List<PinMappingInfo> AllDesignChildPinMapInfos(ICircuitDesign icd, EntityManager hintPrjEntityMgr, EntityConn parentEc)
        {
            // Produces PinMappingInfo records that pair each pin with the name of the design it
            // was found in.
            var infos = new List<PinMappingInfo>();

            if (parentEc == null) return infos;

            // Normal containers are answered from this design alone, and every record is labelled
            // with the current design's name.
            if (parentEc.EntityChar == EntityCharacter.Normal)
            {
                var tempP = InDesignChildPinEntities<PinEntity>(icd, hintPrjEntityMgr, parentEc);
                infos = InDesignPinMapInfos(tempP, icd.Name); //pinMappings 안에는 이미 null pin info가 없도록 처리됨.
                return infos;
            }

            //#shared diagram is not included that pivot one has since potentially pivot one is same as an existed one in the local design.
            string parentId = parentEc.EntityId;
            var shc = icd.Project.ShareConnMgrFromMemory.Find<ShareConn>(parentId);
            if (shc == null) return infos;
            //if empty usages, -> generally when pasted on first time.
            if (shc.EmptyUsage) return infos;
            // A shared container used only in this design takes the local path too. For example, a
            // map of {thisId: 3} stays local, while {thisId: 3, otherId: 1} walks both designs.
            if (shc.UsedSchemCountPerDesignMap.Count == 1 && shc.ExistUsage(icd.Id))
            {
                var tempP = InDesignChildPinEntities<PinEntity>(icd, hintPrjEntityMgr, parentEc);
                infos = InDesignPinMapInfos(tempP, icd.Name); //pinMappings 안에는 이미 null pin info가 없도록 처리됨.
                return infos;
            }

            var diagMap = icd.App.UnOpenedDiagramIds(shc.UsedSchemCountPerDesignMap.Keys);
            // Design records for the unopened ids are fetched once and used twice: to load their
            // managers and to supply display names.
            var dbMap = icd.Project.FindDesigns(diagMap.Keys);
            var findECUSGMgrs = icd.Project.FindEntityConnAndUsageMgrPairs(dbMap, diagMap.Keys);

            //parentCvty has no usages if it is from a cache.
            //sharing itr analysis 열린것은 cache에 있음. marking 의미 없음.
            foreach (var diagramKey in shc.UsedSchemCountPerDesignMap.Keys)
            {
                EntityManager cvtyMgr = null; EntityManager usgMgr = null;
                // The name comes from the live design, or else from the fetched design record. If
                // neither has the key, pins from that design get an empty design name.
                var diagName = string.Empty;
                if (icd.App.LiveDesigns.ContainsKey(diagramKey))
                {
                    var iICD = icd.App.LiveDesigns[diagramKey];
                    cvtyMgr = iICD.CDocument.EntityConnMgr;
                    usgMgr = iICD.CDocument.UsageMgr;
                    diagName = iICD.Name;
                }
                else
                {
                    if (findECUSGMgrs == null) continue;
                    if (findECUSGMgrs.ContainsKey(diagramKey))
                    {
                        cvtyMgr = findECUSGMgrs[diagramKey].FirstItem; //오픈했다가 닫은 케이스.
                        usgMgr = findECUSGMgrs[diagramKey].SecondItem;
                    }
                }

                if (cvtyMgr == null || usgMgr == null) continue;
                // The usage is keyed by the container's entity id in every design, the same key
                // used for the ShareConn lookup above.
                var usg = usgMgr.Find<Usage>(parentId); //Usage is a concept without geometry. no share case.
                if (usg == null)
                {
                    icd.App.AppendOutputTxt(MenuStrings.ENT_NOT_USED_IN_CURR_DWC);
                    return infos;
                }

                var cvty = cvtyMgr.Find<EntityConn>(usg.EntityConnectivityId);
                if (cvty == null) return infos;

                if (string.IsNullOrEmpty(diagName) && dbMap.ContainsKey(diagramKey)) diagName = dbMap[diagramKey].Name;

                foreach (var chdk in cvty.ChildIds.Keys)
                {
                    var chde = cvtyMgr.Find<EntityConn>(chdk);
                    if (chde == null) continue;

                    // Child entities resolve through EntityById as PinEntity, trying the current
                    // document first and then the hint manager or the shared cache.
                    var chdEnty = EntityById<PinEntity>(icd, hintPrjEntityMgr, chde.EntityId);
                    if (chdEnty == null) continue;

                    var pinMappingInfo = new PinMappingInfo(chdEnty, diagName);

                    infos.Add(pinMappingInfo);
                }
            }

            return infos;
        }

        /// <summary>
        /// Drops null pins and labels each remaining one with the same design name.
        /// </summary>
        private static List<PinMappingInfo> InDesignPinMapInfos(List<PinEntity> pins, string designName)
        {
            var infos = new List<PinMappingInfo>();

            foreach (var p in pins)
            {
                if (p == null) continue;

                var pinMappingInfo = new PinMappingInfo(p, designName);
                infos.Add(pinMappingInfo);
            }
            return infos;
        }
        #endregion

        #region EntityId(EntityConn) wire, plug, pin chd parent pair

        /// <summary>
        /// 캔버스에서 클릭한 schm을 중심으로 맨처음 붙어 있는 pairs를 return한다.
        /// </summary>
        /// <typeparam name="C"></typeparam>
        /// <typeparam name="P"></typeparam>
        /// <param name="icd"></param>
        /// <returns>first pin container, second pin</returns>
        public static Pair<C, P> PinContainerAndPinPair<C, P>(ICircuitDesign icd, EntityManager hintPrjEntityMgr, string pinSchmId)
            where C : EntityPack
            where P : EntityPack
        {
            //#when clicked wire, matchSchms has a bundle schm item even if not attached to any pin in the complicated setup.
            //#mostly 2 case : the one is the segment attached to a pin in the setup, another is the bundle to.
            //#wire를 클릭했다면 match wire에는 Bundle, Segment 두가지 타입의 schm이 들어 온다.
            // bundle wire의 경우엔 setup 스타일일때 attach되지 않는 pin도 존재하여 정확한 고려가 필요하다.
            var sc = icd.CDocument.SchematicConnMgr.Find<SchmConn>(pinSchmId);
            // The pin schematic's ParentId names its container. The pin and container EntityConns
            // then give a (container, pin) pair.
            if (sc == null) return null;

            var plugSchmId = sc.ParentId;

            var psc = icd.CDocument.SchematicConnMgr.Find<SchmConn>(plugSchmId);
            if (psc == null) return null;

            var pec = icd.CDocument.EntityConnMgr.Find<EntityConn>(sc.EntityConnId);
            if (pec == null) return null;

            // The container's EntityConn is not checked. If it is missing, EntityByCvty receives
            // null and the pair's FirstItem is null.
            var plec = icd.CDocument.EntityConnMgr.Find<EntityConn>(psc.EntityConnId);

            // With a null hint, the two-argument EntityByCvty passes null on, so shared entities
            // fall back to the project's shared entity manager either way.
            if (hintPrjEntityMgr != null)
                return new Pair<C, P>(EntityByCvty<C>(icd, hintPrjEntityMgr, plec),
                                       EntityByCvty<P>(icd, hintPrjEntityMgr, pec));
            else
                return new Pair<C, P>(EntityByCvty<C>(icd, plec), EntityByCvty<P>(icd, pec));
        }

        /// <summary>
        /// 캔버스에서 클릭한 schm을 중심으로 맨처음 붙어 있는 pairs를 return한다.
        /// </summary>
        /// <typeparam name="C"></typeparam>
        /// <typeparam name="P"></typeparam>
        /// <param name="icd"></param>
        /// <returns>first pin container, second pin</returns>
        public static List<Pair<C, P>> PinContainerAndPinPairs<C, P>(ICircuitDesign icd, EntityManager hintPrjEntityMgr, EntityPack wire)
          where C : EntityPack
          where P : EntityPack
        {
            //#wire usage has multiple schm when it is extended in a setup multicore.
            var usg = icd.CDocument.UsageMgr.Find<Usage>(wire.Id);
            var clickedSegmentSchms = new List<SchmConn>();
            var pairs = new List<Pair<C, P>>();

            if (usg == null) return pairs;

            foreach (var schms in usg.SchemUsageItems)
            {
                var schm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(schms.Id);
                if (schm == null) continue;

                clickedSegmentSchms.Add(schm);
            }

            foreach (var schm in clickedSegmentSchms)
            {
                foreach(var schmId in schm.MatchIds.Keys)
                {
                    //#공용 메소드 PinContainerAndPinPair를 consume 하는데 
                    //      pinschm이 bundle id를 받았으면 params reversed된다.
                    //      segment를 받았으면 순서대로 되는 것을 이용하여 한다.  
                    var pair = PinContainerAndPinPair<C, P>(icd, hintPrjEntityMgr, schmId);
                    // Match ids that have no schematic, no parent schematic or no pin connectivity
                    // produce null and are skipped.
                    if (pair == null) continue;

                    pairs.Add(pair);
                }
            }

            return pairs;
        }

        /// <summary>
        /// 관점은 pinSchm쪽에서 바라보면 wire segment이다. 
        /// 대상 wire(변경을 가하는)에 대해 attach된지점을 찾고 attached된 핀을 찾아낸다.
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="wireSchm"></param>
        /// <param name="wireSegmentSchm"></param>
        /// <returns></returns>
        public static SchmConn ConnectPinSchm(ICircuitDesign icd, SchmConn wireSchm, SchmConn wireSegmentSchm)
        { 
            //#check segment-pin match.
            if (wireSchm == null || wireSegmentSchm == null) return null;

            // Scans the wire's matches and returns the first one whose first glue point has a
            // gluer for this segment. It returns null when the segment is glued to none of them.
            var wsid = wireSegmentSchm.Id;

            foreach (var matkey in wireSchm.MatchIds.Keys)
            {
                var psc = icd.CDocument.SchematicConnMgr.Find<SchmConn>(matkey);
                Debug.Assert(psc != null);
                if (psc.GluePoints.Count > 0)
                {
                    var pgp = psc.GluePoints[0];

                    foreach (var ge in pgp.Glueiers)
                    {
                        if (ge.Match(wsid)) return psc;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// setup 어플리케이션의 경우 : tor와의 dropOff 메시지 차후 처리.
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="pinContainerSchm"></param>
        /// <returns></returns>
        public static Dictionary<string, Pair<string, string>> WireConnectionInfoStringPairByPinContainer(ICircuitDesign icd
            , EntityManager hintPrjEntityMgr
            , SchmConn pinContainerSchm
            , EntityPack oldPinContainerEnty
            , EntityPack repPinContainerEnty
            , Dictionary<string, int> applySegmentSchmIds)
        {
            // For each applied segment id, it searches the container's child pins for GeneralPin
            // children glued to that segment. Dictionary.Add throws on a repeated key, so at most
            // one such pin per segment may be glued.
            var carrier = new Dictionary<string, Pair<string, string>>(); //wire schm id, pair<downstream pin name, upstream pin name>

            foreach (var wsId in applySegmentSchmIds.Keys)
            {
                foreach (var pinSchmId in pinContainerSchm.ChildIds.Keys)
                {
                    var pinSchm = Schm(icd, pinSchmId);
                    if (!pinSchm.ExistGlueSegment(wsId)) continue;

                    var pinCvty = Cvty(icd, pinSchm);
                    if (pinCvty == null) continue;

                    var pinEnty = EntityByCvty<EntityPack>(icd, hintPrjEntityMgr, pinCvty);
                    if (pinEnty == null) continue;

                    var et = (EntityType)pinEnty.Type;
                    // Non-pin children are skipped even when they are glued to the segment.
                    if (et != EntityType.GeneralPin) continue;

                    // The old and replacement labels share the same pin and differ only in the
                    // container entity, so each segment maps to the label before and after the
                    // container swap.
                    var changableEs = new List<EntityPack>();
                    var repplaceableEs = new List<EntityPack>();

                    //#common pin object and one pin object of pin pair that is changed.
                    if (FindSettings.OffpageOrderNumber(icd, (int)EntityType.GeneralPin) == 0)
                    {
                        //항상 이 순서로, head[lower, upper] tail이 되도록 하여 info가 겹쳐접근하는 것을 피하여라.
                        changableEs.Add(pinEnty); changableEs.Add(oldPinContainerEnty);
                        repplaceableEs.Add(pinEnty); repplaceableEs.Add(repPinContainerEnty);
                    }
                    else
                    {
                        //항상 이 순서로, head[lower, upper] tail이 되도록 하여 info가 겹쳐접근하는 것을 피하여라.
                        changableEs.Add(oldPinContainerEnty); changableEs.Add(pinEnty);
                        repplaceableEs.Add(repPinContainerEnty); repplaceableEs.Add(pinEnty);
                    }
                    // Both strings use the layout from WireConnectionInfoString(icd, List). For
                    // example, with design "D1", pin "3", container "X2" and order 0, old is "D1"
                    // + OffpageSeparatorChar + "3" + OffpageObjectSeparatorChar + "X2".
                    var old = WireConnectionInfoString(icd, changableEs);
                    var rep = WireConnectionInfoString(icd, repplaceableEs);

                    //wire segment가 이미 여러개 들어왔는데 각각이 별로의 org & rep pair를 들고 dto에 들어간다.
                    carrier.Add(wsId, new Pair<string, string>(old, rep));
                }
            }

            return carrier;
        }

        /// <summary>
        /// 1. Pin -> Parent -> Device -> Name
        /// 2. Pin -> Parent -> Wire -> Name
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="pinSchm"></param>
        /// <returns></returns>
        public static Pair<string, string> WireConnectionInfoStringPairByPin(ICircuitDesign icd, EntityManager hintPrjEntityMgr, SchmConn pinSchm
            , EntityPack oldPinEntity
            , EntityPack repPinEntity)
        {
            // The counterpart of the container swap: here the parent entity stays fixed and the
            // pin changes, producing (old label, replacement label).
            var chgableSchms = new List<EntityPack>();
            var repplaceableSchms = new List<EntityPack>();

            var parentSchmId = pinSchm.ParentId;
            var parentSchm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(parentSchmId);
            // Returns null, not an empty pair, when the parent schematic, its connectivity or its
            // entity cannot be found.
            if (parentSchm == null) return null;

            var parentEntityConn = icd.CDocument.EntityConnMgr.Find<EntityConn>(parentSchm.EntityConnId);
            if (parentEntityConn == null) return null;

            var parentEnty = EntityByCvty<EntityPack>(icd, hintPrjEntityMgr, parentEntityConn);
            if (parentEnty == null) return null;

            //#common pin object and one pin object of pin pair that is changed.
            if (FindSettings.OffpageOrderNumber(icd, (int)EntityType.GeneralPin) == 0)
            {
                //항상 이 순서로, head[lower, upper] tail이 되도록 하여 info가 겹쳐접근하는 것을 피하여라.
                chgableSchms.Add(oldPinEntity); chgableSchms.Add(parentEnty);
                repplaceableSchms.Add(repPinEntity); repplaceableSchms.Add(parentEnty);
                
            }
            else
            {
                //항상 이 순서로, head[lower, upper] tail이 되도록 하여 info가 겹쳐접근하는 것을 피하여라.
                chgableSchms.Add(parentEnty); chgableSchms.Add(oldPinEntity);
                repplaceableSchms.Add(parentEnty); repplaceableSchms.Add(repPinEntity);

            }
            var old = WireConnectionInfoString(icd, chgableSchms);
            var rep = WireConnectionInfoString(icd, repplaceableSchms);

            return new Pair<string, string>(old, rep);
        }

        /// <summary>
        /// Pin -> Parent(Device) -> Sparent(Managed device) -> Name
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="pinSchmId"></param>
        /// <returns></returns>
        public static string WireConnectionInfoString(ICircuitDesign icd, EntityManager hintPrjEntityMgr, string pinSchmId)
        {
            // Returns null for a missing pin schematic, while the overload it calls returns
            // string.Empty for later missing links, so callers may see either.
            var pinSchm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(pinSchmId);
            if (pinSchm == null) return null;

            return WireConnectionInfoString(icd, hintPrjEntityMgr, pinSchm);
        }

        /// <summary>
        /// Pin -> Parent(Device) -> Sparent(Managed device) -> Name
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="pinSchm"></param>
        /// <returns></returns>
        public static string WireConnectionInfoString(ICircuitDesign icd, EntityManager hintPrjEntityMgr, SchmConn pinSchm)
        {
            // The pin schematic's ParentId names the container, and both connectivities must exist
            // before any name is built.
            var parentSchmId = pinSchm.ParentId;
            var parentSchm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(parentSchmId);
            if (parentSchm == null) return string.Empty;

            var pinCvty = icd.CDocument.EntityConnMgr.Find<EntityConn>(pinSchm.EntityConnId);
            if (pinCvty == null) return string.Empty;

            var parentCvty = icd.CDocument.EntityConnMgr.Find<EntityConn>(parentSchm.EntityConnId);
            if (parentCvty == null) return string.Empty;

            //#only pin Object and pin parent object.
            var stackOfEnty = new List<EntityPack>();
            // Entities that fail to resolve are still added as null. The string builder skips
            // them, which can leave the label with only one name.
            if (FindSettings.OffpageOrderNumber(icd, (int)EntityType.GeneralPin) == 0)
            {
                //항상 이 순서로, head[lower, upper] tail이 되도록 하여 info가 겹쳐접근하는 것을 피하여라.
                stackOfEnty.Add(EntityByCvty<EntityPack>(icd, hintPrjEntityMgr, pinCvty));
                stackOfEnty.Add(EntityByCvty<EntityPack>(icd, hintPrjEntityMgr, parentCvty));
            }
            else
            {
                //항상 이 순서로, head[lower, upper] tail이 되도록 하여 info가 겹쳐접근하는 것을 피하여라.
                stackOfEnty.Add(EntityByCvty<EntityPack>(icd, hintPrjEntityMgr, parentCvty));
                stackOfEnty.Add(EntityByCvty<EntityPack>(icd, hintPrjEntityMgr, pinCvty));
            }

            return WireConnectionInfoString(icd, stackOfEnty);
        }

        /// <summary>
        /// Pin -> Parent(Device) -> Sparent(Managed device) -> Name
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="pinEntity"></param>
        /// <param name="pinParentEntity"></param>
        /// <returns></returns>
        public static string WireConnectionInfoString(ICircuitDesign icd, EntityManager hintPrjEntityMgr, EntityPack pinEntity, EntityPack pinParentEntity, EntityConn pinParentCvty = null)
        {
            // Takes both entities directly and only applies the ordering rule before building the
            // string.
            var stackOfEnty = new List<EntityPack>();

            //#only pin Object and pin parent object.
            if (FindSettings.OffpageOrderNumber(icd, (int)EntityType.GeneralPin) == 0)
            {
                //항상 이 순서로, head[lower, upper] tail이 되도록 하여 info가 겹쳐접근하는 것을 피하여라.
                stackOfEnty.Add(pinEntity);
                stackOfEnty.Add(pinParentEntity);
            }
            else
            {
                //항상 이 순서로, head[lower, upper] tail이 되도록 하여 info가 겹쳐접근하는 것을 피하여라.
                stackOfEnty.Add(pinParentEntity);
                stackOfEnty.Add(pinEntity);
            }

            return WireConnectionInfoString(icd, stackOfEnty);
        }

        public static string WireConnectionInfoString(ICircuitDesign icd, List<EntityPack> ces)
        {

            // Without a project or its settings there are no separator characters, so an empty
            // string is returned.
            if (icd.Project == null) return string.Empty;
            var ps = icd.Project.Setting;
            if (ps == null) return string.Empty;

            var popCount = ces.Count;
            //#device name is meaningless when the wire is connected with device mathces.
            //the wire label is only defined between devices no device name to wire label.
            //if someone need to display its parent deive, try to run a device label display with an editting wire info.
            var breaker = popCount - 1;
            var str = new System.Text.StringBuilder();
            str.Append(icd.Name);
            str.Append(ps.OffpageSeparatorChar);
            for (var i = 0; i < popCount; i++)
            {
                //#append format : [diagram name, header object, tail object]
                //this must be cardinal like that because other codes consider this method.

                var data = ces[i];
                if (data == null)
                {
                    continue;
                }
                str.Append(data.Name);

                if (i < breaker)
                    str.Append(ps.OffpageObjectSeparatorChar); //setting value 가져와서.
            }

            return str.ToString();
        }
      #endregion

      #region Find schems that concatenate with pivotSchm.

        /// <summary>
        /// schm API level의 쿼리.(not IFigure)
        ///   dsgin1 [xmpl5p2h0~wire == yes], ->  [xmpl5p2h0~plug,xmpl5p2h0~pin], 
        ///                                    ->[xmpl5p2h0~wire~2==yes] -> [xmpl5p2h0~plug2;xmpl5p2h0~pin2]
        ///   dsgin2 [wire == yes] -> [plug,pin],                         
        ///                       -> [wire~1==yes] -> [plug2;pin1]
        ///   전체적으로 다해보는 것이 아니라 pivotFig 로부터 붙어 있는 landscape만 따진다는 것임
        ///   BFS/BFSEnum/BFSIter 등의 모든 알고리즘 동일하게 이루어짐을 디버깅으로 검증함.
        ///   Matched schemaIDs:
        ///   0:xmpl5p2h0~wire            <- figure == yes
        ///   1:xmpl5p2h0~wire~0          <- figure == yes
        ///   2:xmpl5p2h0~nt
        ///   3:xmpl5p2h0~plug
        ///   4:xmpl5p2h0~face~0
        ///   5:xmpl5p2h0~pin
        ///   51:xmpl5p2h0~drcd
        ///   61:xmpl5p2h0~cv
        ///   62:xmpl5p2h0~nt~0
        ///   63:xmpl5p2h0~wire~2        <- figure == yes!!
        ///   64:xmpl5p2h0~wire~3
        ///   65:xmpl5p2h0~plug2
        ///   66:xmpl5p2h0~face~1
        ///   67:xmpl5p2h0~pin2
        ///   71:xmpl5p2h0~wire~0~nt
        ///   72:xmpl5p2h0~wire~2~nt
        ///   zero독립적으로 관계된 path들의 set를 얻어내가 위한 방안임.
        ///   sel is mutable and for this func FindPath(search for every path), too.
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="pivotSchm"></param>
        /// <returns></returns>
        public static List<SchmConn> NearbySelectedPath(ICircuitDesign icd, SchmConn pivotSchm)
        {
            // Collects the connected run of selected schematics around the pivot. Nothing is
            // returned unless the pivot itself is selected, and the dictionary serves both as the
            // visited set and as the result.
            if (!BoolQueries.FigureSelected(icd, pivotSchm.Id)) return new List<SchmConn>();

            var completeFind = new Dictionary<string, SchmConn>();

            if (!completeFind.ContainsKey(pivotSchm.Id)) completeFind.Add(pivotSchm.Id, pivotSchm);
            // Neighbours are the schematics named by the gluers on all of the pivot's glue points.
            // Ids that have no record are ignored.
            foreach (var gps in pivotSchm.GluePoints)
            {
                foreach (var ge in gps.Glueiers)
                {
                    var chdFig = Schm(icd, ge.SchemSegmentId);
                    if (chdFig == null) continue;

                    NearbySelectedPathRecursive(icd, chdFig, completeFind);
                }
            }

            return new List<SchmConn>(completeFind.Values);
        }


        /// <summary>
        /// Depth-first recursion that stops at any unselected schematic or one already collected.
        /// The visited check is what ends cycles; recursion depth grows with the length of the
        /// glued chain.
        /// </summary>
        private static void NearbySelectedPathRecursive(ICircuitDesign icd, SchmConn pivotSchm, Dictionary<string, SchmConn> completeFind)
        {
            if (!BoolQueries.FigureSelected(icd, pivotSchm.Id)) return;
            if (completeFind.ContainsKey(pivotSchm.Id)) return;

            completeFind.Add(pivotSchm.Id, pivotSchm);

            foreach (var gp in pivotSchm.GluePoints)
            {
                foreach (var ge in gp.Glueiers)
                {
                    var chdFig = Schm(icd, ge.SchemSegmentId);
                    if (chdFig == null) continue;

                    NearbySelectedPathRecursive(icd, chdFig, completeFind);
                }
            }
        }

      #endregion

      #region find last together !!! wire b/w plugs.

        /// <summary>
        /// Linear search that returns the index of the first schematic with that id, or -1 when it
        /// is absent.
        /// </summary>
        public static int PathIndex(List<SchmConn> path, string segmentSchmId)
        {
            for (int i = 0, size = path.Count; i < size; ++i)
            {
                if (path[i].Id.Equals(segmentSchmId)) return i;
            }
            return -1;
        }

        /// <summary>
        /// case 1- [input or output] - ... - [input or output] : offpage backbonedwires
        ///      2 - [input or output] - ... - [inline]          : offpage stubbing backbone
        ///      3 - [inline]  - ...   - [input or output]       : offpage backbone strips
        ///      4 - [inline]  - ...   - [inline]                : no matter
        /// </summary>
        /// <param name="design"></param>
        /// <param name="wireSchm"></param>
        /// <returns></returns>
        public static List<SchmConn> AlignPath(ICircuitDesign design, SchmConn wireSchm)
        {
            // Orders a wire's segment children into a path. The pivot is the first child glued at
            // exactly one end. p1 records whether that end is the start, which makes the walk
            // start from GluePoints[0]; otherwise it starts from GluePoints[1].
            var schms = new Dictionary<string, SchmConn>();

            SchmConn pivot = null;
            bool p1 = false;

            foreach (var item in wireSchm.ChildIds.Keys)
            {
                var s = Schm(design, item);
                if (s == null) continue;

                schms.Add(s.Id, s);

                var startGluing = s.ExistGluierAt((int)PointType.Start);
                var endGluing = s.ExistGluierAt((int)PointType.End);

                // A segment glued at both ends is interior and can never be the pivot. A segment
                // glued at neither end also leaves the pivot unset.
                if (startGluing && endGluing) continue; //not pivot.

                if (pivot == null)
                {
                    if (startGluing)
                    {
                        p1 = true; pivot = s;
                    }

                    if (endGluing)
                    {
                        pivot = s;
                    }
                }
            }

            //not transversable path.
            if (schms.Count == 1) return new List<SchmConn>(schms.Values);

            // When a pivot was found here, Path does not add it to the result, so it is prepended.
            // When none was found, Path picks its own pivot and adds it itself, so in both cases
            // the pivot comes first.
            var ret = Path(schms, pivot, p1);
            if (pivot == null) return ret;
            return new List<SchmConn>() { pivot }.Concat(ret).ToList();
        }

        /// <summary>
        /// With no pivot given, it picks the first schematic with exactly two glue points whose
        /// first point has no gluers, whether or not the second point has any. In that case the
        /// pivot is added to the path; a given pivot is not.
        /// </summary>
        public static List<SchmConn> Path(Dictionary<string, SchmConn> schms, SchmConn pivotSchm, bool p1)
        {
            //pivot - Output
            bool p = pivotSchm == null;
            SchmConn pivot = pivotSchm;
            if (pivot == null)
            {
                foreach (var schm in schms.Values)
                {
                    if (schm == null) continue;
                    if (schm.GluePoints.Count != 2) continue;

                    GluePoint gp1 = schm.GluePoints[0];
                    GluePoint gp2 = schm.GluePoints[1];
                    int s1 = gp1.Glueiers.Count;
                    int s2 = gp2.Glueiers.Count;
                    //unconnected connector.
                    if (s1 == 0 && s2 > 0) //"Unconnected"
                    {
                        pivot = schm;
                        break;
                    }
                    //unconnected wire.
                    else if (s1 == 0 && s2 == 0) //"Bundle."
                    {
                        pivot = schm;
                        break;
                    }
                }
            }

            // With no usable pivot the result is empty.
            if (pivot == null) return new List<SchmConn>();
            // p1 selects the glue point the walk leaves from: start when true, end when false. The
            // pivot is assumed to have at least two glue points.
            GluePoint gpt = pivot.GluePoints[0];
            if (!p1) gpt = pivot.GluePoints[1];

            List<SchmConn> path = new List<SchmConn>();
            Dictionary<string, int> findCompletely = new Dictionary<string, int>();
            // The pivot is marked visited before the walk, so a loop back to it never adds it a
            // second time.
            if (!findCompletely.ContainsKey(pivot.Id)) findCompletely.Add(pivot.Id, 0);
            if (p) path.Add(pivot);
            foreach (GlueElement element in gpt.Glueiers)
            {
                if (!schms.ContainsKey(element.SchemSegmentId)) continue;

                // Only neighbours inside the given set are followed, so segments of other wires
                // glued at the same point are ignored.
                FindPathRecursive(schms[element.SchemSegmentId], schms, findCompletely, path);
            }

            return path;
        }

        /// <summary>
        /// Pre-order depth-first walk: a segment is appended on first visit, then the neighbours at
        /// glue point 0 are walked, then those at glue point 1. Each segment is assumed to have two
        /// glue points.
        /// </summary>
        private static void FindPathRecursive(SchmConn schm, Dictionary<string, SchmConn> schms
            , Dictionary<string, int> completeFind, List<SchmConn> path)
        {
            if (completeFind.ContainsKey(schm.Id)) return;
            path.Add(schm);
            completeFind.Add(schm.Id, 0);

            GluePoint gp1 = schm.GluePoints[0];
            foreach (var gl in gp1.Glueiers)
            {
                if (!schms.ContainsKey(gl.SchemSegmentId))
                {
                    continue;
                }

                SchmConn cSch = schms[gl.SchemSegmentId];
                FindPathRecursive(cSch, schms, completeFind, path);
            }

            GluePoint gp2 = schm.GluePoints[1];
            foreach (var gl in gp2.Glueiers)
            {
                if (!schms.ContainsKey(gl.SchemSegmentId))
                {
                    continue;
                }
                SchmConn cSch = schms[gl.SchemSegmentId];
                FindPathRecursive(cSch, schms, completeFind, path);
            }
        }

      #endregion

        #region find oppositeSchms

        /// <summary>
        /// Returns the segment at the far end of the chain from the pivot, walking in the given
        /// direction. A single segment is its own opposite. Duplicate ids in segmentSchms would
        /// make Dictionary.Add throw.
        /// </summary>
        public static SchmConn OppositeSegmentSchm(SchmConn pivotSegment, List<SchmConn> segmentSchms, PointType searchDir)
        {
            if (segmentSchms.Count == 1) return pivotSegment;

            var schms = new Dictionary<string, SchmConn>();
            foreach (var ss in segmentSchms)
            {
                schms.Add(ss.Id, ss);
            }

            // Start maps to p1 = true, so the walk leaves through the pivot's first glue point.
            // Because the pivot is passed in, Path leaves it out of the returned list.
            var path = FindQueries.Path(schms, pivotSegment, ((PointType.Start == searchDir) ? true : false));
            int li = path.Count - 1;
            // An empty path means nothing is glued in that direction within the set, so the pivot
            // is its own opposite.
            if (li < 0) return pivotSegment;
            return path[li];
        }

        #endregion

        #region util

        /// <summary>
        /// Concatenates, for every child pin of the container, the segments glued to that pin. A
        /// segment glued to two of the pins appears twice.
        /// </summary>
        public static List<SchmConn> LinkedSegmentSchmsFromPinContainer(ICircuitDesign icd, SchmConn pinContainerSchm)
        {
            var schms = new List<SchmConn>();

            foreach (var chds in pinContainerSchm.ChildIds.Keys)
            {
                var csch = Schm(icd, chds);
                if (csch == null) continue;

                var ls = LinkedSegmentSchmsFromPin(icd, csch);
                schms.AddRange(ls);
            }

            return schms;
        }

        /// <summary>
        /// pin(connectors)은 segment의 PlugConnectors에 의해 match되므로 PlugConnectors를 얻어온다.
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="pinSchm"></param>
        /// <returns></returns>
        public static List<SchmConn> LinkedSegmentSchmsFromPin(ICircuitDesign icd, SchmConn pinSchm)
        {
            // Every gluer on every glue point of the pin is resolved to its segment schematic.
            // Gluer ids that have no record are skipped.
            var destSNodes = new List<SchmConn>();

            foreach (var gp in pinSchm.GluePoints)
            {
                foreach (var ve in gp.Glueiers)
                {
                    var segSchm = Schm(icd, ve.SchemSegmentId);
                    if (segSchm == null) continue;

                    destSNodes.Add(segSchm);
                }
            }
            return destSNodes;
        }

        /// <summary>
        /// wire(figure)으로 부터 pin(schems)을 찾아낸다.
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="segmentSchmId"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static SchmConn LinkedPinFromWireSchm(ICircuitDesign icd, string segmentSchmId, PointType pt)
        {
            // Goes up from the segment to its parent wire, then searches the wire's matches for a
            // pin whose first glue point has a gluer for this segment at the given point type
            // (start or end).
            var segmentSchm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(segmentSchmId);
            Debug.Assert(segmentSchm != null);

            var wireSchmId = segmentSchm.ParentId;
            var wireSchm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(wireSchmId);
            Debug.Assert(wireSchm != null);

            foreach (var matkey in wireSchm.MatchIds.Keys)
            {
                var psc = icd.CDocument.SchematicConnMgr.Find<SchmConn>(matkey);
                Debug.Assert(psc != null);
                if (psc.GluePoints.Count > 0)
                {
                    var pgp = psc.GluePoints[0];

                    foreach (var ge in pgp.Glueiers)
                    {
                        if (ge.Match(segmentSchmId, pt)) return psc; //matched with the end side.
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Used in WireTerminationValidationService.
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="segmentSchmId"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static SchmConn LinkedPinFromSegSchm(ICircuitDesign icd, string segmentSchmId, PointType pt)
        {
            // Unlike LinkedPinFromWireSchm, this searches the segment's own matches rather than
            // the parent wire's, and skips matches that have no record.
            var segmentSchm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(segmentSchmId); //wire segment
            Debug.Assert(segmentSchm != null);

            foreach (var matkey in segmentSchm.MatchIds.Keys)
            {
                var psc = icd.CDocument.SchematicConnMgr.Find<SchmConn>(matkey); //pin
                if (psc == null) continue;

                if (psc.GluePoints.Count > 0)
                {
                    var pgp = psc.GluePoints[0];

                    foreach (var ge in pgp.Glueiers)
                    {
                        if (ge.Match(segmentSchmId, pt)) return psc; //matched with the end side.
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Keeps the device's child schematics whose entity is not a GeneralPin, so every non-pin
        /// child is returned.
        /// </summary>
        public static List<SchmConn> OnlyPlugSchmsOnDevice(ICircuitDesign icd, EntityManager hintPrjEntityMgr, string deviceSchmId)
        {
            var d = Schm(icd, deviceSchmId);
            var plugSchms = new List<SchmConn>();
            foreach (var chdk in d.ChildIds.Keys)
            {
                var chds = Schm(icd, chdk);
                if (chds == null) continue;
                var chde = Cvty(icd, chds);
                if (chde == null) continue;

                var enty = EntityByCvty<EntityPack>(icd, hintPrjEntityMgr, chde);
                
                EntityType et = (EntityType)enty.Type;
                if (et == EntityType.GeneralPin) continue;
                plugSchms.Add(chds); 
            }

            return plugSchms;
        }

        /// <summary>
        /// multicore에 포함된 각 wire의 segment schm id를 모은다.
        /// </summary>
        /// <param name="icd"></param>
        /// <param name="multicoreSchm"></param>
        /// <returns></returns>
        public static List<string> SegmentSchmIds(ICircuitDesign icd, SchmConn multicoreSchm)
        {
            // Two levels down: the multicore's children are wires, and each wire's children are
            // segment ids. For example, wires W1 with segments s1 and s2 and W2 with none give
            // [s1, s2].
            List<SchmConn> cschms = Schms(icd, multicoreSchm.ChildIds.Keys);
            List<string> ttt = new List<string>();
            foreach (SchmConn s in cschms)
            {
                if (!s.ExistChilds) continue;

                ttt.AddRange(new List<string>(s.ChildIds.Keys)); //RULES_ATTACHED
            }

            return ttt;
        }
        #endregion

        /// <summary>
        /// Each child segment yields up to two pairs, one for each of the follow-text keys
        /// "OffPage1" and "OffPage2" it holds. A segment with both keys appears twice, once with
        /// each text.
        /// </summary>
        public static List<Pair<SchmConn, string>> CrossRefTxtAttachedSegments(ICircuitDesign icd, SchmConn wireSchm)
        {
            var ps = new List<Pair<SchmConn, string>>();
            foreach (var id in wireSchm.ChildIds.Keys)
            {
                var chc = Schm(icd, id);
                if (chc == null) continue;

                if (chc.FollowTexts.ContainsKey("OffPage1"))
                    ps.Add(new Pair<SchmConn, string>(chc, chc.FollowTexts["OffPage1"]));
                if (chc.FollowTexts.ContainsKey("OffPage2"))
                    ps.Add(new Pair<SchmConn, string>(chc, chc.FollowTexts["OffPage2"]));
            }
            return ps;
        }
        public static List<Pair<SchmConn, SchmConn>> CenterStripSplicesOnWire(ICICircuitDesignPlaceholder icd, string wireSchmId)
        {
            return null;
        }
    }
}

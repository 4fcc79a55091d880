/*
 * Answers yes/no questions about a circuit design: entity types, how schematic connections link
 * pins, wires and multicores, what is selected, and whether a name is already taken. Most methods
 * resolve ids through FindQueries or the document's managers and walk the parent and child ids and
 * glue points of SchmConn objects. Selection state comes from the design's presenter, and
 * shared-entity state from the project's in-memory and database managers. The class holds no state
 * of its own. Each call reads the design as it is at that moment, so results change as selection,
 * usages or managers change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using ZenbeNex;

// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Collections; (no file declares this namespace)
using Lemonade.Mathmatics;

using NetDataPkg;
using NetDataPkg.LibBaseData;

using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;

using Localization;
using LocalizationPackage;

namespace CircuitDesignPackage
{
    /// <summary>
    /// Static helpers with no fields. Every method reads only its arguments and the design or
    /// project objects reached through them. The two character methods declared with this
    /// (IsUpperEnglish and IsDigit) can also be called as extension methods on char.
    /// </summary>
    public static class BoolQueries
    {
        #region Entity Type에 의한 경우

        /// <summary>
        /// Membership test over four cable-like types: Multicore, Shield, Twist and Coax. Any other
        /// EntityType, including Wire, returns false.
        /// </summary>
        public static bool IsMulticore(EntityType cet)
        {
            if (cet == EntityType.Multicore || cet == EntityType.Shield || cet == EntityType.Twist || cet == EntityType.Coax)
                return true;
            return false;
        }

        /// <summary>
        /// Accepts Connector, MConnector, Plug, Jack and InlineConnector. Devices and splices
        /// return false here; IsPinOrPinContainer adds those.
        /// </summary>
        public static bool IsConnector(EntityType cet)
        {
            if (cet == EntityType.Connector || cet == EntityType.Connector
                || cet == EntityType.MConnector || cet == EntityType.Plug
                || cet == EntityType.Jack || cet == EntityType.InlineConnector)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks IsConnector first, so every type accepted there is also accepted here. It then
        /// adds Device, the three splice types and GeneralPin.
        /// </summary>
        public static bool IsPinOrPinContainer(EntityType cet)
        {
            if (IsConnector(cet))
                return true;
            if (cet == EntityType.Device || cet == EntityType.Splice || cet == EntityType.CenterStripSplice ||
                cet == EntityType.SplitSplice || cet == EntityType.GeneralPin) return true;

            return false;
        }

        /// <summary>
        /// Decides by runtime type only. A null entity also gives false, because the as-cast of
        /// null yields null.
        /// </summary>
        public static bool IsPinContainer(ICircuitEntity ice)
        {
            if (ice as IPinContainer != null)
                return true;
            return false;
        }

        /// <summary>
        /// Resolves the pin schematic, then its parent figure through the presenter's figure
        /// container, and answers true only when that parent is a Device and the pin has inner
        /// matches. A pin on a connector returns false even when it has inner matches.
        /// </summary>
        public static bool IsInnerMatchedDevicePin(ICircuitDesign icd, string pinSchmId)
        {
            SchmConn pinSchm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(pinSchmId);
            if (pinSchm == null)
                return false;
            string pinParentFigId = pinSchm.ParentId;
            // The assert only acts in debug builds. A missing pin schematic or figure still ends
            // in false through the null checks around it.
            System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(pinParentFigId));
            IFigure pinParentFig = icd.Presentor.FigureContainer.FindFigure(pinParentFigId);
            if (pinParentFig == null)
                return false;
            // The figure stores its category as an int. It is cast back to EntityType so it can be
            // compared with Device.
            EntityType cet = (EntityType)pinParentFig.Category;
            if (cet != EntityType.Device)
                return false;
            if (pinSchm.ExistInnerMatchs)
                return true;
            return false;
        }
        #endregion

        #region Schematic - Connectivity - Entity

        //Pin 또는 Pin Holder(Pin.ParentEntityId)가 wireSchm가 연결되어 있는지 ...
        public static bool IsConnectedWith(ICircuitDesign icd, SchmConn wireSchm, string checkPinOrPinParentEntityId)
        {
            // Each id the wire matches is checked at two levels: the matched schematic's own
            // entity, then the entity of that schematic's parent. Passing either a pin's entity id
            // or its holder's entity id can therefore give true. Match ids that no longer resolve
            // are skipped.
            foreach (string matchId in wireSchm.MatchIds.Keys)
            {
                SchmConn matchedSchm = FindQueries.Schm(icd, matchId);
                if (matchedSchm == null)
                    continue;
                EntityConn matchedSchmParent = FindQueries.Cvty(icd, matchedSchm);
                if (matchedSchmParent.EntityId.Equals(checkPinOrPinParentEntityId))
                    return true;

                // This is the second level. The matched schematic's parent schematic is, for
                // example, the container that holds a matched pin.
                SchmConn matchedSchmParentSchm = FindQueries.Schm(icd, matchedSchm.ParentId); //See Also ConnectedPinFigure
                if (matchedSchmParentSchm == null)
                    continue;
                EntityConn matchedSchmParentSchmParent = FindQueries.Cvty(icd, matchedSchmParentSchm);
                if (matchedSchmParentSchmParent.EntityId.Equals(checkPinOrPinParentEntityId))
                    return true;
            }
            return false;
        }

        //WireSchm이 Multicore의 Wire 임
        public static bool MulticoreMember(ICircuitDesign icd, string wireSegmentSchmId)
        {

            // Walks segment to wire through ParentId. Only the wire's own ParentId decides the
            // answer. For example, a segment whose wire has ParentId "MC1" returns true, and a
            // wire with a null or empty ParentId returns false.
            SchmConn wireSegmentSchm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(wireSegmentSchmId);
            System.Diagnostics.Debug.Assert(wireSegmentSchm != null);
            string wireSchmId = wireSegmentSchm.ParentId;
            SchmConn wireSchm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(wireSchmId);
            System.Diagnostics.Debug.Assert(wireSchm != null);

            if (string.IsNullOrEmpty(wireSchm.ParentId)) //Multicore String이 없음
                return false;

            return true;
        }

        //Check Share Included Pin
        public static bool InlineConnector(ICircuitDesign icd, string entityId)
        {
            // Looks up the usage by entity id and checks each schematic usage item. The first
            // schematic that exists and has any match gives true. If there is no usage, or no
            // schematic has a match, the result is false.
            Usage usage = icd.CDocument.UsageMgr.Find<Usage>(entityId);
            if (usage == null)
                return false;
            foreach (SchemUsageItem sui in usage.SchemUsageItems)
            {
                string schmId = sui.Id;
                SchmConn sc = icd.CDocument.SchematicConnMgr.Find<SchmConn>(schmId);
                if (sc == null)
                    continue;
                if (sc.ExistMatchs)
                    return true;
            }
            return false;
        }

        //InlineConnector체크
        public static bool InlineConnector(ICircuitEntity entity, EntityConn cvty)
        {
            // The real type comes from the entity cast to EntityPack. Only Jack and Plug can give
            // true, and then the answer is simply whether the given connectivity has matches.
            EntityPack pack = entity as EntityPack;
            EntityType cet = CircuitDesignPackage.Entity.EntityPack.GetRealType(pack);
            if (cet == EntityType.Jack || cet == EntityType.Plug)
                return cvty.ExistMatchs;
            return false;
        }

        // WireSchm에 속한 모든 Wire 세그먼트가 선택되어 있으며 WiwreSchm이 삭제되더라도 나머지 배선이 유지 시키고 있다.
        public static bool CanDeleteWireSchm(ICircuitDesign icd, SchmConn wireSchm)
        {
            // A wire with one child can be deleted outright. Otherwise the selected children are
            // collected. If all of them are selected the wire can go. If only some are, the first
            // selected child that is glued at both ends decides the result.
            int childCountAll = wireSchm.ChildIds.Count;
            if (childCountAll == 1)
                return true;

            // This dictionary is used only as a set of selected child ids; its int values are
            // never read.
            Dictionary<string, int> selChildSchmIds = new Dictionary<string, int>();
            foreach (string childSchmId in wireSchm.ChildIds.Keys)
            {
                if (FigureSelected(icd, childSchmId))
                    selChildSchmIds.Add(childSchmId, 0);
            }

            // For example, a wire with 3 segments, all 3 selected, returns true here without any
            // glue checks.
            if (selChildSchmIds.Count == childCountAll)
                return true;

            // The loop returns on the first selected child that passes MiddleRangeSegmentSchm.
            // Selected children glued at one end or none are skipped, and if every selected child
            // is skipped the method returns false.
            foreach (string childSchmId in wireSchm.ChildIds.Keys)
            {
                if (!selChildSchmIds.ContainsKey(childSchmId))
                    continue;
                SchmConn childSchm = FindQueries.Schm(icd, childSchmId);
                if (childSchm == null)
                    continue;

                if (!MiddleRangeSegmentSchm(childSchm))
                    continue;

                GluePoint ch1 = childSchm.GluePoints[0];
                GluePoint ch2 = childSchm.GluePoints[1];
                bool chk1 = true;
                bool chk2 = true;
                // chk1 ends true when some segment glued to the start point is unselected, or when
                // the point has no glue at all. It ends false only when every glued neighbour is
                // selected. The same rule sets chk2 for the end point.
                foreach (GlueElement glue in ch1.Glueiers)
                {
                    if (!FigureSelected(icd, glue.SchemSegmentId))
                    {
                        chk1 = true;
                        break;
                    }
                    chk1 = false;
                }

                foreach (GlueElement glue in ch2.Glueiers)
                {
                    if (!FigureSelected(icd, glue.SchemSegmentId))
                    {
                        chk2 = true;
                        break;
                    }
                    chk2 = false;
                }

                // Both ends touch unselected neighbours, so the selected child sits between parts
                // of the wire that stay in place, and deletion is allowed.
                if (chk1 && chk2)
                {
                    return true;
                }
                // Otherwise the selected run around the child decides. Every schematic on that
                // nearby selected path must itself be glued at both ends, or the answer is false.
                List<SchmConn> segmentSchm = FindQueries.NearbySelectedPath(icd, childSchm);
                foreach (SchmConn sc in segmentSchm)
                {
                    if (!MiddleRangeSegmentSchm(sc))
                        return false;
                }
                return true;
            }
            return false;
        }

        public static bool FigureSelected(ICircuitDesign icd, string id)
        {
            // A figure counts as selected when its id is a key in the selection service's
            // SelectionFigures map.
            return icd.Presentor.SelectionService.SelectionFigures.ContainsKey(id);
        }

        // Segment가 시작과 끝 GluePoint로 연결되어 있다.
        public static bool MiddleRangeSegmentSchm(SchmConn segSchm)
        {
            // Reads only the first two glue points. With fewer than two the segment is treated as
            // not in the middle, and both points need at least one glued element for true.
            if (segSchm.GluePoints.Count < 2)
                return false;
            GluePoint schmSt = segSchm.GluePoints[0];
            GluePoint schmEnd = segSchm.GluePoints[1];

            if (schmSt.Glueiers.Count > 0 && schmEnd.Glueiers.Count > 0)
                return true;
            return false;
        }

        //BothSide
        public static bool BothSideOffpagesWireSchm(ICircuitDesign icd, string segmentSchmId)
        {
            // The id passed in is resolved directly as the wire schematic, and its parent is taken
            // as the multicore. A wire without a parent returns false before any counting.
            SchmConn wireSchm = FindQueries.Schm(icd, segmentSchmId);
            System.Diagnostics.Debug.Assert(wireSchm != null);
            if (!wireSchm.ExistParent)
                return false;
            SchmConn multicoreSchm = FindQueries.Schm(icd, wireSchm.ParentId);
            System.Diagnostics.Debug.Assert(multicoreSchm != null);
            int offpageCount = 0;
            foreach (string childWireSegSchmId in multicoreSchm.ChildIds.Keys)
            {
                SchmConn childSegmentSchm = FindQueries.Schm(icd, childWireSegSchmId);
                if (childSegmentSchm == null)
                    continue;
                // Each child adds one for an OffPage1 follow entry and one for an OffPage2 entry.
                // A single child holding both keys already reaches the count of 2 that gives true,
                // as do two children holding one key each.
                if (childSegmentSchm.FollowSchms.ContainsKey("OffPage1"))
                    offpageCount++;
                if (childSegmentSchm.FollowSchms.ContainsKey("OffPage2"))
                    offpageCount++;
            }
            if (offpageCount >= 2)
                return true;
            return false;
        }

        //CenterStipSplice가 연결되어검
        public static bool ExistCenterStripOnWire(ICircuitDesign icd, string segmentSchmId)
        {
            // The wire is the segment's parent. A match qualifies when its parent schematic's own
            // parent is that same wire, which is a two-step climb from the matched pin or strip.
            SchmConn segmentSchm = FindQueries.Schm(icd, segmentSchmId);
            System.Diagnostics.Debug.Assert(segmentSchm != null);
            SchmConn wireSchm = FindQueries.Schm(icd, segmentSchm.ParentId);
            System.Diagnostics.Debug.Assert(wireSchm != null);

            foreach (string childPinStripeSchmId in segmentSchm.MatchIds.Keys)
            {
                SchmConn matchPinOrSplSchm = FindQueries.Schm(icd, childPinStripeSchmId);
                if (matchPinOrSplSchm == null)
                    continue;
                SchmConn pinStripParentSchm = FindQueries.Schm(icd, matchPinOrSplSchm.ParentId);
                if (pinStripParentSchm == null)
                    continue;
                if (!pinStripParentSchm.ExistParent)
                    continue;
                // Matches whose parent has no parent are skipped, so only nested matches can give
                // true.
                if (pinStripParentSchm.ParentId.Equals(wireSchm.Id))
                    return true;
            }
            return false;
        }
        #endregion

        #region ShareItem and Various

        //SelectionFigures에 파생체크 Device type to Schm,Conn
        public static bool EnableShared(ICircuitDesign icd)
        {
            // Convenience overload that checks the current selection. A null design returns false
            // before the presenter is touched.
            if (icd == null) return false;
            ICollection<IFigure> sels = icd.Presentor.SelectionService.SelectionFigures.Values;
            return EnableShared(icd, sels);
        }

        public static bool EnableShared(ICircuitDesign icd, IEnumerable<IFigure> figures)
        {
            if (icd == null) return false;
            // Count() enumerates the sequence once before the loop enumerates it again, so the
            // sequence must give the same items both times. An empty sequence returns false.
            int totalCount = figures.Count();
            if (!(totalCount > 0))
            {
                return false;
            }
            foreach (IFigure ifig in figures)
            {
                EntityType cet = (EntityType)ifig.Category;
                // Annotations and symbols carry no connectivity and are passed over. A selection
                // made only of them still returns true, because the count check above is done
                // before this filter.
                if (cet == EntityType.Annotation || cet == EntityType.SymbolNoneMove || cet == EntityType.Symbol)
                {
                    continue;
                }
                EntityConn cvty = null;
                switch (cet)
                {
                    // A wire figure stands for a segment, so the connectivity is taken from its
                    // parent wire schematic. An unresolved parent fails the whole selection.
                    case EntityType.Wire:
                        {
                            string parentSchmId = FindQueries.ParentSchmId(icd, ifig.UniqueName);
                            SchmConn parentSchm = FindQueries.Schm(icd, parentSchmId);
                            if (parentSchm == null)
                                return false;
                            cvty = FindQueries.Cvty(icd, parentSchm);
                            break;
                        }
                    // An indicator is judged by the pin it matches, reached through
                    // OneMatchSchmId. Any other type is resolved through its own schematic id.
                    case EntityType.Indicator:
                        {
                            string pinSchmId = FindQueries.OneMatchSchmId(icd, ifig.UniqueName);
                            SchmConn pinSchm = FindQueries.Schm(icd, pinSchmId);
                            if (pinSchm == null)
                                return false;
                            cvty = FindQueries.Cvty(icd, pinSchm);
                            break;
                        }
                    default:
                        {
                            SchmConn figSchm = FindQueries.Schm(icd, ifig.UniqueName);
                            if (figSchm == null)
                                return false;
                            cvty = FindQueries.Cvty(icd, figSchm); ;
                            break;
                        }
                }

                if (cvty == null)
                {
                    return false;
                }

                // Entities that are already shared cannot be shared again, so one shared item
                // makes the whole selection ineligible.
                if (cvty.EntityChar == EntityCharacter.Share)
                {
                    return false;
                }

                // A wire connectivity with two or more matches also blocks sharing. For example, a
                // wire matched to pins at both ends has a MatchIds count of 2 and returns false.
                if (cet == EntityType.Wire && cvty.MatchIds.Count >= 2)
                {
                    return false;
                }
            }
            return true;
        }

        //Reset to All
        public static bool CanRevert(ICircuitDesign icd, List<IFigure> figures)
        {
            // Needs a design and a non-empty list. Only Wire figures are resolved below, so for
            // every other non-symbol type the connectivity stays null and the figure is skipped.
            if (icd == null) return false;
            if (figures == null) return false;
            if (!(figures.Count > 0)) return false;
            foreach (IFigure ifig in figures)
            {
                EntityType cet = (EntityType)ifig.Category;
                if (cet == EntityType.Annotation || cet == EntityType.SymbolNoneMove || cet == EntityType.Symbol)
                {
                    continue;
                }
                EntityConn cvty = null;
                // A wire whose parent schematic cannot be found makes the result false. A resolved
                // wire with two or more matches also gives false, in the same way as EnableShared.
                switch (cet)
                {
                    case EntityType.Wire:
                        {
                            string parentSchmId = FindQueries.ParentSchmId(icd, ifig.UniqueName);
                            SchmConn parentSchm = FindQueries.Schm(icd, parentSchmId);
                            if (parentSchm == null)
                                return false;
                            cvty = FindQueries.Cvty(icd, parentSchm);
                            break;
                        }
                }
                if (cvty == null)
                {
                    continue;
                }

                if (cet == EntityType.Wire && cvty.MatchIds.Count >= 2)
                {
                    return false;
                }
            }
            return true;
        }

        //Indicatoes같은 Multicore의 Pin?
        public static bool SameMulticore(ICircuitDesign icd, IEnumerable<IFigure> indicators)
        {
            // Collects the distinct container entity ids of the pins the indicators point to. The
            // answer is true while at most one id is seen. Indicators without a schematic, match
            // or entity id are ignored, so an input where every indicator is ignored gives true.
            Dictionary<string, int> pinParentEntityIds = new Dictionary<string, int>();
            foreach (IFigure indFig in indicators)
            {
                SchmConn indSchm = FindQueries.Schm(icd, indFig);
                if (indSchm == null)
                    continue;
                if (!indSchm.ExistMatchs)
                    continue;
                // Takes the value of the first MatchIds entry as the pin schematic id; any further
                // matches of the indicator are not looked at.
                string firstMatchPinId = indSchm.MatchIds.First().Value;
                SchmConn matchPinSchm = FindQueries.Schm(icd, firstMatchPinId); //EntityId Pin
                if (matchPinSchm == null)
                    continue;
                string pinContainerEntityId = FindQueries.EntityIdBySchm(icd, matchPinSchm);
                if (string.IsNullOrEmpty(pinContainerEntityId))
                    continue;
                if (!pinParentEntityIds.ContainsKey(pinContainerEntityId))
                    pinParentEntityIds.Add(pinContainerEntityId, 0);
                // Returns as soon as a second distinct container appears. For example, indicators
                // on pins of "C1", "C1" and then "C2" return false at the third item.
                if (pinParentEntityIds.Count > 1)
                    return false;
            }
            return true;
        }
        #endregion

        #region NameRules

        //Name rules
        public static bool AllowNameRules(ICircuitDesign icd, EntityType cet, string name)
        {
            // A valid name is the type's prefix followed directly by a digit, or exactly the
            // prefix. An empty name, or a type without creation info in memory, gives false.
            ObjectCreationManager ocm = icd.Project.ObjectCreationMgrFromMemory;
            if (string.IsNullOrEmpty(name))
                return false;
            if (!ocm.CreationInfos.ContainsKey(cet))
                return false;

            ObjectCreationInfo oci = ocm.CreationInfos[cet];
            string prefix = oci.PrefixName;

            // Wires use the database's Code as prefix when it is set, instead of the prefix from
            // the creation info.
            if (cet == EntityType.Wire)
            {
                DesignDB db = icd.CDocument.FromDB;
                if (!string.IsNullOrEmpty(db.Code))
                {
                    prefix = db.Code;
                }
            }

            // Example with prefix "W": "W12" gives prefix "W" and digit "1", so true. "W" alone
            // keeps the default digit "1", so true. "WA" fails to parse "A", so false. A name
            // shorter than the prefix keeps an empty checkPrefix and fails the comparison.
            string checkPrefix = string.Empty;
            if (!(name.Length < prefix.Length))
                checkPrefix = name.Substring(0, prefix.Length);
            string checkNum = "1";
            if (name.Length > prefix.Length)
                checkNum = name.Substring(prefix.Length, 1);

            int num = 0;
            bool checkNumResult = false;
            if (int.TryParse(checkNum, out num))
                checkNumResult = true;

            if (checkPrefix.Equals(prefix) && checkNumResult)
                return true;
            return false;
        }

        //이름 비교함
        public static DupType ExistSameName(ICircuitDesign icd, string checkEntityId, EntityType cet, string name, ObjectCreationManager ocmDbCache = null)
        {
            // General pins are compared only with the other pins of the same host entities, found
            // by pin id. A different pin with an equal name returns General; the pin itself is
            // skipped by id.
            if (cet == EntityType.GeneralPin)
            {
                EntityManager 개체Mgr = icd.Project.ShareEntityMgrFromMemory;
                List<PinEntity> allPins = FindQueries.AllDesignChildPinEntitiesByPinId<PinEntity>(icd, 개체Mgr, checkEntityId);
                foreach (PinEntity pe in allPins)
                {
                    if (pe.Id == checkEntityId)
                        continue;
                    if (pe.Name.Equals(name))
                        return DupType.General;
                }
                return DupType.Empty;
            }
            else
            {
                // The passed database cache is preferred over the project's database manager.
                // Without either, no duplicate is reported.
                ObjectCreationManager ocm = ocmDbCache;
                if (ocm == null)
                    ocm = icd.Project.ObjectCreationMgrFromDB;
                if (ocm == null)
                    return DupType.Empty;
                ObjectCreationManager ocmMemory = icd.Project.ObjectCreationMgrFromMemory;
                EntityType checkType = cet;
                if (ocm.CreationInfos.ContainsKey(checkType))
                {
                    ObjectCreationInfo oci = ocm.CreationInfos[checkType];
                    // Only names that the database creation info lists for this type are examined
                    // further. A name unknown there is reported as Empty at once.
                    if (!oci.NameToEntityInfoMap.ContainsKey(name))
                        return DupType.Empty;

                    IProject project = icd.Project;

                    EntityManager shareConnMgrFromDB = project.ShareConnMgrFromDB;
                    EntityManager shareConnMgrFromMemory = project.ShareConnMgrFromMemory;

                    IEnumerable<string> liveDesignIds = project.LiveDesignIds;

                    List<NameLinkInfo> list = oci.NameToEntityInfoMap[name];
                    int cnt = list.Count;

                    // Tally of entities that really hold the name. It starts with the checked
                    // entity counted as 1, and each listed entity is added as 1 unless later
                    // evidence clears it to 0.
                    Dictionary<string, int> checks = new Dictionary<string, int>();
                    checks.Add(checkEntityId, 1);
                    foreach (NameLinkInfo nli in list)
                    {
                        string designId = nli.DesignId;
                        string id = nli.Id;
                        //Design and Memory
                        if (!checks.ContainsKey(id))
                            checks.Add(id, 1);

                        // The share state is classed from the two share managers. Memory only
                        // means shared but not yet in the database. Memory and database together
                        // means fully shared. Anything else is design-only.
                        EntityAssociateProperty eap = EntityAssociateProperty.OnlyDesign;

                        if (shareConnMgrFromMemory.Contains(id))
                        {
                            eap = EntityAssociateProperty.SharedButYetInsertDB;
                            if (shareConnMgrFromDB.Contains(id))
                                eap = EntityAssociateProperty.Shared;
                        }

                        // A fully shared entity with the same name that is not the checked one is
                        // a Shared duplicate immediately.
                        if (eap == EntityAssociateProperty.Shared)
                        {
                            if (!checkEntityId.Equals(id))
                                return DupType.Shared;
                        }

                        // A memory-only share with no usage is cleared to 0. If it is in use, its
                        // current in-memory name is compared, so an entity renamed since the map
                        // was built no longer counts as a clash.
                        if (eap == EntityAssociateProperty.SharedButYetInsertDB)
                        {
                            ShareConn shareConn = shareConnMgrFromMemory.Find<ShareConn>(id);
                            if (shareConn.EmptyUsage)
                            {
                                checks[id] = 0;
                            }
                            else
                            {
                                EntityPack ce = project.ShareEntityMgrFromMemory.Find<EntityPack>(id);
                                if (ce.Name.Equals(name))
                                {
                                    if (checkEntityId.Equals(id))
                                        checks[id] = 1;
                                    else
                                        return DupType.Shared;
                                }
                                else
                                {
                                    checks[id] = 1;
                                }
                            }
                        }
                        else
                        {
                            // Design-only and fully shared entries are looked for in every live
                            // design. A usage whose entity still carries the name and is not the
                            // checked entity returns General for design-only entries and Shared
                            // otherwise. An entity with no usage that the design lists as removed
                            // is cleared to 0 when design-only.
                            foreach (string liveDesignId in liveDesignIds)
                            {
                                ICircuitDesign ld = project.FindLiveDesign(liveDesignId);

                                if (ld == null)
                                    continue;

                                Usage usage = ld.CDocument.UsageMgr.Find<Usage>(id);
                                if (usage != null)
                                {
                                    EntityPack ep = FindQueries.EntityById<EntityPack>(ld, usage.Id);
                                    if (ep != null)
                                    {
                                        if (ep.Name.Equals(name))
                                        {
                                            if (checkEntityId.Equals(id))
                                            {
                                                checks[id] = 1;
                                            }
                                            else
                                            {
                                                if (eap == EntityAssociateProperty.OnlyDesign)
                                                    return DupType.General;
                                                return DupType.Shared;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (ld.RemovedEntities.Contains(id) && eap == EntityAssociateProperty.OnlyDesign)
                                    {
                                        checks[id] = 0;
                                    }
                                }
                            }
                        }
                    }

                    // Entries that survived the checks still count as holders. A total of 1 is
                    // just the checked entity, so Empty. For example, {self:1, B:1} sums to 2 and
                    // gives Shared, while {self:1, B:0} gives Empty.
                    int nameExistCount = 0;
                    foreach (KeyValuePair<string, int> kvp in checks)
                    {
                        nameExistCount += kvp.Value;
                    }

                    if (nameExistCount <= 1)
                    {
                        return DupType.Empty;
                    }

                    return DupType.Shared;
                }
                else
                {
                    return DupType.Empty;
                }
            }
        }

        // grafted from the 052 copy: the form that also tells the type of the entity holding the name
        /// <summary>
        /// Name이 유일성을 갖는가(사전정의된 접두어 + 1 + * 형식으로만 설계 객체 간에 이름 생성 가능)
        /// </summary>
        public static DupType ExistSameName(ICircuitDesign icd,
            string checkEntityId, EntityType cet, string name,
            out EntityType sametype, ObjectCreationManager ocmDbCache = null)
        {
            // Same algorithm as the overload above, with cross-type checks added in front.
            // sametype starts as None and is set only when a clash with another type returns
            // NotModify.
            sametype = EntityType.None;

            if (cet == EntityType.GeneralPin)
            {
                // Entity ID 인계
                var shareEntityMgr = icd.Project.ShareEntityMgrFromMemory;

                // PinID에 대한 Host 엔터티 모두 검출
                var pinEntities = FindQueries.AllDesignChildPinEntitiesByPinId<PinEntity>(icd, shareEntityMgr, checkEntityId);
                foreach (var p in pinEntities)
                {
                    if (p.Id == checkEntityId)
                        continue;

                    if (p.Name.Equals(name))
                        return DupType.General;
                }

                return DupType.Empty;
            }
            else
            {
                var ocmDb = ocmDbCache;
                if (ocmDb == null)
                    ocmDb = icd.Project.ObjectCreationMgrFromDB;

                if (ocmDb == null)
                    return DupType.Empty;

                var ocmMemory = icd.Project.ObjectCreationMgrFromMemory;
                var tempEt = cet;

                if (ocmDb.CreationInfos.ContainsKey(tempEt))
                {
                    var dbInfo = ocmDb.CreationInfos[tempEt];

                    // Splices and wires first check the Plug and Jack names; plugs and jacks check
                    // the Wire and both splice names. A hit there returns NotModify before the
                    // type's own names are looked at. These lookups index CreationInfos directly,
                    // with no ContainsKey check.
                    if (EntityType.CenterStripSplice == tempEt
                        || EntityType.SplitSplice == tempEt)
                    {
                        // 센터 스트립/스플릿 스플라이스는 커넥터만 이름을 체크
                        var cinfo = ocmDb.CreationInfos[EntityType.Plug];
                        var jinfo = ocmDb.CreationInfos[EntityType.Jack];

                        if (cinfo.NameToEntityInfoMap.ContainsKey(name))
                        {
                            sametype = EntityType.Plug;
                            return DupType.NotModify;
                        }

                        if (jinfo.NameToEntityInfoMap.ContainsKey(name))
                        {
                            sametype = EntityType.Jack;
                            return DupType.NotModify;
                        }

                        if (!dbInfo.NameToEntityInfoMap.ContainsKey(name))
                            return DupType.Empty;
                    }
                    else if (EntityType.Wire == tempEt)
                    {
                        // 전선은 커넥터만 이름을 체크
                        var cinfo = ocmDb.CreationInfos[EntityType.Plug];
                        var jinfo = ocmDb.CreationInfos[EntityType.Jack];

                        if (cinfo.NameToEntityInfoMap.ContainsKey(name))
                        {
                            sametype = EntityType.Plug;
                            return DupType.NotModify;
                        }

                        if (jinfo.NameToEntityInfoMap.ContainsKey(name))
                        {
                            sametype = EntityType.Jack;
                            return DupType.NotModify;
                        }

                        // DB에 동일 타입 이름이 아예 존재하지 않는 경우
                        if (!dbInfo.NameToEntityInfoMap.ContainsKey(name))
                            return DupType.Empty;
                    }
                    else if (EntityType.Plug == tempEt)
                    {
                        // For example, naming a Plug "X1" while a Wire named "X1" exists gives
                        // NotModify with sametype Wire, even if no other plug is called "X1".
                        var winfo = ocmDb.CreationInfos[EntityType.Wire];
                        var ssinfo = ocmDb.CreationInfos[EntityType.SplitSplice];
                        var csinfo = ocmDb.CreationInfos[EntityType.CenterStripSplice];

                        // 플러그는 파트만 이름을 체크
                        if (winfo.NameToEntityInfoMap.ContainsKey(name))
                        {
                            sametype = EntityType.Wire;
                            return DupType.NotModify;
                        }

                        if (ssinfo.NameToEntityInfoMap.ContainsKey(name))
                        {
                            sametype = EntityType.SplitSplice;
                            return DupType.NotModify;
                        }

                        if (csinfo.NameToEntityInfoMap.ContainsKey(name))
                        {
                            sametype = EntityType.CenterStripSplice;
                            return DupType.NotModify;
                        }

                        // DB에 동일 타입 이름이 아예 존재하지 않는 경우
                        if (!dbInfo.NameToEntityInfoMap.ContainsKey(name))
                            return DupType.Empty;
                    }
                    else if (EntityType.Jack == tempEt)
                    {
                        var winfo = ocmDb.CreationInfos[EntityType.Wire];
                        var ssinfo = ocmDb.CreationInfos[EntityType.SplitSplice];
                        var csinfo = ocmDb.CreationInfos[EntityType.CenterStripSplice];

                        // 잭은 파트만 이름을 체크
                        if (winfo.NameToEntityInfoMap.ContainsKey(name))
                        {
                            sametype = EntityType.Wire;
                            return DupType.NotModify;
                        }

                        if (ssinfo.NameToEntityInfoMap.ContainsKey(name))
                        {
                            sametype = EntityType.SplitSplice;
                            return DupType.NotModify;
                        }

                        if (csinfo.NameToEntityInfoMap.ContainsKey(name))
                        {
                            sametype = EntityType.CenterStripSplice;
                            return DupType.NotModify;
                        }

                        // DB에 동일 타입 이름이 아예 존재하지 않는 경우
                        if (!dbInfo.NameToEntityInfoMap.ContainsKey(name))
                            return DupType.Empty;
                    }
                    else
                    {
                        // DB에 동일 타입 이름이 아예 존재하지 않는 경우
                        if (!dbInfo.NameToEntityInfoMap.ContainsKey(name))
                            return DupType.Empty;
                    }

                    // From here on the logic matches the first overload: classify each entity that
                    // holds the name, return early on a clear clash, then sum the remaining tally.
                    var cp = icd.Project;

                    var shareConnMgrFromDB = cp.ShareConnMgrFromDB;
                    var shareConnMgrFromMemory = cp.ShareConnMgrFromMemory;

                    var liveDesignIds = cp.LiveDesignIds;

                    var infos = dbInfo.NameToEntityInfoMap[name];

                    // 이름으로 할당된 엔티티 아이디를 토대로, 라이브문서가 아닌 문서는 불사용인 객체일 뿐이니,,, 두 가지 케이스로 나뉜다.
                    int existSameNameCount = infos.Count;

                    // 2중확인
                    var temp = new Dictionary<string, int>();
                    temp.Add(checkEntityId, 1);

                    foreach (var info in infos)
                    {
                        var designId = info.DesignId;
                        var entityId = info.Id;

                        if (!temp.ContainsKey(entityId))
                            temp.Add(entityId, 1);

                        // 공유 기반 속성
                        var entityAP = EntityAssociateProperty.OnlyDesign;

                        if (shareConnMgrFromMemory.Contains(entityId))
                        {
                            // 실재 저장하여야 할 상황또한
                            entityAP = EntityAssociateProperty.SharedButYetInsertDB;

                            // Live Document들에 더하여 실재 DB의 객체도 동일한 경우
                            if (shareConnMgrFromDB.Contains(entityId))
                                entityAP = EntityAssociateProperty.Shared;
                        }

                        // 조건 1. 실재 저장되어 있는 객체와 이름이 겹칠 경우
                        if (entityAP == EntityAssociateProperty.Shared)
                        {
                            if (!checkEntityId.Equals(entityId))
                                return DupType.Shared;
                        }

                        if (entityAP == EntityAssociateProperty.SharedButYetInsertDB)
                        {
                            var shareConn = shareConnMgrFromMemory.Find<ShareConn>(entityId);
                            if (shareConn.EmptyUsage)
                            {
                                // 사용 개소가 없는 객체는 낯짝도 안비춰준다
                                temp[entityId] = 0;
                            }
                            else
                            {
                                // 여기에 해당하면 Entity는 memory버전으로 DB에도 저장이 필요하단 의미이므로...
                                var entityIdTemp = cp.ShareEntityMgrFromMemory.Find<EntityPack>(entityId);

                                // 아직 실재하지 않지만 입력하여 이름이 동일한 경우,
                                if (entityIdTemp.Name.Equals(name))
                                {
                                    if (checkEntityId.Equals(entityId)) // 참조하고 있는것이 자신과 동일하다면
                                        temp[entityId] = 1;
                                    else
                                        return DupType.Shared;
                                }
                                else
                                {
                                    // 이름이 다르기에 무시
                                    temp[entityId] = 1;
                                }
                            }
                        }
                        else
                        {
                            // 조건 2. 문서에서 사용되고 있는 불사용 엔티티가 아닌경우
                            foreach (var designIdK in liveDesignIds)
                            {
                                var ocmDesign = cp.FindLiveDesign(designIdK);
                                if (ocmDesign == null)
                                    continue;

                                // Usage가 있는 경우
                                var usageTemp = ocmDesign.CDocument.UsageMgr.Find<Usage>(entityId);
                                if (usageTemp != null)
                                {
                                    var entityTemp = FindQueries.EntityById<EntityPack>(ocmDesign, usageTemp.Id);
                                    if (entityTemp != null && entityTemp.Name.Equals(name))
                                    {
                                        if (checkEntityId.Equals(entityId))
                                        {
                                            // - 자기자신이면 패스
                                            temp[entityId] = 1;
                                        }
                                        else
                                        {
                                            if (entityAP == EntityAssociateProperty.OnlyDesign)
                                                return DupType.General; // 지역문서의 독립 엔티티만 동일한 경우
                                            else
                                                return DupType.Shared; // 공유시킬 엔티티가 지역문서의 독립 엔티티와 이름이 같을 경우
                                        }
                                    }
                                }
                                else
                                {
                                    // 사용 개소가 없는 객체는
                                    if (ocmDesign.RemovedEntities.Contains(entityId)
                                        && entityAP == EntityAssociateProperty.OnlyDesign)
                                    {
                                        temp[entityId] = 0;
                                    }
                                }
                            }
                        }
                    }

                    // 다시 카운팅
                    var nameCount = 0;
                    foreach (var p in temp)
                    {
                        nameCount += p.Value;
                    }

                    if (nameCount <= 1)
                        return DupType.Empty;

                    return DupType.Shared;
                }
            }

            // This is reached only when the database creation info has no entry for the requested
            // type.
            return DupType.Empty;
        }
        #endregion

        // 두대 이상의 작업파일에 삽입된 엔티티인가 ?
        public static bool MultiUsedInLiveDesigns(ICircuitDesign icd, string entityId,
            CacheProjectManager cpm)
        {
            // The entity must have a usage and a connectivity in this design. An entity that is
            // not shared returns false before any share manager is consulted.
            Usage eu = FindQueries.Usage(icd, entityId);
            System.Diagnostics.Debug.Assert(eu != null);
            EntityConn cvty = FindQueries.Cvty(icd, eu);
            System.Diagnostics.Debug.Assert(cvty != null);
            if (!cvty.Shared)
                return false;

            EntityManager em = null;
            // A supplied cache manager takes priority over the project's in-memory share manager
            // as the source of the shared connection.
            if (cpm != null)
                em = cpm.ShareConnMgr;
            else
                em = icd.Project.ShareConnMgrFromMemory;

            ShareConn shareConn = em.Find<ShareConn>(entityId);
            System.Diagnostics.Debug.Assert(shareConn != null);

            IProject 프로젝트 = icd.Project;
            int 사용설계개수 = 0;
            // Counts only the designs recorded for the entity that are currently live. For
            // example, three recorded designs of which two are open give 2, so the method returns
            // true.
            foreach (string 사용설계ID in shareConn.UsedSchemCountPerDesignMap.Keys)
            {
                if (프로젝트.ContainsLiveDesign(사용설계ID))
                    사용설계개수++;
            }

            if (사용설계개수 > 1)
                return true;

            return false;
        }

        public static bool IsSelectedWireMember(ICircuitDesign design, string segmentId)
        {
            // An empty id returns false. Otherwise the segment's wire is found, and any selected
            // sibling segment of that wire, the given segment included, gives true.
            if (string.IsNullOrEmpty(segmentId))
                return false;
            SchmConn segmentSchm = FindQueries.Schm(design, segmentId);
            System.Diagnostics.Debug.Assert(segmentSchm != null);
            SchmConn wireSchm = FindQueries.Schm(design, segmentSchm.ParentId);
            System.Diagnostics.Debug.Assert(wireSchm != null);
            foreach (string wireSegmentId in wireSchm.ChildIds.Keys)
            {
                if (FigureSelected(design, wireSegmentId))
                    return true;
            }
            return false;
        }

        // Update Pin Matched Offpages
        public static bool UpdateOffPageRequired(List<SchmConn> offPageSegments,
            List<string> delCrossRefInfos)
        {
            // Either list being empty gives false, and so do exactly two deleted cross references.
            // With one deleted reference the result is true for two off-page segments, or for a
            // single segment whose OffPageSchmCount is 2. Every other combination, such as three
            // references, gives false.
            if (offPageSegments.Count == 0 || delCrossRefInfos.Count == 0)
                return false;
            if (delCrossRefInfos.Count == 2) //PinPin
                return false;
            if (delCrossRefInfos.Count == 1)
            {
                if (offPageSegments.Count == 2)
                    return true;
                if (offPageSegments.Count == 1 && offPageSegments[0].OffPageSchmCount == 2)
                    return true;
            }
            return false;
        }

        public static bool ContainsOffPageAttr(string attr)
        {
            // Only the two exact, case-sensitive attribute names OffPage1 and OffPage2 match.
            if (attr.Equals("OffPage1") || attr.Equals("OffPage2"))
                return true;
            return false;
        }

        //공유 엔티티가 사용되어 지고 있는지 ?
        public static bool UsedSharedEntity(IProject project, string skipDesignId, string entityId,
            Dictionary<string, int> unusedSharedEntityIds)
        {
            // The entity must be shared in memory and absent from the caller's unused set. It
            // counts as used when any live design other than skipDesignId records a positive
            // schematic count for it; counts of zero and designs that are not live are ignored.
            EntityManager shareConnMgr = project.ShareConnMgrFromMemory;
            if (shareConnMgr.Contains(entityId) && !unusedSharedEntityIds.ContainsKey(entityId))
            {
                ShareConn shareConn = shareConnMgr.Find<ShareConn>(entityId);
                foreach (KeyValuePair<string, int> kvp in shareConn.UsedSchemCountPerDesignMap)
                {
                    string designId = kvp.Key;
                    if (designId.Equals(skipDesignId))
                        continue;
                    int usedSchemCount = kvp.Value;
                    if (usedSchemCount > 0 && project.ContainsLiveDesign(designId))
                        return true;
                }
            }
            return false;
        }


        public static bool ContainsMatch(string src, string search, bool upperLowerChar)
        {
            // Ordinal comparison, so characters are compared by code value and culture plays no
            // part. A null src throws.
            if (upperLowerChar) //Upper Lower Char
            {
                return src.IndexOf(search, StringComparison.Ordinal) >= 0;
            }
            else //Upper Lower Char 무시
            {
                return src.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }

        public static bool ExactMatch(string src, string search, bool upperLowerChar)
        {
            // Whole-string equality, with the same ordinal or ordinal-ignore-case choice as
            // ContainsMatch.
            if (upperLowerChar) //Upper Lower Char
            {
                return src.Equals(search, StringComparison.Ordinal);
            }
            else //Upper Lower Char 무시
            {
                return src.Equals(search, StringComparison.OrdinalIgnoreCase);
            }
        }

        //Wire Path가 연속적으로 연결됨?
        public static bool ContinousPath(IEnumerable<SchmConn> segmentSchms)
        {
            // Segment ids are stored with Add, so two segments with the same Id throw
            // ArgumentException. A single segment counts as a continuous path.
            Dictionary<string, SchmConn> selSegmentSchms = new Dictionary<string, SchmConn>();
            Dictionary<string, int> selects = new Dictionary<string, int>();
            foreach (SchmConn segSchm in segmentSchms)
            {
                SchmConn sc = segSchm;
                selSegmentSchms.Add(sc.Id, sc);
            }
            int selfCount = selSegmentSchms.Count;
            if (selfCount == 1)
                return true;

            // Marks each given segment that is glued to some given segment, and each segment's own
            // glue elements count as well. The path is continuous only when every given segment is
            // marked. For example, A–B–C glued in a chain marks all three, while an isolated D in
            // the set leaves it unmarked and gives false.
            foreach (SchmConn segSchm in segmentSchms)
            {
                SchmConn sc = segSchm;
                foreach (GluePoint gp in sc.GluePoints)
                {
                    foreach (GlueElement ge in gp.Glueiers)
                    {
                        string segSchmId = ge.SchemSegmentId;
                        if (selSegmentSchms.ContainsKey(segSchmId))
                        {
                            if (!selects.ContainsKey(segSchmId))
                                selects.Add(segSchmId, 0);
                        }
                    }
                }
            }
            if (selects.Count == selfCount)
                return true;
            return false;
        }

        public static bool SelectedAll(SchmConn schmWire, IDictionary<string, IFigure> sels)
        {
            // Every child segment id of the wire must be a key in the selection map. A wire with
            // no children passes.
            foreach (string childSchmId in schmWire.ChildIds.Keys)
            {
                if (!sels.ContainsKey(childSchmId))
                    return false;
            }
            return true;
        }

        public static List<bool> WirePropViews(ICircuitDesign design, EntityPack ce)
        {
            List<bool> visibles = new List<bool>();
            // Dummy holds slash-separated parts in a fixed order: harness code, CSA, colour,
            // option, material. An Init flag of 1 returns null, which means no per-field
            // visibility applies.
            string[] strs = ce.Dummy.Split('/');
            if (ce.VisibleAttributes.ContainsKey("Init"))
            {
                int init = ce.VisibleAttributes["Init"];
                if (init == 1)
                    return null;
            }

            // Five flags in the order of the Dummy parts. A flag turns true only when its
            // attribute is 1 and the part exists. For example, Dummy "H1/0.5" can show only the
            // first two, because ElementAtOrDefault returns null past the end of the array.
            for (int i = 0; i < 5; i++)
                visibles.Add(false);
            if (ce.VisibleAttributes.ContainsKey("HarnessCode"))
            {
                if (ce.VisibleAttributes["HarnessCode"] == 1 && strs.ElementAtOrDefault(0) != null)
                    visibles[0] = true;
            }

            if (ce.VisibleAttributes.ContainsKey("CSA"))
            {
                if (ce.VisibleAttributes["CSA"] == 1 && strs.ElementAtOrDefault(1) != null)
                    visibles[1] = true;
            }
            //Color?
            if (ce.VisibleAttributes.ContainsKey("Color"))
            {
                if (ce.VisibleAttributes["Color"] == 1 && strs.ElementAtOrDefault(2) != null)
                    visibles[2] = true;
            }
            //Option
            if (ce.VisibleAttributes.ContainsKey("Option"))
            {
                if (ce.VisibleAttributes["Option"] == 1 && strs.ElementAtOrDefault(3) != null)
                    visibles[3] = true;
            }
            if (ce.VisibleAttributes.ContainsKey("Material"))
            {
                if (ce.VisibleAttributes["Material"] == 1 && strs.ElementAtOrDefault(4) != null)
                    visibles[4] = true;
            }
            return visibles;
        }

        //선추가 속성이 와이어가 모든 핀에 연결되어있는지??
        public static bool ConnectionAll(ICircuitDesign design, List<string> segmentIds)
        {
            // One segment passes at once. ToDictionary keys the ids by themselves, so duplicate
            // ids throw. Segments that cannot be resolved are skipped and get no tally.
            if (segmentIds.Count == 1)
                return true;
            Dictionary<string, string> segmentSchmIds =
                segmentIds.ToDictionary(s => s);
            Dictionary<string, int> countInfo = new Dictionary<string, int>();
            foreach (string segmentId in segmentIds)
            {
                SchmConn segmentSchm = FindQueries.Schm(design, segmentId);
                if (segmentSchm == null)
                    continue;
                if (!countInfo.ContainsKey(segmentId))
                    countInfo.Add(segmentId, 0);
                foreach (string pinSchmId in segmentSchm.MatchIds.Keys)
                {
                    SchmConn pinSchm = FindQueries.Schm(design, pinSchmId);
                    if (pinSchm == null)
                        continue;
                    foreach (GluePoint gp in pinSchm.GluePoints)
                    {
                        foreach (GlueElement ge in gp.Glueiers)
                        {
                            if (segmentSchmIds.ContainsKey(ge.SchemSegmentId))
                            {
                                // The tally counts glue elements on the segment's matched pins
                                // that point at segments in the given set, the segment itself
                                // included.
                                int cnt = countInfo[segmentId];
                                cnt++;
                                countInfo[segmentId] = cnt;
                            }
                        }
                    }
                    // After each pin a running total of 0 or 1 is reset to 0. A pin touching fewer
                    // than two listed segments therefore adds nothing, and its count does not
                    // carry into the next pin's total.
                    if (countInfo[segmentId] <= 1)
                        countInfo[segmentId] = 0;
                }
            }

            // Every resolved segment needs a total of at least 2. For example, a pin glued to two
            // listed segments gives each of them 2, so both pass.
            foreach (int count in countInfo.Values)
            {
                if (count < 2)
                {
                    return false;
                }
            }
            return true;
        }

		public static bool ParentOrParentParentSelected(ICircuitDesign cd, string schmId)
        {
			// The schematic and its parent must both resolve before the parent's selection is
			// checked. The grandparent must resolve before its own check. Selection is tested
			// against FigureControllers, not SelectionFigures.
			SchmConn conn = FindQueries.Schm(cd, schmId);
			if (conn == null)
				return false;
			SchmConn parentCtr = FindQueries.Schm (cd, conn.ParentId);
			if (parentCtr == null)
				return false;
			if (cd.Presentor.SelectionService.FigureControllers.ContainsKey(conn.ParentId))
				return true;
			SchmConn parentParentCtr = FindQueries.Schm (cd, parentCtr.ParentId);
			if (parentParentCtr == null)
				return false;
			if (cd.Presentor.SelectionService.FigureControllers.ContainsKey (parentCtr.ParentId))
				return true;
			return false;
        }

        //Category GeneralText
        public static bool GeneralText(int category)
        {
            // Three text categories count as general text: MemoText, StickerText and
            // BomReplaceText. The category is passed as an int and compared with the EntityType
            // values.
            if (category == (int)EntityType.MemoText || category == (int)EntityType.StickerText ||
                category == (int)EntityType.BomReplaceText)
                return true;
            return false;
        }
        
        //공유 Wire From To Completion
        public static bool SharedWireFromToCompletion(ICircuitDesign design, string wireSchmId)
        {
            // True only for a shared wire whose share record has at least two pin connections. A
            // design-only wire, or a missing schematic, connectivity or share record, gives false.
            if (design == null || string.IsNullOrEmpty(wireSchmId))
                return false;
            SchmConn wireSchm = FindQueries.Schm(design, wireSchmId);
            EntityConn wireEntity = FindQueries.Cvty(design, wireSchm);
            if (wireSchm == null || wireEntity == null)
                return false;
            if (wireEntity.EntityChar == EntityCharacter.Share)
            {
                ShareConn wireShare = FindQueries.ShareConnectivity(design, wireEntity.EntityId);
                if (wireShare == null)
                    return false;
                return wireShare.PinConnectionCount >= 2;
            }
            return false;
        }

        //Register input rule
        public static Dictionary<string, string> CheckInputToRegister(string id, string pw, string nm)
        {
            // Returns a map from field key ("Id", "PassWord", "Name") to a localized message, at
            // most one per field. An empty map means the input passed.
            Dictionary<string, string> eis = new Dictionary<string, string>();
            string caption = string.Empty;

            if (string.IsNullOrEmpty(id))
            {
                caption = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MSG_ENTER_USERNAME);
                eis.Add("Id", caption);
            }
            else
            {
                // A non-empty id must be 3 to 20 characters long. For example, "ab" gets MSG8047.
                if (id.Length < 3 || id.Length > 20)
                {
                    caption = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MSG8047);
                    eis.Add("Id", caption);
                }
            }

            if (string.IsNullOrEmpty(pw))
            {
                caption = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MSG_ENTER_PASSWORD);
                eis.Add("PassWord", caption);
            }
            else
            {
                // A non-empty password needs at least 7 characters. The name is only checked for
                // being non-empty.
                if (pw.Length < 7)
                {
                    caption = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MSG8038);
                    eis.Add("PassWord", caption);
                }
            }
            
            if (string.IsNullOrEmpty(nm))
            {
                caption = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.MSG_ENTER_NAME);
                eis.Add("Name", caption);
            }
            return eis;
        }
		
		public static bool IsUpper(char c)
        {
            // True only for characters whose code is 65 through 90 inclusive.
            if (64 >= c || 91 <= c)
                return false;

            return true;
        }

        public static bool IsLower(char c)
        {
            // True only for characters whose code is 97 through 122 inclusive.
            if (96 >= c || 123 <= c)
                return false;
            return true;
        }

        /// <summary>
        /// Plain character-range test from 'A' to 'Z'. Other letters, including accented ones, give
        /// false.
        /// </summary>
        public static bool IsUpperEnglish(this char c)
        {
            if (c < 'A' || c > 'Z')
                return false;
            return true;
        }

        /// <summary>
        /// Accepts only the ten ASCII digits. Unlike char.IsDigit, other Unicode decimal digits
        /// give false.
        /// </summary>
        public static bool IsDigit(this char c)
        {
            if (c < '0' || c > '9')
                return false;
            return true;
        }

        //색약어 체크 함
        //Ex 01-Red, 02-Black
        //One Character ABC...
        //DoubleCharacters XW
        public static bool IsExistColor(string partType, string inputColor,
            Dictionary<string, ColorCodeElement> colorMap)
        {
            // An empty colour always passes. A missing or empty colour map fails any non-empty
            // input.
            if (string.IsNullOrEmpty(inputColor))
                return true;

            if (colorMap == null)
                return false;

            if (colorMap.Count == 0)
                return false;

            //AB, A, B Screening
            var abbrCheck = colorMap.OrderByDescending(abbr => abbr.Key.Length);
            // Longer abbreviations are removed first, so a two-letter code is not split by its
            // one-letter parts. For example, keys XW, X and W applied to "XWB" remove "XW" and
            // leave "B".
            foreach (var abbr in abbrCheck)
            {
                string compareKeyItem = abbr.Key;
                if (inputColor.Contains(compareKeyItem))
                {
                    inputColor = inputColor.Replace(compareKeyItem, string.Empty);
                }
            }

            //Input Item mixed
            if (inputColor.Length > 0)
            {
                // Any letter or digit left over is an unknown code, so "B" above fails unless B is
                // itself a key. Leftover separators such as '/' or '-' do not make the colour
                // fail.
                bool mixed = Regex.IsMatch(inputColor, @"[a-zA-Z0-9]");
                if (mixed)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 라이브러리 데이터 중복 체크
        /// </summary>
        /// <param name="datas">key:Id, value:Data</param>
        /// <param name="basis">value값</param>
        /// <returns></returns>
        public static bool DuplicatedLibraryData(Dictionary<string, string> datas, LibraryBasis basis)
        {
            // The key for comparison is PARTNo directly followed by SerialNo. For example, "P1"
            // and "23" give "P123".
            string id = basis.Id;
            string partType = basis.PARTNo;
            string code = basis.SerialNo;
            string partTypeAndCode = partType + code;

            bool isDuplicated = false;

            //중복 체크
            foreach (KeyValuePair<string, string> item in datas)
            {
                if (item.Key == id)
                    continue;
                // A duplicate is another entry, with a different id, whose value equals that key.
                // The basis's own entry is skipped by id, so re-saving unchanged data is not a
                // duplicate.
                if (item.Value == partTypeAndCode)
                {
                    isDuplicated = true;
                    break;
                }
            }

            return isDuplicated;
        }
    }
}

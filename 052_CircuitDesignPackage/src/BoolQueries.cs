/*
 * Answers yes/no questions about a circuit design: entity-type groupings, schematic connectivity,
 * selection state, shared-entity usage across live designs, naming rules, and a few string and
 * character checks. Most methods resolve schematic ids to SchmConn objects, either through the
 * document's SchematicConnMgr or through FindQueries. They then walk the parent, child, match and
 * glue-point links between those objects, or read the Presentor's selection service. Name checks
 * read the project's creation managers, from memory and from the database, and the share managers
 * to decide whether a proposed name collides. The class holds no state of its own, so every result
 * reflects the document, selection and project managers as they are at the moment of the call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ZenbeNex; // for IFigure
// using Lemonade.Utility; (no file declares this namespace)

using CircuitDesignPackage.Based;

using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Symbol;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Device;
using CircuitDesignPackage.Schematic;
// using Lemonade.Geometry; (no file declares this namespace)
using System;
using LocalizationPackage;
using Localization;
using NetDataPkg;

namespace CircuitDesignPackage
{
    /// <summary>
    /// CircuitDesignPackage.BoolQueries
    /// </summary>
    public static class BoolQueries
    {
        /// <summary>
        /// 멀티코어 여부 선별(멀티코어/실드/꼬임/동축)
        /// </summary>
        public static bool IsMulticore(EntityType cet)
        {
            // Groups the four cable-like types under one predicate, so callers can treat a shield,
            // twist or coax exactly like a plain multicore when deciding how to walk parent and
            // child schematic links.
            switch (cet)
            {
                case EntityType.Multicore:
                case EntityType.Shield:
                case EntityType.Twist:
                case EntityType.Coax:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 커넥터 여부 선별
        /// </summary>
        public static bool IsConnector(EntityType cet)
        {
            // True for Connector, MConnector, Plug, Jack and InlineConnector; every other type,
            // splices and devices included, yields false here.
            if ((cet == EntityType.Connector) || (cet == EntityType.Connector)
                || (cet == EntityType.MConnector) || (cet == EntityType.Plug)
                || (cet == EntityType.Jack) || (cet == EntityType.InlineConnector))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 핀 혹은 핀인터페이스를 지닌 객체인지 여부
        /// </summary>
        public static bool IsPinOrPinContainer(EntityType cet)
        {
            // Reuses the connector set first, so adding a connector type to IsConnector also makes
            // it count as a pin holder here without a second edit.
            if (IsConnector(cet))
                return true;

            // Beyond connectors, only devices, the three splice kinds and a standalone general pin
            // are treated as owning pins or being a pin.
            switch (cet)
            {
                case EntityType.Device:
                case EntityType.Splice:
                case EntityType.CenterStripSplice:
                case EntityType.SplitSplice:
                case EntityType.GeneralPin:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 핀을 지녔는가
        /// </summary>
        public static bool IsPinContainer(ICircuitEntity ice)
        {
            // A pure runtime type test on the entity object, unlike IsPinOrPinContainer, which
            // decides from the EntityType value alone; the two can disagree if an object's
            // interface and its category differ.
            if (ice is IPinContainer)
                return true;

            return false;
        }

        /// <summary>
        /// 하나의 디바이스에 포함되는 핀들인가
        /// </summary>
        public static bool IsInnerMatchedDevicePin(ICircuitDesign icd, string pinSchmId)
        {
            // The pin is looked up directly in the schematic connection manager; an unknown id
            // gives false rather than an exception.
            var pinSchm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(pinSchmId);
            if (pinSchm == null)
                return false;

            // A pin schematic is expected to always carry a parent id; the assert fires only in
            // debug builds, and release builds continue to the figure lookup.
            var parentId = pinSchm.ParentId;
            System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(parentId));

            // The parent is resolved as a drawn figure, not as a schematic, so the pin only
            // qualifies when its owner is currently present in the figure container.
            var parentFigure = icd.Presentor.FigureContainer.FindFigure(parentId);
            if (parentFigure == null)
                return false;

            // Figure.Category holds the EntityType as an integer, so the cast recovers the owner's
            // type; anything other than a device ends the check with false.
            var parentType = (EntityType)parentFigure.Category;
            if (parentType != EntityType.Device)
                return false;

            // Only after the device check does the inner-match flag decide, so a connector pin
            // with inner matches still returns false.
            if (pinSchm.ExistInnerMatchs)
                return true;

            return false;
        }

        /// <summary>
        /// 어느 한곳이라도 해당 엔티티와 연결
        /// </summary>
        public static bool IsConnectedWith(ICircuitDesign icd,
            SchmConn wireSchm, string checkPinOrPinParentEntityId)
        {
            // 1. Begin, End를 Matching대상으로 재 선정
            // 2. Match 대상이 실재하지 않으면 continue
            foreach (var matchedSchmId in wireSchm.MatchIds.Keys)
            {
                // Each key of the wire's MatchIds is a schematic the wire end is attached to;
                // stale ids that no longer resolve are skipped instead of failing the whole check.
                var matchedSchm = FindQueries.Schm(icd, matchedSchmId);
                if (matchedSchm == null)
                    continue;

                // 1. Match대상의 엔티티 획득
                var cvty = FindQueries.Cvty(icd, matchedSchm);

                // 2. 획득된 엔티티 아이디가 비교대상 엔티티아이디와 동일한가
                if (cvty.EntityId.Equals(checkPinOrPinParentEntityId))
                    return true;

                // 3. 그게 아니라면, 상위 Schm에 있는 엔티티 아이디와 비교
                // 다중 코어가 말단이 아닌곳에서 끊어진 부분 때문
                var upperSchm = FindQueries.Schm(icd, matchedSchm.ParentId);
                // A matched schematic without a resolvable parent can only be compared directly,
                // which already failed above, so the loop moves on to the next match.
                if (upperSchm == null)
                    continue;

                // Comparing against the parent's entity catches a wire attached to a core of a
                // multicore: the core's own entity differs, but its parent's entity is the one
                // being tested.
                var upperCvty = FindQueries.Cvty(icd, upperSchm);
                if (upperCvty.EntityId.Equals(checkPinOrPinParentEntityId))
                    return true;
            }

            // 비교대상 엔티티아이디와 동일하지 않다면 실패
            return false;
        }

        /// <summary>
        /// Wire의 멤버 SchmWire
        /// </summary>
        public static bool MulticoreMember(ICircuitDesign icd, string wireSegmentSchmId)
        {
            // Expects a segment id of a wire chain; the segment's parent is the wire schematic,
            // and that wire's own parent decides membership.
            var segmentSchm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(wireSegmentSchmId);
            System.Diagnostics.Debug.Assert(segmentSchm != null);

            var parentSchmId = segmentSchm.ParentId;
            var parentSchm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(parentSchmId);
            System.Diagnostics.Debug.Assert(parentSchm != null);

            // A wire whose schematic has a parent of its own is nested inside another schematic,
            // so the segment counts as a member; a top-level wire has an empty ParentId and
            // returns false.
            if (string.IsNullOrEmpty(parentSchm.ParentId))
                return false;

            return true;
        }

        /// <summary>
        /// 인라인 커넥터 유무
        /// </summary>
        public static bool InlineConnector(ICircuitDesign icd, string entityId)
        {
            // The entity's Usage lists every schematic placement of it in this document; an entity
            // with no usage cannot be inline and returns false.
            Usage usage = icd.CDocument.UsageMgr.Find<Usage>(entityId);
            if (usage == null)
                return false;

            // The first placement whose schematic has any match decides true; placements whose
            // schematic ids no longer resolve are skipped.
            foreach (SchemUsageItem item in usage.SchemUsageItems)
            {
                string checkId = item.Id;
                SchmConn tempSchm = icd.CDocument.SchematicConnMgr.Find<SchmConn>(checkId);
                if (tempSchm == null)
                    continue;

                if (tempSchm.ExistMatchs)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 인라인 커넥터 유무
        /// </summary>
        public static bool InlineConnector(ICircuitEntity entity, EntityConn cvty)
        {
            // Only a Jack or Plug can be inline here; for those the answer is simply whether the
            // connectivity has matches, and every other real type returns false.
            EntityType realType = EntityPack.GetRealType(entity as EntityPack);

            if (realType == EntityType.Jack || realType == EntityType.Plug)
                return cvty.ExistMatchs;

            return false;
        }

        /// <summary>
        /// 지울 수 있는 구간인가
        /// </summary>
        public static bool CanDeleteWireSchm(ICircuitDesign icd, SchmConn wireSchm)
        {
            // 개수 검출
            int childIdCount = wireSchm.ChildIds.Count;
            // A wire with a single child segment can always be deleted as a whole, so no selection
            // analysis is needed.
            if (childIdCount == 1)
                return true;

            // 선택표기 체크
            var dict = new Dictionary<string, int>();

            // 직접 선택된 부분 먼저 도출: XY포맷으로 정밀 비교
            foreach (string keySchmId in wireSchm.ChildIds.Keys)
            {
                // Collects the children that are themselves selected; the dictionary serves only
                // as a set, and the stored value is never read.
                if (BoolQueries.FigureSelected(icd, keySchmId))
                    dict.Add(keySchmId, 0);
            }

            // 동일하다면
            if ((dict.Count == childIdCount))
                return true;

            // 미동일하다면 배경이 필요, Selectables중 물려있는 App선을 체크
            foreach (string oldId in wireSchm.ChildIds.Keys)
            {
                // 무시
                if (!dict.ContainsKey(oldId))
                    continue;

                // Only selected children are examined. The first selected child that is a
                // middle-range segment decides the result, so later children are not considered
                // once one qualifies. If no child is selected, or none is middle-range, the method
                // falls through to false.
                SchmConn ss = FindQueries.Schm(icd, oldId);
                if (ss == null)
                    continue;

                // 범위내 Seg라면 종단선 확인
                if (!BoolQueries.MiddleRangeSegmentSchm(ss))
                    continue;

                // Indexes 0 and 1 are safe here because MiddleRangeSegmentSchm has already
                // confirmed at least two glue points, each with at least one glued neighbour.
                GluePoint sp = ss.GluePoints[0];
                GluePoint ep = ss.GluePoints[1];

                // After each loop, si or ei stays true when that end touches at least one
                // unselected segment and becomes false only when every neighbour at that end is
                // selected.
                bool si = true;
                bool ei = true;

                // sp인 Schm이 선택된 Schm아닌 Seg가 있다면,,
                foreach (GlueElement ge in sp.Glueiers)
                {
                    // Breaking on the first unselected neighbour keeps si true; if the final
                    // neighbour checked is selected and none before it broke the loop, si ends
                    // false.
                    if (!BoolQueries.FigureSelected(icd, ge.SchemSegmentId))
                    {
                        si = true;
                        break;
                    }

                    si = false;
                }

                // ep인 Schm이 선택된 Schm아닌 Seg가 있다면,,
                foreach (GlueElement ge in ep.Glueiers)
                {
                    if (!BoolQueries.FigureSelected(icd, ge.SchemSegmentId))
                    {
                        ei = true;
                        break;
                    }

                    ei = false;
                }

                // 입출이 선택된 놈들과 연결된
                if (si && ei)
                {
                    // 삭제가 필요한 상황: t형 혹은 대쉬 일때만 저장 필요
                    return true;
                }

                // 실재 객체면
                var path = FindQueries.NearbySelectedPath(icd, ss);
                // When at least one end is fully surrounded by selection, the nearby selected path
                // is checked; any segment on it that is not middle-range makes the wire
                // undeletable.
                foreach (var sx in path)
                {
                    // Check : 중간부가 아닌 무언가가 연관되어 있다는 것은 뜻밖의 상황이다.
                    if (!BoolQueries.MiddleRangeSegmentSchm(sx))
                        return false;
                }

                // 중앙라인은 다중 코어간의 연결성에서는 패스해도 된다.
                return true;
            }

            // Reached when no selected child was a middle-range segment, and also when nothing at
            // all is selected.
            return false;
        }

        /// <summary>
        /// 그림이 선택되어 있는가 검출
        /// </summary>
        public static bool FigureSelected(ICircuitDesign icd, string id)
        {
            // Selection is keyed by the figure's unique id, so this is a single dictionary lookup
            // against the current selection.
            return icd.Presentor.SelectionService.SelectionFigures.ContainsKey(id);
        }

        /// <summary>
        /// 중간에 끊어진 Seg인가
        /// </summary>
        public static bool MiddleRangeSegmentSchm(SchmConn segSchm)
        {
            // A segment needs both a begin and an end glue point; fewer than two means it cannot
            // lie between other segments.
            if (segSchm.GluePoints.Count < 2)
                return false;

            GluePoint begin = segSchm.GluePoints[0];
            GluePoint end = segSchm.GluePoints[1];

            // Middle range means glued at both ends; a segment that dangles at either end is a
            // terminal piece and returns false.
            if ((begin.Glueiers.Count > 0) && (end.Glueiers.Count > 0))
                return true;

            return false;
        }

        /// <summary>
        /// 양쪽에 Off Page가 연결된 것인가
        /// </summary>
        public static bool BothSideOffpagesWireSchm(ICircuitDesign icd, string segmentSchmId)
        {
            // Starts from a segment and climbs to its wire, so every sibling segment of that wire
            // is inspected, not just the one passed in.
            var segScm = FindQueries.Schm(icd, segmentSchmId);
            System.Diagnostics.Debug.Assert(segScm != null);

            if (!segScm.ExistParent)
                return false;

            var parentSchm = FindQueries.Schm(icd, segScm.ParentId);
            int offPageSides = 0;

            System.Diagnostics.Debug.Assert(parentSchm != null);
            foreach (var matchedSchmId in parentSchm.ChildIds.Keys)
            {
                var segSchm = FindQueries.Schm(icd, matchedSchmId);
                if (segSchm == null)
                    continue;

                // Each sibling can add up to two, one per off-page follow key. For example,
                // segment A holding OffPage1 and segment B holding OffPage2 count 2, and so does a
                // single segment holding both keys.
                if (segSchm.FollowSchms.ContainsKey("OffPage1"))
                    offPageSides++;

                if (segSchm.FollowSchms.ContainsKey("OffPage2"))
                    offPageSides++;
            }

            // Two or more off-page ends across the wire mean both sides leave the page.
            if (offPageSides >= 2)
                return true;

            return false;
        }

        /// <summary>
        /// Segment Schm에 센터 스트립 접합이 존재하는 것인가
        /// </summary>
        public static bool ExistCenterStripOnWire(ICircuitDesign icd, string segmentSchmId)
        {
            var segScm = FindQueries.Schm(icd, segmentSchmId);
            System.Diagnostics.Debug.Assert(segScm != null);
            // The segment's parent is the wire; it is the reference that a matched center strip's
            // grandparent must equal.
            var parentSchm = FindQueries.Schm(icd, segScm.ParentId);
            System.Diagnostics.Debug.Assert(parentSchm != null);

            // 이어져 있는 센터 스트립이 존재하는가? : 스트립들은 PatchMan 계통 명령어로 처리하므로, segSchm의 GluePoint는 비어 있다.
            foreach (var matchedSchmId in segScm.MatchIds.Keys)
            {
                // Center strips are not reached through glue points here, so the search goes
                // through the segment's matches instead.
                var matchedSchm = FindQueries.Schm(icd, matchedSchmId);
                if (matchedSchm == null)
                    continue;

                // 센터 스트립이 겪는 문제점 때문에 처리 약간 복잡
                var upperSchm = FindQueries.Schm(icd, matchedSchm.ParentId);
                if (upperSchm == null)
                    continue;

                if (!upperSchm.ExistParent)
                    continue; // 웨이바 혹은 최상위 객체 상황

                // For example, segment S under wire W matches M, whose parent U has ParentId W, so
                // the method returns true; if U's parent were another wire, the method would keep
                // looking.
                if (upperSchm.ParentId.Equals(parentSchm.Id))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 공유 명령이 유효화 되어 있는 상태인가? : 실재 객체모드도 확인하므로, Entity의 property양식 다이어로그 결과창 역시 비유효화 될 것이다.
        /// </summary>
        public static bool EnableShared(ICircuitDesign icd)
        {
            // A null design gives false; otherwise the current selection is handed to the overload
            // that works on an explicit figure list.
            if (icd == null)
                return false;

            var figures = icd.Presentor.SelectionService.SelectionFigures.Values;
            return EnableShared(icd, figures);
        }

        /// <summary>
        /// 공유 명령이 유효화 되어 있는 상태인가? : 실재 객체모드도 확인하므로, Entity의 property양식 다이어로그 결과창 역시 비유효화 될 것이다.
        /// </summary>
        public static bool EnableShared(ICircuitDesign icd, IEnumerable<IFigure> figures)
        {
            // 실재 객체 여부
            if (icd == null)
                return false;

            // 1. 어떤 객체가 존재하는가
            int count = figures.Count();
            // figures is enumerated twice, once by Count() and once by the loop below, so a lazily
            // built sequence must produce the same items both times; an empty selection disables
            // the command.
            if (count <= 0)
                return false;

            foreach (var fig in figures)
            {
                // Annotations and symbols are ignored entirely; they neither enable nor block
                // sharing, so a selection made up only of them still yields true.
                var entityType = (EntityType)fig.Category;
                if ((entityType == EntityType.Annotation)
                    || (entityType == EntityType.SymbolNoneMove)
                    || (entityType == EntityType.Symbol)
                    )
                    continue;

                // 2. 어떤 객체라도 공유된 객체인가
                EntityConn cvty = null;
                // A selected wire figure is a segment, so its owning wire schematic supplies the
                // connectivity rather than the segment itself.
                if (entityType == EntityType.Wire)
                {
                    // Wire인 경우
                    string parentId = FindQueries.ParentSchmId(icd, fig.UniqueName);
                    var schmWire = FindQueries.Schm(icd, parentId);
                    if (schmWire == null)
                        return false;

                    cvty = FindQueries.Cvty(icd, schmWire);
                }
                else if (entityType == EntityType.Indicator)
                {
                    // An indicator is resolved through the single schematic it is matched to, and
                    // that schematic's connectivity is used.
                    string schmIndicatorId = FindQueries.OneMatchSchmId(icd, fig.UniqueName);
                    var schmIndicator = FindQueries.Schm(icd, schmIndicatorId);
                    if (schmIndicator == null)
                        return false;

                    cvty = FindQueries.Cvty(icd, schmIndicator);
                }
                else
                {
                    // Any other figure's unique name is its schematic id, so its own connectivity
                    // is used.
                    var schm = FindQueries.Schm(icd, fig.UniqueName);
                    if (schm == null)
                        return false;

                    cvty = FindQueries.Cvty(icd, schm);
                }

                // Any figure whose connectivity cannot be resolved disables the command for the
                // whole selection.
                if (cvty == null)
                    return false;

                // An entity that is already shared cannot be shared again, so one shared item
                // blocks the command.
                if (cvty.EntityChar == EntityCharacter.Share)
                    return false;

                // Wire인 경우
                if (entityType == EntityType.Wire && cvty.MatchIds.Count >= 2)
                    return false;
            }

            // True only when every relevant figure resolved, none was already shared, and no wire
            // had two or more matches.
            return true;
        }

        /// <summary>
        /// 원복 명령을 부릴 수 있는가?
        /// </summary>
        public static bool CanRevert(ICircuitDesign icd, List<IFigure> figures)
        {
            // 실재 객체 여부
            if (icd == null)
                return false;

            // 1. 어떤 객체가 존재하는가
            if (figures == null)
                return false;

            // An empty list cannot be reverted; a null list is rejected just above.
            if (figures.Count <= 0)
                return false;

            foreach (var fig in figures)
            {
                // As in EnableShared, annotations and symbols are skipped, but here every non-wire
                // type is skipped too, so only wires can block a revert.
                var entityType = (EntityType)fig.Category;
                if ((entityType == EntityType.Annotation)
                    || (entityType == EntityType.SymbolNoneMove)
                    || (entityType == EntityType.Symbol)
                    )
                    continue;

                // 2. 어떤 객체라도 공유된 객체인가
                EntityConn cvty = null;
                // The switch narrows the check to wires; the default branch continues the loop, so
                // other entity types never reach the match count test.
                switch (entityType)
                {
                    case EntityType.Wire:
                        {
                            string parentId = FindQueries.ParentSchmId(icd, fig.UniqueName);
                            var schmWire = FindQueries.Schm(icd, parentId);
                            if (schmWire == null)
                                return false;

                            // The connectivity comes from the wire schematic that owns the
                            // selected segment, the same resolution EnableShared uses.
                            cvty = FindQueries.Cvty(icd, schmWire);
                        }
                        break;
                    default:
                        continue;
                }

                // Unlike EnableShared, a wire without connectivity is skipped here instead of
                // failing the check.
                if (cvty == null)
                    continue;

                // Wire인 경우
                if (entityType == EntityType.Wire && cvty.MatchIds.Count >= 2)
                    return false;
            }

            // True when no selected wire is matched at two or more places.
            return true;
        }

        /// <summary>
        /// 다중 코어 동선명 행 중에서 같은 멀티코어(커넥터)에 연결됐는가?
        /// </summary>
        public static bool SameMulticore(ICircuitDesign icd, IEnumerable<IFigure> indicators)
        {
            // Acts as a set of distinct entity ids reached from the indicators; only its count
            // matters.
            var dict = new Dictionary<string, int>();
            foreach (var indi in indicators)
            {
                // Indicators whose schematic is missing or that have no matches are left out, so
                // an empty or fully unmatched list returns true.
                var tschm = FindQueries.Schm(icd, indi);
                if (tschm == null)
                    continue;

                if (!tschm.ExistMatchs)
                    continue;

                // 공유명령이기에 하나만 달려있을 것이며, 설령 다수가 붙어 있어도 연결된 곳은 일단 멀티코어 혹은 커넥터일것이므로 1수준 이상은 에러를 발생시키면 된다.
                string matchSchmId = tschm.MatchIds.First().Value;
                var matchSchm = FindQueries.Schm(icd, matchSchmId);
                if (matchSchm == null)
                    continue;

                // The owning entity id of the matched schematic is what must be shared by all
                // indicators; blank ids are ignored.
                string entityId = FindQueries.EntityIdBySchm(icd, matchSchm);
                if (string.IsNullOrEmpty(entityId))
                    continue;

                if (!dict.ContainsKey(entityId))
                    dict.Add(entityId, 0);

                // As soon as a second distinct entity appears, the indicators belong to different
                // multicores or connectors, so the method returns false immediately.
                if (dict.Count > 1)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 변경하고자 하는 이름이 Naming Rule 에 맞나?
        /// 1. 변경하고자 하는 이름(접두로 검출됨)이 현재 작도중인 그림(Ship, To 제외)에 할당된 이름(접두로 검출됨)과 동일하더라도, 변경은 가능하다.
        /// -> 상위단의 PreValidate에서 DupType.Empty 값이면 이름이 변경되도록 명시하였다.
        /// </summary>
        /// <returns></returns>
        public static bool AllowNameRules(ICircuitDesign icd, EntityType cet, string name)
        {
            // The prefix comes from the in-memory creation manager's settings for this entity
            // type; a type without settings, or an empty name, is rejected.
            var ocm = icd.Project.ObjectCreationMgrFromMemory;
            if (string.IsNullOrEmpty(name))
                return false;

            if (!ocm.CreationInfos.ContainsKey(cet))
                return false;

            var creationInfo = ocm.CreationInfos[cet];
            string prefixName = creationInfo.PrefixName;

            // For wires, a non-empty design database code replaces the configured prefix, so wire
            // names must start with that code instead.
            if (cet == EntityType.Wire)
            {
                DesignDB ddb = icd.CDocument.FromDB;
                if (!string.IsNullOrEmpty(ddb.Code))
                {
                    prefixName = ddb.Code;
                }
            }

            string nameOnly = string.Empty;

            // nameOnly stays empty when the name is shorter than the prefix, and that makes the
            // final comparison fail.
            if ((name.Length >= prefixName.Length))
                nameOnly = name.Substring(0, prefixName.Length);

            // Only the single character right after the prefix is tested, and it defaults to "1"
            // when nothing follows. With prefix "W": "W12" gives "1" and passes, "W" alone passes
            // through the default, and "WA" fails.
            var numberOnly = "1";
            if (name.Length > prefixName.Length)
                numberOnly = name.Substring(prefixName.Length, 1);

            int temp = 0;
            bool isNumber = false;
            if (int.TryParse(numberOnly, out temp))
                isNumber = true;

            // Both sides of the non-short-circuit & are evaluated; true requires an exact prefix
            // match followed by a digit or nothing.
            if (nameOnly.Equals(prefixName) & isNumber)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Name이 유일성을 갖는가(사전정의된 접두어 + 1 + * 형식으로만 설계 객체 간에 이름 생성 가능)
        /// </summary>
        public static DupType ExistSameName(ICircuitDesign icd,
            string checkEntityId, EntityType cet, string name,
            out EntityType sametype, ObjectCreationManager ocmDbCache = null)
        {
            // sametype is reported only when the clash is with a different entity type
            // (NotModify); every other outcome leaves it None.
            sametype = EntityType.None;

            // General pins are checked only against the other pins hosted by the same entities,
            // and the pin being renamed is skipped by id. A matching name gives General, otherwise
            // Empty.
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
                // A caller may pass a cached DB creation manager to avoid reloading it; without a
                // cache, and with none on the project either, no duplicate can be detected.
                var ocmDb = ocmDbCache;
                if (ocmDb == null)
                    ocmDb = icd.Project.ObjectCreationMgrFromDB;

                if (ocmDb == null)
                    return DupType.Empty;

                var ocmMemory = icd.Project.ObjectCreationMgrFromMemory;
                var tempEt = cet;

                // Types missing from the DB creation infos fall through to the final Empty.
                if (ocmDb.CreationInfos.ContainsKey(tempEt))
                {
                    var dbInfo = ocmDb.CreationInfos[tempEt];

                    // Splices, wires, plugs and jacks first check names across types: splices and
                    // wires against plugs and jacks, plugs and jacks against wires and both splice
                    // kinds. The indexers require those types to be present in CreationInfos. A
                    // hit returns NotModify and reports the clashing type through sametype.
                    if (EntityType.CenterStripSplice == tempEt
                        || EntityType.SplitSplice == tempEt)
                    {
                        // 센터 스트립/스플릿 스플라이스는 커넥터만 이름을 체크
                        var cinfo = ocmDb.CreationInfos[EntityType.Plug];
                        var jinfo = ocmDb.CreationInfos[EntityType.Jack];

                        // Plug names are checked before jack names, so a name registered under
                        // both reports Plug.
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

                        // With no cross-type clash, a name unknown to the DB for this same type
                        // cannot be a duplicate.
                        if (!dbInfo.NameToEntityInfoMap.ContainsKey(name))
                            return DupType.Empty;
                    }
                    else if (EntityType.Wire == tempEt)
                    {
                        // 전선은 커넥터만 이름을 체크
                        var cinfo = ocmDb.CreationInfos[EntityType.Plug];
                        var jinfo = ocmDb.CreationInfos[EntityType.Jack];

                        // The same Plug-then-Jack order as for splices; only the comments differ.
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
                        // Plugs are compared against wire, split splice and center strip names, in
                        // that order.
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
                        // Jacks use exactly the same cross-type checks as plugs.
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

                    // From here the name is known to exist in the DB for this type, and the code
                    // decides whether those holders still count as live users of the name.
                    var cp = icd.Project;

                    var shareConnMgrFromDB = cp.ShareConnMgrFromDB;
                    var shareConnMgrFromMemory = cp.ShareConnMgrFromMemory;

                    var liveDesignIds = cp.LiveDesignIds;

                    // Every entity in the DB registered under this name for this type; each is
                    // classified as design-only, shared but not yet stored, or stored as shared.
                    var infos = dbInfo.NameToEntityInfoMap[name];

                    // 이름으로 할당된 엔티티 아이디를 토대로, 라이브문서가 아닌 문서는 불사용인 객체일 뿐이니,,, 두 가지 케이스로 나뉜다.
                    int existSameNameCount = infos.Count;

                    // 2중확인
                    var temp = new Dictionary<string, int>();
                    // temp maps entity id to a weight of 0 or 1. The entity being checked always
                    // starts at 1, and the final sum decides the result: a sum above 1 means some
                    // other entity still holds the name.
                    temp.Add(checkEntityId, 1);

                    foreach (var info in infos)
                    {
                        var designId = info.DesignId;
                        var entityId = info.Id;

                        // A new holder starts with weight 1; later branches may lower it to 0 when
                        // the holder is unused.
                        if (!temp.ContainsKey(entityId))
                            temp.Add(entityId, 1);

                        // 공유 기반 속성
                        var entityAP = EntityAssociateProperty.OnlyDesign;

                        // Presence in the memory share manager makes the entity shared; presence
                        // in the DB share manager as well marks it as already stored.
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
                            // A stored shared entity with the same name that is not the checked
                            // entity is an immediate Shared clash.
                            if (!checkEntityId.Equals(entityId))
                                return DupType.Shared;
                        }

                        if (entityAP == EntityAssociateProperty.SharedButYetInsertDB)
                        {
                            // For a shared entity not yet stored, the memory share manager is
                            // expected to hold it; one with no usage drops to weight 0 and no
                            // longer blocks the name.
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
                                    // The memory entity's current name is what counts; if it
                                    // matches, only the checked entity itself is tolerated.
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
                                // Every live design is scanned for a placement of the entity;
                                // designs that cannot be loaded are skipped.
                                var ocmDesign = cp.FindLiveDesign(designIdK);
                                if (ocmDesign == null)
                                    continue;

                                // Usage가 있는 경우
                                var usageTemp = ocmDesign.CDocument.UsageMgr.Find<Usage>(entityId);
                                // A placement whose entity currently carries the same name blocks
                                // the rename unless it is the checked entity itself.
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
                                            // A design-only holder gives General; any other holder
                                            // gives Shared.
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
                                        // An entity removed from a live design and never shared
                                        // drops to weight 0, so it no longer blocks the name.
                                        temp[entityId] = 0;
                                    }
                                }
                            }
                        }
                    }

                    // 다시 카운팅
                    var nameCount = 0;
                    // For example, the checked entity E1 at weight 1 plus an unused E2 at weight 0
                    // sum to 1, which gives Empty; if E2 kept weight 1, the sum of 2 gives Shared.
                    foreach (var p in temp)
                    {
                        nameCount += p.Value;
                    }

                    if (nameCount <= 1)
                        return DupType.Empty;

                    return DupType.Shared;
                }
            }

            // Reached when the DB creation manager has no entry for the type.
            return DupType.Empty;
        }

        /// <summary>
        /// 멀티로 쓰이고 있는 엔티티인가? - entityId는 Entity 객체이다.
        /// </summary>
        public static bool MultiUsedInLiveDesigns(ICircuitDesign icd, string entityId, CacheProjectManager cpm)
        {
            // Both the usage and the connectivity are expected to exist for the given entity id; a
            // non-shared entity cannot be multi-used.
            var usage = FindQueries.Usage(icd, entityId);
            System.Diagnostics.Debug.Assert(usage != null);

            var cvty = FindQueries.Cvty(icd, usage);
            System.Diagnostics.Debug.Assert(cvty != null);

            if (!cvty.Shared)
                return false;

            // An explicitly supplied cache manager's share manager takes priority over the
            // project's in-memory one.
            EntityManager scm = null;
            if (cpm != null)
                scm = cpm.ShareConnMgr;
            else
                scm = icd.Project.ShareConnMgrFromMemory;

            var shareConn = scm.Find<ShareConn>(entityId);
            System.Diagnostics.Debug.Assert(shareConn != null);

            var project = icd.Project;
            int count = 0;
            // Counts the designs listed for the share, regardless of how many placements each has,
            // that are currently live; for example, designs D1 and D2 both live give 2 and true.
            foreach (var designId in shareConn.UsedSchemCountPerDesignMap.Keys)
            {
                if (project.ContainsLiveDesign(designId))
                    count++;
            }

            // A share used in at most one live design is not multi-used.
            if (count <= 1)
                return false;

            return true;
        }

        /// <summary>
        /// Wire 체인(선분)의 멤버이며 선택이 되어 있는 상황인가
        /// </summary>
        public static bool IsSelectedWireMember(ICircuitDesign design, string segmentId)
        {
            // 와이어의 일부여야 함이 첫 번째 전제 조건
            if (string.IsNullOrEmpty(segmentId))
                return false;

            // Climbs from the segment to its wire schematic; both are expected to exist.
            var schmChild = FindQueries.Schm(design, segmentId);
            System.Diagnostics.Debug.Assert(schmChild != null);
            var schmWire = FindQueries.Schm(design, schmChild.ParentId);
            System.Diagnostics.Debug.Assert(schmWire != null);

            // Any selected child of the same wire, including the segment itself, is enough for
            // true.
            foreach (var childId in schmWire.ChildIds.Keys)
            {
                if (FigureSelected(design, childId))
                    return true;
            }

            // 선택되지 않음
            return false;
        }

        /// <summary>
        /// off page segment는 포함되나, off page member 중에서 off page attach point만 포함됐?
        /// </summary>
        public static bool UpdateOffPageRequired(List<SchmConn> offPageSegments, List<string> delCrossRefInfos)
        {
            // Nothing to update when either list is empty. Exactly two deleted cross-reference
            // entries also returns false.
            if (offPageSegments.Count == 0 || delCrossRefInfos.Count == 0)
                return false;

            if (delCrossRefInfos.Count == 2)
                return false;

            // True only for one deleted entry together with two off-page segments, or one segment
            // that holds two off-page schematics; for example, lists of 2 and 1 give true, and 1
            // and 1 require OffPageSchmCount == 2.
            if (delCrossRefInfos.Count == 1)
            {
                if (offPageSegments.Count == 2)
                    return true;
                if (offPageSegments.Count == 1 && offPageSegments[0].OffPageSchmCount == 2)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// off page attr인가
        /// </summary>
        public static bool ContainsOffPageAttr(string attr)
        {
            // Matches the same two follow keys that BothSideOffpagesWireSchm counts; the
            // comparison is exact and case-sensitive.
            if (attr.Equals("OffPage1") || attr.Equals("OffPage2"))
                return true;
            return false;
        }

        /// <summary>
        /// 사용중인 공유 엔티티가 있는가? - from real DB : Assembly 선택 및 shared entity(old project) 목록에서 부품 미리보이기(삭제 대상 객체 호출 혹은 부품 비교 할 때)
        /// </summary>
        public static bool UsedSharedEntity(IProject project,
            string skipDesignId, string entityId,
            Dictionary<string, int> unusedSharedEntityIds)
        {
            // Only entities known to the in-memory share manager and not already listed as unused
            // can count as used.
            var shareConnMgr = project.ShareConnMgrFromMemory;

            if (!shareConnMgr.Contains(entityId) || unusedSharedEntityIds.ContainsKey(entityId))
                return false;

            var sc = shareConnMgr.Find<ShareConn>(entityId);

            // 우선 개소 수 측면에서
            foreach (var p in sc.UsedSchemCountPerDesignMap)
            {
                // The design being skipped is ignored, so a share placed only in that design reads
                // as unused.
                var designId = p.Key;
                if (designId.Equals(skipDesignId))
                    continue;

                var usedCount = p.Value;
                // A design counts only with a positive placement count and only while it is live.
                if (usedCount > 0 && project.ContainsLiveDesign(designId))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 문자열 검색에서 Manual인지 벗어나는지 확인
        /// </summary>
        public static bool ContainsMatch(string src, string search, bool upperLowerChar)
        {
            if (upperLowerChar)
            {
                // upperLowerChar true means a case-sensitive ordinal search; for example, "Wire"
                // contains "Wi" but not "wi" in this mode, while the else branch accepts both.
                return src.IndexOf(search, StringComparison.Ordinal) >= 0;
            }
            else
            {
                // 대문자 소문자 구분을 안 하고 검색
                return src.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }

        /// <summary>
        /// 식별 이름이 정확히 들어맞아야 할 때
        /// </summary>
        public static bool ExactMatch(string src, string search, bool upperLowerChar)
        {
            if (upperLowerChar)
            {
                // Whole-string ordinal equality, case-sensitive only when upperLowerChar is true;
                // for example, "W1" equals "w1" only in the case-insensitive branch.
                return src.Equals(search, StringComparison.Ordinal);
            }
            else
            {
                // 대문자 소문자 구분을 안 하고 비교
                return src.Equals(search, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// 연속적인 Path인가?
        /// </summary>
        public static bool ContinousPath(IEnumerable<SchmConn> segmentSchms)
        {
            // dictOld indexes the input by id, and Add throws if the same id appears twice.
            // dictNew records which of those segments are glued to some segment in the set.
            var dictOld = new Dictionary<string, SchmConn>();
            var dictNew = new Dictionary<string, int>();

            foreach (var schm in segmentSchms)
            {
                dictOld.Add(schm.Id, schm);
            }

            int totalCount = dictOld.Count;
            // A single segment is trivially continuous; an empty sequence ends up true as well,
            // since both counts are 0.
            if (totalCount == 1)
                return true;

            foreach (var schm in segmentSchms)
            {
                foreach (var gluePoint in schm.GluePoints)
                {
                    // Neighbours outside the input set are ignored; a segment counts once it is
                    // found as a glue neighbour of any segment in the set.
                    foreach (var gC in gluePoint.Glueiers)
                    {
                        string temp = gC.SchemSegmentId;

                        // 원본에 포함된 Seg이며
                        if (dictOld.ContainsKey(temp))
                        {
                            // 처음 한 번만 추가
                            if (!dictNew.ContainsKey(temp))
                                dictNew.Add(temp, 0);
                        }
                    }
                }
            }
            // 원본 중 연결되지 않은 개체가 있다면..
            if (dictNew.Count != totalCount)
                return false;

            // OK
            return true;
        }

        /// <summary>
        /// 객체가 전부다 선택되었는가?
        /// </summary>
        public static bool SelectedAll(SchmConn schmWire, IDictionary<string, IFigure> sels)
        {
            // Every child segment of the wire must be a key in the given selection map; a wire
            // with no children counts as fully selected.
            foreach (var segId in schmWire.ChildIds.Keys)
            {
                // 포함되지 않았다면,
                if (!sels.ContainsKey(segId))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Which attributes to display in property dialog of wire
        /// </summary>
        public static List<bool> WirePropViews(ICircuitDesign design, EntityPack ce)
        {
            // Positions 0 to 4 of the result correspond to HarnessCode, CSA, Color, Option and
            // Material, the same slots as in the slash-separated Dummy string.
            var result = new List<bool>();
            var attrs = ce.Dummy.Split('/');

            // Only data from database import is filtered
            if (ce.VisibleAttributes.ContainsKey("Init"))
            {
                // An Init value of 1 returns null instead of a list, so callers must treat null as
                // "show every attribute".
                int init = ce.VisibleAttributes["Init"];
                if (init == 1)
                {
                    return null; // show all attributes
                }
            }

            // All five flags start hidden; each becomes true only when its visibility value is 1
            // and Dummy has that slot.
            for (int i = 0; i < 5; i++)
                result.Add(false);

            // ElementAtOrDefault returns null past the end of the split array. For example, Dummy
            // "H/2.0" yields two slots, so Color, Option and Material stay false whatever their
            // visibility values are.
            if (ce.VisibleAttributes.ContainsKey("HarnessCode"))
            {
                // first one 
                if (ce.VisibleAttributes["HarnessCode"] == 1 &&
                    attrs.ElementAtOrDefault(0) != null)
                    result[0] = true;
            }

            if (ce.VisibleAttributes.ContainsKey("CSA"))
            {
                if (ce.VisibleAttributes["CSA"] == 1 &&
                    attrs.ElementAtOrDefault(1) != null)
                    result[1] = true;
            }

            if (ce.VisibleAttributes.ContainsKey("Color"))
            {
                if (ce.VisibleAttributes["Color"] == 1 &&
                    attrs.ElementAtOrDefault(2) != null)
                    result[2] = true;
            }

            if (ce.VisibleAttributes.ContainsKey("Option"))
            {
                if (ce.VisibleAttributes["Option"] == 1 &&
                    attrs.ElementAtOrDefault(3) != null)
                    result[3] = true;
            }

            if (ce.VisibleAttributes.ContainsKey("Material"))
            {
                if (ce.VisibleAttributes["Material"] == 1 &&
                    attrs.ElementAtOrDefault(4) != null)
                    result[4] = true;
            }

            return result;
        }

        /// <summary>
        /// 선택한 Wire 부분에 참조하는 관계가 연속적으로 엮여 있나?
        /// </summary>
        public static bool ConnectionAll(ICircuitDesign design, List<string> segmentIds)
        {
            // 중복방지차 리스팅 해놓는다
            if (segmentIds.Count == 1)
                return true;

            // ToDictionary throws on duplicate ids, so segmentIds must be distinct. A single id is
            // accepted at once; an empty list ends true because nothing can fail.
            var dictOld = segmentIds.ToDictionary(s => s, s => s);
            var dictNew = new Dictionary<string, int>();

            foreach (var key in segmentIds)
            {
                // Ids that do not resolve are never added to dictNew, so they cannot make the
                // check fail.
                var sltedSchm = FindQueries.Schm(design, key); // 객체 리드는 한번만 하는 것이 성능 상 바람직
                if (sltedSchm == null)
                    continue;

                // dic.Key 양식 고정 필요
                if (!dictNew.ContainsKey(key))
                    dictNew.Add(key, 0);

                // For each schematic matched to the selected segment, every glue element that
                // points back into the selection adds one to that segment's counter.
                foreach (var sid in sltedSchm.MatchIds.Keys)
                {
                    var temp = FindQueries.Schm(design, sid);
                    if (temp == null)
                        continue;

                    foreach (var gp in temp.GluePoints)
                    {
                        foreach (var ge in gp.Glueiers)
                        {
                            if (dictOld.ContainsKey(ge.SchemSegmentId))
                            {
                                int k = dictNew[key];
                                k++;
                                dictNew[key] = k;
                            }
                        }
                    }

                    // 자기자신만 겹치므로, 미 연결 상황이다
                    if (dictNew[key] <= 1)
                        dictNew[key] = 0;
                }
            }

            // FAIL
            foreach (var v in dictNew.Values)
            {
                // Every resolved segment needs a count of at least 2, meaning it links to some
                // other selected segment.
                if (v < 2)
                    return false;
            }

            // OK
            return true;
        }

        /// <summary>
        /// 부모 또는 부모의 부모까지 선택되어 있는 상황인가
        /// </summary>
        public static bool ParentOrParentParentSelected(ICircuitDesign cd, string schmId)
        {
            // 형제 관계 Seg인 Schm 객체
            SchmConn sc = FindQueries.Schm(cd, schmId);
            // Both the schematic and its parent must exist before any selection is examined; a
            // missing parent gives false even if the id appears among the controllers.
            if (sc == null)
                return false;

            // 부모 Schm객체
            SchmConn gsc = FindQueries.Schm(cd, sc.ParentId);
            if (gsc == null)
                return false;

            // 부모가 선택되어 있는가
            if (cd.Presentor.SelectionService.FigureControllers.ContainsKey(sc.ParentId))
                return true;

            // 그 위의 부모 Schm객체
            SchmConn tsc = FindQueries.Schm(cd, gsc.ParentId);
            // The grandparent schematic must also resolve, or the method returns false without
            // checking its selection.
            if (tsc == null)
                return false;

            // 부모의 부모가 선택되어 있는가
            if (cd.Presentor.SelectionService.FigureControllers.ContainsKey(gsc.ParentId))
                return true;

            return false;
        }

        /// <summary>
        /// 일반 텍스트 나열
        /// </summary>
        public static bool GeneralText(int category)
        {
            // Exactly these three category values count as general text; every other category
            // returns false.
            if (category == -86
                || category == -83
                || category == -77
                )
                return true;
            else
                return false;
        }

        /// <summary>
        /// 공유 전선의 시작단과 끝단 연결성 유무
        /// </summary>
        public static bool SharedWireFromToCompletion(ICircuitDesign design, string wireSchmId)
        {
            // A null design or an empty wire id returns false before any lookups.
            if (design == null || string.IsNullOrEmpty(wireSchmId))
                return false;

            var schmWire = FindQueries.Schm(design, wireSchmId);
            var cvty = FindQueries.Cvty(design, schmWire);
            if (schmWire == null || cvty == null)
                return false;

            // Only shared wires qualify; their share record must show at least two pin
            // connections, for example one at the start and one at the end.
            if (cvty.EntityChar == EntityCharacter.Share)
            {
                var shareConn = FindQueries.ShareConnectivity(design, cvty.EntityId);
                if (shareConn == null)
                    return false;

                // 2 이상이어야 한다.
                return (shareConn.PinConnectionCount >= 2);
            }

            return false;
        }

        /// <summary>
        /// 회원 입력양식 검사 및 예외처리
        /// </summary>
        public static Dictionary<string, string> CheckInputToRegister(string id, string pw, string nm)
        {
            // Each failed field adds one localized message under the key "Id", "PassWord" or
            // "Name"; an empty result means the input passed every check.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            var str = string.Empty;

            if (string.IsNullOrEmpty(id))
            {
                str = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CELL_ID);
                dict.Add("Id", str);
            }
            else
            {
                // A non-empty id must be 3 to 20 characters long inclusive; for example, "ab" and
                // a 21-character id both fail.
                if (id.Length < 3 || id.Length > 20)
                {
                    str = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.ID_CHRS);
                    dict.Add("Id", str); 
                }
            }

            if (string.IsNullOrEmpty(pw))
            {
                str = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CELL_PASSWORD2);
                dict.Add("PassWord", str);
            }
            else
            {
                // Password는 특수문자 허용이므로 체크 제외
                if (pw.Length < 7)
                {
                    str = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PASS_CHRS);
                    dict.Add("PassWord", str); 
                }
            }

            // The name field is only checked for presence, with no length limit.
            if (string.IsNullOrEmpty(nm))
            {
                str = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.CELL_NAME);
                dict.Add("Name", str);
            }

            return dict;
        }

        /// <summary>
        /// 대문자인지
        /// </summary>
        public static bool IsUpper(char c)
        {
            // '@' and '[' are the characters just before 'A' and just after 'Z' in ASCII, so this
            // is true exactly for 'A' to 'Z', the same range as IsUpperEnglish.
            return (('@' < c)
                    && ('[' > c))
                ? true
                : false;
        }

        /// <summary>
        /// 소문자인지
        /// </summary>
        public static bool IsLower(char c)
        {
            // '`' and '{' bracket 'a' to 'z' in ASCII, so only those 26 letters count; accented or
            // other Unicode letters do not.
            return (('`' < c)
                    && ('{' > c))
                ? true
                : false;
        }

        /// <summary>
        /// 대문자 영문인지
        /// </summary>
        public static bool IsUpperEnglish(char c)
        {
            return (c >= 'A' && c <= 'Z');
        }
        
        /// <summary>
        /// 숫자인지
        /// </summary>
        public static bool IsDigit(char c)
        {
            // Only ASCII '0' to '9' count, unlike char.IsDigit, which also accepts other Unicode
            // decimal digits.
            return (c >= '0' && c <= '9');
        }
        

        /// <summary>
        /// 입력한 색상이 존재하는지
        /// </summary>
        public static bool IsExistColor(string partType, string inputColor, Dictionary<string, ColorCodeElement> colorMap)
        {
            // 색상값이 없으면 패스
            if (string.IsNullOrEmpty(inputColor))
                return true;

            if (null == colorMap)
                return false;

            if (colorMap.Count == 0)
                return false;

            // 색상명 길이 역순으로
            var abbrInfo = colorMap.OrderByDescending(abbr => abbr.Key.Length);

            foreach (var v in abbrInfo)
            {
                var abbrKey = v.Key;

                // a 약어는 Yellow-Black  / inputColor은 BK-YE  경우 잘못된 색상 코드로 인식함 - 약어일 경우 alpha값에 의존하여 bool값 리턴 필요
                // 색상명을 하나씩 빼가며 체크
                if (inputColor.Contains(abbrKey))
                {
                    // Every occurrence of a key is removed. For example, with keys "BK" and "YE",
                    // the input "BK-YE" is reduced to "-".
                    inputColor = inputColor.Replace(abbrKey, string.Empty);
                }
            }

            // Any letter or digit left over means part of the input matched no known color, so the
            // input is rejected. Separators alone, such as "-", are accepted, while "BK-XX" leaves
            // "-XX" and fails.
            if (inputColor.Length > 0)
            {
                bool result = Regex.IsMatch(inputColor, @"[a-zA-Z0-9]");
                if (result)
                    return false;
            }

            // OK
            return true;
        }
    }
}

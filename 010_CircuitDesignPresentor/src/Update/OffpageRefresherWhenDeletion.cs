/*
 * Computes the undo actions that repair off-page cross-reference texts and off-page markers after
 * wires, pins or side segments of a schematic are deleted, or after pins lose their connection
 * while their wire keeps it. Init first turns the input into id sets and finds the wires whose
 * connection is released. Refresh then pairs each shared conductor entity's full cross-info list
 * with the infos being deleted. It walks that entity's usage items in every live design to delete
 * stale texts, redraw a single remaining text, or create new off-pages on released pins. Texts
 * still pending on shrinked side-segment wires are drawn next, and the base AddUpdateActions runs
 * last. Most work is queued in _actions, but CollectDelCrossInfos also edits share connections and
 * the design's removed-entity set directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Create.Text;
using GuiLabs.Undo;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.Action;

namespace CircuitDesignPresentor.Update
{
    /// <summary>
    /// Both entry modes share one pipeline: a deletion described by DelObjInfo, or a release-conn
    /// pass with explicit pins and ghost segments. Which one runs depends only on whether
    /// _delObjInfo is null. The id dictionaries hold the value 0 and serve only as sets.
    /// </summary>
    public class OffpageRefresherWhenDeletion : OffpageRefresher
    {
        List<String> _delWireSchmIds;
        List<String> _delPinSchmIds;
        List<String> _delSideSegmentIds;
        /// <summary>
        /// Wires that Refresh processes: deleted wires plus release-conn wires in the deletion
        /// mode, and only release-conn wires in the other mode.
        /// </summary>
        List<String> _delOrReleaseConnWireSchmIds;
        /// <summary>
        /// Set form of _delWireSchmIds. It is filled in InitByDelAction in the deletion mode and
        /// left empty by the second constructor, so both modes look it up safely after Init.
        /// </summary>
        Dictionary<String, Int32> _delWireSchmIdMap;
        Dictionary<String, Int32> _delPinSchmIdMap;
        /// <summary>
        /// In the deletion mode this starts empty and ReleaseConnShareWireSchmIds adds the match
        /// ids of deleted side segments to it; the second constructor supplies it directly.
        /// </summary>
        Dictionary<String, Int32> _releaseConnPinSchmMap;
        /// <summary>
        /// Wires whose pins get new off-pages in RefreshByPinDeletionOrDelConn; any usage item not
        /// in this set is skipped there.
        /// </summary>
        private Dictionary<String, Int32> _releaseConnWireSchmIdMap;
        private Dictionary<String, Int32> _delSideSegmentIdMap;
        /// <summary>
        /// Shrinked off-page infos per wire schm id, produced by side-segment deletion. An info is
        /// matched to a segment by OldAttachSegmentSchmId and redrawn on NewAttachSegmentSchmId.
        /// </summary>
        private Dictionary<String, List<WireUptOffPageInfo>> _uptInfosBySideSegmentDel;
        /// <summary>
        /// Replacement figures by segment schm id. When a segment is listed here, its ghost figure
        /// is handed to OffPageCreator instead of the segment-layer figure, and each key's parent
        /// wire seeds the release-conn wire search.
        /// </summary>
        private Dictionary<String, ZenbeNex.IFigure> _ghostSegmentMap;
        readonly DelObjInfo _delObjInfo;
        
        /// <summary>
        ///     구로직을 이용
        /// </summary>
        public OffpageRefresherWhenDeletion(ICircuitDesign design, CacheProjectManager cpm, DelObjInfo doi)
            :base(design, cpm, doi.UptInfo.UpdateSchmMap, doi.UptInfo.UpdateUsageMap)
        {
            // A non-null _delObjInfo makes Init take the deletion path; the id maps are built
            // later in InitByDelAction, not here.
            _delObjInfo = doi;
            _delWireSchmIds = doi.DelWireSchmIds;
            _delSideSegmentIds = doi.DelSideWireSegmentSchmIds;
            _delPinSchmIds = doi.DelPinSchmIds;
            _uptInfosBySideSegmentDel = doi.UpdateOffPageInfosBySideDelSegment;
            // Starts empty so that ReleaseConnShareWireSchmIds can add the pins matched by deleted
            // side segments.
            _releaseConnPinSchmMap = new Dictionary<string, int>();
            _ghostSegmentMap = new Dictionary<string, IFigure>();
        }

        // SingleRouteChain 에서 releaesConnPin 자동 삭제시 추가된 생성자.
        public OffpageRefresherWhenDeletion(ICircuitDesign design, CacheProjectManager cpm, Dictionary<String, SchmConn> uptSchmMap, Dictionary<String, Int32> releaseConnPinSchmMap, Dictionary<String, ZenbeNex.IFigure> ghostSegmentMap)
            : base(design, cpm, uptSchmMap, new Dictionary<String, Usage>())
        {
            // _delObjInfo stays null in this constructor, so Init takes
            // InitByReleaseConnWireAndPin.
            _releaseConnPinSchmMap = releaseConnPinSchmMap;
            _ghostSegmentMap = ghostSegmentMap;

            // Every deletion collection starts empty, so the shared Refresh code finds nothing
            // deleted and handles only the release-conn pins.
            _delWireSchmIds = new List<String>();
            _delSideSegmentIds = new List<String>();
            _delPinSchmIds = new List<String>();
            _delWireSchmIdMap = new Dictionary<String, Int32>();
            _delPinSchmIdMap = new Dictionary<String, Int32>();
            _delSideSegmentIdMap = new Dictionary<String, Int32>();
            _releaseConnWireSchmIdMap = new Dictionary<String, Int32>();
            _uptInfosBySideSegmentDel = new Dictionary<String, List<WireUptOffPageInfo>>();
        }
        
        /// <summary>
        /// The order matters. Init must build the sets before Refresh reads them. Refresh clears
        /// CrossRefString on the shrinked infos it redraws, so
        /// AddRemainShrinkedOffpageWireCrossTxts skips those and draws only the rest.
        /// </summary>
        public override List<AbstractAction> Do()
        {
            Init();
            Refresh();
            AddRemainShrinkedOffpageWireCrossTxts();
            AddUpdateActions();
            return _actions;
        }

        void Init()
        {
            if (_delObjInfo != null)
            {
                InitByDelAction();
            }
            else
            {
                InitByReleaseConnWireAndPin();
            }
        }

        void InitByDelAction()
        {
            // ToDictionary throws on a duplicate key, so each id list must hold distinct ids.
            _delWireSchmIdMap = _delWireSchmIds.ToDictionary(dw => dw, dw => Int32.Parse("0"));
            _delPinSchmIdMap = _delPinSchmIds.ToDictionary(dp => dp, dp => 0);
            _delSideSegmentIdMap = _delSideSegmentIds.ToDictionary(ds => ds, ds => 0);
            // Must come after _delPinSchmIdMap is assigned, because ReleaseConnShareWireSchmIds
            // reads it; the call also extends _releaseConnPinSchmMap.
            _releaseConnWireSchmIdMap = ReleaseConnShareWireSchmIds(_delWireSchmIdMap);            
            _delOrReleaseConnWireSchmIds = DsUtil.Merge<String>(_delWireSchmIds, _releaseConnWireSchmIdMap.Keys);
        }

        void InitByReleaseConnWireAndPin()
        {
            // A wire counts as release-conn only when it is both the parent of a ghost segment and
            // glued to one of the release-conn pins. For example, ghost segments on wires W1 and
            // W2 and a pin glued only to W2 give {W2}.
            var relConnWireSchmMap = new Dictionary<String, Int32>();
            var relConnPinSchmIdMap = new Dictionary<String, Int32>();
            
            foreach (String ghSegSchmId in _ghostSegmentMap.Keys)
            {
                var ghSegId = ghSegSchmId;
                var ghSeg = FindQueries.Schm(_design, ghSegId);
                if (!relConnWireSchmMap.ContainsKey(ghSeg.ParentId))
                {
                    relConnWireSchmMap.Add(ghSeg.ParentId, 0);
                }
            }

            foreach (String relConnPinSchmId in _releaseConnPinSchmMap.Keys)
            {
                var relConnPinSchmId_ = relConnPinSchmId;
                var rcPinSchm = FindQueries.Schm(_design, relConnPinSchmId_);
                foreach (var gp in rcPinSchm.GluePoints)
                {
                    foreach (var gl in gp.Glueiers)
                    {
                        var rcSegSchmId = gl.SchemSegmentId;
                        var rcSegSchm = FindQueries.Schm(_design, rcSegSchmId);
                        var rcWireSchm = rcSegSchm.ParentId;
                        if (relConnWireSchmMap.ContainsKey(rcWireSchm) && !relConnPinSchmIdMap.ContainsKey(rcWireSchm))
                        {
                            relConnPinSchmIdMap.Add(rcWireSchm, 0);
                        }
                    }
                }
            }

            // Nothing is deleted in this mode, so the same set serves as the release-conn wire map
            // and as the wire list for Refresh.
            _releaseConnWireSchmIdMap = relConnPinSchmIdMap;
            _delOrReleaseConnWireSchmIds = new List<String>(relConnPinSchmIdMap.Keys);
        }

        void Refresh()
        {
            // Keys are shared entity ids; FirstItem holds all of the entity's cross infos and
            // SecondItem holds those being deleted.
            Dictionary<String, Lemonade.Pair<List<String>, List<String>>> cib = CollectCrossInfoPairsAndShareConnUpdator(_delOrReleaseConnWireSchmIds);
            foreach (KeyValuePair<String, Lemonade.Pair<List<String>, List<String>>> pair in cib)
            {
                String scId = pair.Key;
                List<String> crossInfos = pair.Value.SecondItem;
                // Every live design holding a usage of the entity is visited, not only the current
                // one.
                foreach (ICircuitDesign idesign in _design.App.LiveDesigns.Values)
                {
                    var su = FindQueries.Usage(idesign, scId);
                    if (su == null)
                        continue;
                    int _enforcedUpdate = 0;
                    foreach (SchemUsageItem um in su.SchemUsageItems)
                    {
                        // Usage items that are themselves deleted wires are skipped; only
                        // surviving wires get their texts repaired.
                        if (_delWireSchmIdMap.ContainsKey(um.Id)) continue;
                        List<String> removedCrossInfos1 = RefreshByWireDeletion(idesign, um, pair.Value);
                        List<String> removedCrossInfos2 = RefreshByPinDeletionOrDelConn(idesign, um, pair.Value, scId);
                        // A design counts as changed when either pass reports a cross info, and an
                        // empty string returned by the pin pass still counts.
                        if (removedCrossInfos1.Count > 0 || removedCrossInfos2.Count > 0) _enforcedUpdate++;
                    }
                    // Only designs other than the current one get a RenderCadViewAction, and at
                    // most once each, because _enforceUpdatedDesigns records them.
                    if (_enforcedUpdate > 0 && !idesign.Id.Equals(_design.Id))
                    {
                        if (!_enforceUpdatedDesigns.ContainsKey(idesign.Id))
                        {
                            _enforceUpdatedDesigns.Add(idesign.Id, 0);
                            _actions.Add(new RenderCadViewAction(_design.Project, idesign));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the cross texts still left in shrinked infos after Refresh. Infos with an empty
        /// CrossRefString, including those Refresh already redrew, are skipped, and so are infos
        /// without a Topology.
        /// </summary>
        void AddRemainShrinkedOffpageWireCrossTxts()
        {
            var layersPerDesign = LayersInfo(_design);
            var annoLayer = layersPerDesign.AnnoLyr;
            foreach(var pair in _uptInfosBySideSegmentDel)
            {
                foreach(var wuoi in pair.Value)
                {
                    if (String.IsNullOrEmpty(wuoi.CrossRefString)) continue;
                    var uptSchm = UptSchm(_design, FindQueries.Schm(_design, wuoi.NewAttachSegmentSchmId));
                    var rect = wuoi.Topology;
                    var crossTxt = wuoi.CrossRefString;
                    // The new text is stored under an unused off-page attribute id of the updated
                    // schm for the new attach segment.
                    var attrId = uptSchm.OneUnusedOffPageTextAttrId;
                    System.Diagnostics.Debug.Assert(!String.IsNullOrEmpty(attrId));
                    
                    if (rect == null) continue;
                    var crtc = new CrossRefTextCreator(_design, uptSchm, rect);
                    _actions.AddRange(crtc.CreateActions(crossTxt, attrId, null));
                }
            }
        }

        /// <summary>
        ///     와이어의 삭제로 인해서, usage 항목의 부모항목 관련, 생성 및 삭제된 crossInfo를 선별해낸다.
        /// </summary>
        List<String> RefreshByWireDeletion(ICircuitDesign d, SchemUsageItem su, Lemonade.Pair<List<String>, List<String>> crossInfoPair)
        {
            // 업데이트 이전의 scis.
            Dictionary<String, Int32> originCrossInfos = crossInfoPair.FirstItem.ToDictionary(aci => aci, aci => Int32.Parse("0"));
            // removedCrossInfos is the entity's shared deleted list. originCrossInfos is a fresh
            // copy on each call and shrinks as matches are found.
            List<String> removedCrossInfos = crossInfoPair.SecondItem;
            List<String> updatedCrossInfos = new List<String>();

            var layersPerDesign = LayersInfo(d);            
            var annoLayer = layersPerDesign.AnnoLyr;
            var symLayer = layersPerDesign.SymLyr;
            var segLayer = layersPerDesign.SegLyr;
            var tol = layersPerDesign.Tor;

            var siSchm = FindQueries.Schm(d, su.Id);
            var relSchms = FindQueries.OffPageSegmentSchms(d, siSchm, null);
            // Whether a single remaining text may be redrawn is decided once, for all related
            // segments together.
            var updateOffPageRequired = BoolQueries.UpdateOffPageRequired(relSchms, removedCrossInfos);

            foreach (var rs in relSchms)
            {
                var rsId = rs.Id;
                var rsParent = rs.ParentId;
                foreach (KeyValuePair<String, String> pair in rs.FollowTexts)
                {
                    string rSchmAttrId = pair.Key;
                    string rEntityId = pair.Value;

                    // Only off-page follow texts are examined, and the value of each pair is the
                    // id of the text figure.
                    if (!BoolQueries.ContainsOffPageAttr(rSchmAttrId))
                        continue;

                    // entity id 는 text 의 id 이다.
                    if (String.IsNullOrEmpty(rEntityId))
                    {
                        continue;
                    }

                    var tFig = annoLayer.FindFigure(rEntityId);
                    var at = tFig as IText;
                    String removedTxt = at.Text;
                    
                    // A text is handled when its string equals one of the deleted cross infos.
                    foreach (var rc in removedCrossInfos)
                    {
                        if (!rc.Equals(removedTxt))
                            continue;
                        originCrossInfos.Remove(rc);
                        updatedCrossInfos.Add(rc);

                        var uptSpSchm = UptSchm(d, rs);

                        // 사이드 삭제에서 제거되지 않은 segment 인 경우, text 삭제를 수행한다.
                        bool isSideDelSegment = !_delSideSegmentIdMap.ContainsKey(rs.Id);
                        if (isSideDelSegment)
                        {
                            uptSpSchm.FollowTexts.Remove(rSchmAttrId);
                            _actions.Add(new DeleteFigureOnLayerAction(tFig, annoLayer, d.Presentor.SelectionService));
                            _actions.Add(new DeleteEntityAction(d.CDocument.SchematicConnMgr, FindQueries.Schm(d, tFig.UniqueName)));
                        }

                        // 다시 그리는 update 는 off page segment 가 삭제되거나 (와이어 삭제, 사이드 세그먼트 삭제), crossInfos 가 1개 남았을 경우 update 한다.
                        if (!updateOffPageRequired)
                        {
                            continue;
                        }
                        // A redraw happens only when exactly one cross info remains. With origin
                        // {A,B} and A deleted, {B} is left, so B is drawn alone; with origin
                        // {A,B,C} and A deleted, two remain and nothing is redrawn.
                        if (originCrossInfos.Count != 1)
                        {
                            continue;
                        }

                        var remainedTxt = originCrossInfos.Keys.First();
                        // On a side-deleted segment, the text moves onto the new attach segment of
                        // its shrinked info. Other segments get the text inside the fit box of the
                        // same attribute.
                        if (SideDelSegment(rsParent, rsId))
                        {
                            var uptscInfo = FindUptShrinkedOffPageInfo(rsParent, rsId);
                            if (uptscInfo != null)
                            {
                                // Clearing the string keeps AddRemainShrinkedOffpageWireCrossTxts
                                // from drawing the old text again.
                                uptscInfo.CrossRefString = "";
                                AddCrossTxt(d, uptscInfo, remainedTxt);
                            }
                        }
                        else
                        {
                            var topology = FindQueries.OffpageFitBoxWithDir(symLayer, uptSpSchm, rSchmAttrId);
                            if (topology == null)
                            {
                                continue;
                            }
                            var crtCreator = new CrossRefTextCreator(d, uptSpSchm, topology);
                            _actions.AddRange(crtCreator.CreateActions(remainedTxt, rSchmAttrId, null));
                        }
                    }   
                }
            }
            // Holds one entry for each deleted info that matched a text on this wire's off-page
            // segments.
            return updatedCrossInfos;
        }

        /// <summary>
        ///     pin 의 삭제 또는 wire 갱신(releaseConnKeeping)으로 인해서, usage 항목의 부모항목 관련, 생성 및 삭제된 crossInfo 를 선별해낸다.
        /// </summary>
        List<String> RefreshByPinDeletionOrDelConn(ICircuitDesign d, SchemUsageItem su, Lemonade.Pair<List<String>, List<String>> crossInfoPair, String wireId)
        {
            // Only release-conn wires get new off-pages; any other usage item yields an empty
            // list.
            if (!_releaseConnWireSchmIdMap.ContainsKey(su.Id)) return new List<String>();
            // releaseConnKeeping 와이어에 딸린 핀의 offpage 를 생성한다.
            var siSchm = FindQueries.Schm(d, su.Id);

            // 그림 상자.
            var layersPerDesign = LayersInfo(d);
            var aLyr = layersPerDesign.AnnoLyr;
            var sLyr = layersPerDesign.SegLyr;
            var updatedCrossInfos = new List<String>();

            // offpage 의 중복 텍스트는, shareEntity 가 보관하고 있는 crossInfos 에서 가져온다.
            // shareEntity 가 null 이면 상관없음. diagonal 와이어는 sharing 하지 않으므로.
            var shareConn = _cpm.ShareConnMgr.Find<ShareConn>(wireId);
            // Without a share connection for the entity, there are no cross infos to hand out.
            if (shareConn == null)
                return updatedCrossInfos;
            // Candidates are the entity's cross infos left after subtracting the deleted ones.
            var releaseConnCrossInfos = DsUtil.Subtract(crossInfoPair.FirstItem, crossInfoPair.SecondItem);

            // This first pass drops every candidate already owned by a pin this wire matches, so
            // new off-pages receive infos not shown by those pins.
            foreach (String mid in siSchm.MatchIds.Keys)
            {
                var mid_ = mid;

                // 핀의 삭제
                var matchSchm = FindQueries.Schm(d, mid_);

                if (matchSchm == null)
                {
                    continue;
                }
                if (shareConn != null && shareConn.FindConductorConnUsageItem(matchSchm.Id) != null)
                {
                    string matchCrossInfo = shareConn.FindConductorConnUsageItem(matchSchm.Id).CrossReferenceInfo;
                    releaseConnCrossInfos.Remove(matchCrossInfo);
                }
            }

            foreach (String mid in siSchm.MatchIds.Keys)
            {
                var mid_ = mid;
                
                // 핀의 삭제
                var matchSchm = FindQueries.Schm(d, mid_);

                if (matchSchm == null)
                {
                    continue;
                }

                // The second pass handles only matched pins that are deleted or release-conn.
                bool isUpdateRequired = _delPinSchmIdMap.ContainsKey(matchSchm.Id) || _releaseConnPinSchmMap.ContainsKey(matchSchm.Id);
                if (!isUpdateRequired)
                {
                    continue;
                }

                // 핀과 연관된 와이어 schms
                int releaseConnAddtionalCrossIndex = -1;
                foreach (var gp in matchSchm.GluePoints)
                {
                    foreach (var gl in gp.Glueiers)
                    {
                        var sideSchm = FindQueries.Schm(d, gl.SchemSegmentId);
                        var wireId_ = sideSchm.ParentId;
                        var entityId = FindQueries.EntityIdBySchmId(d, wireId_);
                        // Only segments of this same entity's wires get an off-page, and only when
                        // the wire is release-conn and not deleted.
                        if (!entityId.Equals(wireId))
                        {
                            continue;
                        }
                        if (!_releaseConnWireSchmIdMap.ContainsKey(wireId_))
                        {
                            continue;
                        }
                        if (_delWireSchmIdMap.ContainsKey(wireId_))
                        {
                            continue;
                        }

                        var crossInfo = "";
                        if (releaseConnCrossInfos.Count > 0)
                        {
                            releaseConnAddtionalCrossIndex++;
                            if (releaseConnAddtionalCrossIndex < releaseConnCrossInfos.Count)
                                crossInfo = releaseConnCrossInfos[releaseConnAddtionalCrossIndex];
                            else
                                crossInfo = releaseConnCrossInfos[0];
                        }
                        updatedCrossInfos.Add(crossInfo);

                        // A side-deleted segment reuses its shrinked info; any other segment gets
                        // a new off-page built by OffPageCreator.
                        if (SideDelSegment(wireId_, sideSchm.Id))
                        {
                            var uptscInfo = FindUptShrinkedOffPageInfo(wireId_, sideSchm.Id);
                            if (uptscInfo != null)
                            {
                                uptscInfo.CrossRefString = "";
                                AddCrossTxt(d, uptscInfo, crossInfo);
                            }
                        }
                        else
                        {
                            var uptWsm = UptSchm(d, sideSchm);
                            var spType = gl.GluePointType;
                            var sideFigure = sLyr.FindFigure(sideSchm.Id);
                            // A ghost figure registered for the segment replaces the segment-layer
                            // figure.
                            if (_ghostSegmentMap.ContainsKey(sideSchm.Id))
                                sideFigure = _ghostSegmentMap[sideSchm.Id];
                            var ocr = new OffPageCreator(d, uptWsm, sideFigure, spType, crossInfo, null);
                            _actions.AddRange(ocr.Do());
                        }
                    }
                }
            }
            return updatedCrossInfos;
        }

        /// <summary>
        /// Returns true only when the wire has shrinked infos and the segment is a deleted side
        /// segment. Callers check this before FindUptShrinkedOffPageInfo, whose dictionary indexer
        /// would throw for a missing wire.
        /// </summary>
        bool SideDelSegment(String wireSchmId, String segSchmId)
        {
            if (_uptInfosBySideSegmentDel.ContainsKey(wireSchmId) && _delSideSegmentIdMap.ContainsKey(segSchmId))
                return true;
            return false;
        }

        /// <summary>
        /// Returns the first info whose old attach segment is segSchmId, or null when none matches.
        /// </summary>
        WireUptOffPageInfo FindUptShrinkedOffPageInfo(String wireSchmId, String segSchmId)
        {
            var uptShrinkedOffPageInfos = _uptInfosBySideSegmentDel[wireSchmId];
            foreach(var uptShrinkedOffPageInfo in uptShrinkedOffPageInfos)
            {
                if(uptShrinkedOffPageInfo.OldAttachSegmentSchmId.Equals(segSchmId))
                {
                    var topology = uptShrinkedOffPageInfo.Topology;
                    return uptShrinkedOffPageInfo;
                }
            }
            return null;
        }
        /// <summary>
        /// Nothing is added for an empty text or a missing topology, yet callers have already
        /// cleared CrossRefString in either case.
        /// </summary>
        void AddCrossTxt(ICircuitDesign d, WireUptOffPageInfo wuoi, String crossTxt)
        {
            if (String.IsNullOrEmpty(crossTxt)) return;
            var topology = wuoi.Topology;
            var uptSchm = UptSchm(d, FindQueries.Schm(d, wuoi.NewAttachSegmentSchmId));
            var attrId = uptSchm.OneUnusedOffPageTextAttrId;
            if (topology == null) return;
            var crtc = new CrossRefTextCreator(d, uptSchm, topology);
            _actions.AddRange(crtc.CreateActions(crossTxt, attrId, null));
        }
        /// <summary>
        ///     delWireSchmIds 에서 제거되는 핀들의 소속 와이어 schm id 중에서 addtional cross 텍스트가 유지되는 (releaseConn) 텍스트의 와이어 schm id 
        /// </summary>
        /// <returns></returns>
        Dictionary<String,Int32> ReleaseConnShareWireSchmIds(Dictionary<String, Int32> delWireSchmIds)
        {
            // Collects, without duplicates, the wires that stay but lose a connection. A wire
            // glued to a deleted pin counts only if its connectivity is EC_ACC and the wire itself
            // is not deleted. A surviving wire whose deleted side segment had matches counts too.
            var releaseConnShareWireSchmIds = new Dictionary<String, Int32>();         
            
            /*
             * 점근적으로 반복 수행.
             *  a. delPin 의 anchor 를 순회하면서, 각각의 schm 에 대해 releaseConnKeeping 텍스트를 가진 와이어를 찾고, uptWire 를 수집한다.
             *  b. delWire 의 segment 를 순회하오, acnhor 의 pin 으로부터
             *      crossInfos 가 없는 relConn 텍스트를 가진 pin 을 찾고, uptWire 를 수집한다.
             *  c. 수집했던 uptWire 에 대해서 relConnPin 을 이용하여 releaseConn 추가시킨다.
             * */

            foreach (String delPinSchmId in _delPinSchmIds)
            {
                var delPinSchmId_ = delPinSchmId;
                var delPinSchm = FindQueries.Schm(_design, delPinSchmId_);

                foreach (var gp in delPinSchm.GluePoints)
                {
                    foreach (var gl in gp.Glueiers)
                    {
                        var glSeg = gl.SchemSegmentId;
                        var glSegSchm = FindQueries.Schm(_design, glSeg);
                        var glWire = glSegSchm.ParentId;
                        var glWireSchm = FindQueries.Schm(_design, glWire);
                        var glEnt = CircuitDesignPackage.FindQueries.Cvty(_design, glWireSchm);
                        if (glEnt.EntityChar != EntityCharacter.EC_ACC)
                            continue;
                        if (!delWireSchmIds.ContainsKey(glWire) && !releaseConnShareWireSchmIds.ContainsKey(glWire))
                            releaseConnShareWireSchmIds.Add(glWire, 0);
                    }
                }
            }

            // As a side effect, the matches of each such segment join _releaseConnPinSchmMap
            // unless they are deleted pins, so later passes give those pins off-pages.
            foreach(String delSegSchmId in _delSideSegmentIds)
            {
                var delSegSchm = FindQueries.Schm(_design, delSegSchmId);
                var segWire = delSegSchm.ParentId;
                if (delWireSchmIds.ContainsKey(segWire))
                    continue;
                // A deleted segment without matches releases nothing.
                if (!delSegSchm.ExistMatchs)
                    continue;
                if (!releaseConnShareWireSchmIds.ContainsKey(segWire))
                    releaseConnShareWireSchmIds.Add(segWire, 0);

                foreach (String mid in delSegSchm.MatchIds.Keys)
                {
                    var mid_ = mid;
                    if (!_delPinSchmIdMap.ContainsKey(mid_) && !_releaseConnPinSchmMap.ContainsKey(mid_))
                        _releaseConnPinSchmMap.Add(mid_, 0);
                }
            }
            return releaseConnShareWireSchmIds;
        }

        /// <summary>
        /// Pairs, for each shared entity, all its cross infos with those being deleted; the keys
        /// come from the full collection.
        /// </summary>
        Dictionary<String, Lemonade.Pair<List<String>, List<String>>> CollectCrossInfoPairsAndShareConnUpdator(List<String> delOrReleaseConnWireSchmIds)
        {
            // crossRef, delCrossRef
            Dictionary<String, Lemonade.Pair<List<String>, List<String>>> crossInfosDelCrossInfosByEnt = new Dictionary<String, Pair<List<String>, List<String>>>();

            // All cross infos are collected before CollectDelCrossInfos removes usage items from
            // the share connection it finds.
            Dictionary<String, List<String>> aCrossInfosByShareEntity =
                CollectAllCrossInfos(_cpm.ShareConnMgr, delOrReleaseConnWireSchmIds);

            Dictionary<String, List<String>> dCrossInfosByShareEntity =
                CollectDelCrossInfos(delOrReleaseConnWireSchmIds);

            List<String> delCrossEntityIds = new List<String>(aCrossInfosByShareEntity.Keys);

            foreach (String entId in delCrossEntityIds)
            {
                crossInfosDelCrossInfosByEnt.Add(entId, new Pair<List<String>, List<String>>(aCrossInfosByShareEntity[entId], dCrossInfosByShareEntity[entId]));
            }
            return crossInfosDelCrossInfosByEnt;
        }
        
        /// <summary>
        ///     삭제될 cross information 을 선별해낸다.
        /// </summary>
        Dictionary<String, List<String>> CollectDelCrossInfos(List<String> delOrReleaseConnWireSchmIds)
        {
            // Builds, for each entity, the cross infos of pins that lose their wire. As it goes,
            // it drops those pins' usage items from the updated share connection.
            var delCrossInfos = new Dictionary<String, List<String>>();
            var shareEntMgr = _design.Project.ShareEntityMgrFromMemory;

            Dictionary<String, Int32> delEntityIds = new Dictionary<String, Int32>();

            foreach (String delWireSchmId in delOrReleaseConnWireSchmIds)
            {
                var delWireSchm = FindQueries.Schm(_design, delWireSchmId);
                if (delWireSchm == null)
                {
                    continue;
                }

                // delWireSchm parent 있음을 고려하는 작업은 필요하지 않다.
                // ghost wire 는 ghost acc 의 map 에 의해서 자동 삭제된다.
                
                var delWireCvty = FindQueries.Cvty(_design, delWireSchm);
                if(delWireCvty == null)
                {
                    continue;
                }
                // Only EC_ACC wires take part, and each entity is handled once, since the loop
                // below walks all of its usage items anyway.
                if (delWireCvty.EntityChar != EntityCharacter.EC_ACC)
                {
                    continue;
                }
                var delWireEntId = delWireCvty.EntityId;
                if (delEntityIds.ContainsKey(delWireEntId))
                {
                    continue;
                }
                delEntityIds.Add(delWireEntId, 0);

                // double listing with ghost over all delete
                if (delWireSchm.ExistMatchs && !_design.RemovedSharedConductorEntityIds.ContainsKey(delWireEntId))
                    _design.RemovedSharedConductorEntityIds.Add(delWireEntId, 0);

                if (!delCrossInfos.ContainsKey(delWireEntId))
                    delCrossInfos.Add(delWireEntId, new List<String>());

                var conductorUsage = FindQueries.Usage(_design, delWireEntId);
                // Each usage item of the entity is a wire schm. Its matched pins are all taken
                // when that wire is deleted; otherwise only the deleted or release-conn pins are
                // taken.
                foreach (SchemUsageItem sui in conductorUsage.SchemUsageItems)
                {
                    delWireSchm = FindQueries.Schm(_design, sui.Id);
                    var delPinSchmIds = new Dictionary<String, int>();
                    if (delWireSchm != null)
                    {
                        foreach (String matchId in delWireSchm.MatchIds.Keys)
                        {
                            var matchId_ = matchId;
                            // delOrRelease 변경될 핀의 상대 연결 와이어에 deleteWire 가 포함되는 경우 대상.
                            if (_delWireSchmIdMap.ContainsKey(delWireSchm.Id))
                            {
                                delPinSchmIds.Add(matchId_, 0);
                            }
                            // delOrRelease 변경될 핀 중에서 연결되는 와이어에 크로스 정보가 releaseConnKeeping 되는 경우 대상.
                            else if (_delPinSchmIdMap.ContainsKey(matchId_) || _releaseConnPinSchmMap.ContainsKey(matchId_))
                                delPinSchmIds.Add(matchId_, 0);
                        }
                    }

                    var dpSchmsCnt = delPinSchmIds.Count;
                    // Wires with no affected pins leave the share connection untouched.
                    if (dpSchmsCnt == 0)
                    {
                        continue;
                    }

                    ShareConn shareConn = ManagerFactory.FindUpdatedShareConn(_cpm, delWireEntId);

                    // 업데이트 이전의 cross 정보를 소유하는 지, del or release 인지 판별하여, del cross 정보로 분류한다.
                    foreach (String delPinSchmId in delPinSchmIds.Keys)
                    {
                        var delPinSchmId_ = delPinSchmId;
                        // A missing share connection, or a pin without a usage item, adds nothing
                        // to the deleted list.
                        if (shareConn == null)
                        {
                            continue;
                        }
                        var usageItem = shareConn.FindConductorConnUsageItem(delPinSchmId_);
                        if (usageItem == null)
                        {
                            continue;
                        }

                        // 지워지지 않는 keepConn 핀의 소속 와이어 usage 와 다이어그램을 업데이트 해준다.
                        delCrossInfos[delWireEntId].Add(usageItem.CrossReferenceInfo);
                        shareConn.RemoveConductorConnUsageItem(delPinSchmId_);
                    }
                }
            }
            return delCrossInfos;
        }
    }
}

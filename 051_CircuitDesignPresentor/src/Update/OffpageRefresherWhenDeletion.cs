/*
 * Works out which off-page cross-reference texts must change after wires, wire segments or pins
 * are deleted, or after a pin's connection to a shared conductor is released, and queues the
 * undoable actions that make those changes. Init first turns the input ids into lookup maps and
 * the set of affected wire ids. CollectCrossInfoPairsAndShareConnUpdator then gathers, per
 * conductor entity, every cross-reference string and the removed ones, taking the removed pins'
 * usage items out of the updated share conn as it goes. Refresh walks each live design that uses
 * such an entity, deleting stale texts and adding replacement texts or off-page markers.
 * AddRemainShrinkedOffpageWireCrossTxts writes the strings still held by shrunk-wire infos, and
 * all work goes into the inherited _actions list that Do returns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Delete;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Update
{
    /// <summary>
    /// Has two ways in: the DelObjInfo constructor for a delete action, and the map-based
    /// constructor for released connections. Init chooses between them by whether _delObjInfo is
    /// null.
    /// </summary>
    public class OffpageRefresherWhenDeletion : OffpageRefresher
    {
        /// <summary>
        /// Id lists taken from DelObjInfo. In the map-based constructor they start empty, so only
        /// the release-connection path produces work.
        /// </summary>
        private List<string> _delWireSchmIds;
        private List<string> _delPinSchmIds;
        private List<string> _delSideSegmentIds;
        private List<string> _delOrReleaseConnWireSchmIds;
        /// <summary>
        /// Lookup maps keyed by schematic id, with a dummy value of 0. For the DelObjInfo
        /// constructor they stay null until InitByDelAction builds them, so no refresh method may
        /// run before Init.
        /// </summary>
        private Dictionary<string, int> _delWireSchmIdMap;
        private Dictionary<string, int> _delPinSchmIdMap;
        /// <summary>
        /// Pins whose connection to a wire is released. The caller either supplies them, or they
        /// start empty and ReleaseConnShareWireSchmIds fills them with the matched pins of
        /// side-deleted segments.
        /// </summary>
        private Dictionary<string, int> _releaseConnPinSchmMap;
        private Dictionary<string, int> _releaseConnWireSchmIdMap;
        private Dictionary<string, int> _delSideSegmentIdMap;

        /// <summary>
        /// Keyed by wire schematic id. Each info ties an old attach segment (a deleted side
        /// segment) to a new attach segment, and carries the topology and cross string to place on
        /// the new one.
        /// </summary>
        private Dictionary<string, List<WireUptOffPageInfo>> _uptInfosBySideSegmentDel;
        /// <summary>
        /// Segment figures supplied by the caller, keyed by segment schematic id. Their parent
        /// wires mark the released wires, and RefreshByPinDeletionOrDelConn uses these figures in
        /// place of a layer lookup.
        /// </summary>
        private Dictionary<string, IFigure> _ghostSegmentMap;

        private readonly DelObjInfo _delObjInfo;
 

        /// <summary>
        /// The DelObjInfo's update-schematic and usage maps go to the base class.
        /// _releaseConnPinSchmMap starts empty because ReleaseConnShareWireSchmIds adds to it.
        /// </summary>
        public OffpageRefresherWhenDeletion(ICircuitDesign design, CacheProjectManager cpm, DelObjInfo doi) : base(design, cpm,doi.UptInfo.UpdateSchmMap,doi.UptInfo.UpdateUsageMap)
        {
            _delObjInfo = doi; ;
            _delWireSchmIds = doi.DelWireSchmIds;
            _delSideSegmentIds = doi.DelSideWireSegmentSchmIds;
            _delPinSchmIds = doi.DelPinSchmIds;
            _uptInfosBySideSegmentDel = doi.UpdateOffPageInfosBySideDelSegment;

            _releaseConnPinSchmMap = new Dictionary<string, int>();
            _ghostSegmentMap = new Dictionary<string, IFigure>();
        }
        /// <summary>
        /// Release path: there is no DelObjInfo, every deletion collection is empty and the base
        /// gets an empty usage map. Refresh therefore only acts on wires tied to the released pins
        /// and ghost segments.
        /// </summary>
        public OffpageRefresherWhenDeletion(ICircuitDesign design, CacheProjectManager cpm, Dictionary<string,SchmConn> uptSchmMap, Dictionary<string, int> releaseConnPinSchmMap, Dictionary<string, IFigure> ghostSegmentMap) : base(design, cpm,uptSchmMap,new Dictionary<string,Usage>())
        {
            _releaseConnPinSchmMap = releaseConnPinSchmMap;
            _ghostSegmentMap = ghostSegmentMap;

            _delWireSchmIds = new List<string>();
            _delSideSegmentIds = new List<string>();
            _delPinSchmIds = new List<string>();
            _delWireSchmIdMap = new Dictionary<string, int>();
            _delPinSchmIdMap = new Dictionary<string, int>();
            _delSideSegmentIdMap = new Dictionary<string, int>();
            _releaseConnWireSchmIdMap = new Dictionary<string, int>();
            _uptInfosBySideSegmentDel = new Dictionary<string, List<WireUptOffPageInfo>>();
        }

        /// <summary>
        /// Order matters here. Init builds the maps every later step reads.
        /// AddRemainShrinkedOffpageWireCrossTxts runs after Refresh because Refresh clears
        /// CrossRefString on the infos it has already turned into texts, so those strings are not
        /// written twice.
        /// </summary>
        public override List<AbstractAction> Do()
        {

            Init();
            Refresh();
            AddRemainShrinkedOffpageWireCrossTxts();
            AddUpdateActions();
            return _actions;
        }
        private void Init()
        {
            if (_delObjInfo != null)
                InitByDelAction();
            else
                InitByReleaseConnWireAndPin();
        }
        private void InitByDelAction()
        {
            // Only the keys are used, for ContainsKey checks. ToDictionary throws on a duplicate
            // id in a list.
            _delWireSchmIdMap = _delWireSchmIds.ToDictionary(dw=>dw, dw=> 0);
            _delPinSchmIdMap = _delPinSchmIds.ToDictionary(dp=>dp,dp=> 0);
            _delSideSegmentIdMap = _delSideSegmentIds.ToDictionary(ds=>ds,ds=> 0);
            // Must follow the line above, because ReleaseConnShareWireSchmIds reads
            // _delPinSchmIdMap; it also adds pins to _releaseConnPinSchmMap.
            _releaseConnWireSchmIdMap = ReleaseConnShareWireSchmIds(_delWireSchmIdMap);
            // Affected wires are the deleted ones plus the surviving ones whose pin connection is
            // released. CollectCrossInfoPairsAndShareConnUpdator takes this combined list.
            _delOrReleaseConnWireSchmIds = DsUtil.Merge(_delWireSchmIds, _releaseConnWireSchmIdMap.Keys);
        }
        private void InitByReleaseConnWireAndPin()
        {
            // The first set holds the parent wires of the ghost segments. The second holds those
            // of them that are also glued to a released pin, and only the second set is treated as
            // affected.
            var releaseConnWireSchmIds = new Dictionary<string, int>();
            var delOrReleaseConnWireSchmIds = new Dictionary<string, int>();

            foreach (var sdid in _ghostSegmentMap.Keys)
            {
                var sdSchm = FindQueries.Schm(_design, sdid);
                if (!releaseConnWireSchmIds.ContainsKey(sdSchm.ParentId))
                {
                    releaseConnWireSchmIds.Add(sdSchm.ParentId,0);
                }
            }
            foreach (var pinId in _releaseConnPinSchmMap.Keys)
            {
                var pinSchm = FindQueries.Schm(_design, pinId);
                foreach (var pt in pinSchm.GluePoints)
                {
                    foreach (var gid in pt.Glueiers)
                    {
                        var sdid = gid.SchemSegmentId;
                        var sdSchm = FindQueries.Schm(_design, sdid);
                        var wireSchmId = sdSchm.ParentId;
                        // Example: ghost segments belong to wires W1 and W2, and a released pin is
                        // glued only to a segment of W2; the result is W2 alone. Each wire is kept
                        // once.
                        if (releaseConnWireSchmIds.ContainsKey(wireSchmId)&&!delOrReleaseConnWireSchmIds.ContainsKey(wireSchmId))
                        {
                            delOrReleaseConnWireSchmIds.Add(wireSchmId,0);
                        }
                    }
                }
            }
            // The same set serves as both the release-connection map and the affected list.
            // _delWireSchmIdMap stays empty on this path.
            _releaseConnWireSchmIdMap = delOrReleaseConnWireSchmIds;
            _delOrReleaseConnWireSchmIds = new List<string>(delOrReleaseConnWireSchmIds.Keys);
        }
        private void Refresh()
        {
            // Keys of the result are conductor entity ids, although the loop names them
            // wireSchmId. FirstItem lists every cross-reference string of the entity, and
            // SecondItem lists the ones removed.
            var crossInfoPairs = CollectCrossInfoPairsAndShareConnUpdator(_delOrReleaseConnWireSchmIds);
            var uptDss = _design.App.LiveDesigns.Values;
            {
                foreach (var pair in crossInfoPairs)
                {
                    var wireSchmId = pair.Key;
                    var refStrs = pair.Value.SecondItem;
                    {
                        foreach (var d in uptDss)
                        {
                            
                            {
                                // Each live design is checked for a usage of the entity, and
                                // designs without one are skipped.
                                var usage = FindQueries.Usage(d, wireSchmId);
                                if (usage == null) continue;
                                int updateFlag = 0;
                                foreach (var su in usage.SchemUsageItems)
                                {
                                    // Usage items whose wire schematic is being deleted are
                                    // skipped.
                                    if (_delWireSchmIdMap.ContainsKey(su.Id)) continue;

                                    {
                                        // Both refreshes run for each item. updateFlag counts the
                                        // items where either one returned a string, including an
                                        // empty string from RefreshByPinDeletionOrDelConn.
                                        var uptTxtIds1 = RefreshByWireDeletion(d, su, pair.Value);
                                        var uptTxtIds2 = RefreshByPinDeletionOrDelConn(d, su, pair.Value, wireSchmId);
                                        if (uptTxtIds1.Count > 0||uptTxtIds2.Count>0) updateFlag++;
                                    }
                                }
                                // A changed design other than the current one is rendered again,
                                // once per design. _enforceUpdatedDesigns stops a second
                                // RenderCadViewAction when several entities touch the same design.
                                if (updateFlag > 0 && !d.Id.Equals(_design.Id))
                                {
                                    if (!_enforceUpdatedDesigns.ContainsKey(d.Id))
                                    {
                                        _enforceUpdatedDesigns.Add(d.Id, 0);
                                        _actions.Add(new RenderCadViewAction(_design.Project, d));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        } 
        private void AddRemainShrinkedOffpageWireCrossTxts()
        {
            var lpd = LayersInfo(_design);
            var annoLyr = lpd.AnnoLyr;
            foreach (var pair in _uptInfosBySideSegmentDel)
            {
                foreach (var info in pair.Value)
                {
                    // An empty string means Refresh already placed this info's text through
                    // AddCrossTxt, or there was nothing to write.
                    if (string.IsNullOrEmpty(info.CrossRefString))
                        continue;
                    // The text goes on the new attach segment in the current design, using a free
                    // off-page text attribute of its updatable schematic.
                    var uptSchm = UptSchm(_design, FindQueries.Schm(_design, info.NewAttachSegmentSchmId));
                    var crossTopology = info.Topology;
                    var crossRefString = info.CrossRefString;
                    var attrId = uptSchm.OneUnusedOffPageTextAttrId;
                    Debug.Assert(!String.IsNullOrEmpty(attrId));
                    // A missing topology skips just this info, so later infos are still handled.
                    if (crossTopology == null)
                        continue;
                    var ctc = new CrossRefTextCreator(_design, uptSchm, crossTopology);
                    _actions.AddRange(ctc.CreateActions(crossRefString, attrId));
                }
            }
        }
        private List<string> RefreshByWireDeletion(ICircuitDesign d, SchemUsageItem su, Pair<List<string>, List<string>> crossInfoPair)
        {
            // refStrsMap begins with every cross string of the entity. It loses each deleted
            // string as that string's text is found, so its count is the number still remaining at
            // that point.
            var refStrsMap = crossInfoPair.FirstItem.ToDictionary(aci=>aci,aci=>0);
            var refStrs = crossInfoPair.SecondItem;
            var uptRefStrs = new List<string>();

            var lpd = LayersInfo(d);
            var annoLyr = lpd.AnnoLyr;
            var symbLyr = lpd.SymLyr;
            var segLyr = lpd.SegLyr;
            var tor = lpd.Tor;

            var su0Schm = FindQueries.Schm(d, su.Id);
            var osssSchms = FindQueries.OffPageSegmentSchms(d, su0Schm);           
            // re is decided once for the whole set of off-page segments of this usage item, and it
            // gates every replacement below.
            var re = BoolQueries.UpdateOffPageRequired(osssSchms, refStrs);
            foreach (var schm in osssSchms)
            {
                var segId = schm.Id;
                var wireSchmId = schm.ParentId;

                foreach (var ft in schm.FollowTexts)
                {
                    var attrSchmId = ft.Key;
                    var ftSchmId = ft.Value;

                    // Only off-page attributes that have a text id are considered. The text's
                    // content is then compared against the deleted strings.
                    if(!BoolQueries.ContainsOffPageAttr(attrSchmId))
                        continue;
                    if (string.IsNullOrEmpty(ftSchmId)) continue;
                    var txt = annoLyr.FindFigure(ftSchmId);
                    var txtStr = (txt as IText).Text;

                    foreach (var crossStr in refStrs)
                    {
                        if (!crossStr.Equals(txtStr)) continue;
                        refStrsMap.Remove(crossStr);
                        uptRefStrs.Add(crossStr);
                        var uptSchm = UptSchm(d, schm);
                        // isSsd is true when the segment is not a side-deleted one. Only then are
                        // the follow-text link, the text figure and its entity removed here.
                        var isSsd = !_delSideSegmentIdMap.ContainsKey(schm.Id);
                        if (isSsd)
                        {                       
                            uptSchm.FollowTexts.Remove(attrSchmId);

                            _actions.Add(new DeleteFigureOnLayerAction(txt, annoLyr, d.Presentor.SelectionService));
                            _actions.Add(new DeleteEntityAction(d.CDocument.SchematicConnMgr, FindQueries.Schm(d, txt.UniqueName)));
                        }
                        // A replacement is written only when exactly one string remains. Example:
                        // all strings are [A, B, C] and the deleted ones are [B, C]. After B
                        // matches, two remain and nothing is added; after C matches, only A
                        // remains, and A becomes the new text.
                        if (!re)
                            continue;
                        if (refStrsMap.Count != 1)
                            continue;
                        var leftStr = refStrsMap.Keys.First();

                        // For a side-deleted segment the new text goes on the info's new attach
                        // segment. Clearing CrossRefString first keeps
                        // AddRemainShrinkedOffpageWireCrossTxts from writing the old string there
                        // as well.
                        if (SideDelSegment(wireSchmId, segId))
                        {
                            var offPageInfo = FindUptShrinkedOffPageInfo(wireSchmId, segId);
                            if (offPageInfo != null)
                            {
                                offPageInfo.CrossRefString = "";
                                AddCrossTxt(d, offPageInfo,leftStr);
                            }
                            continue;
                        }

                        // Otherwise the text is recreated on the same attribute, placed by the fit
                        // box found on the symbol layer. If no fit box is found, nothing is added.
                        var topology = FindQueries.OffpageFitBoxWithDir(symbLyr, uptSchm, attrSchmId);
                        if (topology == null)
                            continue;
                        var ctc = new CrossRefTextCreator(d, uptSchm, topology);
                        _actions.AddRange(ctc.CreateActions(leftStr, attrSchmId));

                    }
                }
            }
            // The returned strings are the deleted strings that had a text in this usage item.
            // Refresh only checks whether the list is empty.
            return uptRefStrs;
        }
        private List<string> RefreshByPinDeletionOrDelConn(ICircuitDesign d, SchemUsageItem su, Pair<List<string>, List<string>> crossInfoPair, string wireId)
        {
            // Applies only to wires on the release-connection list; any other wire yields an empty
            // list and no actions.
            if(!_releaseConnWireSchmIdMap.ContainsKey(su.Id))
                return new List<string>();
            var su0Schm = FindQueries.Schm(d, su.Id);
            var lpd = LayersInfo(d);
            var annoLyr = lpd.AnnoLyr;
            var segLyr = lpd.SegLyr;
            var uptRefStrs = new List<string>();

            // Without a share conn for the entity there is nothing to reassign.
            var uptShareConn = _cpm.ShareConnMgr.Find<ShareConn>(wireId);
            if (uptShareConn == null)
                return uptRefStrs;
            // remainRefStrs starts as the entity's strings minus the deleted ones. The next loop
            // also drops the strings of pins this wire still matches, leaving only other pins'
            // strings to hand out.
            var remainRefStrs = DsUtil.Subtract(crossInfoPair.FirstItem, crossInfoPair.SecondItem);
            foreach (var pinSchmId in su0Schm.MatchIds.Keys)
            {
                var pinSchm = FindQueries.Schm(d, pinSchmId);
                if (pinSchm==null)
                    continue;
                if (uptShareConn.FindConductorConnUsageItem(pinSchm.Id) != null)
                {
                    var crf = uptShareConn.FindConductorConnUsageItem(pinSchm.Id).CrossReferenceInfo;
                    remainRefStrs.Remove(crf);
                }
            }
            foreach (var pinSchmId in su0Schm.MatchIds.Keys)
            {
                var pinSchm = FindQueries.Schm(d, pinSchmId);
                if (pinSchm==null)
                    continue;
                // Only matched pins that are deleted or released get new off-page markers.
                var delFlag = _delPinSchmIdMap.ContainsKey(pinSchm.Id)||_releaseConnPinSchmMap.ContainsKey(pinSchm.Id);

                if (!delFlag)
                    continue;
                // index restarts for each pin and advances once per qualifying glued segment.
                var index = -1;
                foreach (var pt in pinSchm.GluePoints)
                {
                    foreach (var gid in pt.Glueiers)
                    {
                        var sdid = gid.SchemSegmentId;
                        var sdSchm = FindQueries.Schm(d, sdid);
                        if (sdSchm == null)
                            continue;
                        var wireSchmId = sdSchm.ParentId;

                        // A glued segment qualifies only when its wire belongs to this entity, is
                        // on the release-connection list and is not itself deleted.
                        var entityId = FindQueries.EntityIdBySchmId(d, wireSchmId);
                        if (!entityId.Equals(wireId))
                            continue;

                        if (!_releaseConnWireSchmIdMap.ContainsKey(wireSchmId))
                            continue;

                        if (_delWireSchmIdMap.ContainsKey(wireSchmId))
                            continue;

                        {
                            // Determine cross id string
                            string crossStr = "";
                            // Strings are handed out in order and wrap to the first once used up.
                            // Example: with [X, Y] remaining, three qualifying segments on one pin
                            // get X, Y, X. With none remaining the string is empty, yet it is
                            // still added to the result, so Refresh counts the design as updated.
                            if(remainRefStrs.Count>0)
                            {
                                index++;
                                if(index<remainRefStrs.Count)
                                crossStr = remainRefStrs[index];
                                else
                                crossStr = remainRefStrs[0];
                            }
                            uptRefStrs.Add(crossStr);
                            // A side-deleted segment is handled as in RefreshByWireDeletion. The
                            // info's string is cleared, and the chosen string, if not empty, is
                            // placed on the new attach segment.
                            if (SideDelSegment(wireSchmId, sdSchm.Id))
                            {
                                var offPageInfo = FindUptShrinkedOffPageInfo(wireSchmId, sdSchm.Id);
                                if (offPageInfo != null)
                                {
                                    offPageInfo.CrossRefString = "";
                                    AddCrossTxt(d, offPageInfo,crossStr);
                                }
                                continue;
                            }
                            var uptSchm = UptSchm(d, sdSchm);
                            var pointType = gid.GluePointType;
                            var s = segLyr.FindFigure(sdSchm.Id);
                            // A ghost segment figure from the caller replaces the one found on the
                            // layer, so the off-page marker is built from that figure.
                            if(_ghostSegmentMap.ContainsKey(sdSchm.Id))
                                s = _ghostSegmentMap[sdSchm.Id];
                            var opc = new OffPageCreator(d, uptSchm, s, pointType, crossStr);
                            _actions.AddRange(opc.Do());
                        }
                    }
                }
            }
            return uptRefStrs;
        }
 
        private bool SideDelSegment(string wireSchmId, string segSchmId)
        {
            // True only when the wire has shrink infos and the segment is one of the deleted side
            // segments. Callers test this before FindUptShrinkedOffPageInfo, which indexes
            // _uptInfosBySideSegmentDel directly.
            if (_uptInfosBySideSegmentDel.ContainsKey(wireSchmId) && _delSideSegmentIdMap.ContainsKey(segSchmId))
                return true;
            return false;
        }
        private WireUptOffPageInfo FindUptShrinkedOffPageInfo(string wireSchmId, string segSchmId)
        {
            // Returns the first info whose old attach segment is the given one, or null when none
            // matches.
            var uptInfos = _uptInfosBySideSegmentDel[wireSchmId];
            foreach (var info in uptInfos)
            {
                if (info.OldAttachSegmentSchmId.Equals(segSchmId))
                {
                    var topology = info.Topology;
                    return info;
                }
            }
            return null;
        }
        
        private void AddCrossTxt(ICircuitDesign d, WireUptOffPageInfo wuoi, string crossTxt)
        {
            // An empty string adds nothing. A null topology also adds nothing, though the
            // attribute id has already been read by then.
            if (string.IsNullOrEmpty(crossTxt))
                return;
             var topology = wuoi.Topology;
            var uptSchm = UptSchm(d, FindQueries.Schm(d, wuoi.NewAttachSegmentSchmId));
            var uptAttrId = uptSchm.OneUnusedOffPageTextAttrId;
            if (topology == null)
                return;
            var ctc = new CrossRefTextCreator(d, uptSchm, topology);
            _actions.AddRange(ctc.CreateActions(crossTxt, uptAttrId));
        }
        /// <summary>
        /// Returns the surviving wires affected by the deletion as a map of wire ids. It reads
        /// _delPinSchmIdMap and adds to _releaseConnPinSchmMap, so it must run after those maps are
        /// set up.
        /// </summary>
        private Dictionary<string, int> ReleaseConnShareWireSchmIds(Dictionary<string, int> delWireSchmIds)
        {
            var delOrReleaseConnWireSchmIds = new Dictionary<string, int>();
            //根据针脚创建OffPage的类型，查找共享线
            foreach (var pid in _delPinSchmIds)
            {
                var pschm = FindQueries.Schm(_design, pid);
                foreach (var pt in pschm.GluePoints)
                {
                    foreach (var gid in pt.Glueiers)
                    {
                        var sdid = gid.SchemSegmentId;
                        var sdSchm = FindQueries.Schm(_design, sdid);
                        if (sdSchm == null)
                            continue;
                        var wireSchmId = sdSchm.ParentId;
                        var wireSchm = FindQueries.Schm(_design, wireSchmId);
                        var cvty = FindQueries.Cvty(_design, wireSchm);
                        // Only conductor wires glued to a deleted pin count. Other entity kinds
                        // are skipped, and so are deleted wires and repeats.
                        if (cvty.EntityChar != EntityCharacter.conductor)
                        {
                            continue;
                        }
                        if (!delWireSchmIds.ContainsKey(wireSchmId)&&!delOrReleaseConnWireSchmIds.ContainsKey(wireSchmId))
                            delOrReleaseConnWireSchmIds.Add(wireSchmId, 0);
                    }
                }
            }
            //根据线的类型，判断是否共享，并加入更新引脚的statuses中
            foreach (var sdid in _delSideSegmentIds)
            {
                // Each side-deleted segment on a surviving wire with pin matches adds that wire.
                // Its matched pins that are not deleted become released pins.
                var sdSchm = FindQueries.Schm(_design, sdid);
                var wireSchmId = sdSchm.ParentId;
                if (delWireSchmIds.ContainsKey(wireSchmId))
                {
                    continue;
                }
                if(!sdSchm.ExistMatchs)
                    continue;
                if (!delOrReleaseConnWireSchmIds.ContainsKey(wireSchmId))
                    delOrReleaseConnWireSchmIds.Add(wireSchmId, 0);
                foreach (var pinSchmId in sdSchm.MatchIds.Keys)
                {
                    if (!_delPinSchmIdMap.ContainsKey(pinSchmId)&&!_releaseConnPinSchmMap.ContainsKey(pinSchmId))
                        _releaseConnPinSchmMap.Add(pinSchmId,0);
                }
            }
            return delOrReleaseConnWireSchmIds;
        }
        private Dictionary<string, Pair<List<string>, List<string>>> CollectCrossInfoPairsAndShareConnUpdator(List<string> delOrReleaseConnWireSchmIds)
        {
            var crossInfoPairs = new Dictionary<string, Pair<List<string>, List<string>>>();
            // All strings are collected before CollectDelCrossInfos runs, because that method
            // removes conductor usage items from the updated share conn.
            var allCrossInfos = CollectAllCrossInfos(_cpm.ShareConnMgr,delOrReleaseConnWireSchmIds);
            var delCrossInfos = CollectDelCrossInfos(delOrReleaseConnWireSchmIds);
            var eids = new List<string>(allCrossInfos.Keys);
            foreach (var eid in eids)
            {
                crossInfoPairs.Add(eid, new Pair<List<string>, List<string>>(allCrossInfos[eid], delCrossInfos[eid]));
            }
            return crossInfoPairs;
        }

        /// <summary>
        /// For each conductor entity of the affected wires, returns the cross-reference strings of
        /// the pins losing their connection. It also removes those pins' usage items from the
        /// updated share conn.
        /// </summary>
        private Dictionary<string, List<string>> CollectDelCrossInfos(List<string> delOrReleaseConnWireSchmIds)
        {
            var delCrossInfos = new Dictionary<string, List<string>>();
            var mgr = _design.Project.ShareEntityMgrFromMemory;
            var crossInfosOfDelEntity = new Dictionary<string,int>();
            foreach (var schmId in delOrReleaseConnWireSchmIds)
            {
                var delWireSchm = FindQueries.Schm(_design, schmId);
                if (delWireSchm == null)
                    continue;
                var dec = FindQueries.Cvty(_design, delWireSchm);
                if (dec == null)
                    continue;
                if (dec.EntityChar != EntityCharacter.conductor)
                {
                    continue;
                }
                var del = dec.EntityId;
                // Each entity is processed once, even when several of its wires are in the list.
                if(crossInfosOfDelEntity.ContainsKey(del))
                    continue;
                crossInfosOfDelEntity.Add(del, 0);
                // An entity whose wire has pin matches is recorded in the design's
                // RemovedSharedConductorEntityIds.
                if(delWireSchm.ExistMatchs&&!_design.RemovedSharedConductorEntityIds.ContainsKey(del))
                    _design.RemovedSharedConductorEntityIds.Add(del,0);
                if (!delCrossInfos.ContainsKey(del))
                    delCrossInfos.Add(del, new List<string>());
                var usage = FindQueries.Usage(_design, del);
                // Every usage item of the entity in the current design is scanned, not only the
                // affected wire.
                foreach (var usageItem in usage.SchemUsageItems)
                {
                    delWireSchm = FindQueries.Schm(_design, usageItem.Id);
                    var pinIdMaps = new Dictionary<string, int>();
                    if (delWireSchm != null)
                    {
                        // A deleted wire gives up all its matched pins; a surviving wire gives up
                        // only the pins that are deleted or released.
                        foreach (var pinSchmId in delWireSchm.MatchIds.Keys)
                        {
                            if(_delWireSchmIdMap.ContainsKey(delWireSchm.Id))
                            {
                                pinIdMaps.Add(pinSchmId, 0);
                            }
                            else if(_delPinSchmIdMap.ContainsKey(pinSchmId)||_releaseConnPinSchmMap.ContainsKey(pinSchmId))
                                pinIdMaps.Add(pinSchmId, 0);
                        }
                    }
                    var len = pinIdMaps.Count;
                    // Items with no such pin are skipped before the share conn is looked up. Pins
                    // without a usage item in it add no string.
                    if (len == 0) continue;
                    var shareConn = ManagerFactory.FindUpdatedShareConn(_cpm, del);
                    foreach (var pinId in pinIdMaps.Keys)
                    {
                        if(shareConn==null)
                            continue;
                        var usageItem1 = shareConn.FindConductorConnUsageItem(pinId);
                        if (usageItem1 == null)
                            continue;
                        // The string is taken before the pin's item is removed from the share
                        // conn.
                        delCrossInfos[del].Add(usageItem1.CrossReferenceInfo);
                        shareConn.RemoveConductorConnUsageItem(pinId);
                    }

                }
            }
            return delCrossInfos;
        }
    }
}

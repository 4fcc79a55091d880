/*
 * Finds wires whose selected segment points would form a closed loop, removes those segments from
 * the linker map and appends a message to the application's output text for each such wire. Do
 * first groups the map's segment ids by the wire entity that owns each segment's schema, or its
 * parent schema. It then checks each wire. A shared wire is rejected at once when
 * CircuitLinkHelper reports a loop through the shared connection of any pin in its segments'
 * linked pin pairs. Otherwise each segment is tested against the linker infos of all of the wire's
 * schemas. The dictionary passed to the constructor is edited in place, so the caller sees the
 * removals.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Connection
{
    public class ClosedLoopWireChecker
    {
        private ICircuitDesign _design;
        /// <summary>
        /// Keyed by segment figure id; RmvData removes entries from this same dictionary, which is
        /// the caller's instance.
        /// </summary>
        private Dictionary<string, SegmentPointLinkerInfo> _splis;

        /// <param name="design"></param>
        /// <param name="splis">鍵：WandFigureId</param>
        public ClosedLoopWireChecker(ICircuitDesign design, Dictionary<string, SegmentPointLinkerInfo> splis)
        {
            _design = design;
            _splis = splis;
        }


        public void Do()
        {
            var wireEntToSegIds = WireToSegmentMap();
            // No segment resolved to a wire, so there is nothing to check.
            if (wireEntToSegIds.Count == 0)
                return;

            // Removing entries from _splis inside this loop is allowed because the loop walks the
            // separate grouping built above, not _splis itself.
            foreach (var wireSegPair in wireEntToSegIds)
            {
                Usage usage = FindQueries.Usage(_design, wireSegPair.Key);
                // A wire without a usage is skipped without any loop check.
                if (usage == null)
                    continue;
                var cvty = FindQueries.Cvty(_design, usage);
                //特例:wire是Shared的話表示在project是唯一的，如果與Manage Connection已有的線是一條共線就表示迴路發生了。
                if (cvty.Shared)
                {
                    // A shared wire that hits the shared connection is removed, and its
                    // per-segment test is skipped.
                    if (IsConnectedShareConMgr(wireSegPair.Key, wireSegPair.Value))
                    {
                        RmvData(wireSegPair.Key, wireSegPair.Value);
                        continue;
                    }
                }
                // The linker map is built from every schema of the wire's usage, so the test for
                // one segment sees all selected segments of this wire that are still in _splis.
                var wireSchms = FindQueries.Schms(_design, usage.SchmIds);
                var linkerInfos = SortWireLinkInfoMap(wireSchms);
                foreach (var segEntId in wireSegPair.Value)
                {
                    var splipData = _splis[segEntId];
                    if (splipData == null)
                        continue;
                    //遞迴判斷是否為迴路
                    bool isClosedLoopWire = CircuitLinkHelper.IsClosedLoopWireBySegmentPoint(_design, linkerInfos, splipData);
                    // One looping segment is enough: all of this wire's segments are removed, and
                    // the remaining ones are not tested.
                    if (isClosedLoopWire)
                    {
                        RmvData(wireSegPair.Key, wireSegPair.Value);
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// Checks both pins of every segment's linked pin pair, using each pin's UniqueName as the
        /// schema id of the shared connection; the first positive check returns true, and segments
        /// without a pin pair are passed over.
        /// </summary>
        private bool IsConnectedShareConMgr(string wireEntId, List<string> sgmentIds)
        {
            foreach (string segId in sgmentIds)
            {
                SegmentPointLinkerInfo splipData = _splis[segId];
                if (splipData == null)
                    continue;
                if (splipData.LinkPinPair == null) continue;
                if (splipData.LinkPinPair.FirstItem != null)
                {
                    string conmgrPinSchmId = splipData.LinkPinPair.FirstItem.UniqueName;
                    //如果wire的Shared設為true的話，而Managet Connection的線也有被一起所選選到的話，使用者等於選到了兩條共線的線。
                    if (CircuitLinkHelper.IsClosedLoopWireByShareConnection(_design, wireEntId, conmgrPinSchmId))
                        return true;
                }
                if (splipData.LinkPinPair.SecondItem != null)
                {
                    string conmgrPinSchmId = splipData.LinkPinPair.SecondItem.UniqueName;
                    //如果wire的Shared設為true的話，而Managet Connection的線也有被一起所選選到的話，使用者等於選到了兩條共線的線。
                    if (CircuitLinkHelper.IsClosedLoopWireByShareConnection(_design, wireEntId, conmgrPinSchmId))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 整理線段對應線的schema
        /// </summary>
        /// <param name="wireSchms"></param>
        /// <returns></returns>
        private Dictionary<string, SegmentPointLinkerInfo> SortWireLinkInfoMap(List<SchmConn> wireSchms)
        {
            // Collects the child ids of the given schemas that are still present in _splis, so
            // segments already removed for an earlier wire are left out; a child id listed by two
            // schemas would make Add throw an ArgumentException.
            Dictionary<string, SegmentPointLinkerInfo> linkerInfos = new Dictionary<string, SegmentPointLinkerInfo>();
            foreach (SchmConn schm in wireSchms)
            {
                foreach (var spId in schm.ChildIds)
                {
                    if (!_splis.ContainsKey(spId.Key))
                        continue;
                    linkerInfos.Add(spId.Key, _splis[spId.Key]);
                }
            }
            return linkerInfos;
        }

        /// <summary>
        /// 取得WireEnt->segments
        /// </summary>
        private Dictionary<string, List<string>> WireToSegmentMap()
        {
            // Groups segment ids by wire entity id, e.g. segments s1 and s2 whose schemas both
            // lead to wire W give W → [s1, s2]; keys that are empty or have no schema or
            // connectivity are dropped.
            Dictionary<string, List<string>> retMap = new Dictionary<string, List<string>>();
            foreach (var key in _splis.Keys)
            {
                if (string.IsNullOrEmpty(key))
                    continue;
                var schm = FindQueries.Schm(_design, key);
                if (schm == null)
                    continue;
                // A segment schema with a parent is replaced by that parent before the
                // connectivity lookup, so the segments of one wire land under the same entity id.
                if (schm.ExistParent)
                    schm = FindQueries.Schm(_design, schm.ParentId);
                var conn = FindQueries.Cvty(_design, schm);
                if (conn == null)
                    continue;
                if (!retMap.ContainsKey(conn.EntityId))
                    retMap.Add(conn.EntityId, new List<string>() { key });
                else
                    retMap[conn.EntityId].Add(key);
            }
            return retMap;
        }

        /// <summary>
        /// The message is the localized no-link caption, a colon and the wire's name; the segments
        /// are removed even when the wire id is empty or the entity is not found.
        /// </summary>
        private void RmvData(string wireEntId, List<string> segmentIds)
        {
            if (!String.IsNullOrEmpty(wireEntId))
            {
                var wireEnt = FindQueries.EntityById<EntityPack>(_design, wireEntId);
                if (wireEnt != null)
                {
                    var errMsg = _design.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.TextEditor_NoLink);
                    errMsg = errMsg + ": " + wireEnt.Name;
                    _design.App.AppendOutputTxt(errMsg);
                }
            }
            foreach (string spId in segmentIds)
            {
                _splis.Remove(spId);
            }
        }
    }
}

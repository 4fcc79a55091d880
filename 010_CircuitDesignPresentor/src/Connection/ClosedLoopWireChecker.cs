/*
 * Filters a caller-supplied map of segment point linker infos, keyed by segment id, by dropping
 * every segment of a wire that would form a closed loop. Do first groups the segment ids by the
 * entity id of the connectivity that owns each segment's schematic, then checks each wire. Shared
 * wires are tested through the pin containers their links touch, and wires are tested segment by
 * segment against the linker infos of the wire's own schematics. For a wire found closed, all its
 * segments are removed from the shared map and its name is written to the application output, so
 * the caller sees the reduced map.
 */
namespace CircuitDesignPresentor.Connection
{
    using CircuitDesignPackage;
    using CircuitDesignPackage.Data;
    using CircuitDesignPackage.Document;
    using CircuitDesignPresentor.Helper;
    using System.Collections.Generic;

    public class ClosedLoopWireChecker
    {
        ICircuitDesign _design;
        Dictionary<string, SegmentPointLinkerInfo> _splis;

        public ClosedLoopWireChecker(ICircuitDesign design, Dictionary<string, SegmentPointLinkerInfo> splis)
        {
            _design = design;
            _splis = splis;
        }

        public void Do()
        {
            // 1. 今回追加された線分ポイントリンクを線分類でグループ化する.
            var wireToSegmentMap = WireToSegmentMap();
            if (wireToSegmentMap.Count == 0) return;

            // 2. 各線分ごとに閉ループ化された線分を除外する.
            foreach (var pair in wireToSegmentMap)
            {
                // Wires with no usage found are left in the map unchecked.
                var usage = FindQueries.Usage(_design, pair.Key);
                if (usage == null) continue;

                var entCvty = FindQueries.Cvty(_design, usage);

                // 2-1. 配線が共用モードの場合は接続モードとは別途に考慮しなくてもいい
                //      * これは配線が共用モードの場合は各配線ごとにコネクターが存在しているため
                //        後続のすべての「共用モードの配線同士が配線接続モードで接続された場合」は
                //        この方法で近似的に「閉ループ」が解決されるわけである.
                if (entCvty.Shared)
                {
                    if (IsConnectedShareConMgr(pair.Key, pair.Value))
                    {
                        // Removing every segment of the wire here means the per-segment check
                        // below is skipped for it.
                        RmvData(pair.Key, pair.Value);
                        continue;
                    }
                }

                // 2-2. 配線を構成する模式図グループを検索する.
                var wireSchms = FindQueries.Schms(_design, usage.SchmIds);
                // 2-3. 配線を構成するの模式図グループから線分ポイントリンク情報を整理する.
                //      * SPLIs : Segment Point Linker Infos.
                //      * SPLI : Segment Point Linker Info.
                var wireSPLIs = SortWireLinkInfoMap(wireSchms);
                // 2-4. 各線分に対して「閉ループ」配線かどうかをチェックする.
                foreach (var sId in pair.Value)
                {
                    var spli = _splis[sId];
                    if (spli == null) continue;

                    // 閉ループ化されている線分の場合は除外する.
                    bool entClosedLoop = CircuitLinkHelper.IsClosedLoopWireBySegmentPoint(_design, wireSPLIs, spli);
                    // One closed segment is enough: all of the wire's segments are removed and the
                    // loop stops, since continuing would index keys that were just removed.
                    if(entClosedLoop)
                    {
                        RmvData(pair.Key, pair.Value);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as either pin of any segment's link pair names a pin container that
        /// closes a loop with the wire through a share connection. Segments with no info or no pair
        /// are skipped.
        /// </summary>
        private bool IsConnectedShareConMgr(string wireEntId, List<string> sgmentIds)
        {
            foreach(var sId in sgmentIds)
            {
                var spli = _splis[sId];
                if (spli == null) continue;
                if (spli.LinkPinPair == null) continue;

                if (spli.LinkPinPair.FirstItem != null)
                {
                    var pinContEntId = spli.LinkPinPair.FirstItem.UniqueName;
                    if (CircuitLinkHelper.IsClosedLoopWireByShareConnection(_design, wireEntId, pinContEntId))
                        return true;
                }

                if (spli.LinkPinPair.SecondItem != null)
                {
                    var pinContEntId = spli.LinkPinPair.SecondItem.UniqueName;
                    if (CircuitLinkHelper.IsClosedLoopWireByShareConnection(_design, wireEntId, pinContEntId))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Collects the linker infos in the map for the child ids of the given schematics. Children
        /// not in the map are skipped, and a child id repeated across schematics makes Add throw.
        /// </summary>
        private Dictionary<string, SegmentPointLinkerInfo> SortWireLinkInfoMap(List<CircuitDesignPackage.Connectivity.SchmConn> wireSchms)
        {
            var map = new Dictionary<string, SegmentPointLinkerInfo>();
            foreach(var sc in wireSchms)
            foreach(var pair in sc.ChildIds)
            {
                if (!_splis.ContainsKey(pair.Key)) continue;
                map.Add(pair.Key, _splis[pair.Key]);
            }

            return map;
        }

        private Dictionary<string, List<string>> WireToSegmentMap()
        {
            var map = new Dictionary<string, List<string>>();
            foreach(var pair in _splis)
            {
                if (string.IsNullOrEmpty(pair.Key)) continue;

                var schm = FindQueries.Schm(_design, pair.Key);
                if (schm == null) continue;

                // Segments under a child schematic are counted under the parent's connectivity.
                // For example, segments s1 and s2 in two children of one parent tied to entity W
                // end up as W: [s1, s2].
                if (schm.ExistParent)
                    schm = FindQueries.Schm(_design, schm.ParentId);

                var entCvty = FindQueries.Cvty(_design, schm);
                if (entCvty == null) continue;

                if (!map.ContainsKey(entCvty.EntityId))
                    map.Add(entCvty.EntityId, new List<string>() { pair.Key });
                else 
                    map[entCvty.EntityId].Add(pair.Key);
            }

            return map;
        }

        private void RmvData(string wireEntId, List<string> segmentIds)
        {
            // The output message is written only when the wire entity can be found; the segments
            // are removed either way.
            if (!string.IsNullOrEmpty(wireEntId))
            {
                var entity = FindQueries.EntityById<CircuitDesignPackage.Entity.EntityPack>(_design, wireEntId);
                if (entity != null)
                {
                    string msg = _design.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.제거완료_Y_버튼);
                    msg += ": " + entity.Name;
                    _design.App.AppendOutputTxt(msg);
                }
            }

            foreach (var segId in segmentIds)
            {
                _splis.Remove(segId);
            }
        }
    }
}

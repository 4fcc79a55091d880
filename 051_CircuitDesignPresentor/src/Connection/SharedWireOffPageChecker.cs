/*
 * Resets the connection info of segment links that would leave a shared wire with more than two
 * cross-reference entries. Do picks one of two paths. A single info with a CreateWireKey is
 * treated as wire creation, and anything else as moving the end points of existing wires. Both
 * paths start from the CrossReferenceInfos count of the updated ShareConn. They add one for each
 * LinkOne or LinkTwo flag, subtract one for each UnLinkOne or UnLinkTwo flag, and call
 * ResetConnectionInfo when the result is above two.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;

namespace CircuitDesignPresentor.Connection
{
    public class SharedWireOffPageChecker
    {
        readonly ICircuitDesign _design;
        readonly CacheProjectManager _cpm;
        readonly LinkActionData _lad;
        readonly List<SegmentPointLinkerInfo> _splis;

        public SharedWireOffPageChecker(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, List<SegmentPointLinkerInfo> splis)
        {
            _design = design;
            _cpm = cpm;
            _lad = lad;
            _splis = splis;
        }
        
        /// <summary>
        /// Wraps the single info in a one-item list and hands it to the list constructor.
        /// </summary>
        public SharedWireOffPageChecker(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, SegmentPointLinkerInfo spli) : this(design, cpm, lad, new List<SegmentPointLinkerInfo>() { spli })
        {
        }

        public void Do()
        {
            // A null or empty list is a no-op.
            if (_splis == null || _splis.Count == 0) return;

            // 케이블 생성이 아닌경우 End Point를 이동시킨 경우
            if (IsWireCreation()) WireCreationLink();
            else WireControlLink();
        }

        /// <summary>
        /// Reads only the first info; IsWireCreation has already ensured that the list holds
        /// exactly one.
        /// </summary>
        private void WireCreationLink()
        {
            var spli = _splis.First();
            var wci = LinkDataGen.GetWireCreationInfo(_lad, spli.CreateWireKey);
            // Wires that are not shared, and wires with no updated ShareConn, are left alone.
            if (wci == null) return;

            if (!wci.WireCvty.Shared) return;
            var sc = ManagerFactory.FindUpdatedShareConn(_cpm, wci.Wire.Id);
            if (sc == null) return;

            // A splice pin that belongs to the wire being created is dropped from the info; the
            // count below reads only the link flags.
            if (SameWireChecker(spli.CreateSplicePinOne, wci.Wire)) spli.CreateSplicePinOne = null;
            if (SameWireChecker(spli.CreateSplicePinTwo, wci.Wire)) spli.CreateSplicePinTwo = null;

            var createdList = sc.CrossReferenceInfos;
            int count = createdList.Count;

            // For example, 2 existing entries with LinkOne and LinkTwo set and no unlinks give 4,
            // so the info is reset; 1 entry with one link gives 2, and nothing changes.
            if (spli.LinkOne) count++;
            if (spli.LinkTwo) count++;
            if (spli.UnLinkOne) count--;
            if (spli.UnLinkTwo) count--;

            if (count > 2) spli.ResetConnectionInfo();
        }

        private void WireControlLink()
        {
            // Counts are summed over all infos first, so several infos on the same wire are judged
            // by their combined effect before any of them is reset.
            var memoryEntityWireCounts = this.MemoryWireEntityToEndPointCountMap();
            if (memoryEntityWireCounts.Count == 0) return;

            foreach(var spli in _splis)
            {
                var seg = spli.ExistSegment;
                if (seg == null) continue;

                var segSchm = CircuitDesignPackage.FindQueries.Schm(_design, seg.UniqueName);
                if (segSchm == null) continue;

                var wireSchm = CircuitDesignPackage.FindQueries.Schm(_design, segSchm.ParentId);
                var wireCvty = CircuitDesignPackage.FindQueries.Cvty(_design, wireSchm);
                if (!wireCvty.Shared) continue;

                // Every info on a wire whose total is above two is reset, not only the one that
                // pushed it over.
                if (memoryEntityWireCounts.ContainsKey(wireCvty.EntityId)) {
                    var count = memoryEntityWireCounts[wireCvty.EntityId];
                    if (count > 2) spli.ResetConnectionInfo();
                }
            }
        }

        /// <summary>
        /// Maps each shared wire entity id to its projected count. The ShareConn is looked up when
        /// the entity first appears, and an entity without one gets no entry, so its infos are
        /// skipped in WireControlLink.
        /// </summary>
        private Dictionary<string, int> MemoryWireEntityToEndPointCountMap()
        {
            Dictionary<string, int> memoryCountMap = new Dictionary<string, int>();

            foreach (var spli in _splis)
            {
                var seg = spli.ExistSegment;
                if (seg == null) continue;

                var segSchm = CircuitDesignPackage.FindQueries.Schm(_design, seg.UniqueName);
                if (segSchm == null) continue;

                var wireSchm = CircuitDesignPackage.FindQueries.Schm(_design, segSchm.ParentId);
                var wireCvty = CircuitDesignPackage.FindQueries.Cvty(_design, wireSchm);
                if (!wireCvty.Shared) continue;

                if (!memoryCountMap.ContainsKey(wireCvty.EntityId))
                {
                    var sc = ManagerFactory.FindUpdatedShareConn(_cpm, wireCvty.EntityId);
                    if (sc == null) continue;
                    memoryCountMap.Add(wireCvty.EntityId, sc.CrossReferenceInfos.Count);
                }

                // For example, an entity with 3 entries and two infos, one with UnLinkOne and one
                // with UnLinkTwo, ends at 1.
                if (spli.LinkOne) memoryCountMap[wireCvty.EntityId] += 1;
                if (spli.LinkTwo) memoryCountMap[wireCvty.EntityId] += 1;

                if (spli.UnLinkOne) memoryCountMap[wireCvty.EntityId] -= 1;
                if (spli.UnLinkTwo) memoryCountMap[wireCvty.EntityId] -= 1;
            }

            return memoryCountMap;
        }

        /// <summary>
        /// Resolves the splice figure's Schm, steps up to its parent when it has one, and compares
        /// that Cvty's EntityId with the entity's Id; null inputs or a missing Cvty give false.
        /// </summary>
        private bool SameWireChecker(Lemonade.Pair<ZenbeNex.IFigure, Lemonade.Mathmatics.PointD> createSpliceInfo, ICircuitEntity ent)
        {
            if (createSpliceInfo == null || createSpliceInfo.FirstItem == null) return false;
            if (ent == null) return false;

            var pinSchm = CircuitDesignPackage.FindQueries.Schm(_design, createSpliceInfo.FirstItem.UniqueName);
            if (pinSchm.ExistParent) pinSchm = CircuitDesignPackage.FindQueries.Schm(_design, pinSchm.ParentId);

            var wireSchm = CircuitDesignPackage.FindQueries.Cvty(_design, pinSchm);
            if (wireSchm == null) return false;

            if (wireSchm.EntityId.Equals(ent.Id)) return true;

            return false;
        }

        private void UsageChecker(ShareConn sc, string entityId)
        {
            IProject prj = this._design.Project;

            foreach(var pair in sc.UsedSchemCountPerDesignMap)
            {
                EntityManager usageMgr = null;
                if(prj.App.LiveDesigns.ContainsKey(pair.Key))
                {
                    var dgm = prj.App.LiveDesigns[pair.Key];
                    usageMgr = dgm.CDocument.UsageMgr;

                } else
                {
                    var dgmMeta = prj.FindDesignMetaFromDB(pair.Key);
                    usageMgr = prj.FindMgrFromDB(dgmMeta.DesignUsageMgrId);
                }

                var usage = usageMgr.Find<Usage>(entityId);
                if (usage == null) continue;
            }
        }

        /// <summary>
        /// Wire creation means exactly one info with a non-empty CreateWireKey.
        /// </summary>
        private bool IsWireCreation()
        {
            if (_splis.Count > 1) return false;

            var spli = _splis.First();
            if (string.IsNullOrEmpty(spli.CreateWireKey)) return false;

            return true;
        }
    }
}

/*
 * Caps the number of cross references on a shared wire at two before a batch of segment links is
 * applied. For each affected shared wire, the projected count is the number of CrossReferenceInfos
 * on the shared connection found through ManagerFactory, plus one for each LinkOne or LinkTwo flag
 * and minus one for each UnLinkOne or UnLinkTwo flag. When that total exceeds two,
 * ResetConnectionInfo is called on the linker info. Do chooses between two paths. A single linker
 * info with a CreateWireKey takes the wire-creation path, which first drops splice pins on the
 * same wire. Any other list takes the edit path, which sums counts per wire entity across all
 * infos before checking each one.
 */
using CircuitDesignPackage;
// using CircuitDesignPackage.Cad; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Helper.Circuit;
// using CircuitDesignPresentor.Update.Action; (no file declares this namespace)
using ZenbeNex;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
using MongoDB.Bson;
using MongoRepository;
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;


namespace CircuitDesignPresentor.Connection {
    /// <summary>
    /// Holds one pending batch of linker infos and changes those infos in place, by nulling splice
    /// pins or resetting connection info.
    /// </summary>
    public class SharedWireOffPageChecker {
        private readonly ICircuitDesign _design;
        private readonly CacheProjectManager _cpm;
        private readonly LinkActionData _lad;
        private readonly List<SegmentPointLinkerInfo> _splis;

        public SharedWireOffPageChecker(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, List<SegmentPointLinkerInfo> splis) {
            _design = design;
            _cpm = cpm;
            _lad = lad;
            _splis = splis;
        }

        /// <summary>
        /// Wraps a single linker info in a one-element list, so Do treats it as a possible wire
        /// creation.
        /// </summary>
        public SharedWireOffPageChecker(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, SegmentPointLinkerInfo spli)
            : this(design, cpm, lad, new List<SegmentPointLinkerInfo>(){spli}) {
        }

        /// <summary>
        /// A null or empty list leaves everything unchanged.
        /// </summary>
        public void Do() {
            if (_splis == null) return;
            if (_splis.Count == 0) return;
            if (IsWireCreation()) WireCreationLink(); else WireControlLink();
        }

        private void WireCreationLink() {
            // IsWireCreation has already confirmed the list holds exactly one info.
            var spli = _splis.First();
            var wci = LinkDataGen.GetWireCreationInfo(_lad, spli.CreateWireKey);
            if (wci == null) return;
            //1.判斷此條線是否屬於共享
            if (!wci.WireCvty.Shared) return;
            var sc = ManagerFactory.FindUpdatedShareConn(_cpm, wci.Wire.Id);
            if (sc == null) return;
            //2.剔除重複訊息
            if (SameWireChecker(spli.CreateSplicePinOne, wci.Wire)) spli.CreateSplicePinOne = null;
            if (SameWireChecker(spli.CreateSplicePinTwo, wci.Wire)) spli.CreateSplicePinTwo = null;
            //3.共用線上的參照數上限為2
            var crs = sc.CrossReferenceInfos;
            // Example: the shared connection has one cross reference and LinkOne and LinkTwo are
            // both set, so the sum is 1 + 2 = 3, which is over 2 and resets the info.
            var sum = crs.Count;
            if (spli.LinkOne) ++sum;
            if (spli.LinkTwo) ++sum;
            if (spli.UnLinkOne) --sum;
            if (spli.UnLinkTwo) --sum;
            if (sum > 2) spli.ResetConnectionInfo();       
        }

        private void WireControlLink() {
            var map = MemoryWireEntityToEndPointCountMap();
            // An empty map means no info touched a shared wire that has a shared connection.
            if (map.Count == 0) return;
            foreach (var p in _splis) {
                var wrapper = p.ExistSegment;
                if (wrapper == null) continue;
                var schm = FindQueries.Schm(_design, wrapper.UniqueName);
                if (schm == null) continue;
                var line = FindQueries.Schm(_design, schm.ParentId);
                var cvty = FindQueries.Cvty(_design, line);
                if (!cvty.Shared) continue;
                // Entities that have no shared connection never enter the map and are skipped.
                if (map.ContainsKey(cvty.EntityId)) {
                    var sum = map[cvty.EntityId];
                    // The sum is the total for the whole batch on this wire, so every info on an
                    // over-limit wire is reset, not just the one that pushed it past two.
                    if (sum > 2) p.ResetConnectionInfo();
                }
            }
        }
        /// <summary>
        /// Maps each shared wire entity id to its projected reference count, using the same
        /// segment-to-parent-to-connectivity lookup as WireControlLink.
        /// </summary>
        private Dictionary<string, int> MemoryWireEntityToEndPointCountMap() {//共享線段的Key,參考數量
            var schms = new Dictionary<string, int>();
            foreach (var p in _splis) {
                //1.先找出有無連線本體
                var wrapper = p.ExistSegment;
                if (wrapper == null) continue;
                //2.判斷連線本體是不是一般線段
                var schm = FindQueries.Schm(_design, wrapper.UniqueName);
                if (schm == null) continue;
                var line = FindQueries.Schm(_design, schm.ParentId);
                var cvty = FindQueries.Cvty(_design, line);
                if (!cvty.Shared) continue;
                // The stored cross-reference count is added only the first time an entity is seen,
                // so infos on the same wire add up instead of each starting from the base count.
                if (!schms.ContainsKey(cvty.EntityId)) {
                    var sc = ManagerFactory.FindUpdatedShareConn(_cpm, cvty.EntityId);
                    if (sc != null) {
                        schms.Add(cvty.EntityId, sc.CrossReferenceInfos.Count);
                    }
                }
                if (!schms.ContainsKey(cvty.EntityId)) continue;
                if (p.LinkOne) ++schms[cvty.EntityId];
                if (p.LinkTwo) ++schms[cvty.EntityId];
                if (p.UnLinkOne) --schms[cvty.EntityId];
                if (p.UnLinkTwo) --schms[cvty.EntityId];
            }
            return schms;
        }

        /// <summary>
        /// Resolves the splice figure's schematic, moves up one level to its parent when it has
        /// one, and compares that connectivity's entity id with the wire's id.
        /// </summary>
        private bool SameWireChecker(Pair<IFigure, PointD> createSpliceInfo, ICircuitEntity ent) {
            if (createSpliceInfo == null) return false;
            if (createSpliceInfo.FirstItem == null) return false;
            if (ent == null) return false;
            var schm = FindQueries.Schm(_design, createSpliceInfo.FirstItem.UniqueName);
            if (schm.ExistParent) schm = FindQueries.Schm(_design, schm.ParentId);
            var cvty = FindQueries.Cvty(_design, schm);
            if (cvty == null) return false;
            if (cvty.EntityId.Equals(ent.Id)) return true;
            return false;
        }

        private void UsageChecker(ShareConn sc, string entityId) {
            var project = _design.Project;
            foreach (var p in sc.UsedSchemCountPerDesignMap) {
                EntityManager mgr = null;
                if (project.App.LiveDesigns.ContainsKey(p.Key)) {
                    var design = project.App.LiveDesigns[p.Key];
                    mgr = design.CDocument.UsageMgr;
                } else {
                    var meta = project.FindDesignMetaFromDB(p.Key);
                    mgr = project.FindMgrFromDB(meta.DesignUsageMgrId);
                }
                var usage = mgr.Find<Usage>(entityId);
                if (usage == null) continue;
            }
        }

        private bool IsWireCreation() {
            // A batch with more than one info is always treated as editing existing segments.
            if (_splis.Count > 1) return false;
            var spli = _splis.First();
            if (string.IsNullOrEmpty(spli.CreateWireKey)) return false;
            return true;
        }
    }
}

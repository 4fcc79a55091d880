/*
 * Pastes one wire: the inherited Paster work covers the wire itself, each further source segment
 * gets its own SegmentPaster, and matches to center-strip splices are carried over to the pasted
 * wire. Creation runs in CreatePasteItems, and AddPastedResults then hands over the wire's results
 * followed by each segment's results.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;
using Lemonade;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor
{
    public class WirePaster : Paster
    {
        public WirePaster(CircuitDesignPackage.Document.ICircuitDesign design, PasterFilterResult pfr)
            : base(design, pfr)
        {
            OrgSegmentSchms = new List<SchmConn>();
            SegmentPasters = new List<SegmentPaster>();
        }

        /// <summary>
        /// 와이어의 첫 Segment를 제외한 나머지 Segments
        /// </summary>
        public List<SchmConn> OrgSegmentSchms
        {
            get;
            set;
        }

        public List<SegmentPaster> SegmentPasters
        {
            get;
            set;
        }

        /// <summary>
        /// When set, CreatePasteItems links this wire to that paster as its parent before creating
        /// segments.
        /// </summary>
        public Paster MulticorePaster
        {
            get;
            set;
        }

        /// <summary>
        /// Order matters: base creation first, then the parent link, then one SegmentPaster per
        /// source segment, and the splice matching runs last, after every segment paster exists.
        /// </summary>
        public override void CreatePasteItems()
        {
            base.CreatePasteItems();

            if (this.MulticorePaster != null)
            {
                SetWithParentRelations(MulticorePaster);
            }

            foreach (SchmConn sc in OrgSegmentSchms)
            {
                // Each segment paster gets this wire as its owner and its source schematic before
                // CreatePasteItems is called on it.
                SegmentPaster sp = new SegmentPaster(this._design, this._pfr, this);
                sp.OrgSelfSchm = sc;
                sp.CreatePasteItems();
                SegmentPasters.Add(sp);
            }

            AddCenterStripRelations();
        }

        /// <summary>
        /// Results go out in the same order as creation: the wire first, then segments in the order
        /// they were added.
        /// </summary>
        public override void AddPastedResults()
        {
            base.AddPastedResults();
            foreach (SegmentPaster sp in SegmentPasters)
            {
                sp.AddPastedResults();
            }
        }

        /// <summary>
        /// For each schematic the source wire matches, keeps only those that were pasted and whose
        /// pin parent is a center-strip splice. It counts schematics glued to that source schematic
        /// whose pasted ids are children of the pasted wire schematic. Only when exactly one
        /// segment connects is the match copied to the pasted schematic and connectivity. Example:
        /// a splice glued to one segment of this wire gives a count of 1 and is matched; one glued
        /// to two segments gives 2 and is skipped.
        /// </summary>
        private void AddCenterStripRelations()
        {
            foreach (var oldSchmId in OrgSelfSchm.MatchIds.Keys)
            {
                string pastedSchmId = _pfr.PastedSchmId(oldSchmId);
                bool isPinParentCS = IsPinParentCenterStripSplice(oldSchmId);
                if (string.IsNullOrEmpty(pastedSchmId) || !isPinParentCS) continue;

                CircuitDesignPackage.Connectivity.SchmConn orgSchm = _pfr.CopyInfo.Document.SchmMgr.Find<SchmConn>(oldSchmId);
                if (orgSchm == null) continue;

                int connectedWireSegmentCount = 0;
                foreach (var glue in orgSchm.GluePoints)
                {
                    foreach (var onSchm in glue.Glueiers)
                    {
                        string onSchmId = onSchm.SchemSegmentId;
                        string pastedOnSchmId = _pfr.PastedSchmId(onSchmId);
                        if (string.IsNullOrEmpty(pastedOnSchmId)) continue;

                        if (PasteSchm.ChildIds.ContainsKey(pastedOnSchmId))
                            connectedWireSegmentCount++;
                    }
                }

                if (connectedWireSegmentCount == 1)
                {
                    PasteSchm.AddMatchId(pastedSchmId);
                    string pastedCvtyId = _pfr.PastedCvtyId(pastedSchmId);
                    PasteCvty.AddMatchId(pastedCvtyId);
                }
            }
        }

        /// <summary>
        /// Builds (pin container, pin) pairs for every connectivity the pasted wire matches. It
        /// uses indexers, so each matched id must already have its pin, pin connectivity, container
        /// connectivity and container in the Pasted* tables, or a KeyNotFoundException is thrown.
        /// </summary>
        private List<Pair<CircuitDesignPackage.Entity.EntityPack, CircuitDesignPackage.Entity.EntityPack>> FromToPairs()
        {
            var rv = new List<Pair<CircuitDesignPackage.Entity.EntityPack, CircuitDesignPackage.Entity.EntityPack>>();

            foreach (string pastedCvtyId in PasteCvty.MatchIds.Keys)
            {
                var pinCvty = _pfr.PastedPinCvtys[pastedCvtyId];
                var pin = _pfr.PastedPins[pinCvty.EntityId];
                string pinContainerCvtyId = pinCvty.ParentId;
                var pinContainerCvty = _pfr.PastedPinContainerCvtys[pinContainerCvtyId];
                var pinContainer = _pfr.PastedPinContainers[pinContainerCvty.EntityId];

                rv.Add(new Pair<CircuitDesignPackage.Entity.EntityPack, CircuitDesignPackage.Entity.EntityPack>(pinContainer, pin));
            }
            return rv;
        }
    }
}

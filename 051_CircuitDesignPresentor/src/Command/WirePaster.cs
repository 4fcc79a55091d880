/*
 * Pastes one multi-core wire, which the class summary describes. CreatePasteItems builds the base
 * items, links them to an optional MulticorePaster parent, creates and runs one SegmentPaster for
 * each original segment in list order, and then adds match relations to pasted center-strip
 * splices. AddPastedResults commits the base results first and then each segment paster in the
 * same order. SegmentPasters is only filled by CreatePasteItems, so that method has to run before
 * AddPastedResults or no segments are committed.
 */
using System.Collections.Generic;

using Lemonade;
using ZenbeNex;
// using Lemonade.Geometry.D2; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.QuerySpace; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Command
{
    /// <summary>
    /// WirePaster는 하나의 다중배선의 버텍스, 선분, 접합점, 글루엘리먼트를 담당한다.
    /// </summary>
    public class WirePaster : Paster
    {
        public WirePaster(ICircuitDesign design, PasterFilterResult pfr)
            : base(design, pfr)
        {
            // Both lists start empty. The adder appends original segments to OrgSegmentSchms
            // before pasting.
            OrgSegmentSchms = new List<SchmConn>();
            SegmentPasters = new List<SegmentPaster>();
        }

        public List<SchmConn> OrgSegmentSchms { get; set; }
        public List<SegmentPaster> SegmentPasters { get; set; }
        /// <summary>
        /// This stays null unless it is set. When it is null, no parent relation is made.
        /// </summary>
        public Paster MulticorePaster { get; set; }
        public override void CreatePasteItems()
        {
            base.CreatePasteItems();
            if (this.MulticorePaster != null)
            {
                this.SetWithParentRelations(this.MulticorePaster);
            }

            // Each SegmentPaster gets this wire paster as its owner and builds its items right
            // away, before it is stored.
            foreach (SchmConn segment in OrgSegmentSchms)
            {
                SegmentPaster segmentCopier = new SegmentPaster(_design, _pfr, this) { OrgSelfSchm = segment };
                segmentCopier.CreatePasteItems();


                SegmentPasters.Add(segmentCopier);
            }
            //중심재간 연결관계를 구축한다.
            AddCenterStripRelations();
        }
        public override void AddPastedResults()
        {
            base.AddPastedResults();

            foreach (SegmentPaster segmentCopier in SegmentPasters)
            {
                segmentCopier.AddPastedResults();
            }
        }

        /// <summary>
        /// A match id of the original wire is kept only if it was pasted and
        /// IsPinParentCenterStripSplice accepts it. The code then counts the glue elements on the
        /// original strip whose pasted segment id is a child of PasteSchm. The relation is added
        /// only when that count is exactly 1. For example, a strip glued to two segments of this
        /// pasted wire gives 2 and gets no relation.
        /// </summary>
        void AddCenterStripRelations()
        {
            //복사된 와이어와 연결된 핀색인자이너들을 찾는다.
            foreach (string mtid in OrgSelfSchm.MatchIds.Keys)
            {
                string pasteCtrStripCvtyid = _pfr.PastedSchmId(mtid);
                bool isCtrStrip = IsPinParentCenterStripSplice(mtid);
                // The test goes on when either the pasted id is empty or the strip test fails.
                if (string.IsNullOrEmpty(pasteCtrStripCvtyid) || (!isCtrStrip)) continue;
                SchmConn orgCtrStripSchm = _pfr.CopyInfo.Document.SchmMgr.Find<SchmConn>(mtid);
                if (orgCtrStripSchm == null) continue;
                int searchCount = 0;
                foreach (var gp in orgCtrStripSchm.GluePoints)
                {
                    foreach (var ge in gp.Glueiers)
                    {
                        string scid = ge.SchemSegmentId;
                        string pasteScid = _pfr.PastedSchmId(scid);
                        if (string.IsNullOrEmpty(pasteScid)) continue;
                        if (PasteSchm.ChildIds.ContainsKey(pasteScid)) searchCount++;
                    }
                }
                if (searchCount == 1)
                {
                    //PasteSchm에서 복사된 중심재사이드이너의 id를 구한다.
                    PasteSchm.AddMatchId(pasteCtrStripCvtyid);
                    //PasteCvty에도 추가한다.
                    string pasteCtrStripSchmId = _pfr.PastedCvtyId(pasteCtrStripCvtyid);
                    // PasteCvty receives the id that PastedCvtyId maps from the pasted id, not the
                    // pasted id itself.
                    PasteCvty.AddMatchId(pasteCtrStripSchmId);
                }
            }
        }

        /// <summary>
        /// For each match id on PasteCvty, the code looks up the pasted pin connectivity, its pin
        /// pack, its parent container connectivity and that container's pack, and pairs them as
        /// (container, pin). A missing key in any of these pfr dictionaries throws
        /// KeyNotFoundException.
        /// </summary>
        List<Pair<EntityPack, EntityPack>> FromToPairs()
        {
            List<Pair<EntityPack, EntityPack>> fromToPairs = new List<Pair<EntityPack, EntityPack>>();
            foreach (string pairCvtyId in PasteCvty.MatchIds.Keys)
            {
                EntityConn pinCvty = _pfr.PastedPinCvtys[pairCvtyId];
                EntityPack pinPack = _pfr.PastedPins[pinCvty.EntityId];
                string containerCvtyId = pinCvty.ParentId;
                EntityConn containerCvty = _pfr.PastedPinContainerCvtys[containerCvtyId];
                EntityPack containerPack = _pfr.PastedPinContainers[containerCvty.EntityId];
                fromToPairs.Add(new Pair<EntityPack, EntityPack>(containerPack, pinPack));
            }
            return fromToPairs;
        }


    }


}

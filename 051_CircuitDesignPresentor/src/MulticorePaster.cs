/*
 * Pastes a multicore together with its wires and indicators. CreatePasteItems first builds the
 * multicore's own items. It then lets each WirePaster build its items with a back-reference to
 * this paster, and creates one IndicatorPaster per original indicator schematic. AddPastedResults
 * later walks the same pasters.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using System.Collections.Generic;
using System.Diagnostics;
namespace CircuitDesignPresentor
{
    public class MulticorePaster : Paster
    {
        public MulticorePaster(ICircuitDesign design, PasterFilterResult pfr) : base(design, pfr)
        {
            OrgWireSchms = new List<SchmConn>();
            OrgIndicatorSchms = new List<SchmConn>();
            IndicatorPasters = new List<IndicatorPaster>();
            WirePasters = new List<WirePaster>();
        }
        public List<SchmConn> OrgWireSchms { get; set; }
        public List<SchmConn> OrgIndicatorSchms { get; set; }
        public List<IndicatorPaster> IndicatorPasters { get; set; }
        public List<WirePaster> WirePasters { get; set; }
        /// <summary>
        /// WirePasters must be filled before this call, while IndicatorPasters is filled by it.
        /// </summary>
        public override void CreatePasteItems()
        {
            base.CreatePasteItems();
            SetWirePasteItems();
            SetIndicatorPasteItems();
        }
        /// <summary>
        /// Results are added for the multicore first, then for the indicators, then for the wires.
        /// </summary>
        public override void AddPastedResults()
        {
            base.AddPastedResults();
            foreach (var indicatorPaster in IndicatorPasters)
            {
                indicatorPaster.AddPastedResults();
            }
            foreach (var wirePaster in WirePasters)
            {
                wirePaster.AddPastedResults();
            }
        }
        private List<EntityPack> PasteWireEntities()
        {
            List<EntityPack> pastedWireEnty = new List<EntityPack>();
            foreach (WirePaster wirePaster in WirePasters)
            {
                pastedWireEnty.Add(wirePaster.PasteEnty);
            }
            return pastedWireEnty;
        }
        private void SetWirePasteItems()
        {
            // Debug.Assert checks only in debug builds; otherwise an empty list just loops zero
            // times.
            Debug.Assert(WirePasters.Count > 0);
            foreach (WirePaster wirePaster in WirePasters)
            {
                // The back-reference is set before the wire builds its items.
                wirePaster.MulticorePaster = this;
                wirePaster.CreatePasteItems();
            }
        }
        private void SetIndicatorPasteItems()
        {
            Debug.Assert(OrgIndicatorSchms.Count > 0);
            foreach (SchmConn indSchm in OrgIndicatorSchms)
            {
                // Each indicator paster receives this paster, and its PasteSchm is the one the
                // indicator links to through match ids.
                IndicatorPaster indPaster = new IndicatorPaster(_design, _pfr, this) { OrgSelfSchm = indSchm };
                indPaster.CreatePasteItems();
                IndicatorPasters.Add(indPaster);
            }
        }
    }
}

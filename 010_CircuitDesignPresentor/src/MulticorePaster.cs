/*
 * Pastes a multicore together with its wires and indicators by running child pasters after the
 * base paster. CreatePasteItems runs the base step, then each wire paster with a back-reference to
 * this paster, then one new indicator paster for each original indicator record. AddPastedResults
 * runs the base step, then the indicators, then the wires. The wire pasters and original indicator
 * records must be supplied through the properties before CreatePasteItems runs.
 */
using System.Collections.Generic;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor
{
    public class MulticorePaster : Paster
    {
        List<SchmConn> _orgWireSchms;
        List<SchmConn> _orgIndicatorSchms;
        List<IndicatorPaster> _indicatorPasters;
        List<WirePaster> _wirePasters;

        public MulticorePaster(ICircuitDesign design, PasterFilterResult pfr) : base(design, pfr)
        {
            _orgWireSchms = new List<SchmConn>();
            _orgIndicatorSchms = new List<SchmConn>();
            _indicatorPasters = new List<IndicatorPaster>();
            _wirePasters = new List<WirePaster>();
        }

        #region Properties

        public List<SchmConn> OrgWireSchms
        {
            get => _orgWireSchms;
            set => _orgWireSchms = value;
        }
        public List<SchmConn> OrgIndicatorSchms
        {
            get => _orgIndicatorSchms;
            set => _orgIndicatorSchms = value;
        }
        public List<IndicatorPaster> IndicatorPasters
        {
            get => _indicatorPasters;
            set => _indicatorPasters = value;
        }
        public List<WirePaster> WirePasters
        {
            get => _wirePasters;
            set => _wirePasters = value;
        }

        #endregion

        #region CreatePasteItems
        public override void CreatePasteItems()
        {
            base.CreatePasteItems();
            SetWirePasteItems();
            SetIndicatorPasteItems();
        }
        #endregion

        #region AddPastedResults
        public override void AddPastedResults()
        {
            base.AddPastedResults();
            foreach(IndicatorPaster indPaster in IndicatorPasters)
            {
                indPaster.AddPastedResults();
            }
            foreach (WirePaster wirePaster in WirePasters)
            {
                wirePaster.AddPastedResults();
            }
        }
        #endregion

        #region PasteWireEntities
        /// <summary>
        /// Collects the pasted entity of each wire paster, in list order.
        /// </summary>
        private List<EntityPack> PasteWireEntities()
        {
            List<EntityPack> wireEntities = new List<EntityPack>();
            foreach (WirePaster wirePaster in _wirePasters)
            {
                wireEntities.Add(wirePaster.PasteEnty);
            }

            return wireEntities;
        }
        #endregion

        #region SetItems
        private void SetWirePasteItems()
        {
            // The assert fires only in debug builds; in other builds an empty list simply loops
            // zero times.
            System.Diagnostics.Debug.Assert(WirePasters.Count > 0);

            foreach (WirePaster wirePaster in _wirePasters)
            {
                // The back-reference is set before CreatePasteItems so the wire paster can reach
                // this paster while building its items.
                wirePaster.MulticorePaster = this;
                wirePaster.CreatePasteItems();
            }
        }

        private void SetIndicatorPasteItems()
        {
            System.Diagnostics.Debug.Assert(_orgIndicatorSchms.Count > 0);

            foreach (SchmConn orgIndicatorSchm in OrgIndicatorSchms)
            {
                // Each indicator paster gets this paster as its owner and its original record
                // before CreatePasteItems. It is then appended to IndicatorPasters, which
                // AddPastedResults walks later.
                IndicatorPaster tPaster = new IndicatorPaster(_design, _pfr, this);
                tPaster.OrgSelfSchm = orgIndicatorSchm;
                tPaster.CreatePasteItems();
                IndicatorPasters.Add(tPaster);
            }
        }
        #endregion
    }
}

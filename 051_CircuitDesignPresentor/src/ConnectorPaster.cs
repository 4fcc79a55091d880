/*
 * Builds paste items for a connector and its pins. The adder wraps a connector's schematic entry
 * in a paster with the child pin entries that pass Contains, and registers it in the filter result
 * under the source id. When its items are created, the connector paster makes a pin paster for
 * each pin, then links its pasted schematic and connectivity records to the pasted copies of its
 * parent device, inline matches and indicators, found through the filter result, and finally adds
 * its items.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor
{
    public class ConnectorPasteAdder : PasterAdder
    {
        public ConnectorPasteAdder(ICircuitDesign design, CopyDocument doc)
            : base(design, doc)
        { 
        }

        public override void Add(SchmConn schm, PasterFilterResult pfr)
        {
            ConnectorPaster paster = new ConnectorPaster(_design, pfr)
            { 
                OrgSelfSchm = schm
            };
            foreach (string id in schm.ChildIds.Keys)
            {
                // Child ids rejected by Contains are skipped, so only those pins get a pin paster.
                if (!Contains(id)) continue;
                SchmConn childSchm = _doc.SchmMgr.Find<SchmConn>(id);
                paster.OrgPinSchms.Add(childSchm);
            }

            pfr.Connectors.Add(schm.Id, paster);
        }
    }

    public class ConnectorPaster : PinContainerPaster
    {
        public ConnectorPaster(ICircuitDesign design,PasterFilterResult pfr)
            : base(design, pfr)
        { 
        }

        public override void CreatePasteItems()
        {
            base.CreatePasteItems();
            foreach (SchmConn schm in OrgPinSchms)
            {
                PinPaster pinPaster = new PinPaster(_design, _pfr, this)
                {
                    OrgSelfSchm = schm,
                };
                pinPaster.CreatePasteItems();
                PastePins.Add(pinPaster);
            }

            // The order is important.
            SetWithDeviceRelations();
            // Parent, match and indicator links are all set on the paste records before
            // AddPasteItems runs.
            SetWithInlineRelations();
            SetWithIndicatorRelations();
            AddPasteItems();
        }

        private void SetWithDeviceRelations()
        {
            if (!OrgSelfSchm.ExistParent) return;

            // A parent that has no pasted copy gives a null or empty id, and then no parent link
            // is set here.
            string parentId = _pfr.PastedSchmId(OrgSelfSchm.ParentId);
            if (string.IsNullOrEmpty(parentId)) return;

            PasteSchm.ParentId = parentId;
            // The connectivity parent is found from the pasted parent's schematic id, so both
            // records point at the same pasted device.
            PasteCvty.ParentId = _pfr.PastedCvtyId(parentId);
        }

        private void SetWithInlineRelations()
        {
            if (!OrgSelfSchm.ExistMatchs) return;

            foreach (string inlineId in OrgSelfSchm.MatchIds.Keys)
            {
                string pastedId = _pfr.PastedSchmId(inlineId);
                if (string.IsNullOrEmpty(pastedId)) continue;

                PasteSchm.AddMatchId(pastedId);
                // Each inline match is added to both the schematic and the connectivity record;
                // matches that have no pasted copy are skipped.
                PasteCvty.AddMatchId(_pfr.PastedCvtyId(pastedId));
            }
        }

        private void SetWithIndicatorRelations()
        {
            // Indicators are linked on the schematic record only; unlike inline matches, no
            // connectivity id is added.
            foreach (string indicatorId in OrgSelfSchm.InnerMatchIds.Keys)
            {
                string pastedId = _pfr.PastedSchmId(indicatorId);
                if (string.IsNullOrEmpty(pastedId)) continue;
                
                // This is not an error
                PasteSchm.AddInnerMatchId(pastedId);
            }
        }
    }
}

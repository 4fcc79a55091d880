/*
 * Builds the paste items for a connector by first running the base pin-container setup and then
 * creating one PinPaster for each original pin schematic, which is stored in PastePins. It then
 * maps the connector's parent, inline-match and inner-match ids from the original ids to pasted
 * ids through the filter result, before AddPasteItems runs.
 */
using CacheDB;
// using Lemonade.OperationInterface; (no file declares this namespace)
using CircuitDesignPackage.Document;

using CircuitDesignPackage.Connectivity;
using DevExpress.Mvvm;


namespace CircuitDesignPresentor
{
    public class ConnectorPaster : PinContainerPaster
    {
        public ConnectorPaster(ICircuitDesign design, PasterFilterResult pfr)
            : base(design, pfr)
        {
        }

        public override void CreatePasteItems()
        {
            base.CreatePasteItems();

            PinPaster pp;
            foreach (var schm in this.OrgPinSchms)
            {
                // Each pin paster gets this connector as its container and the original pin
                // schematic it copies.
                pp = new PinPaster(_design, _pfr, this) { OrgSelfSchm = schm };

                pp.CreatePasteItems();

                PastePins.Add(pp);
            }

            SetWithDeviceRelations();
            SetWithInlineRelations();
            SetWithIndicatorRelations();

            AddPasteItems();
        }
        private void SetWithDeviceRelations()
        {
            if (OrgSelfSchm.ExistParent == false) return;

            // An empty mapped id means the parent was not pasted, so the copy keeps no parent
            // rather than pointing at the original device.
            string parentId = _pfr.PastedSchmId(OrgSelfSchm.ParentId);
            if (string.IsNullOrEmpty(parentId)) return;

            PasteSchm.ParentId = parentId;
            // The connectivity parent is looked up from the already mapped schematic id, not the
            // original one.
            PasteCvty.ParentId = _pfr.PastedCvtyId(parentId);
        }

        private void SetWithInlineRelations()
        {
            if (OrgSelfSchm.ExistMatchs == false) return;

            foreach (string matchid in OrgSelfSchm.MatchIds.Keys)
            {
                var match = _pfr.PastedSchmId(matchid);
                // Matched items outside the pasted set are skipped, so only links between pasted
                // items survive.
                if (string.IsNullOrEmpty(match)) continue;
                PasteSchm.AddMatchId(match);
                PasteCvty.AddMatchId(_pfr.PastedCvtyId(match));
            }
        }

        private void SetWithIndicatorRelations()
        {
            // Unlike inline matches, inner matches have no existence guard and update only the
            // schematic side, never the connectivity.
            foreach (string innerid in OrgSelfSchm.InnerMatchIds.Keys)
            {
                var inner = _pfr.PastedSchmId(innerid);
                if (string.IsNullOrEmpty(inner)) continue;
                PasteSchm.AddInnerMatchId(inner);
            }
        }
    }
}

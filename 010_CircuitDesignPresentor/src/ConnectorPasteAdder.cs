/*
 * Builds a ConnectorPaster for one copied connector schematic, gives it the child pin schematics
 * that pass Contains, and stores it in the filter result under the connector's id.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Figure; (no file declares this namespace)
// using CircuitDesignPackage.Symbol; (no file declares this namespace)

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
            var pas = new ConnectorPaster(_design, pfr) { OrgSelfSchm = schm };

            foreach (var childId in schm.ChildIds.Keys)
            {
                // Children rejected by Contains are skipped, so the paster holds only the pins
                // that pass that check.
                if (!Contains(childId))
                    continue;
                var childSchm = _doc.SchmMgr.Find<SchmConn>(childId);
                pas.OrgPinSchms.Add(childSchm);
            }
            pfr.Connectors.Add(schm.Id, pas);
        }
    }
}

/*
 * Groups copied indicator schematics by the multicore they match. The first indicator for a
 * multicore creates a MulticorePaster that holds the multicore's already-registered wire children,
 * and later indicators are appended to that paster.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using System.Collections.Generic;
namespace CircuitDesignPresentor
{
    public class MulticorePasteAdder : PasterAdder
    {
        public MulticorePasteAdder(ICircuitDesign design, CopyDocument doc) : base(design, doc)
        {
        }
        public override void Add(SchmConn indicatorSchm, PasterFilterResult pfr)
        {
            // The first key of the indicator's MatchIds is taken as the multicore's schematic id.
            string multicoreSchmId = new List<string>(((Connectivity)indicatorSchm).MatchIds.Keys)[0];
            // When a paster for this multicore already exists, the indicator joins it, so several
            // indicators share one MulticorePaster.
            if (pfr.Multicores.ContainsKey(multicoreSchmId))
            {
                pfr.Multicores[multicoreSchmId].OrgIndicatorSchms.Add(indicatorSchm);
            }
            else
            {
                SchmConn multicoreSchm = _doc.SchmMgr.Find<SchmConn>(multicoreSchmId);
                MulticorePaster multicore = new MulticorePaster(_design, pfr) { OrgSelfSchm = multicoreSchm };
                foreach (string childSchmId in ((Connectivity)multicoreSchm).ChildIds.Keys)
                {
                    // Only children already present in pfr.Wires are attached; a wire registered
                    // after this call is not picked up.
                    if(pfr.Wires.ContainsKey(childSchmId))
                    {
                        multicore.OrgWireSchms.Add(pfr.Wires[childSchmId].OrgSelfSchm);
                    }
                }
                multicore.OrgIndicatorSchms.Add(indicatorSchm);
                pfr.Multicores.Add(multicoreSchmId, multicore);
            }
        }
    }
}

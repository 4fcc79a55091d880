/*
 * Builds a WirePaster for a connection with children, collecting those child segments the copy
 * document holds, and records it in the filter result under the connection's id.
 */
using System;
using System.Linq;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
namespace CircuitDesignPresentor
{
    public class WirePasteAdder : PasterAdder
    {
        public WirePasteAdder(ICircuitDesign design, CopyDocument doc)
            : base(design,doc) { }
        public override void Add(SchmConn schm, PasterFilterResult pfr)
        {
            if (schm.ExistChilds == false) return;
            // A connection already recorded is skipped, so repeated calls register it only once.
            if (pfr.Wires.ContainsKey(schm.Id)) return;
            SchmConn cn = schm;
            WirePaster pSchm = new WirePaster(_design, pfr)
            {
                OrgSelfSchm = cn
            };
            SchmConn sub;
            foreach (string i in cn.ChildIds.Keys)
            {
                // Child ids missing from the copy document are left out without error.
                if (_doc.SchmMgr.Contains(i))
                {
                    sub = _doc.SchmMgr.Find<SchmConn>(i);
                    pSchm.OrgSegmentSchms.Add(sub);
                }
            }
            pfr.Wires.Add(cn.Id,pSchm);
        }
    }
}

/*
 * Detaches plug connections from a device named by a PinOwnerLinkerInfo, working on the update
 * objects that LinkDataGen hands out for the shared LinkActionData. Do resolves the device's Schm
 * and Cvty. Then, for each figure in UnLinkPlugs whose Schm type is CT_PLUG, it clears the plug's
 * ParentId on both objects and removes the plug id from the device's child lists.
 * DisconnectPinInnerMatch then walks the plug's children on the WIRE layer and breaks the first
 * inner match of each pin, on both sides.
 */
using System;
using System.Linq;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
namespace CircuitDesignPresentor.Connection
{
    public class PinOwnerUnLinker
    {
        private ICircuitDesign _design;
        private CacheProjectManager _cpm;
        private LinkActionData _lad;
        private PinOwnerLinkerInfo _poli;

        public PinOwnerUnLinker(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, PinOwnerLinkerInfo poli)
        {
            _design = design;
            _cpm = cpm;
            _lad = lad;
            _poli = poli;
        }

        public void Do()
        {
            // A null info is a silent no-op, and so is an info whose UnLink flag is not set.
            if (_poli == null) return;
            if (!_poli.UnLink) return;

            var schm = CircuitDesignPackage.FindQueries.Schm(_design, _poli.Device.UniqueName);
            var cvty = CircuitDesignPackage.FindQueries.Cvty(_design, schm);
            // The device's Poui is fetched once and reused for every plug, so all child removals
            // are made on the same update object.
            var poui = LinkDataGen.Poui(_lad, schm, cvty);

            var plugFigs = _poli.UnLinkPlugs.Values;
            foreach(var fig in plugFigs)
            {
                var plugSchm = CircuitDesignPackage.FindQueries.Schm(_design, fig.UniqueName);
                // Figures whose Schm is not a plug type are skipped, so they keep both their
                // parent link and the device's child entry.
                if(plugSchm.Type != MfgConstant.CT_PLUG) continue;
                var plugCvty = CircuitDesignPackage.FindQueries.Cvty(_design, plugSchm);

                var plugPui = LinkDataGen.Poui(_lad, plugSchm, plugCvty);
                // Clearing ParentId here pairs with the RmvChildId calls on the device below;
                // doing only one half would leave the parent and child link one-sided.
                plugPui.UptSchmMap[plugSchm.Id].ParentId = "";
                plugPui.UptCvty.ParentId = "";

                poui.UptSchmMap[schm.Id].RmvChildId(plugSchm.Id);
                poui.UptCvty.RmvChildId(plugCvty.Id);

                this.DisconnectPinInnerMatch(plugSchm);
            }

        }

        /// <summary>
        /// Treats each key of the plug's ChildIds as a figure id on the WIRE layer; a child with no
        /// figure, no inner match or no matching figure is skipped.
        /// </summary>
        private void DisconnectPinInnerMatch(SchmConn schm)
        {
            if (schm == null) return;

            var figLayer = CircuitDesignPackage.AppHelper.GetLayer(_design, CircuitLayerCategory.WIRE.ToString());
            var pinSchmChilds = schm.ChildIds;

            foreach (var pinSchmChildPair in pinSchmChilds)
            {
                var fig = Helper.CircuitFindHelper.FindFigure(_design, pinSchmChildPair.Key, figLayer);
                if (fig == null) continue;

                var srcPui = LinkDataGen.Pui(_design, _lad, fig, true);
                if (!srcPui.UptSchm.ExistInnerMatchs) continue;

                // Only the first inner match of each pin is removed; any further entries in
                // InnerMatchIds stay.
                var firstPair = srcPui.UptSchm.InnerMatchIds.First();
                var matchFig = Helper.CircuitFindHelper.FindFigure(_design, firstPair.Key, figLayer);
                if (matchFig == null) continue;

                var matchPui = LinkDataGen.Pui(_design, _lad, matchFig, true);

                // Removes the match on both pins and on both their Schm and Cvty objects, the same
                // four entries that PinPairLinker.InnerMatch adds.
                srcPui.UptSchm.RmvInnerMatchId(matchPui.UptSchm.Id);
                srcPui.UptCvty.RmvInnerMatchId(matchPui.UptCvty.Id);
                matchPui.UptSchm.RmvInnerMatchId(srcPui.UptSchm.Id);
                matchPui.UptCvty.RmvInnerMatchId(srcPui.UptCvty.Id);
            }
        }
    }
}

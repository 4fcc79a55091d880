/*
 * Detaches plug connectors from a device when its linker info asks for an unlink. Do loads the
 * device's updated schematic and connectivity maps once. Then, for each listed plug whose
 * schematic Type is 3002, it clears the plug's parent Id, drops the plug from the device's child
 * Ids, and has DisconnectPinInnerMatch break the inner matches of each of that plug's pins on both
 * sides. Plugs of any other Type are left linked.
 */
using System;
using System.Linq;
using GuiLabs.Undo;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using ZenbeNex;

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
            // A missing info object or an UnLink flag of false makes Do a no-op.
            if (_poli == null)
                return;

            if (!_poli.UnLink)
                return;

            var schm = FindQueries.Schm(_design, _poli.Device.UniqueName);
            var cvty = FindQueries.Cvty(_design, schm);
            var uptMaps = LinkDataGen.Poui(_lad, schm, cvty);

            foreach (var figure in _poli.UnLinkPlugs.Values)
            {
                var plugSchm = FindQueries.Schm(_design, figure.UniqueName);
                if (plugSchm.Type != 3002)
                    continue;

                var plugCvty = FindQueries.Cvty(_design, plugSchm);
                var uptPlugMaps = LinkDataGen.Poui(_lad, plugSchm, plugCvty);

                uptPlugMaps.UptSchmMap[plugSchm.Id].ParentId = "";
                uptPlugMaps.UptCvty.ParentId = "";

                uptMaps.UptSchmMap[schm.Id].RmvChildId(plugSchm.Id);
                uptMaps.UptCvty.RmvChildId(plugCvty.Id);

                DisconnectPinInnerMatch(plugSchm);
            }
        }

        private void DisconnectPinInnerMatch(SchmConn schm)
        {
            if (schm == null)
                return;

            var layer = AppHelper.GetLayer(_design, CircuitLayerCategory.Pin.ToString());

            foreach (var kvp in schm.ChildIds)
            {
                // Pin Ids come from the plug schematic's ChildIds keys; pins with no figure on the
                // pin layer are skipped.
                var pinFigure = Helper.CircuitFindHelper.FindFigure(_design, kvp.Key, layer);
                if (pinFigure == null)
                    continue;

                var pui = LinkDataGen.Pui(_design, _lad, pinFigure, true);
                if (!pui.UptSchm.ExistInnerMatchs)
                    continue;

                // Only the first inner match of a pin is unlinked in each pass.
                var matchId = pui.UptSchm.InnerMatchIds.First().Key;
                var matchFigure = Helper.CircuitFindHelper.FindFigure(_design, matchId, layer);
                if (matchFigure == null)
                    continue;

                var matchPui = LinkDataGen.Pui(_design, _lad, matchFigure, true);

                // The link is removed from both pins in both schematic and connectivity data, so
                // neither side still refers to the other.
                pui.UptSchm.RmvInnerMatchId(matchPui.UptSchm.Id);
                pui.UptCvty.RmvInnerMatchId(matchPui.UptCvty.Id);

                matchPui.UptSchm.RmvInnerMatchId(pui.UptSchm.Id);
                matchPui.UptCvty.RmvInnerMatchId(pui.UptCvty.Id);
            }
        }
    }
}

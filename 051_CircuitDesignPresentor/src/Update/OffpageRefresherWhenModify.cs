/*
 * Refreshes off-page cross references after a wire is modified, but only when the wire's
 * connectivity is shared. Otherwise, or when no updated share conn or usage exists for its entity,
 * it returns the empty inherited action list. The work goes to an OffpageRefresherWhenCreation on
 * the same update map, which refreshes the current design, then the other live designs, then adds
 * update actions.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex.Command;

namespace CircuitDesignPresentor.Update
{
    public class OffpageRefresherWhenModify : OffpageRefresher
    {
        private WireUpdateInfo _wui;

        public OffpageRefresherWhenModify(ICircuitDesign design, CacheProjectManager cpm, WireUpdateInfo wui,Dictionary<string,SchmConn> notUpdateWireSchms)
            : base(design, cpm, notUpdateWireSchms, new Dictionary<string,Usage>())
        {
            _wui = wui; 
        }
        public override List<AbstractAction> Do()
        {
            if (_wui == null) return _actions;
            if (!_wui.UptWireCvty.Shared)
                return _actions;
            var orc = new OffpageRefresherWhenCreation(_design, _cpm, null, _uptPrvSchms);
            var shareConn = ManagerFactory.FindUpdatedShareConn(_cpm, _wui.UptWireCvty.EntityId);
            var usage = FindQueries.Usage(_design, _wui.UptWireCvty.EntityId);
            if (shareConn == null||usage==null)
                return _actions;
            orc.RefreshDesign(_design, shareConn, _wui.UptWireCvty.EntityId);
            orc.RefreshOtherLiveDesigns(shareConn, _wui.UptWireCvty.EntityId, _design.Id);
                orc.AddUpdateActions();
                // The creation refresher's touched designs and actions become this refresher's
                // results.
                _enforceUpdatedDesigns = orc.EnforceUpdatedDesignIds;
                return orc.Actions;
            }
        }
}

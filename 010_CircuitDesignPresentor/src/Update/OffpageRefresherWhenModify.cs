/*
 * Produces undo actions that refresh off-page links after a wire is modified, by delegating to an
 * OffpageRefresherWhenCreation built with no creation info. Only wires whose connectivity is
 * shared are processed; otherwise the inherited _actions list comes back unchanged. Do refreshes
 * the current design and then other live designs, passing the current design id, and copies the
 * nested refresher's enforced design ids into this instance.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
// using CircuitDesignPackage.Connectivity.Group; (no file declares this namespace)
using CircuitDesignPackage.Manager;

namespace CircuitDesignPresentor.Update
{
    public class OffpageRefresherWhenModify : OffpageRefresher
    {
        WireUpdateInfo _wui;

        /// <summary>
        /// The base receives a new, empty Usage dictionary.
        /// </summary>
        public OffpageRefresherWhenModify(ICircuitDesign design, CacheProjectManager cpm, WireUpdateInfo wui, 
            Dictionary<string, SchmConn> notUpdateWireSchms) : base(design, cpm, notUpdateWireSchms, new Dictionary<string, Usage>())
        {
            _wui = wui;
        }

        public override List<AbstractAction> Do()
        {
            if (_wui == null) return _actions;
            if (!_wui.UptWireCvty.Shared) return _actions;

            var refresher = new OffpageRefresherWhenCreation(_design, _cpm, (WireCreationInfo)null, _uptPrvSchms);
            ShareConn uptShare = ManagerFactory.FindUpdatedShareConn(_cpm, _wui.UptWireCvty.EntityId);
            Usage uptUsage = FindQueries.Usage(_design, _wui.UptWireCvty.EntityId);

            // Both the updated share and the usage must exist; the usage is checked here but not
            // otherwise used.
            if (uptShare == null || uptUsage == null) return _actions;

            refresher.RefreshDesign(_design, uptShare, _wui.UptWireCvty.EntityId);
            refresher.RefreshOtherLiveDesigns(uptShare, _wui.UptWireCvty.EntityId, _design.Id);

            refresher.AddUpdateActions();
            // Copied so callers of this instance see which designs the nested refresher forced to
            // update.
            _enforceUpdatedDesigns = refresher.EnforceUpdatedDesignIds;
            // Returns the nested refresher's actions, not this instance's _actions.
            return refresher.Actions;
        }
    }
}

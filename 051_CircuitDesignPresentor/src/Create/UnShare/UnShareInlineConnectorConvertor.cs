/*
 * Splits a shared inline connector by running a pin-owner unshare on its first schematic
 * connection and then on each schematic it matches, merging every returned operation set into
 * _eoi. Once all of them succeed, the new main connectivity and the new matched connectivities are
 * linked to each other both ways, and the pin manager is updated last. Any unshare that returns
 * null ends the call with null.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Attributes;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)

using MongoDB.Bson;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create.UnShare
{
    public class UnShareInlineConnectorConvertor<T> : UnShareConvertor<T> where T : EntityPack
    {
        public UnShareInlineConnectorConvertor(ICircuitDesign design, CacheProjectManager cpm, string schmId)
            : base(design, cpm, schmId)
        {  
        }

        public override EntityOperationInfo UnShare()
        {
            if (this.IsShared == false)
                return null;

            if (this._orgModel.IsConfigured == false)
                return null;

            var nullAndPinOwnerConvertor = new UnSharePinOwnerConvertor<T>(_design, _cpm, ((Connectivity)_orgModel.FirstSchm).Id);

            var ret = nullAndPinOwnerConvertor.UnShare();
            if (ret == null)
                return null;

            _eoi.Merge(ret);

            var newUpdCvty = nullAndPinOwnerConvertor.NewModel.Cvty;

            List<EntityConn> newMatchCvties = new List<EntityConn>();
            var matchSchms = (_orgModel.FirstSchm as Connectivity).MatchIds;
            foreach (var matchSchm in matchSchms)
            {
                var nullAndPinOwnerConvertor1 = new UnSharePinOwnerConvertor<T>(_design, _cpm, matchSchm.Key);
                ret = nullAndPinOwnerConvertor1.UnShare();
                // Returning null here leaves operations merged by earlier iterations in _eoi, but
                // the caller gets no result.
                if (ret == null)
                    return null;

                _eoi.Merge(ret);
                newMatchCvties.Add(nullAndPinOwnerConvertor1.NewModel.Cvty);
            }

            // Runs without reset, so match ids already on the new connectivities are kept and the
            // new ones are added.
            UptMatchCvty(newUpdCvty, newMatchCvties);
            PinManagerUpdator();

            return _eoi;
        }

        /// <summary>
        /// Adds every match to the main connectivity's match ids and the main id to each match,
        /// clearing old ids first only when reset is true; always returns true.
        /// </summary>
        private bool UptMatchCvty(EntityConn mainCvty, List<EntityConn> matchCvties, bool reset = false)
        {
            if (reset)
                mainCvty.MatchIds.Clear();

            mainCvty.AddMatchIds(matchCvties);

            foreach (var matchCvty in matchCvties)
            {
                if (reset)
                    matchCvty.MatchIds.Clear();

                matchCvty.AddMatchId(mainCvty.Id);
            }

            return true;
        }
    }
}

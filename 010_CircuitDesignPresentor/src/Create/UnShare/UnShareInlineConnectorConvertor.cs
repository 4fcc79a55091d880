/*
 * Unshares an inline connector by splitting the shared model of its first schematic and of every
 * matched schematic. Each split is done by its own UnSharePinOwnerConvertor, and every result is
 * merged into _eoi. The new connectivities are then cross-linked by match IDs before
 * PinManagerUpdator runs. A null from any step makes the whole call return null.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Item; (no file declares this namespace)
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
// using CircuitDesignPresentor.Create.Repository; (no file declares this namespace)
using ZenbeNex.Kernel;
// using CircuitDesignPackage.Line; (no file declares this namespace)

namespace CircuitDesignPresentor.Create.UnShare
{
    public class UnShareInlineConnectorConvertor<T> : UnShareConvertor<T> where T : EntityPack
    {
        public UnShareInlineConnectorConvertor(ICircuitDesign design, CacheProjectManager cpm, string schmId) : base(design, cpm, schmId)
        { }

        public override EntityOperationInfo UnShare()
        {
            if (!IsShared)
                return null;

            if (!_orgModel.IsConfigured)
                return null;

            // The convertor is kept in sc because its NewModel supplies the main connectivity
            // after UnShare.
            UnSharePinOwnerConvertor<T> sc = new UnSharePinOwnerConvertor<T>(_design, _cpm, _orgModel.FirstSchm.Id);
            EntityOperationInfo mainEOI = sc.UnShare();
            if (mainEOI == null)
                return null;

            _eoi.Merge(mainEOI);
            EntityConn mainCvty = sc.NewModel.Cvty;
            List<EntityConn> matchCvties = new List<EntityConn>();

            // Each key is a schematic ID and gets its own convertor.
            var MatchSchmIds = _orgModel.FirstSchm.MatchIds;

            foreach (var matchKeyValue in MatchSchmIds)
            {
                UnSharePinOwnerConvertor<T> mc = new UnSharePinOwnerConvertor<T>(_design, _cpm, matchKeyValue.Key);
                EntityOperationInfo childEOI = mc.UnShare();
                if (childEOI == null)
                    return null;

                _eoi.Merge(childEOI);
                matchCvties.Add(mc.NewModel.Cvty);
            }

            UptMatchCvty(mainCvty, matchCvties, false);

            PinManagerUpdator();

            return _eoi;
        }

        /// <summary>
        /// Links in one direction from main to each match and back, never between matches. For main
        /// A and matches B and C, A gains B and C, and B and C each gain A. With reset false,
        /// existing IDs are kept. Always returns true.
        /// </summary>
        private bool UptMatchCvty(EntityConn mainCvty, List<EntityConn> matchCvties, bool reset = false)
        {
            if (reset) mainCvty.MatchIds.Clear();
            mainCvty.AddMatchIds(matchCvties);

            foreach (var matchCvty in matchCvties)
            {
                if (reset) matchCvty.MatchIds.Clear();
                matchCvty.AddMatchId(mainCvty.Id);
            }

            return true;
        }
    }
}

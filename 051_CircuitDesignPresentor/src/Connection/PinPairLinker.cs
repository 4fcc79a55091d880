/*
 * Joins two pins through an inner match, where each pin may be a new PinCreationResult or an
 * existing PinUpdateInfo. Link tests both objects by type, calls InnerMatch with the Schm and Cvty
 * taken from whichever form each one has, and returns the two objects as a pair.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Connectivity;
namespace CircuitDesignPresentor.Connection
{
    public class PinPairLinker
    {
        readonly ICircuitDesign _design;
        readonly CacheProjectManager _cachePrjMgr;
        /// <summary>
        /// Typed as object so a caller can pass either a PinCreationResult or a PinUpdateInfo; an
        /// object of any other type produces no link.
        /// </summary>
        readonly object _pinInfo, _matchPinInfo;

        public PinPairLinker(ICircuitDesign design, CacheProjectManager cachePrjMgr, object pinInfo, object matchPinInfo)
        {
            _design = design;
            _cachePrjMgr = cachePrjMgr;
            _pinInfo = pinInfo;
            _matchPinInfo = matchPinInfo;
        }

        // 연결한 경우 Pin의 ParentId 구성정보도 반환한다.
        public Lemonade.Pair<object, object> Link()
        {
            // Each input is cast to both types; an object of neither type leaves both casts null.
            var pcr = _pinInfo as PinCreationResult;
            var pui = _pinInfo as PinUpdateInfo;

            var mpcr = _matchPinInfo as PinCreationResult;
            var mpui = _matchPinInfo as PinUpdateInfo;

            // Four combinations are linked. If the match object is of neither type, the pin is
            // returned with a null second item and nothing is linked. If the pin itself is of
            // neither type, both items are null.
            if (pui != null)
            {
                if (mpui != null)
                {
                    InnerMatch(pui.UptSchm, pui.UptCvty, mpui.UptSchm, mpui.UptCvty);
                    return new Lemonade.Pair<object, object>(pui, mpui);
                }
                else if (mpcr != null)
                {
                    InnerMatch(pui.UptSchm, pui.UptCvty, mpcr.Schm, mpcr.Cvty);
                    return new Lemonade.Pair<object, object>(pui, mpcr);
                }
                else
                    return new Lemonade.Pair<object, object>(pui, null);
            }
            else if (pcr != null)
            {
                if (mpui != null)
                {
                    InnerMatch(pcr.Schm, pcr.Cvty, mpui.UptSchm, mpui.UptCvty);
                    return new Lemonade.Pair<object, object>(pcr, mpui);
                }
                else if (mpcr != null)
                {
                    InnerMatch(pcr.Schm, pcr.Cvty, mpcr.Schm, mpcr.Cvty);
                    return new Lemonade.Pair<object, object>(pcr, mpcr);
                }
                else
                    return new Lemonade.Pair<object, object>(pcr, null);
            }
            else
                return new Lemonade.Pair<object, object>(null, null);
        }

        /// <summary>
        /// Adds the match in both directions on both the SchmConn and the EntityConn objects, so
        /// each pin can find the other; PinOwnerUnLinker removes the same four entries.
        /// </summary>
        private void InnerMatch(SchmConn schm, EntityConn cvty, SchmConn matchSchm, EntityConn matchCvty)
        {
            schm.AddInnerMatchId(matchSchm);
            cvty.AddInnerMatchId(matchCvty);
            matchSchm.AddInnerMatchId(schm);
            matchCvty.AddInnerMatchId(cvty);
        }
    }
}

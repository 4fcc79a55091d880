/*
 * Detaches the pins at the ends of an existing wire segment. Do builds a PinPairInfo from the pins
 * flagged UnLinkOne and UnLinkTwo and gets the segment's Wui from LinkDataGen. For each pin
 * present, it removes the glue and match ids that join the pin, the segment and its parent wire,
 * on both the SchmConn and EntityConn objects. The removed pin Cvty ids are recorded in the Wui's
 * RmvPinMap under the segment id: first for the start point, second for the end point. Each pin's
 * NotConnected flag is then set from whether it still has an inner match on a device.
 */
using System;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Connection
{
    public class SegmentPointUnLinker
    {
        private readonly ICircuitDesign _design;
        private readonly CacheProjectManager _cpm;
        private readonly LinkActionData _lad;
        private readonly SegmentPointLinkerInfo _spli;

        public SegmentPointUnLinker(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, SegmentPointLinkerInfo spli)
        {
            _design = design;
            _cpm = cpm;
            _lad = lad;
            _spli = spli;
        }

        public void Do()
        {
            var ppInfo = ExcutePinPairInformation();
            // Returns before touching the segment when neither pin is flagged for unlinking or
            // when there is no existing segment.
            if (!ppInfo.Exist) return;
            if (_spli.ExistSegment == null) return;

            var segSchm = CircuitDesignPackage.FindQueries.Schm(_design, _spli.ExistSegment.UniqueName);
            var wui = LinkDataGen.Wui(_design, _lad, segSchm);
            if (wui == null) return;
            wui.SegmentSchmUpdator(segSchm);

            var wireCvty = wui.UptWireCvty;
            var wireSchm = wui.UptWireSchmMap[segSchm.ParentId];
            var segmentSchm = wui.UptSegmentSchmMap[segSchm.Id];
            // The entry starts as a pair of nulls and is added only if absent, so an existing
            // entry keeps its ids; each slot is filled below only when its pin is present.
            if (!wui.RmvPinMap.ContainsKey(segmentSchm.Id)) wui.RmvPinMap.Add(segmentSchm.Id, new Lemonade.Pair<string, string>(null, null));

            if (ppInfo.PuiStartOne != null)
            {
                // Pin one is handled as the segment's start point and pin two as its end point;
                // the updator only requires the point type to be other than NONE.
                PinAndWireSchmUpdator(ppInfo.PuiStartOne.UptSchm, segmentSchm, wireSchm, PointType.START_POINT);
                PinAndWireCvtyUpdator(ppInfo.PuiStartOne.UptCvty, wireCvty);
                wui.RmvPinMap[segmentSchm.Id].FirstItem = ppInfo.PuiStartOne.UptCvty.Id;
                // NotConnected is true unless the pin still has an inner match and its parent has
                // type CT_D, so a device pin joined to another pin stays marked as connected after
                // losing the wire.
                bool notConnected = !this.IsInnerMacthedDevicePin(ppInfo.PuiStartOne.UptSchm);
                ppInfo.PuiStartOne.NotConnected = notConnected;
            }

            if (ppInfo.PuiStartTwo != null)
            {
                PinAndWireSchmUpdator(ppInfo.PuiStartTwo.UptSchm, segmentSchm, wireSchm, PointType.END_POINT);
                PinAndWireCvtyUpdator(ppInfo.PuiStartTwo.UptCvty, wireCvty);
                wui.RmvPinMap[segmentSchm.Id].SecondItem = ppInfo.PuiStartTwo.UptCvty.Id;
                bool notConnected = !this.IsInnerMacthedDevicePin(ppInfo.PuiStartTwo.UptSchm);
                ppInfo.PuiStartTwo.NotConnected = notConnected;
            }
        }

        /// <summary>
        /// Does nothing if any SchmConn is null or the point type is NONE; otherwise it drops the
        /// segment as a glue element of the pin and removes the pin's match id from both the
        /// segment and the wire.
        /// </summary>
        public void PinAndWireSchmUpdator(SchmConn pinSchm, SchmConn segSchm, SchmConn wireSchm, PointType pt)
        {
            if (pinSchm == null || segSchm == null || wireSchm == null) return;
            if (pt == PointType.NONE) return;

            pinSchm.RmvGlueElement(segSchm.Id, true);
            segSchm.RmvMatchId(pinSchm);
            wireSchm.RmvMatchId(pinSchm);
        }

        /// <summary>
        /// Removes the match in both directions, matching the removal done on the SchmConn side.
        /// </summary>
        public void PinAndWireCvtyUpdator(EntityConn pinCvty, EntityConn wireCvty)
        {
            if (pinCvty == null || wireCvty == null) return;
            pinCvty.RmvMatchId(wireCvty);
            wireCvty.RmvMatchId(pinCvty);
        }

        /// <summary>
        /// Each flagged pin becomes a start entry of the PinPairInfo; the match entries stay null.
        /// </summary>
        private PinPairInfo ExcutePinPairInformation()
        {
            PinPairInfo ppInfo = new PinPairInfo();

            if (_spli.UnLinkOne)
            {
                var fig = _spli.UnLinkPinPair.FirstItem;
                var schm = CircuitDesignPackage.FindQueries.Schm(_design, fig.UniqueName);
                var parentSchm = CircuitDesignPackage.FindQueries.Schm(_design, schm.ParentId);
                ppInfo.PuiStartOne = LinkDataGen.Pui(_design, _lad, fig, true);
            }

            if (_spli.UnLinkTwo)
            {
                var fig = _spli.UnLinkPinPair.SecondItem;
                var schm = CircuitDesignPackage.FindQueries.Schm(_design, fig.UniqueName);
                var parentSchm = CircuitDesignPackage.FindQueries.Schm(_design, schm.ParentId);
                ppInfo.PuiStartTwo = LinkDataGen.Pui(_design, _lad, fig, true);
            }

            return ppInfo;
        }

        // 포인터가 붙은 소자의 핀인가 체크한다.
        private bool IsInnerMacthedDevicePin(SchmConn pinSchm)
        {
            if (pinSchm == null) return false;
            
            var parent = CircuitDesignPackage.FindQueries.Schm(_design, pinSchm.ParentId);
            if (parent == null) return false;
            if (parent.Type != MfgConstant.CT_D) return false;

            if (!pinSchm.ExistInnerMatchs) return false;
            return true;
        }
    }
}

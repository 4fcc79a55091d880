/*
 * Undoes the link between an existing wire segment and up to two pins. Do gathers pin update data
 * for the pins flagged in the linker info and builds wire update data for the segment. For each
 * flagged pin it removes the segment glue and the mutual match ids at both schematic and
 * connectivity level. It then records the pin's connectivity id in the wire update's removed-pin
 * map. Finally it marks the pin as not connected, unless it is still inner-matched on a type-2000
 * parent.
 */
using System;
using Lemonade;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace CircuitDesignPresentor.Connection
{
  public class SegmentPointUnLinker
  {
    readonly ICircuitDesign _design;
    readonly CacheProjectManager _cpm;
    readonly LinkActionData _lad;
    readonly SegmentPointLinkerInfo _spli;

    public SegmentPointUnLinker(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, SegmentPointLinkerInfo spli)
    {
      _design = design;
      _cpm = cpm;
      _lad = lad;
      _spli = spli;
    }

    public void Do()
    {

      PinPairInfo ppi = ExcutePinPairInformation();
      // Returns before any wire data is touched when no start pin was flagged or no segment
      // exists.
      if (!ppi.Exist) return;
      if (_spli.ExistSegment == null) return;

      var segSchm = FindQueries.Schm(_design, _spli.ExistSegment.UniqueName);
      WireUpdateInfo wui = LinkDataGen.Wui(_design, _lad, segSchm);
      if (wui == null) return;
      // The updator runs first, because the next lines look up the update maps by the segment's
      // parent id and its own id and expect those entries to be there.
      wui.SegmentSchmUpdator(segSchm);
      var wireCvty = wui.UptWireCvty;
      var wireSchm = wui.UptWireSchmMap[segSchm.ParentId];
      var segmentSchm = wui.UptSegmentSchmMap[segSchm.Id];
      // Each segment has one removed-pin pair: the first item holds the first pin's connectivity
      // id and the second item the second pin's. An item stays null when that end was not
      // unlinked.
      if (!wui.RmvPinMap.ContainsKey(segmentSchm.Id))
        wui.RmvPinMap.Add(segmentSchm.Id, new Pair<string, string>(null, null));
      bool cni;
      if (ppi.PuiStartOne != null)
      {
        // The first pin detaches as the segment's start point and the second as a modify point. An
        // InitPoint type would make PinAndWireSchmUpdator skip all its work.
        PinAndWireSchmUpdator(ppi.PuiStartOne.UptSchm, segmentSchm, wireSchm, PointType.StartPoint);
        PinAndWireCvtyUpdator(ppi.PuiStartOne.UptCvty, wireCvty);
        wui.RmvPinMap[segmentSchm.Id].FirstItem = ppi.PuiStartOne.UptCvty.Id;
        // A pin counts as still connected only when its parent has type 2000 and the pin keeps
        // inner matches; any other pin is flagged as not connected.
        cni = (!IsInnerMacthedDevicePin(ppi.PuiStartOne.UptSchm));
        ppi.PuiStartOne.NotConnected = cni;
      }
      if (ppi.PuiStartTwo != null)
      {
        PinAndWireSchmUpdator(ppi.PuiStartTwo.UptSchm, segmentSchm, wireSchm, PointType.ModifyPoint);
        PinAndWireCvtyUpdator(ppi.PuiStartTwo.UptCvty, wireCvty);
        wui.RmvPinMap[segmentSchm.Id].SecondItem = ppi.PuiStartTwo.UptCvty.Id;
        cni = (!IsInnerMacthedDevicePin(ppi.PuiStartTwo.UptSchm));
        ppi.PuiStartTwo.NotConnected = cni;
      }
    }

    public void PinAndWireSchmUpdator(SchmConn pinSchm, SchmConn segSchm, SchmConn wireSchm, PointType pt)
    {
      if (pinSchm == null || segSchm == null || wireSchm == null || pt == PointType.InitPoint) return;
      pinSchm.RmvGlueElement(segSchm.Id, true);
      segSchm.RmvMatchId(pinSchm);
      wireSchm.RmvMatchId(pinSchm);
    }

    public void PinAndWireCvtyUpdator(EntityConn pinCvty, EntityConn wireCvty)
    {
      // The match is removed from both sides, so neither connection still lists the other.
      if (pinCvty == null || wireCvty == null) return;
      pinCvty.RmvMatchId(wireCvty);
      wireCvty.RmvMatchId(pinCvty);
    }

    PinPairInfo ExcutePinPairInformation()
    {
      PinPairInfo ppi = new PinPairInfo();
      if (_spli.UnLinkOne)
      {
        IFigure pi = _spli.UnLinkPinPair.FirstItem;
        SchmConn piSchm = FindQueries.Schm(_design, pi.UniqueName);
        SchmConn pipiSchm = FindQueries.Schm(_design, piSchm.ParentId);
        ppi.PuiStartOne = LinkDataGen.Pui(_design, _lad, pi, true);
      }
      if (_spli.UnLinkTwo)
      {
        IFigure pi = _spli.UnLinkPinPair.SecondItem;
        SchmConn piSchm = FindQueries.Schm(_design, pi.UniqueName);
        SchmConn pipiSchm = FindQueries.Schm(_design, piSchm.ParentId);
        ppi.PuiStartTwo = LinkDataGen.Pui(_design, _lad, pi, true);
      }
      return ppi;
    }

    bool IsInnerMacthedDevicePin(SchmConn pinSchm)
    {
      // A missing pin entry or missing parent entry counts as not inner-matched, so the caller
      // marks the pin as not connected.
      if (pinSchm == null) return false;
      SchmConn pipiSchm = FindQueries.Schm(_design, pinSchm.ParentId);
      if (pipiSchm == null) return false;
      if (pipiSchm.Type != 2000) return false;
      if (!pinSchm.ExistInnerMatchs) return false;
      return true;
    }
  }
}

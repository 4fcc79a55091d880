/*
 * Disconnects one wire segment from the device pins it matches, working on update copies from
 * LinkDataGen. Do finds the segment's parent wire and the wire's connectivity, stopping if the
 * segment has no matches or no wire entity is found. Updator then visits each pin matched by both
 * the segment and the wire, records which segment end the pin was glued to, removes the glue
 * element and the wire match from the pin, and flags the pin as not connected when it has no inner
 * match on a device. The collected pins are removed from the segment's and the wire's match lists
 * afterwards.
 */
using System;
using System.Collections.Generic;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
// using CircuitDesignPackage.Data.TransferInfo; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;

namespace CircuitDesignPresentor.Connection.DisConnection {
  public class DisConnectWire {

    private ICircuitDesign _design;
    private LinkActionData _lad;
    private SchmConn _schm;

    public DisConnectWire(ICircuitDesign design, LinkActionData lad, SchmConn segSchm) {
      _design = design;
      _lad = lad;
      _schm = segSchm;
    }

    public void Do() {
      // A segment that matches nothing has nothing to disconnect.
      if (!_schm.ExistMatchs) return;
      SchmConn wireSchm = null;
      if (_schm.ExistParent) {
        wireSchm = FindQueries.Schm(_design, _schm.ParentId);
      }
      // If the segment has no parent, wireSchm is still null here, and the null connectivity
      // result returns at the next check.
      var wireCvty = FindQueries.Cvty(_design, wireSchm);
      if (wireCvty == null) return;
      var wui = LinkDataGen.Wui(_design, _lad, wireSchm, wireCvty);
      var uptSegSchm = wui.SegmentSchmUpdator(_schm);
      var uptWireSchm = wui.WireSchmUpdator(wireSchm);
      var uptWireCvty = wui.UptWireCvty;
      Updator(wui, uptSegSchm, uptWireSchm, uptWireCvty);
    }

    public void Updator(WireUpdateInfo wui, SchmConn uSegSchm, SchmConn uWireSchm, EntityConn uWireCvty) {
      List<SchmConn> cnnDeviceSchms = new List<SchmConn>();
      foreach (var matchId in uSegSchm.MatchIds) {
        var schm = FindQueries.Schm(_design, matchId.Key);
        // Only pins matched by both the segment and its wire are disconnected; a pin matched by
        // the segment alone is left linked.
        if (!uWireSchm.MatchIds.ContainsKey(schm.Id)) {
          continue;
        }
        var mCvty = FindQueries.Cvty(_design, schm);
        if (mCvty == null) {
          continue;
        }
        var pui = LinkDataGen.Pui(_lad, schm, mCvty);
        foreach (var gp1 in pui.UptSchm.GluePoints) {
          foreach (var gl1 in gp1.Glueiers) {
            if (gl1.Match(uSegSchm.Id)) {
              // The glued end picks the slot: a pin glued at the segment's P1 end fills the first
              // id slot, and one glued at P2 fills the second.
              if (gl1.GluePointType == PointType.P1) wui.SetRmvPinMap(uSegSchm.Id, pui.UptCvty.Id, null);
              if (gl1.GluePointType == PointType.P2) wui.SetRmvPinMap(uSegSchm.Id, null, pui.UptCvty.Id);
            }
          }
        }
        pui.UptSchm.RmvGlueElement(uSegSchm.Id, true);
        pui.UptCvty.RmvMatchId(uWireCvty.Id);
        cnnDeviceSchms.Add(pui.UptSchm);
        // The flag ends up true unless the pin still has inner matches and sits on a parent of
        // type 2000.
        bool notConnected = !IsInnerMacthedDevicePin(pui.UptSchm);
        pui.NotConnected = notConnected;
      }
      // Match ids are removed in a second pass because uSegSchm.MatchIds is the collection
      // enumerated by the first loop, and removing from it there would change the collection
      // mid-enumeration.
      foreach (var cnnDeviceSchm in cnnDeviceSchms) {
        uSegSchm.RmvMatchId(cnnDeviceSchm.Id);
        uWireSchm.RmvMatchId(cnnDeviceSchm.Id);
        uWireCvty.RmvMatchId(cnnDeviceSchm.EntityConnId);//remove match id in wire cvty.
      }
    }

    /// <summary>
    /// The result is true only when all of these hold: the pin exists, its parent schematic is
    /// found, the parent's Type is 2000, and the pin has inner matches.
    /// </summary>
    private bool IsInnerMacthedDevicePin(SchmConn pinSchm) {
      if (pinSchm == null) return false;
      var parSchm = FindQueries.Schm(_design, pinSchm.ParentId);
      if (parSchm == null) return false;
      if (parSchm.Type != 2000) return false;
      if (!pinSchm.ExistInnerMatchs) return false;
      return true;
    }

  }
}

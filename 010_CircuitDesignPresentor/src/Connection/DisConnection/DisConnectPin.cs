/*
 * Detaches a pin's schematic connection from whatever it is linked to, working on update copies
 * obtained from LinkDataGen. Do finds the pin's connectivity entity, stopping if there is none,
 * and then Updator clears two kinds of links. First, unless the pin was built with innerMatch set,
 * it clears the inner-match lists on the pin and on each inner-matched partner. Then, for every
 * segment glued to the pin, it removes the match ids in both directions between the pin and the
 * segment's parent wire, records the removed pin in the wire's update info, and finally empties
 * the glue lists.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;

namespace CircuitDesignPresentor.Connection.DisConnection {
  public class DisConnectPin {
    private readonly ICircuitDesign _design;
    private readonly LinkActionData _lad;
    private readonly SchmConn _schm;
    private readonly bool _innerMatch;

    public DisConnectPin(ICircuitDesign design, LinkActionData lad, SchmConn schm, bool innerMatch = false) {
      _design = design;
      _lad = lad;
      _schm = schm;
      _innerMatch = innerMatch;
    }

    public void Do() {
      var updateCvty = FindQueries.Cvty(_design, _schm);
      if (updateCvty == null) return;
      // Pui returns the update copies of the pin's schematic and connectivity, and all later edits
      // go to these copies rather than to _schm.
      var info = LinkDataGen.Pui(_lad, _schm, updateCvty);
      Updator(info.UptSchm, info.UptCvty);
    }

    private void Updator(SchmConn updateSchm, EntityConn updateCvty) {
      // With _innerMatch set, inner-match links are kept and only glue links to wires are removed.
      if (!_innerMatch) {
        foreach (var mi in updateSchm.InnerMatchIds) {
          var mSchm = FindQueries.Schm(_design, mi.Key);
          var mCvty = FindQueries.Cvty(_design, mSchm);
          if (mCvty == null) {
            continue;
          }
          var pui = LinkDataGen.Pui(_lad, mSchm, mCvty);
          // The partner's whole inner-match list is cleared, both on its schematic and on its
          // connectivity copy, so neither side still refers to the other.
          pui.UptSchm.InnerMatchIds.Clear();
          pui.UptCvty.InnerMatchIds.Clear();
        }
        updateSchm.InnerMatchIds.Clear();
        updateCvty.InnerMatchIds.Clear();
      }
      foreach (var gp in updateSchm.GluePoints) {
        foreach (var gl in gp.Glueiers) {
          var uptSegSchm = FindQueries.Schm(_design, gl.SchemSegmentId);
          if (uptSegSchm == null) {
            continue;
          }
          // A segment with no parent wire has no wire entity to unlink, so it is skipped.
          if (!uptSegSchm.ExistParent) {
            continue;
          }
          var uptWireSchm = FindQueries.Schm(_design, uptSegSchm.ParentId);
          var uptWireCvty = FindQueries.Cvty(_design, uptWireSchm);
          if (uptWireCvty == null) {
            continue;
          }
          var info = LinkDataGen.Wui(_design, _lad, uptWireSchm, uptWireCvty);
          var uSegSchm = info.SegmentSchmUpdator(uptSegSchm);
          var uWireSchm = info.WireSchmUpdator(uptWireSchm);
          var uWireCvty = info.UptWireCvty;
          uSegSchm.RmvMatchId(updateSchm);
          uWireSchm.RmvMatchId(updateSchm);
          // Match ids are removed in both directions: from the segment, from the wire schematic
          // and from the wire connectivity toward the pin, and from the pin connectivity toward
          // the wire.
          uWireCvty.RmvMatchId(updateCvty);
          updateCvty.RmvMatchId(uWireCvty);
          // The glued end decides which slot receives the pin id; a pin glued at the segment's P2
          // end records SetRmvPinMap(segmentId, null, pinCvtyId).
          if (gl.GluePointType == PointType.P1) info.SetRmvPinMap(uSegSchm.Id, updateCvty.Id, null);
          if (gl.GluePointType == PointType.P2) info.SetRmvPinMap(uSegSchm.Id, null, updateCvty.Id);
        }
        // The glue point's list is emptied only after all of its segments have been unlinked in
        // the loop above.
        gp.Glueiers.Clear();
      }
    }
  }
}

/*
 * Decides whether the segments gathered for a pasted wire form one connected group. It follows
 * glue links only between segments held in Segments and ignores links to ids outside it.
 */
using CircuitDesignPackage.Connectivity;
using System.Collections.Generic;

namespace CircuitDesignPresentor {
  class WirePasteEvaluator {

    public WirePasteEvaluator(SchmConn wireSchm) {
      WireSchm = wireSchm;
      Segments = new Dictionary<string, SchmConn>();
    }

    public SchmConn WireSchm {
      get; private set;
    }

    public Dictionary<string, SchmConn> Segments {
      get; private set;
    }
    /// <summary>
    /// Each segment not yet reached starts a new group, and the depth-first walk marks every
    /// segment reachable from it. For A glued to B with C alone, A counts 1 and marks A and B, B is
    /// skipped, and C counts 2, so the result is false. An empty map counts 0 and also returns
    /// false.
    /// </summary>
    public bool Evaluate() {
      if (Segments.Count == 1) return true;
      var nodeCount = 0;
      var searchedIdMap = new Dictionary<string, int>();
      foreach (var segSchm in Segments.Values) {
        if (!searchedIdMap.ContainsKey(segSchm.Id)) {
          nodeCount++;
        }
        FindConnectedSegment(segSchm, searchedIdMap);
      }
      if (nodeCount != 1) return false;
      return true;
    }

    private void FindConnectedSegment(SchmConn segmentSchm, Dictionary<string, int> searchedIdMap) {
      // Marking before recursing keeps glue cycles from looping forever.
      if (searchedIdMap.ContainsKey(segmentSchm.Id)) return;
      searchedIdMap.Add(segmentSchm.Id, 1);
      foreach (var gp in segmentSchm.GluePoints) {
        foreach (var gl in gp.Glueiers) {
          if (Segments.ContainsKey(gl.SchemSegmentId)) {
            var segSchm = Segments[gl.SchemSegmentId];
            FindConnectedSegment(segSchm, searchedIdMap);
          }
        }
      }
    }

  }
}

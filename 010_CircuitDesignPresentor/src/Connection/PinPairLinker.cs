/*
 * Cross-links a pin with its matching pin. Link accepts each side as either a PinCreationResult or
 * a PinUpdateInfo and picks that side's schematic and connectivity connections. InnerMatch then
 * registers each side's ids on the other. It returns the two inputs as a pair, with null on a side
 * that is neither type. Nothing is linked unless both sides are recognised.
 */
using Lemonade;
using ZenbeNex;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using ZenbeNex.Kernel;
// using Lemonade.Geometry.Graphics.Aux; (no file declares this namespace)

namespace CircuitDesignPresentor.Connection
{
  public class PinPairLinker
  {
    #region MemberVariable
    readonly ICircuitDesign _design;
    readonly object _pinInfo;
    readonly object _matchPinInfo;
    readonly CacheProjectManager _cachePrjMgr;
    #endregion

    #region Constructor & Init
    public PinPairLinker(ICircuitDesign design, CacheProjectManager cachePrjMgr, object pinInfo, object matchPinInfo)
    {
      _design = design;
      _cachePrjMgr = cachePrjMgr;
      _pinInfo = pinInfo;
      _matchPinInfo = matchPinInfo;
    }
    
    #endregion

    #region Methods
    public Pair<object, object> Link()
    {
      #region Condition
      PinCreationResult pi = _pinInfo as PinCreationResult;
      PinUpdateInfo pui = _pinInfo as PinUpdateInfo;

      PinCreationResult mpi = _matchPinInfo as PinCreationResult;
      PinUpdateInfo mpui = _matchPinInfo as PinUpdateInfo;
      #endregion

      if (pui != null)
      {
        if (mpui != null)
        {
          InnerMatch(pui.UptSchm, pui.UptCvty, mpui.UptSchm, mpui.UptCvty);
          return new Pair<object, object>(pui, mpui);
        }
        else if (mpi != null)
        {
          InnerMatch(pui.UptSchm, pui.UptCvty, mpi.Schm, mpi.Cvty);
          return new Pair<object, object>(pui, mpi);
        }
        // When the match side is not recognised, nothing is linked, but the recognised pin is
        // still returned as the first item.
        return new Pair<object, object>(pui, null);
      }

      if (pi != null)
      {
        if (mpui != null)
        {
          InnerMatch(pi.Schm, pi.Cvty, mpui.UptSchm, mpui.UptCvty);
          return new Pair<object, object>(pi, mpui);
        }
        else if (mpi != null)
        {
          InnerMatch(pi.Schm, pi.Cvty, mpi.Schm, mpi.Cvty);
          return new Pair<object, object>(pi, mpi);
        }
        return new Pair<object, object>(pi, null);
      }

      // Neither type on the first side: no linking is attempted even if the match side is valid.
      return new Pair<object, object>(null, null);
    }

    /// <summary>
    /// The four calls make the match symmetric: each schematic connection and each connectivity
    /// connection records the other, so either pin can find its partner.
    /// </summary>
    void InnerMatch(SchmConn schm, EntityConn cvty, SchmConn matchSchm, EntityConn matchCvty)
    {
      schm.AddInnerMatchId(matchSchm);
      cvty.AddInnerMatchId(matchCvty);

      matchSchm.AddInnerMatchId(schm);
      matchCvty.AddInnerMatchId(cvty);
    }
    #endregion
  }
}

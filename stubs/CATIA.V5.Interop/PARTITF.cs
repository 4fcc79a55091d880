// Stand-in for the CATIA V5 automation interop (not CATIA): the PARTITF interfaces that
// CircuitDesignPresentor.Helper.MFGC calls, written from those calls. Nothing here implements them:
// such objects come only from a running CATIA session (here the stand-in session of stubs/CATIA.StandIn).
namespace PARTITF
{
    /// <summary>A swept solid feature.</summary>
    public interface Sweep : MECMOD.Shape
    {
    }

    /// <summary>A rib: a profile swept along a center curve.</summary>
    public interface Rib : Sweep
    {
        INFITF.Reference CenterCurveElement { get; }
    }
}

/*
 * Holds four connection-state flags and derives from them whether a new connection may be made.
 * The parameterless constructor clears all four through Clear. The three-argument constructor
 * leaves SharedConductorFromToCompletion at its default of false, and Set replaces all four at
 * once.
 */
namespace CircuitDesignPresentor.Controller
{
  internal class ContactFlags
  {
    public ContactFlags(bool pinConnected, bool pointPointConnected, bool offpageGlued)
    {
      PinConnected = pinConnected;
      PointPointConnected = pointPointConnected;
      OffpageGlued = offpageGlued;
    }

    public ContactFlags()
    {
      Clear();
    }

    public bool PinConnected { get; set; }

    public bool PointPointConnected { get; set; }

    public bool OffpageGlued { get; set; }

    public bool SharedConductorFromToCompletion { get; set; }

    public void Clear()
    {
      PinConnected = false;
      PointPointConnected = false;
      OffpageGlued = false;
      SharedConductorFromToCompletion = false;
    }

    public void Set(bool pinConnected, bool pointPointConnected, bool offpageGlued, bool sharedWireFromToCompletion)
    {
      PinConnected = pinConnected;
      PointPointConnected = pointPointConnected;
      OffpageGlued = offpageGlued;
      SharedConductorFromToCompletion = sharedWireFromToCompletion;
    }

    // 핀 연결, 점-점 연결, 공유 도체 연결 완료가 모두 없을 때만 연결할 수 있다.
    public bool CanConnect
    {
      // OffpageGlued is not checked here, so a glued off-page state on its own still allows a
      // connection. For example, the flags (false, false, true, false) yield true.
      get
      {
        if (PinConnected || PointPointConnected || SharedConductorFromToCompletion)
          return false;

        return true;
      }
    }
  }
}

// Written from its caller (051 Gui/PropertyM/PnlGeneralLogic.GridEvents.cs) because no file of the tree held
// it. The caller compares the connection type of a wire's parent (and of the cable a tube carries)
// with these, with no cast. A multicore is 6000, the type MulticoreEntity takes and the other 051
// files test (UnShareMulticoreConvertor); a connector 3000 (EntityType.Connector); a tube -9000
// (MfgConstant.CT_TUBE). No file shows the junction block and connection dummy types; they take
// numbers no other connection uses (chosen for this build), so those branches take no wire.
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    /// <summary>
    /// Connection types of the objects a wire can sit inside.
    /// </summary>
    public static class WiringSubType
    {
        public const int Multicore = 6000;
        public const int Connector = (int)EntityType.Connector;
        public const int WireTube = MfgConstant.CT_TUBE;
        public const int JointBox = -7903;
        public const int ConnectionDummy = -7904;
    }
}

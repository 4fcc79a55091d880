/*
 * Lists five wire link kinds, General (the default 0) through BridgeJoint, valued in declaration
 * order.
 */
namespace WiringSystem.Presentor.Bom
{    
    public enum WireLinkType
    {
        General,
        Shield,
        GeneralJoint,
        ShieldJoint,
        BridgeJoint
    } 
}

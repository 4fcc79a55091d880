// using LemonadeGeometry; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Data;
using WiringSystem.Model;
// using ShareData; (no file declares this namespace)

namespace WiringSystem.Presentor.Util
{
    #region JointType, CircuitType, MatchLinkType, SubListFieldMatchType

    /// <summary>
    /// Explicit numbers keep each value fixed even if the declarations are reordered; None is 0,
    /// which is also the default value of this type.
    /// </summary>
    public enum JointType
    {
        None = 0,
        General = 1,
        MultiBindableWire = 2,
    }
    /// <summary>
    /// Members named Main take values 1 to 4 and members named Sub take 5 to 8, with None as the
    /// zero default.
    /// </summary>
    public enum CircuitType
    {
        None = 0,
        Main = 1,
        MainWithMultiBind = 2,  
        MainHasJoint = 3,
        MainHasJointWidthMultiBind = 4,
        Sub = 5,
        SubHasJoint = 6,
        SubWithMultiBind = 7,
        SubHasJointMultiBind = 8
    }

    public enum MatchLinkType
    {
        None = 0,
        LJoint = 1,
        RJoint = 2,
        LMultiBind = 3,
        RMultiBind = 4
    }

    /// <summary>
    /// All is 0, so a field of this type that is never assigned reads as All.
    /// </summary>
    public enum SubListFieldMatchType
    {
        All = 0,
        Partial = 1,
        RequiredCorrection = 2
    }
    #endregion
}

/*
 * Lists five sub-categories, with NoneParent as the default value 0.
 */
namespace WiringSystem.Presentor.Bom
{ 
    public enum JointedSubCatg
    {
        NoneParent,
        General,
        Ultra,
        Box,
        Multicore
    }
}

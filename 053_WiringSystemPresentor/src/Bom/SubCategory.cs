/*
 * Internal enum, usable only inside its assembly, marking general, both, left or right joint.
 */
namespace WiringSystem.Presentor.Bom
{
    internal enum SubCategory
    {
        None,
        General,
        BothJoint,
        LeftJoint,
        RightJoint
    }
}

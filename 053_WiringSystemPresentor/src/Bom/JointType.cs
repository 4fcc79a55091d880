/*
 * Classifies a joint as None (0, the default), General or Special.
 */
namespace WiringSystem.Presentor.Bom
{
    public enum JointType
    {
        None,
        General,
        Special
    }   
}

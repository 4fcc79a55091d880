/*
 * Node kinds; General is zero, so it is the default.
 */
namespace WiringSystem.Model.Topology
{
    public enum NodeType
    {
        General,
        Joint
    }
}

/*
 * Circuit kinds; General is the zero value and so the default.
 */
namespace WiringSystem.Model.Connectivity
{
    public enum CircuitType
    {
        General,
        Shield
    }
}

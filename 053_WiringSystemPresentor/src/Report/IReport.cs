/*
 * Defines a minimal report contract: a parameterless Do method returning bool.
 */
namespace WiringSystem.Presentor.Report
{
    interface IReport
    {
        bool Do();
    }
}

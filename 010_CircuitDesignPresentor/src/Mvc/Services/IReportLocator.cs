/*
 * Gets a report by a key object and releases it by that key.
 */
namespace CircuitDesignPresentor.Mvc.Services
{
    public interface IReportLocator
    {
        object GetReport(object reportKey);
        void ReleaseReport(object reportKey);
    }
}

/*
 * Gets a report object by key and releases it by the same key.
 */
namespace CircuitDesignPresentor.Mvc.Services
{
    public interface IReportLocator
    {
        object GetReport(object reportKey);

        void ReleaseReport(object reportKey);
    }
}

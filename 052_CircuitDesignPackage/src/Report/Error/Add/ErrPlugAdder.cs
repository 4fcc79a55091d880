/*
 * Points the shared add logic at a result's PlugErrMap and ErrMap.
 */
namespace CircuitDesignPackage.Report.Error.Add
{
    public class ErrPlugAdder : ErrAdder
    {
        public ErrPlugAdder(ReportErrResult rer)
        {
            _errorMap = rer.PlugErrMap;
            _errors = rer.ErrMap;
        }
    }
}

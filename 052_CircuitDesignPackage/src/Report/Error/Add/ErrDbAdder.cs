/*
 * Points the shared add logic at a result's DbErrMap and ErrMap.
 */
namespace CircuitDesignPackage.Report.Error.Add
{
    public class ErrDbAdder : ErrAdder
    {
        public ErrDbAdder(ReportErrResult rer)
        {
            _errorMap = rer.DbErrMap;
            _errors = rer.ErrMap;
        }
    }
}

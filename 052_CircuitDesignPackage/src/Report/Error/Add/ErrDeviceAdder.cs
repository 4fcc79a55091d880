/*
 * Points the shared add logic at a result's DevErrMap and its grouped ErrMap.
 */
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPackage.Report.Error.Add
{
    public class ErrDeviceAdder : ErrAdder
    {
        public ErrDeviceAdder(ReportErrResult rer)
        {
            _errorMap = rer.DevErrMap;
            _errors = rer.ErrMap;
        }
    }
}

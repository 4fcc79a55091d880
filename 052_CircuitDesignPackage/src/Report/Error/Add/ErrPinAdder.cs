/*
 * Points the shared add logic at a result's PinErrMap for per-id entries and at its ErrMap.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Report.Error.Add
{
    public class ErrPinAdder : ErrAdder
    {
        public ErrPinAdder(ReportErrResult rer)
        {
            _errorMap = rer.PinErrMap;
            _errors = rer.ErrMap;
        }

    }
}

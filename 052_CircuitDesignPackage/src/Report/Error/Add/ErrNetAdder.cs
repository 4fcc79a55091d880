/*
 * Fills the result's WireErrMap, the same map ErrWireAdder uses, and its shared ErrMap.
 */
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPackage.Report.Error.Add
{
    public class ErrNetAdder : ErrAdder
    {
        public ErrNetAdder(ReportErrResult rer)
        {
            _errorMap = rer.WireErrMap;
            _errors = rer.ErrMap;
        }
    }
}

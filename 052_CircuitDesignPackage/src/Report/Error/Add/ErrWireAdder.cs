/*
 * Fills the result's WireErrMap, also used by ErrNetAdder, and its shared ErrMap.
 */
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPackage.Report.Error.Add
{
    public class ErrWireAdder : ErrAdder
    {
        public ErrWireAdder(ReportErrResult rer)
        {
            _errorMap = rer.WireErrMap;
            _errors = rer.ErrMap;
        }
    }
}

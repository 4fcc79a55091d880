/*
 * Fills the result's ObjectErrMap and shared ErrMap; ObjectErrMap entries are not counted by
 * ReportErrResult.ExistError.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Geometry; (no file declares this namespace)

namespace CircuitDesignPackage.Report.Error.Add
{
    public class ErrObjectAdder : ErrAdder
    {
        public ErrObjectAdder(ReportErrResult rer)
        {
            _errorMap = rer.ObjectErrMap;
            _errors = rer.ErrMap;
        }

    }
}

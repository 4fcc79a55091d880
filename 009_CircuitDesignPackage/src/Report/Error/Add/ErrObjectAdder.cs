using CircuitDesignPackage.Document;
using CircuitDesignPackage.Format;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Definition;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Localization;
// using Lemonade.Debuggers; (no file declares this namespace)

namespace CircuitDesignPackage.Report.Error.Add
{
    /// <summary>
    /// Points the inherited maps at this result's ObjectErrMap and ErrMap, so added errors land
    /// there.
    /// </summary>
    public class ErrObjectAdder : ErrAdder
    {
        public ErrObjectAdder(ReportErrResult rer)
        {
            _errorMap = rer.ObjectErrMap;
            _errors = rer.ErrMap;
        }
    }
}

// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Library.ConnLib;
using CircuitDesignPackage.View;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPackage.Report.Error.Add
{
    /// <summary>
    /// Records into the symbol error map and shares the grouped list.
    /// </summary>
    public class ErrSymbolAdder : ErrAdder
    {
        #region functions
        public ErrSymbolAdder(ReportErrResult rer)
        {
            _errorMap = rer.SymbolErrMap;
            _errors = rer.ErrMap;
        }
        #endregion
    }
}

// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Library.ConnLib;
using CircuitDesignPackage.View;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPackage.Report.Error.Add
{
    /// <summary>
    /// Only the symbol map is bound. Grouped errors go into a fresh dictionary that is not the
    /// result's ErrMap.
    /// </summary>
    public class ErrSymbolAdder : ErrAdder
    {
        #region functions
        public ErrSymbolAdder(ReportErrResult rer)
        {
            _errorMap = rer.SymbolErrMap;
        }
        #endregion
    }
}

using CircuitDesignPackage;
using CircuitDesignPresentor.Helper.MFG;
// using CircuitDesignPackage.CADVisor; (no file declares this namespace)
// using Lemonade.ExceptionML; (no file declares this namespace)

namespace CircuitDesignPresentor.Helper
{
    /// <summary>
    /// Check option이 정상인지
    /// </summary>
    public enum HarnesscodeStatus
    {
        /// <summary>
        /// Result of checking a harness code: valid, undefined, or duplicated.
        /// </summary>
        OK, UndefinedHarnesscode, DuplicatedHarnesscode
    }
}

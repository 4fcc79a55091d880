/*
 * Binds an error adder to a report result's pin-error and general error dictionaries by reference,
 * not by copy.
 */
namespace CircuitDesignPackage.Report.Error.Add
{
    #region Objects

    /// <summary>
    /// Symbol-Pin Error Report Tools
    /// </summary>
    public class ErrPinAdder : ErrAdder
    {
        public ErrPinAdder(ReportErrResult rer)
        {
            _errorMap = rer.PinErrMap;
            _errors = rer.ErrMap;
        }
    }

    #endregion
}

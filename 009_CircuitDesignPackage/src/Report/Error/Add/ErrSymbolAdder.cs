namespace CircuitDesignPackage.Report.Error.Add
{
    public class ErrSymbolAdder : ErrAdder
    {
        /// <summary>
        /// Points _errorMap at the result's SymbolErrMap, so this adder works on symbol errors.
        /// </summary>
        public ErrSymbolAdder(ReportErrResult rer)
        {
            this._errorMap = rer.SymbolErrMap;
        }
    }
}

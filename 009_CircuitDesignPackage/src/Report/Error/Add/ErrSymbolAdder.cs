namespace CircuitDesignPackage.Report.Error.Add
{
    public class ErrSymbolAdder : ErrAdder
    {
        /// <summary>
        /// Points _errorMap at the result's SymbolErrMap, so this adder works on symbol errors,
        /// and shares the result's grouped ErrMap.
        /// </summary>
        public ErrSymbolAdder(ReportErrResult rer)
        {
            this._errorMap = rer.SymbolErrMap;
            this._errors = rer.ErrMap;
        }
    }
}

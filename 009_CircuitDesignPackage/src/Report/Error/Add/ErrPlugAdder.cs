namespace CircuitDesignPackage.Report.Error.Add
{
    //인풋 Validation 에러 검출-> 레포트에 추가
    public class ErrPlugAdder : ErrAdder
    {
        /// <summary>
        /// Plug errors go to the plug-specific map, while the shared ErrMap is the same one
        /// ErrNetAdder writes to, so both adders feed one combined error list.
        /// </summary>
        public ErrPlugAdder(ReportErrResult rer)
        {

            _errorMap = rer.PlugErrMap;
            _errors = rer.ErrMap;
        }
    }
}

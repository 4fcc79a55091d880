namespace CircuitDesignPackage.Report.Error.Add
{
    //인풋 Validation 에러 검출-> 레포트에 추가
    public class ErrNetAdder : ErrAdder
    {
        /// <summary>
        /// Wire errors go to WireErrMap, but the shared ErrMap is the same one ErrPlugAdder fills.
        /// </summary>
        public ErrNetAdder(ReportErrResult rer)
        {
            _errorMap = rer.WireErrMap;
            _errors = rer.ErrMap;
        }
    }
}

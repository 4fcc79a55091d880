/*
 * Points the inherited _errorMap and _errors fields at the given ReportErrResult's DbErrMap and
 * ErrMap.
 */
namespace CircuitDesignPackage.Report.Error.Add
{
    /// <summary>
    /// 에러DB리포트 등록
    /// </summary>
    public class ErrDbAdder : ErrAdder
    {
        public ErrDbAdder(ReportErrResult rer)
        {
            _errorMap = rer.DbErrMap;
            _errors = rer.ErrMap;
        }
    }
}

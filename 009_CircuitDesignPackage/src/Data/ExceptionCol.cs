namespace CircuitDesignPackage.Data
{
    public class ExceptionCol
    {
        /// <summary>
        /// 예외적 처리 기준 값
        /// </summary>
        public const string EmptyValue = "-9999999999";
        /// <summary>
        /// 0
        /// </summary>
        public const string Zero = "0";
        /// <summary>
        /// 0.0
        /// </summary>
        public const string ZeroPeriodZero = "0.0";
    }
}

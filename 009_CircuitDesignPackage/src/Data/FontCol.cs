namespace CircuitDesignPackage.Data
{
    public class FontCol
    {
        /// <summary>
        /// Tahoma
        /// </summary>
        public const string Tahoma = "Tahoma";
        /// <summary>
        /// Arial
        /// </summary>
        public const string Arial = "Arial";
        /// <summary>
        /// 맑은고딕
        /// </summary>
        public const string 맑은고딕 = "맑은 고딕";
    }
}

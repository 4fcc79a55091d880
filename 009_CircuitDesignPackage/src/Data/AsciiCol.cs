namespace CircuitDesignPackage.Data
{
    public class AsciiCol
    {
        /// <summary>
        /// 기준 ASCII 값
        /// </summary>
        public const int AsciiStd = 65;
    }
}

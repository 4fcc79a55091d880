namespace CircuitDesignPackage.Data
{
    public class KeyCol
    {
        /// <summary>
        /// 이름
        /// </summary>
        public const string Name = "Name";

        /// <summary>
        /// 약칭
        /// </summary>
        public const string Abbreviation = "Abbreviation";
    }
}

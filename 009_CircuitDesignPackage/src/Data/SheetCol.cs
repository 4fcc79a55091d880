namespace CircuitDesignPackage.Data
{
    public class SheetCol
    {
        /// <summary>
        /// Part Sheet
        /// </summary>
        public const string Part = "Part";
        /// <summary>
        /// Wire Sheet
        /// </summary>
        public const string Wire = "Wire";
    }
}

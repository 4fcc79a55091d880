namespace CircuitDesignPackage.Data
{
    public class WorkLogCol
    {
        /// <summary>
        /// SubType
        /// </summary>
        public const string SubType = "SubType";
        /// <summary>
        /// Manufacturer
        /// </summary>
        public const string Manufacturer = "Manufacturer";
    }
}

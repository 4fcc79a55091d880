namespace CircuitDesignPackage.Data
{
    public class NoticeCol
    {
        /// <summary>
        /// Error
        /// </summary>
        public const string Error = "Error";
        /// <summary>
        /// Warning
        /// </summary>
        public const string Warning = "Warning";
    }
}

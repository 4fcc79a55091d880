namespace CircuitDesignPackage.Data
{
    public class FileSizeCol
    {
        /// <summary>
        /// 500KB
        /// </summary>
        public const int Size500KB = 524288;
        /// <summary>
        /// 5MB
        /// </summary>
        public const int Size5MB = 5242880;

        /// <summary>
        /// 1MB
        /// </summary>
        public const int Size1MB = 1048576;
        /// <summary>
        /// 10MB
        /// </summary>
        public const int Size10MB = 10485760;

    }
}

namespace CircuitDesignPackage.Data
{
   public class PrimeCol
    {
        /// <summary>
        /// 2
        /// </summary>
        public const int two = 2;
        /// <summary>
        /// 3
        /// </summary>
        public const int three = 3;
        /// <summary>
        /// 4
        /// </summary>
        public const int four = 4;
        /// <summary>
        /// 5
        /// </summary>
        public const int five = 5;
        /// <summary>
        /// 6
        /// </summary>
        public const int six = 6;
    }
}

using System;

namespace CircuitDesignPackage.Data
{
    public class DefaultValue
    {
        /// <summary>
        /// Int Type 0 값
        /// </summary>
        public const int NumberZero = 0;
        /// <summary>
        /// Int Type 1 값
        /// </summary>
        public const int NumberOne = 1;
        /// <summary>
        /// Int Type 5 값
        /// </summary>
        public const int NumberFive = 5;
        /// <summary>
        /// Int Type 10 값
        /// </summary>
        public const int NumberTen = 10;
        /// <summary>
        /// Int Type 100 값
        /// </summary>
        public const int NumberHundred = 100;

        /// <summary>
        /// String Type 0 값
        /// </summary>
        public const string Zero = "0";
        /// <summary>
        /// String Type 1 값
        /// </summary>
        public const string One = "1";
        /// <summary>
        /// String Type 5 값
        /// </summary>
        public const string Five = "5";
        /// <summary>
        /// String Type 10 값
        /// </summary>
        public const string Ten = "10";
        /// <summary>
        /// 미정 기호
        /// </summary>
        public const string Undecided = "-";
        /// <summary>
        /// These are single upper-case marks. Note that the lower-case identifiers x and o hold
        /// upper-case "X" and "O".
        /// </summary>
        public const string A = "A";
        public const string x = "X";
        public const string o = "O";
    }
}

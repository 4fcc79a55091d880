namespace CircuitDesignPackage.Data
{
    public class AngleCol
    {
        /// <summary>
        /// 0도
        /// </summary>
        public const double ZeroAngle = 0;
        /// <summary>
        /// 90도
        /// </summary>
        public const double RightAngle = 90;
        /// <summary>
        /// 180도
        /// </summary>
        public const double StraightAngle = 180;
    }
}

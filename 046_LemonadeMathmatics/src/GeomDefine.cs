namespace Lemonade.Mathmatics
{
    /// <summary>
    /// Geometry library에서 사용되는 기본적인 상수 정의
    /// </summary>
    public class GeomDefine
    {
        /// <summary>
        /// 최소 너비
        /// </summary>
        private const double MIN_DIMENSION = 9.999999747378752E-05;

        /// <summary>
        /// BoundBox 의 크기 비율
        /// </summary>
        private const double BOUNDBOX_SCALE = 1.100000023841858;

        /// <summary>
        /// 최소 간격
        /// </summary>
        private const double EPSILON = .00000001;

        /// <summary>
        /// 인스턴스 생성을 막는다.
        /// </summary>
        private GeomDefine()
        {
        }

        /// <summary>
        /// 최소 너비
        /// </summary>
        public static double MinDimension
        {
            // Holds the float rounding of 1e-4, not exactly 1e-4.
            get
            { return MIN_DIMENSION; }
        }

        /// <summary>
        /// BoundBox 의 크기 비율
        /// </summary>
        public static double BoundBoxScale
        {
            // Holds the float rounding of 1.1.
            get
            { return BOUNDBOX_SCALE; }
        }

        /// <summary>
        /// 최소 간격
        /// </summary>
        public static double Epsilon
        {
            // Shared absolute tolerance, used here for the QL split test, the singular pivot test
            // and the divide-by-zero guard.
            get
            { return EPSILON; }
        }
    }
}
